namespace ETSnitch
{
    /// <summary>
    /// The chat types a row can have. Form1._ParseFile maps each log keyword to one of these names
    /// with Enum.Parse.
    /// </summary>
    public enum ChatCommand
    {
        say,
        sayteam,
        sayfireteam,
        adminchat,
        privmsg
    }
}

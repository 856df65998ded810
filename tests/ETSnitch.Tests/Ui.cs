using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ETSnitch.Tests
{
    /// <summary>
    /// Reaches the forms' private members by reflection and drives them as the program does.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object oTarget, string sName)
        {
            return (T)oTarget.GetType().GetField(sName, All).GetValue(oTarget);
        }

        public static object Call(object oTarget, string sName, params object[] aArgs)
        {
            return oTarget.GetType().GetMethod(sName, All).Invoke(oTarget, aArgs);
        }

        public static Form1 Open()
        {
            Form1 oForm = new Form1();
            oForm.Show();
            Application.DoEvents();
            return oForm;
        }
    }
}

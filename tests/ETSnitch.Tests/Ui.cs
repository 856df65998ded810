using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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

        /// <summary>
        /// The class Program, which is internal to the program.
        /// </summary>
        public static readonly Type Program = typeof(Form1).Assembly.GetType("ETSnitch.Program");

        public static T Get<T>(Type oType, string sName)
        {
            return (T)oType.GetField(sName, All).GetValue(null);
        }

        public static object Call(Type oType, string sName, params object[] aArgs)
        {
            return oType.GetMethod(sName, All).Invoke(null, aArgs);
        }

        public static Form1 Open()
        {
            Form1 oForm = new Form1();
            oForm.Show();
            Application.DoEvents();
            return oForm;
        }

        /// <summary>
        /// Parses the logs as one multi-select load: _ParseFile on a worker thread, as _LoadFile
        /// starts it, while this thread pumps messages until the posted LoadChat has run. Returns
        /// the text of a message box that the load showed, which is closed, or null.
        /// </summary>
        public static string Load(Form1 oForm, params string[] aLogs)
        {
            return Parse(oForm, aLogs.Select(Write).ToArray());
        }

        /// <summary>
        /// As Load, for log files already written; an exception of the worker is thrown here.
        /// </summary>
        public static string Parse(Form1 oForm, params string[] aFiles)
        {
            string sMessage = null;
            Exception oError = null;
            Thread oThread = new Thread(o =>
            {
                try
                {
                    Call(oForm, "_ParseFile", o);
                }
                catch (Exception oException)
                {
                    oError = oException;
                }
            });
            oThread.Start(aFiles);
            while (oThread.IsAlive)
            {
                Application.DoEvents();
                Form oBox = Dialog();
                if (oBox != null && sMessage == null)
                {
                    sMessage = Message(oBox);
                    oBox.BeginInvoke(new MethodInvoker(oBox.Close));
                }
                Thread.Sleep(10);
            }
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
            if (oError != null)
            {
                throw oError;
            }
            return sMessage;
        }

        /// <summary>
        /// Runs oOpen, which shows a modal dialog, and once the dialog shows clicks its button
        /// sButton, or closes it when sButton is null.
        /// </summary>
        public static Form Modal(Action oOpen, string sButton = null)
        {
            Form oDialog = null;
            using (System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer())
            {
                oTimer.Interval = 50;
                oTimer.Tick += (s, e) =>
                {
                    oDialog = Dialog();
                    if (oDialog != null)
                    {
                        oTimer.Stop();
                        Button oButton = oDialog.Controls.OfType<Button>().FirstOrDefault(o => o.Text == sButton);
                        if (oButton != null)
                        {
                            oButton.PerformClick();
                        }
                        else
                        {
                            oDialog.Close();
                        }
                    }
                };
                oTimer.Start();
                oOpen();
            }
            return oDialog;
        }

        /// <summary>
        /// The text of a message box, which Mono's MessageBox form keeps in a field of its own.
        /// </summary>
        public static string Message(Form oBox)
        {
            FieldInfo oField = oBox.GetType().GetField("msgbox_text", All);
            return oField == null ? null : (string)oField.GetValue(oBox);
        }

        public static string Write(string sText)
        {
            string sPath = Path.GetTempFileName();
            File.WriteAllText(sPath, sText);
            return sPath;
        }

        private static Form Dialog()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal && o.Visible);
        }
    }
}

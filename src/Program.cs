/*
 * Starts the application with Form1 as the main window after routing unhandled exceptions to one
 * handler, which shows an error dialog and then exits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace ETSnitch
{
    static class Program
    {
        public static string FindText;
        public static Queue<string> Log = new Queue<string>();
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(ThreadHandler);
            // Must run before any window is created; sends UI-thread exceptions to ThreadException
            // instead of the default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Covers exceptions on other threads, which ThreadException does not see.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(DomainHandler);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        /// <summary>
        /// Exceptions thrown while reporting are swallowed so reporting cannot raise a new
        /// unhandled exception.
        /// </summary>
        private static void ThreadHandler(object sender, ThreadExceptionEventArgs args)
        {
            try
            {
                Handle(args.Exception);
            }
            catch
            {
            }
        }

        private static void DomainHandler(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                // ExceptionObject can be a non-Exception object, in which case null is passed on.
                Handle(args.ExceptionObject as Exception);
            }
            catch
            {
            }
        }

        private static void Handle(Exception oException)
        {
            //Show the error msg
            try
            {
                Error oError = new Error(oException);
                oError.ShowDialog();
            }
            catch
            {
                // If the Error dialog cannot be built or shown, a plain message box stands in;
                // either way the application exits afterwards.
                MessageBox.Show("An error as occurred!!\r\nThe application will now close.");
            }
            Application.Exit();
        }
    }
}

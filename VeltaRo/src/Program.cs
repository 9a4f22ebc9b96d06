/*
 * Starts the Windows Forms application with MainForm, unless a top-level window whose title equals
 * ResourceHelper.ProgramTitle already exists, in which case that window is brought to the front
 * instead. Any exception escaping startup or the message loop is reported in a message box before
 * the process exits.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeltaRo
{
    /// <summary>
    /// Application entry point
    /// </summary>
    internal static class Program
    {
        [DllImport("USER32.DLL", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The main entry point for the application.  Brings an already running instance to the front instead of starting a second one.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                // The class name is null, so the match is by title alone: any window with that
                // exact title counts as a running instance.
                IntPtr existingWindow = FindWindow(null, ResourceHelper.ProgramTitle);
                if (existingWindow != IntPtr.Zero)
                {
                    SetForegroundWindow(existingWindow);
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Run blocks until MainForm closes, so exceptions raised inside the message
                    // loop also reach the catch below.
                    Application.Run(new MainForm());
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("PelbeTix has experienced an unexpected error and will close.\nException: {0}\nException message: {1}\nStack trace:\n{2}", ex.GetType().ToString(), ex.Message, ex.StackTrace);
                MessageBox.Show(message, "Unexpected error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}

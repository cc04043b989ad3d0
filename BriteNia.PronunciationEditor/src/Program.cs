/*
 * Starts the editor as a single instance, using a named mutex and a byte lock on a temp file
 * together; if either shows another running copy, it shows a message and returns. Otherwise it
 * installs two exception handlers and runs the main window with the command-line arguments. Both
 * handlers show the error and then end the process with exit code -1.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace BriteNia.PronunciationEditor
{
    internal static class Program
    {
        private static Mutex instanceMutex;
        private static FileStream lockFile;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            bool createdNew;
            instanceMutex = new Mutex(true, "PronunciationEditor.exe", out createdNew);
            // Mono's named mutexes are not seen by other processes; a locked file is.
            lockFile = new FileStream(Path.Combine(Path.GetTempPath(), "PronunciationEditor.exe.lock"), FileMode.OpenOrCreate);
            // Lock throws IOException when another process already holds byte 0, so the run counts
            // as a second instance even if the mutex was newly created.
            try { lockFile.Lock(0, 1); } catch (IOException) { createdNew = false; }
            // Either check can clear createdNew, and one failure is enough to stop startup.
            if (!createdNew)
            {
                MessageBox.Show("PronunciationEditor.exe is already running.");
                return;
            }
            AppDomain.CurrentDomain.UnhandledException += PEExceptionHandler;
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            PEWindow mainWindow = new PEWindow();
            mainWindow.args = args;
            Application.Run(mainWindow);
            GC.KeepAlive(instanceMutex);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            BriteNia.Utilities.GUIUtils.ShowError("Exception caught: " + ex.Message + "\n" + ex.ToString(), "Application will exit");
            Environment.Exit(-1);
        }

        private static void PEExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)(e.ExceptionObject);
            // The caption differs by whether the runtime is already terminating, but the process
            // exits either way.
            String message = e.IsTerminating ? "Application is terminating" : "Application is in an unconsistent state";
            BriteNia.Utilities.GUIUtils.ShowError("Exception caught: " + ex.Message + "\n" + ex.ToString(), message);
            Environment.Exit(-1);
        }
    }
}

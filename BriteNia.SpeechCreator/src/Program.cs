/*
 * Starts the Windows Forms app as a single instance. It sets the working directory, then claims a
 * named mutex and a one-byte lock on a temp file. If either is already held, it shows a message
 * and returns. Otherwise it installs handlers that show any unhandled exception and exit with -1,
 * then runs SCWindow until it closes.
 */
using BriteNia.Utilities;
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace BriteNia.SpeechCreator
{
    static class Program
    {
        static Mutex instanceMutex;
        static FileStream lockFile;

        [STAThread]
        static void Main()
        {
            // Makes relative paths resolve against the executable's folder, whatever directory it
            // was started from.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));
            bool createdNew;
            // check if another instance is already running
            instanceMutex = new Mutex(true, "SpeechCreator.exe", out createdNew);
            // Mono's named mutexes are not seen by other processes; a locked file is.
            lockFile = new FileStream(Path.Combine(Path.GetTempPath(), "SpeechCreator.exe.lock"), FileMode.OpenOrCreate);
            // Lock throws IOException when another process holds byte 0, which overrides a fresh
            // mutex, so either check alone blocks a second start.
            try { lockFile.Lock(0, 1); } catch (IOException) { createdNew = false; }
            if (!createdNew)
            {
                // application is already running
                MessageBox.Show("SpeechCreator.exe is already running.");
                return;
            }
            // handle unhandled exceptions on the main thread
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(SCExceptionHandler);
            // Add the event handler for unhandled exceptions on form threads
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SCWindow());
            // References the mutex after Run returns, so it stays held for the window's whole
            // lifetime.
            GC.KeepAlive(instanceMutex);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) 
        {
            Exception excpt = e.Exception;
            GUIUtils.ShowError("Exception caught: " + excpt.ToString(), "Application will exit");
            Environment.Exit(-1);
        }

        static void SCExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Exception excpt = (Exception)e.ExceptionObject;
            // IsTerminating picks only the message text; the process exits in both cases.
            string exceptionState = e.IsTerminating ? "Application is terminating" : "Application is in an unconsistent state";
            GUIUtils.ShowError("Exception caught: " + excpt.ToString(), exceptionState);
            Environment.Exit(-1);
        }
    }
}

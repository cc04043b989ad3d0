/*
 * Runs an external command-line program on a worker thread and reports back when it is done. The
 * constructor only stores the program path, arguments, working directory and callback; start
 * launches execute on a background thread. execute starts the process, blocks until it exits, then
 * calls the callback from its finally block, so the callback runs even when the process cannot be
 * started.
 */
namespace BriteNia.SpeechCreator{
    using System;
    using System.Diagnostics;
    using System.Threading;
    
	/// <summary>
	/// Executes a command-line based tool
	/// </summary>
	internal class SCToolExecutor
	{
		private string m_executablePath;
		private string[] m_parameters;
		private string m_workingDirectory;
		private ExecutionEndedDelegate m_executionEnded;
		
		internal SCToolExecutor(string executablePath, string[] parameters, string workingDirectory, ExecutionEndedDelegate executionEnded)
		{
			m_executablePath = executablePath;
			m_parameters = parameters;
			m_workingDirectory = workingDirectory;
			m_executionEnded = executionEnded;
		}
		
		internal void start()
        {
            Thread executeToolsThread = new Thread(new ThreadStart(this.execute));
            // A background thread does not keep the application alive if it exits while the tool
            // is still running.
            executeToolsThread.IsBackground = true;
            executeToolsThread.Start();
        }

        internal void execute()
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            // The paths are Windows paths; where the separator is '/', backslashes become '/'.
            psi.FileName = m_executablePath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            psi.WorkingDirectory = m_workingDirectory.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            // Parameters are joined with single spaces and no quoting, so {"-o", "a b"} becomes
            // "-o a b" and the tool sees three arguments.
            psi.Arguments = string.Join(" ", m_parameters);
			

			try
			{
				using (Process process = Process.Start(psi))
				{
					process.WaitForExit();
				}
			}
			catch (Exception )
			{
				;
			}
			finally{
				m_executionEnded();
			}
        }
	}
}

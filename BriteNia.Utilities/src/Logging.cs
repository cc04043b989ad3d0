using System;
using System.Collections.Generic;
using System.IO;

namespace BriteNia.Utilities
{
	/// <summary>
	/// The application's log: each message goes to every target. Thread-safe.
	/// </summary>
	public class Logging
	{
		private static readonly Logging m_instance = new Logging();

		private readonly object m_lock = new object();
		private readonly List<FileLogTarget> m_targets = new List<FileLogTarget>();

		private Logging()
		{
		}

		/// <summary>
		/// The one log.
		/// </summary>
		public static Logging Instance
		{
			get { return m_instance; }
		}

		public void AddTarget(FileLogTarget target)
		{
			lock (m_lock)
			{
				m_targets.Add(target);
			}
		}

		public void AddLogMessage(string message)
		{
			Add("INFO", message);
		}

		public void AddErrorMessage(string message)
		{
			Add("ERROR", message);
		}

		private void Add(string level, string message)
		{
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message;
			lock (m_lock)
			{
				foreach (FileLogTarget target in m_targets)
					target.Write(line);
			}
		}
	}

	/// <summary>
	/// A log file; each line is written to disk at once.
	/// </summary>
	public class FileLogTarget
	{
		private string m_path;

		/// <summary>
		/// Logs to path, appending (its folder is created if missing).
		/// </summary>
		public FileLogTarget(string path, bool append)
		{
			m_path = FileUtils.ToLocalPath(path);
			string dir = Path.GetDirectoryName(m_path);
			if (!String.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
		}

		internal void Write(string line)
		{
			File.AppendAllText(m_path, line + Environment.NewLine);
		}
	}
}

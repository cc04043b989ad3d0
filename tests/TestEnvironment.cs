using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriteNia.Tests
{
	/// <summary>
	/// One writable folder per test run for the engine stand-in's user dictionaries (ACATTS_USERDIR),
	/// set before the first engine is created; every test class touches UserDir first.
	/// </summary>
	internal static class TestEnvironment
	{
		internal static readonly string UserDir = Init();

		static string Init()
		{
			string dir = Path.Combine(Path.GetTempPath(), "acatts-tests-" + Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("ACATTS_USERDIR", dir);
			return dir;
		}

		/// <summary>
		/// Runs body on an STA thread with a shown window, started in the output folder as the README
		/// says; beforeClose then runs and the window is closed.
		/// </summary>
		internal static void WithWindow<T>(Func<T> create, Action<T> body, Action<T> beforeClose) where T : Form
		{
			Exception error = null;
			Thread ui = new Thread(() =>
			{
				string cwd = Directory.GetCurrentDirectory();
				try
				{
					Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
					using (T window = create())
					{
						window.Show();
						Application.DoEvents();
						body(window);
						beforeClose(window);
						window.Close();
					}
				}
				catch (Exception ex) { error = ex; }
				finally { Directory.SetCurrentDirectory(cwd); }
			});
			ui.IsBackground = true;
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(ui.Join(60000), "the window hangs");
			if (error != null)
				throw new Exception("UI thread: " + error.Message, error);
		}

		/// <summary>
		/// Answers in turn the modal dialogs (message boxes, file dialogs) that open on the calling UI
		/// thread, from a timer that their message loop runs; returns the captions answered.
		/// </summary>
		internal static List<string> AnswerDialogs(params DialogResult[] answers)
		{
			List<string> answered = new List<string>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms)
				{
					if (!dialog.Modal || dialog.DialogResult != DialogResult.None)
						continue;
					answered.Add(dialog.Text);
					if (answered.Count == answers.Length)
						timer.Stop();
					dialog.DialogResult = answers[answered.Count - 1];
					return;
				}
			};
			timer.Start();
			return answered;
		}

		/// <summary>A fresh empty folder for one test's files.</summary>
		internal static string NewFolder()
		{
			string dir = Path.Combine(UserDir, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}

	/// <summary>
	/// Base of the program tests: each test has its own folder for the stand-in's user files
	/// (ACATTS_USERDIR) and for the program's ini (XDG_CONFIG_HOME), restored afterwards.
	/// </summary>
	public abstract class OwnUserFolder : IDisposable
	{
		protected readonly string m_dir = TestEnvironment.NewFolder();
		readonly string m_oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

		protected OwnUserFolder()
		{
			Environment.SetEnvironmentVariable("ACATTS_USERDIR", m_dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_dir);
		}

		public virtual void Dispose()
		{
			Environment.SetEnvironmentVariable("ACATTS_USERDIR", TestEnvironment.UserDir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_oldConfig);
		}
	}
}

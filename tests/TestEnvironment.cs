using System;
using System.Diagnostics;
using System.IO;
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

		/// <summary>A fresh empty folder for one test's files.</summary>
		internal static string NewFolder()
		{
			string dir = Path.Combine(UserDir, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}

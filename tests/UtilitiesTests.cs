/*
 * Unit tests for the ini reader and writer, version and kernel-key lookups, environment-variable
 * expansion in paths, and localized text lookup. Each test writes its input files into a fresh
 * folder from TestEnvironment.NewFolder, so tests never share files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using BriteNia.Utilities;
using Xunit;

namespace BriteNia.Tests
{
	public class UtilitiesTests
	{
		static string TempDir() { return TestEnvironment.NewFolder(); }

		[Fact]
		public void IniRoundTripCreatesFileSectionAndKey()
		{
			IniFileManager ini = new IniFileManager(Path.Combine(TempDir(), "a.ini"));
			Assert.Equal("", ini.IniReadValue("S", "k"));
			Assert.True(ini.IniWriteValue("S", "k", "1"));
			Assert.True(ini.IniWriteValue("S", "k", "2"));
			Assert.True(ini.IniWriteValue("T", "x", "y"));
			// Lookup ignores case in both section and key, and the second write replaced "1".
			Assert.Equal("2", ini.IniReadValue("s", "K"));
			Assert.Equal("", ini.IniReadValue("S", "x"));
			// A missing key or section reads as an empty string, not null.
			Assert.Equal("", ini.IniReadValue("Nope", "k"));
		}

		[Fact]
		public void IniRootSectionAndHomeCopy()
		{
			string d = TempDir(), home = Path.Combine(d, "home");
			Directory.CreateDirectory(home);
			File.WriteAllText(Path.Combine(d, "t.conf"), "HelpFile=help.chm\n[S]\na=1\n");
			IniFileManager ini = new IniFileManager(d, home, "t.conf");
			// The section "\\" addresses keys written before the first section header.
			Assert.Equal("help.chm", ini.IniReadValue("\\", "HelpFile"));
			Assert.True(ini.IniWriteValue("S", "b", "2"));
			// Writing puts a copy into the home folder, and the later read still finds a=1.
			Assert.True(File.Exists(Path.Combine(home, "t.conf")));
			Assert.Equal("1", ini.IniReadValue("S", "a"));
		}

		[Fact]
		public void VersionAndKernelKeysFromTheirFiles()
		{
			string d = TempDir(), f = Path.Combine(d, "version.txt");
			File.WriteAllText(f, "[inkey]\nversion=1.2.3\n");
			Assert.Equal("1.2.3", VersionUtils.getVersion(f, "inkey", "version"));
			Assert.Equal("", VersionUtils.getVersion(f + ".no", "inkey", "version"));
			File.WriteAllText(Path.Combine(d, "acattsForWindows.ini"), "[Kernel]\nToolsDir=/tmp/tools\n");
			// The key is read from the [Kernel] section of acattsForWindows.ini in the given
			// folder.
			Assert.Equal("/tmp/tools", IniFileManager.GetAcaTTSIniKernelKey(d, GetType().Assembly, "ToolsDir"));
			Assert.Equal("", IniFileManager.GetAcaTTSIniKernelKey(d, GetType().Assembly, "Nope"));
		}

		[Fact]
		public void ReplaceEnvironmentExpandsKnownAndKeepsUnknown()
		{
			Environment.SetEnvironmentVariable("UT_ABS", "/abs");
			Environment.SetEnvironmentVariable("UT_REL", "rel");
			Assert.Equal("/abs/f", FileUtils.ReplaceEnvironment("%UT_ABS%/f", "/base"));
			// A relative value is joined onto the base folder, an absolute one is kept as is, and
			// an unset variable stays literal.
			Assert.Equal(Path.Combine("/base", "rel/f"), FileUtils.ReplaceEnvironment("%UT_REL%/f", "/base"));
			Assert.Equal("%THIS_DIR%\\logs", FileUtils.ReplaceEnvironment("%THIS_DIR%\\logs", "/base"));
		}

		[Fact]
		public void TextsInitAndLanguageFallbacks()
		{
			string d = TempDir();
			Assert.False(new TextResourceManager().Init(Path.Combine(d, "no.conf"), "no.xml"));
			File.WriteAllText(Path.Combine(d, "L.conf"), "DefaultLanguage=fr\n");
			File.WriteAllText(Path.Combine(d, "X.xml"), "<texts><text key=\"Error\"><en>Error</en><fr>Erreur</fr></text><text key=\"Only\"><de>Nur</de></text></texts>");
			CultureInfo old = Thread.CurrentThread.CurrentUICulture;
			// Init runs under it-IT, which has no texts, so it falls back to DefaultLanguage fr.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("it-IT");
			TextResourceManager trm = new TextResourceManager();
			Assert.True(trm.Init(Path.Combine(d, "L.conf"), Path.Combine(d, "X.xml")));
			Thread.CurrentThread.CurrentUICulture = old;
			Assert.Equal("Erreur", trm.GetString("Error"));
			// A key with only a German text still returns that text, and an unknown key returns
			// itself.
			Assert.Equal("Nur", trm.GetString("Only"));
			Assert.Equal("Missing", trm.GetString("Missing"));
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BriteNia.Utilities
{
	/// <summary>
	/// Reads and writes a Windows ini file: "[section]" lines and "key=value" lines, sections and
	/// keys matched case-insensitively. Lines before the first section belong to the root
	/// section, named "\\" (or ""). Other lines (such as ";" comments) are kept and ignored.
	/// </summary>
	public class IniFileManager
	{
		/// <summary>
		/// The engine installation's ini file.
		/// </summary>
		private const string AcaTTSIniName = "acattsForWindows.ini";

		/// <summary>
		/// The file written, and read when it exists.
		/// </summary>
		private string m_path;

		/// <summary>
		/// The file read while m_path does not exist.
		/// </summary>
		private string m_fallbackPath;

		/// <summary>
		/// Reads and writes the file iniPath.
		/// </summary>
		public IniFileManager(string iniPath)
		{
			m_path = FileUtils.ToLocalPath(iniPath);
			m_fallbackPath = m_path;
		}

		/// <summary>
		/// Reads fileName from homeDir if it is there, else from dir (the installation's copy);
		/// writes to homeDir.
		/// </summary>
		public IniFileManager(string dir, string homeDir, string fileName)
		{
			m_path = FileUtils.ToLocalPath(Path.Combine(homeDir, fileName));
			m_fallbackPath = FileUtils.ToLocalPath(Path.Combine(dir, fileName));
		}

		/// <summary>
		/// The file that reads use.
		/// </summary>
		private string ReadPath
		{
			get { return File.Exists(m_path) ? m_path : m_fallbackPath; }
		}

		/// <summary>
		/// Returns the key's value in section, or "" when the file, section or key is missing.
		/// </summary>
		public string IniReadValue(string section, string key)
		{
			return ReadValue(ReadPath, SectionName(section), key);
		}

		/// <summary>
		/// Sets the key's value in section, adding the file, section and key when missing.
		/// Returns false when the file can't be written.
		/// </summary>
		public bool IniWriteValue(string section, string key, string value)
		{
			section = SectionName(section);
			try
			{
				string readPath = ReadPath;
				List<string> lines = new List<string>();
				if (File.Exists(readPath))
					lines.AddRange(File.ReadAllLines(readPath));

				string current = "";
				// Where a new key goes: after the section's last non-empty line, -1 for no section.
				int insertAt = section == "" ? 0 : -1;
				for (int i = 0; i < lines.Count; i++)
				{
					string line = lines[i].Trim();
					if (IsSection(line))
					{
						current = line.Substring(1, line.Length - 2).Trim();
						if (Same(current, section))
							insertAt = i + 1;
						continue;
					}
					if (!Same(current, section))
						continue;
					int eq = line.IndexOf('=');
					if (eq > 0 && Same(line.Substring(0, eq).Trim(), key))
					{
						lines[i] = line.Substring(0, eq).Trim() + "=" + value;
						File.WriteAllLines(m_path, lines);
						return true;
					}
					if (line != "")
						insertAt = i + 1;
				}
				if (insertAt < 0)
				{
					lines.Add("[" + section + "]");
					lines.Add(key + "=" + value);
				}
				else
				{
					lines.Insert(insertAt, key + "=" + value);
				}
				File.WriteAllLines(m_path, lines);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the key's value from the engine installation's ini file (acattsForWindows.ini,
		/// looked for in workingDir, then beside asm), whatever its section; "" when the file or
		/// key is missing.
		/// </summary>
		public static string GetAcaTTSIniKernelKey(string workingDir, Assembly asm, string key)
		{
			string path = Path.Combine(FileUtils.ToLocalPath(workingDir), AcaTTSIniName);
			if (!File.Exists(path))
				path = Path.Combine(Path.GetDirectoryName(asm.Location), AcaTTSIniName);
			return ReadValue(path, null, key);
		}

		/// <summary>
		/// Returns the key's value in section (any section when null), or "".
		/// </summary>
		private static string ReadValue(string path, string section, string key)
		{
			if (!File.Exists(path))
				return "";
			string current = "";
			foreach (string rawLine in File.ReadAllLines(path))
			{
				string line = rawLine.Trim();
				if (IsSection(line))
				{
					current = line.Substring(1, line.Length - 2).Trim();
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq > 0 && (section == null || Same(current, section)) && Same(line.Substring(0, eq).Trim(), key))
					return line.Substring(eq + 1).Trim();
			}
			return "";
		}

		/// <summary>
		/// The root section's name "\\" stands for "".
		/// </summary>
		private static string SectionName(string section)
		{
			return section == "\\" ? "" : section;
		}

		private static bool IsSection(string line)
		{
			return line.StartsWith("[") && line.EndsWith("]");
		}

		private static bool Same(string a, string b)
		{
			return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}

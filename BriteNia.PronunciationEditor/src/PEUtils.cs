using BriteNia.Utilities;

namespace BriteNia.PronunciationEditor
{
	/// <summary>
	/// The configuration file holds "key=value" lines.
	/// </summary>
	internal static class PEUtils
	{
		/// <summary>
		/// Returns the key's value, or "" when the file or the key is missing.
		/// </summary>
		internal static string GetValueFromConfFile(string file, string key)
		{
			return new IniFileManager(file).IniReadValue("\\", key);
		}

		/// <summary>
		/// Replaces the key's line, or adds it; the file is created when missing.
		/// </summary>
		internal static void AddLineToConfFile(string file, string key, string value)
		{
			new IniFileManager(file).IniWriteValue("\\", key, value);
		}
	}
}

namespace BriteNia.Utilities
{
	/// <summary>
	/// Reads the product version.
	/// </summary>
	public static class VersionUtils
	{
		/// <summary>
		/// Returns the value of key in section of the ini-style file, or "" when missing.
		/// </summary>
		public static string getVersion(string file, string section, string key)
		{
			return new IniFileManager(file).IniReadValue(section, key);
		}
	}
}

using System;
using System.IO;
using System.Text.RegularExpressions;

namespace BriteNia.Utilities
{
	/// <summary>
	/// File name helpers.
	/// </summary>
	public static class FileUtils
	{
		/// <summary>
		/// Matches a %NAME% placeholder.
		/// </summary>
		private static readonly Regex m_placeholder = new Regex("%([^%]+)%");

		/// <summary>
		/// Expands the %NAME% environment variables of value, leaving unknown ones (such as
		/// %THIS_DIR%) as they are, and resolves a relative result against dir. An empty value,
		/// a rooted result or one still holding a placeholder is returned as it is.
		/// </summary>
		public static string ReplaceEnvironment(string value, string dir)
		{
			string result = m_placeholder.Replace(value, delegate(Match m)
			{
				string env = Environment.GetEnvironmentVariable(m.Groups[1].Value);
				return env ?? m.Value;
			});
			if (result == "" || m_placeholder.IsMatch(result) || Path.IsPathRooted(ToLocalPath(result)))
				return result;
			return Path.Combine(dir, result);
		}

		/// <summary>
		/// The callers give Windows paths; where the separator is '/', backslashes become '/'.
		/// </summary>
		internal static string ToLocalPath(string path)
		{
			if (Path.DirectorySeparatorChar == '/')
				return path.Replace('\\', '/');
			return path;
		}
	}
}

/*
 * Wraps MessageBox.Show so callers pass only a message and a caption. Each method fixes the
 * buttons and icon for its kind of message, and the two question methods return the user's answer.
 */
using System.Windows.Forms;

namespace BriteNia.Utilities
{
	/// <summary>
	/// Message boxes.
	/// </summary>
	public static class GUIUtils
	{
		public static void ShowError(string msg, string caption)
		{
			MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowError(string msg)
		{
			// An empty caption leaves the title bar blank.
			ShowError(msg, "");
		}

		public static void ShowWarning(string msg, string caption)
		{
			MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void ShowInfo(string msg, string caption)
		{
			MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Returns true when the user answers Yes.
		/// </summary>
		public static bool AskYesNo(string msg, string caption)
		{
			// No gives false, as does any other result.
			return MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		/// <summary>
		/// Returns Yes, No or Cancel.
		/// </summary>
		public static DialogResult AskYesNoCancel(string msg, string caption)
		{
			return MessageBox.Show(msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}

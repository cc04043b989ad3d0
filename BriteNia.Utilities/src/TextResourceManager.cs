// The two files that Init reads:
//
// Localization.conf: ini lines; "DefaultLanguage=en" names the language used when the UI
// language has no text.
//     ; Localization settings
//     DefaultLanguage=en
//
// <Program>Local.xml (UTF-8): one <text> per key, one child element per two-letter language.
//     <texts>
//       <text key="Error"><en>Error</en><fr>Erreur</fr></text>
//       <text key="PEWindow"><en>Pronunciation Editor</en></text>
//       <text key="PEWindow.FileToolStripMenuItem"><en>&amp;File</en><fr>&amp;Fichier</fr></text>
//     </texts>
// GetString looks a key up as it is. TranslateTexts looks up a form by its Name and a control or
// menu/tool strip item by "FormName.ItemName", then by "ItemName".
// A text is taken in CultureInfo.CurrentUICulture's two-letter language, else in the default
// language, else in the first language given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BriteNia.Utilities
{
	/// <summary>
	/// Gives the user interface its texts in the current UI language.
	/// </summary>
	public class TextResourceManager
	{
		/// <summary>
		/// Key to text, in the chosen language.
		/// </summary>
		private Dictionary<string, string> m_texts = new Dictionary<string, string>();

		/// <summary>
		/// Reads the two files; returns false when one can't be read.
		/// </summary>
		public bool Init(string confFile, string xmlFile)
		{
			confFile = FileUtils.ToLocalPath(confFile);
			xmlFile = FileUtils.ToLocalPath(xmlFile);
			if (!File.Exists(confFile) || !File.Exists(xmlFile))
				return false;
			string defaultLanguage = new IniFileManager(confFile).IniReadValue("\\", "DefaultLanguage");
			string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

			XmlDocument doc = new XmlDocument();
			try
			{
				using (FileStream stream = File.OpenRead(xmlFile))
					doc.Load(stream);
			}
			catch (XmlException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
			m_texts.Clear();
			foreach (XmlElement text in doc.DocumentElement.GetElementsByTagName("text"))
			{
				XmlElement chosen = text[language] ?? text[defaultLanguage] ?? text.SelectSingleNode("*") as XmlElement;
				if (chosen != null)
					m_texts[text.GetAttribute("key")] = chosen.InnerText;
			}
			return true;
		}

		/// <summary>
		/// Returns the key's text, or the key itself when there is none.
		/// </summary>
		public string GetString(string key)
		{
			string text;
			return m_texts.TryGetValue(key, out text) ? text : key;
		}

		/// <summary>
		/// Sets the texts of the form, its controls, their context menus and all tool strip and
		/// menu items. Those without a text keep the designer's.
		/// </summary>
		public void TranslateTexts(Form form)
		{
			string text;
			if (m_texts.TryGetValue(form.Name, out text))
				form.Text = text;
			TranslateControls(form.Name, form.Controls);
		}

		private void TranslateControls(string formName, Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				string text = Find(formName, control.Name);
				if (text != null)
					control.Text = text;
				ToolStrip strip = control as ToolStrip;
				if (strip != null)
					TranslateItems(formName, strip.Items);
				if (control.ContextMenuStrip != null)
					TranslateItems(formName, control.ContextMenuStrip.Items);
				TranslateControls(formName, control.Controls);
			}
		}

		private void TranslateItems(string formName, ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				string text = Find(formName, item.Name);
				if (text != null)
					item.Text = text;
				ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
				if (dropDown != null)
					TranslateItems(formName, dropDown.DropDownItems);
			}
		}

		/// <summary>
		/// Returns the text of "formName.name", else of "name", else null.
		/// </summary>
		private string Find(string formName, string name)
		{
			string text;
			if (String.IsNullOrEmpty(name))
				return null;
			if (m_texts.TryGetValue(formName + "." + name, out text) || m_texts.TryGetValue(name, out text))
				return text;
			return null;
		}
	}
}

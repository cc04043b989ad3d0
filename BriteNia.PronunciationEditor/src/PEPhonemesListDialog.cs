/*
 * Shows phonemes and their examples as an HTML table in a WebBrowser and turns link clicks into
 * calls on the parent PEWindow. A phoneme link inserts that phoneme, and an example link speaks
 * the example text. The window is kept in place: Load removes Move from the system menu, and
 * WndProc drops move commands. Closing tells the parent through ResetPhonemesListDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BriteNia.Utilities;

namespace BriteNia.PronunciationEditor
{

	public class PEPhonemesListDialog : Form
	{
		// Class Constants
		internal const int SC_MOVE = 0xF010; // move
		/// <summary>
		/// For this message, the command arrives in wParam; WndProc filters on it.
		/// </summary>
		internal const int WM_SYSCOMMAND = 0x0112; 
		/// <summary>
		/// Tells RemoveMenu that its position argument is a command ID (SC_MOVE), not a menu index.
		/// </summary>
		internal const int MF_BYCOMMAND = 0x00000000;

		[DllImport("User32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		internal static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable); 

		[DllImport("User32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert); 

		[DllImport("User32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		internal static extern IntPtr RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);
		//------------------------------------------------------------------
		
		private Dictionary<string, string> m_phonemesList;
		/// <summary>
		/// The receiver of AddPhoneme, SpeakText and ResetPhonemesListDialog.
		/// </summary>
		private PEWindow m_parent;
		private TextResourceManager m_resourceManager;
		private System.ComponentModel.IContainer components = null;
		private WebBrowser phoMap;
		
		internal PEPhonemesListDialog(PEWindow parent, TextResourceManager resourceManager)
		{
			InitializeComponent();
			this.m_parent = parent;
			this.m_resourceManager = resourceManager;

			// Runs after InitializeComponent, because the controls must exist before their texts
			// are translated.
			this.m_resourceManager.TranslateTexts(this);
			
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Rebuilds the page at once, and Load rebuilds it again. Rows follow the dictionary's
		/// enumeration order.
		/// </summary>
		public void setPhonemesList(Dictionary<string, string> phonemesList)
		{
			this.m_phonemesList = phonemesList;
			this.ReloadPhonemesList();
		}
		
		void PEPhonemesListDialog_Load(object sender, EventArgs e)
		{
			// Reading Handle here works because the window handle exists by the time Load fires.
			RemoveMenu(GetSystemMenu(this.Handle, false), PEPhonemesListDialog.SC_MOVE, PEPhonemesListDialog.MF_BYCOMMAND);
			this.ReloadPhonemesList();
		}
		
		private void ReloadPhonemesList()
		{
			string html = 
@"<html>
	<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=UTF-8"" />
		<style>
			html
			{
				font-family: Verdana, sans-serif;
				font-size: 10pt;
				background-color: white;
				color: black;
			}
			
			a
			{
				text-decoration: none;
				color: black;
			}
			
			table
			{
				border-collapse: collapse;
			}
			
			table thead tr th
			{
				border: 1px solid black;
				background-color: #e5e5e5;
			}
			
			table tbody tr td
			{
				border: 1px solid black;
			}
			
			span.highlight
			{
				color: red;
			}
		</style>
	</head>
	<body>
		<table>
			<thead>
				<tr><th>Phoneme</th><th>Example</th></tr>
			</thead>
			<tbody>
";
			
			// In each value, <b>...</b> marks the part to stress. For example, "c<b>a</b>r" is
			// shown as "c<span class="highlight">a</span>r" and linked as "#ex-car". The key is
			// escaped in the href but written as is in the link text.
			foreach(KeyValuePair<string, string> phoneme in this.m_phonemesList)
			{
				string processedExample = phoneme.Value;
				processedExample = processedExample.Replace("<b>", "<span class=\"highlight\">");
				processedExample = processedExample.Replace("</b>", "</span>");
				
				string insertableExample = phoneme.Value;
				insertableExample = insertableExample.Replace("<b>", "");
				insertableExample = insertableExample.Replace("</b>", "");
				insertableExample = Uri.EscapeDataString(insertableExample);
				
				html +=
@"				<tr><td><a href=""#pho-" + Uri.EscapeDataString(phoneme.Key) + @""" title=""Click to insert this phoneme"">" + phoneme.Key + @"</a></td><td><a href=""#ex-" + insertableExample + @""" title=""Click to listen this example"">" + processedExample + @"</a></td></tr>
";
			}
			html +=
@"			</tbody>
		</table>
	</body>
</html>
";
			// Setting DocumentText loads the page through about:blank, which phoMap_Navigating
			// lets through.
			this.phoMap.DocumentText = html;
		}
		
		private void PEPhonemesListDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.m_parent.ResetPhonemesListDialog();
		}
		
		protected override void WndProc(ref Message message)
		{
			int uMsg = message.Msg;
			if(uMsg == WM_SYSCOMMAND)
			{
				// Windows uses the low four bits of wParam internally, so they are masked off
				// first. Returning without calling the base method means the move never starts.
				if(PEPhonemesListDialog.SC_MOVE == (message.WParam.ToInt32() & 0xFFF0))
				{
					return;
				}	
			}
			base.WndProc(ref message);
		}
		
		void phoMap_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			string url = e.Url.ToString();
			if(url == "about:blank")
			{
				return;
			}
			// Every other navigation is cancelled, so clicks never leave the generated page.
			e.Cancel = true;

			int fragmentIndex = url.IndexOf('#');
			if(-1 == fragmentIndex)
			{
				return;
			}

			// The substring keeps the leading '#', which the prefixes below include.
			string fragment = url.Substring(fragmentIndex);
			if(fragment.StartsWith("#pho-"))
			{
				// 5 is the length of "#pho-" and 4 that of "#ex-". The URL keeps '#' escaped.
				this.m_parent.AddPhoneme(Uri.UnescapeDataString(fragment.Substring(5)));
			}
			else if (fragment.StartsWith("#ex-"))
			{
				// The example is passed exactly as it appears in the fragment.
				this.m_parent.SpeakText(fragment.Substring(4));
			}
			return;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.phoMap = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// phoMap
			// 
			this.phoMap.AllowWebBrowserDrop = false;
			this.phoMap.IsWebBrowserContextMenuEnabled = false;
			this.phoMap.Location = new System.Drawing.Point(4, 12);
			this.phoMap.MinimumSize = new System.Drawing.Size(20, 20);
			this.phoMap.Name = "phoMap";
			this.phoMap.Size = new System.Drawing.Size(327, 284);
			this.phoMap.TabIndex = 1;
			this.phoMap.WebBrowserShortcutsEnabled = false;
			this.phoMap.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.phoMap_Navigating);
			// 
			// PEPhonemesListDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(343, 308);
			this.Controls.Add(this.phoMap);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PEPhonemesListDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Phonemes List";
			this.Load += new System.EventHandler(this.PEPhonemesListDialog_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PEPhonemesListDialog_FormClosed);
			this.ResumeLayout(false);
		}
	}
}

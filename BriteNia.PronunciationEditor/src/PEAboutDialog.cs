using System;
using System.Windows.Forms;
using BriteNia.Utilities;

namespace BriteNia.PronunciationEditor
{
    public partial class PEAboutDialog : Form
    {
        TextResourceManager m_resourceManager;

        internal PEAboutDialog(TextResourceManager resourceManager)
        {
            InitializeComponent();
            m_resourceManager = resourceManager;
            m_resourceManager.TranslateTexts(this);

            versionLabel.Text = VersionUtils.getVersion("..\\version.txt", "inkey", "version");
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        private void CloseButton_Click(Object sender, EventArgs e)
        {
            Close();
        }
        private void URLLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(this.UrlLabel.Text);
        }

        private void PEAboutDialog_Load(object sender, EventArgs e)
        {
            // This runs at Load, after the constructor's translation, so a "{year}" token in the
            // translated text becomes the current year; text without the token is left unchanged.
            this.CopyrightLabel.Text = this.CopyrightLabel.Text.Replace("{year}",
                DateTime.Now.Year.ToString());
        }

        private void LogoLabel_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(this.UrlLabel.Text);
        }
    }
}

namespace BriteNia.SpeechCreator {
    partial class SCWindow {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCWindow));
            this.AppMainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.LoadDemoTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportMP3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UndoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toggleFocusToToolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutomaticHeadingDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UseTaggedTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UnicodeFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PlayToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.PauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.PronunciationEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VoiceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PlayingControlsStrip = new System.Windows.Forms.ToolStrip();
            this.NewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OpenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.CutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.StopButton = new System.Windows.Forms.ToolStripButton();
            this.PauseButton = new System.Windows.Forms.ToolStripButton();
            this.PlayButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ExportMP3Button = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.VoiceSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.sCVoiceDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.MainTextBox = new System.Windows.Forms.RichTextBox();
            this.MainContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.UndoContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.CutContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.SelectAllContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VelocityUpDown = new System.Windows.Forms.NumericUpDown();
            this.VelocityLabel = new System.Windows.Forms.Label();
            this.UseTaggedTextCheckBox = new System.Windows.Forms.CheckBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.AppMainMenuStrip.SuspendLayout();
            this.PlayingControlsStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sCVoiceDataBindingSource)).BeginInit();
            this.MainContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VelocityUpDown)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AppMainMenuStrip
            // 
            this.AppMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.ToolsToolStripMenuItem,
            this.PlayToolStripMenuItem,
            this.ToolsToolStripMenuItem1,
            this.HelpToolStripMenuItem});
            this.AppMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.AppMainMenuStrip.Name = "AppMainMenuStrip";
            this.AppMainMenuStrip.Size = new System.Drawing.Size(668, 24);
            this.AppMainMenuStrip.TabIndex = 0;
            this.AppMainMenuStrip.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripMenuItem,
            this.OpenToolStripMenuItem,
            this.ToolStripSeparator11,
            this.LoadDemoTextToolStripMenuItem,
            this.ToolStripSeparator,
            this.SaveToolStripMenuItem,
            this.SaveAsToolStripMenuItem,
            this.ExportMP3ToolStripMenuItem,
            this.ToolStripSeparator2,
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "&File";
            // 
            // NewToolStripMenuItem
            // 
            this.NewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("NewToolStripMenuItem.Image")));
            this.NewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            this.NewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.NewToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.NewToolStripMenuItem.Text = "&New";
            this.NewToolStripMenuItem.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            // 
            // OpenToolStripMenuItem
            // 
            this.OpenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("OpenToolStripMenuItem.Image")));
            this.OpenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            this.OpenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.OpenToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.OpenToolStripMenuItem.Text = "&Open";
            this.OpenToolStripMenuItem.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // ToolStripSeparator11
            // 
            this.ToolStripSeparator11.Name = "ToolStripSeparator11";
            this.ToolStripSeparator11.Size = new System.Drawing.Size(199, 6);
            // 
            // LoadDemoTextToolStripMenuItem
            // 
            this.LoadDemoTextToolStripMenuItem.Name = "LoadDemoTextToolStripMenuItem";
            this.LoadDemoTextToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.LoadDemoTextToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.LoadDemoTextToolStripMenuItem.Text = "Load &Demo Text";
            this.LoadDemoTextToolStripMenuItem.Click += new System.EventHandler(this.LoadDemoTextToolStripMenuItem_Click);
            // 
            // ToolStripSeparator
            // 
            this.ToolStripSeparator.Name = "ToolStripSeparator";
            this.ToolStripSeparator.Size = new System.Drawing.Size(199, 6);
            // 
            // SaveToolStripMenuItem
            // 
            this.SaveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("SaveToolStripMenuItem.Image")));
            this.SaveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            this.SaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.SaveToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.SaveToolStripMenuItem.Text = "&Save";
            this.SaveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // SaveAsToolStripMenuItem
            // 
            this.SaveAsToolStripMenuItem.Name = "SaveAsToolStripMenuItem";
            this.SaveAsToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.SaveAsToolStripMenuItem.Text = "Save &As";
            this.SaveAsToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // ExportMP3ToolStripMenuItem
            // 
            this.ExportMP3ToolStripMenuItem.Enabled = false;
            this.ExportMP3ToolStripMenuItem.Name = "ExportMP3ToolStripMenuItem";
            this.ExportMP3ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.ExportMP3ToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.ExportMP3ToolStripMenuItem.Text = "&Export as MP3...";
            this.ExportMP3ToolStripMenuItem.Click += new System.EventHandler(this.ExportMP3ToolStripMenuItem_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(199, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.ExitToolStripMenuItem.Text = "E&xit";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // EditToolStripMenuItem
            // 
            this.EditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoToolStripMenuItem,
            this.RedoToolStripMenuItem,
            this.ToolStripSeparator3,
            this.CutToolStripMenuItem,
            this.CopyToolStripMenuItem,
            this.PasteToolStripMenuItem,
            this.ToolStripSeparator4,
            this.SelectAllToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toggleFocusToToolbarToolStripMenuItem});
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            this.EditToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.EditToolStripMenuItem.Text = "&Edit";
            // 
            // UndoToolStripMenuItem
            // 
            this.UndoToolStripMenuItem.Enabled = false;
            this.UndoToolStripMenuItem.Name = "UndoToolStripMenuItem";
            this.UndoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.UndoToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.UndoToolStripMenuItem.Text = "&Undo";
            this.UndoToolStripMenuItem.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // RedoToolStripMenuItem
            // 
            this.RedoToolStripMenuItem.Enabled = false;
            this.RedoToolStripMenuItem.Name = "RedoToolStripMenuItem";
            this.RedoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.RedoToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.RedoToolStripMenuItem.Text = "&Redo";
            this.RedoToolStripMenuItem.Click += new System.EventHandler(this.RedoToolStripMenuItem_Click);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(241, 6);
            // 
            // CutToolStripMenuItem
            // 
            this.CutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CutToolStripMenuItem.Image")));
            this.CutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            this.CutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.CutToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.CutToolStripMenuItem.Text = "Cu&t";
            this.CutToolStripMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CopyToolStripMenuItem.Image")));
            this.CopyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.CopyToolStripMenuItem.Text = "&Copy";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // PasteToolStripMenuItem
            // 
            this.PasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("PasteToolStripMenuItem.Image")));
            this.PasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            this.PasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.PasteToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.PasteToolStripMenuItem.Text = "&Paste";
            this.PasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(241, 6);
            // 
            // SelectAllToolStripMenuItem
            // 
            this.SelectAllToolStripMenuItem.Name = "SelectAllToolStripMenuItem";
            this.SelectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.SelectAllToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.SelectAllToolStripMenuItem.Text = "Select &All";
            this.SelectAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(241, 6);
            // 
            // toggleFocusToToolbarToolStripMenuItem
            // 
            this.toggleFocusToToolbarToolStripMenuItem.Name = "toggleFocusToToolbarToolStripMenuItem";
            this.toggleFocusToToolbarToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.toggleFocusToToolbarToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.toggleFocusToToolbarToolStripMenuItem.Text = "To&ggle Focus to Toolbar";
            this.toggleFocusToToolbarToolStripMenuItem.Click += new System.EventHandler(this.toggleFocusToToolbarToolStripMenuItem_Click);
            // 
            // ToolsToolStripMenuItem
            // 
            this.ToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FontToolStripMenuItem,
            this.AutomaticHeadingDetectionToolStripMenuItem,
            this.UseTaggedTextToolStripMenuItem,
            this.UnicodeFilesToolStripMenuItem});
            this.ToolsToolStripMenuItem.Name = "ToolsToolStripMenuItem";
            this.ToolsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.ToolsToolStripMenuItem.Text = "&Options";
            // 
            // FontToolStripMenuItem
            // 
            this.FontToolStripMenuItem.Name = "FontToolStripMenuItem";
            this.FontToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.FontToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.FontToolStripMenuItem.Text = "&Font...";
            this.FontToolStripMenuItem.Click += new System.EventHandler(this.FontToolStripMenuItem_Click);
            // 
            // AutomaticHeadingDetectionToolStripMenuItem
            // 
            this.AutomaticHeadingDetectionToolStripMenuItem.Checked = true;
            this.AutomaticHeadingDetectionToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutomaticHeadingDetectionToolStripMenuItem.Name = "AutomaticHeadingDetectionToolStripMenuItem";
            this.AutomaticHeadingDetectionToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.AutomaticHeadingDetectionToolStripMenuItem.Text = "Automatic &Heading Detection";
            this.AutomaticHeadingDetectionToolStripMenuItem.Click += new System.EventHandler(this.AutomaticHeadingDetectionToolStripMenuItem_Click);
            // 
            // UseTaggedTextToolStripMenuItem
            // 
            this.UseTaggedTextToolStripMenuItem.Name = "UseTaggedTextToolStripMenuItem";
            this.UseTaggedTextToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.UseTaggedTextToolStripMenuItem.Text = "Use &Tagged Text";
            this.UseTaggedTextToolStripMenuItem.Click += new System.EventHandler(this.UseTaggedTextToolStripMenuItem_Click);
            // 
            // UnicodeFilesToolStripMenuItem
            // 
            this.UnicodeFilesToolStripMenuItem.Name = "UnicodeFilesToolStripMenuItem";
            this.UnicodeFilesToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.UnicodeFilesToolStripMenuItem.Text = "&Unicode Files";
            this.UnicodeFilesToolStripMenuItem.Click += new System.EventHandler(this.UnicodeFilesToolStripMenuItem_Click);
            // 
            // PlayToolStripMenuItem
            // 
            this.PlayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PlayToolStripMenuItem1,
            this.PauseToolStripMenuItem,
            this.StopToolStripMenuItem});
            this.PlayToolStripMenuItem.Name = "PlayToolStripMenuItem";
            this.PlayToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.PlayToolStripMenuItem.Text = "&Play";
            // 
            // PlayToolStripMenuItem1
            // 
            this.PlayToolStripMenuItem1.Image = global::BriteNia.SpeechCreator.Properties.Resources.play_small;
            this.PlayToolStripMenuItem1.Name = "PlayToolStripMenuItem1";
            this.PlayToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.PlayToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.PlayToolStripMenuItem1.Text = "&Play";
            this.PlayToolStripMenuItem1.Click += new System.EventHandler(this.PlayButton_Click);
            // 
            // PauseToolStripMenuItem
            // 
            this.PauseToolStripMenuItem.Image = global::BriteNia.SpeechCreator.Properties.Resources.pause_small;
            this.PauseToolStripMenuItem.Name = "PauseToolStripMenuItem";
            this.PauseToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.PauseToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.PauseToolStripMenuItem.Text = "Pa&use";
            this.PauseToolStripMenuItem.Click += new System.EventHandler(this.PauseButton_Click);
            // 
            // StopToolStripMenuItem
            // 
            this.StopToolStripMenuItem.Image = global::BriteNia.SpeechCreator.Properties.Resources.stop_small;
            this.StopToolStripMenuItem.Name = "StopToolStripMenuItem";
            this.StopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.StopToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.StopToolStripMenuItem.Text = "&Stop";
            this.StopToolStripMenuItem.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // ToolsToolStripMenuItem1
            // 
            this.ToolsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PronunciationEditorToolStripMenuItem,
            this.VoiceManagerToolStripMenuItem});
            this.ToolsToolStripMenuItem1.Name = "ToolsToolStripMenuItem1";
            this.ToolsToolStripMenuItem1.Size = new System.Drawing.Size(48, 20);
            this.ToolsToolStripMenuItem1.Text = "&Tools";
            // 
            // PronunciationEditorToolStripMenuItem
            // 
            this.PronunciationEditorToolStripMenuItem.Name = "PronunciationEditorToolStripMenuItem";
            this.PronunciationEditorToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.PronunciationEditorToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.PronunciationEditorToolStripMenuItem.Text = "&Pronunciation Editor";
            this.PronunciationEditorToolStripMenuItem.Click += new System.EventHandler(this.PronunciationEditorToolStripMenuItem_Click);
            // 
            // VoiceManagerToolStripMenuItem
            // 
            this.VoiceManagerToolStripMenuItem.Name = "VoiceManagerToolStripMenuItem";
            this.VoiceManagerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.VoiceManagerToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.VoiceManagerToolStripMenuItem.Text = "&Voice Manager";
            this.VoiceManagerToolStripMenuItem.Click += new System.EventHandler(this.VoiceManagerToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContentsToolStripMenuItem,
            this.ToolStripSeparator5,
            this.AboutToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.HelpToolStripMenuItem.Text = "&Help";
            // 
            // ContentsToolStripMenuItem
            // 
            this.ContentsToolStripMenuItem.Name = "ContentsToolStripMenuItem";
            this.ContentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.ContentsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ContentsToolStripMenuItem.Text = "&Contents";
            this.ContentsToolStripMenuItem.Click += new System.EventHandler(this.ContentsToolStripMenuItem_Click);
            // 
            // ToolStripSeparator5
            // 
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(193, 6);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.AboutToolStripMenuItem.Text = "&About SpeechCreator...";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // PlayingControlsStrip
            // 
            this.PlayingControlsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripButton,
            this.OpenToolStripButton,
            this.SaveToolStripButton,
            this.ToolStripSeparator6,
            this.CutToolStripButton,
            this.CopyToolStripButton,
            this.PasteToolStripButton,
            this.ToolStripSeparator7,
            this.StopButton,
            this.PauseButton,
            this.PlayButton,
            this.ToolStripSeparator8,
            this.ExportMP3Button,
            this.ToolStripSeparator1,
            this.HelpToolStripButton});
            this.PlayingControlsStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.PlayingControlsStrip.Location = new System.Drawing.Point(0, 24);
            this.PlayingControlsStrip.Name = "PlayingControlsStrip";
            this.PlayingControlsStrip.Size = new System.Drawing.Size(668, 25);
            this.PlayingControlsStrip.TabIndex = 1;
            this.PlayingControlsStrip.TabStop = true;
            this.PlayingControlsStrip.Text = "toolStrip2";
            // 
            // NewToolStripButton
            // 
            this.NewToolStripButton.AccessibleDescription = "New";
            this.NewToolStripButton.AccessibleName = "New";
            this.NewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("NewToolStripButton.Image")));
            this.NewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewToolStripButton.Name = "NewToolStripButton";
            this.NewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.NewToolStripButton.Text = "&New";
            this.NewToolStripButton.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            // 
            // OpenToolStripButton
            // 
            this.OpenToolStripButton.AccessibleDescription = "Open";
            this.OpenToolStripButton.AccessibleName = "Open";
            this.OpenToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("OpenToolStripButton.Image")));
            this.OpenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenToolStripButton.Name = "OpenToolStripButton";
            this.OpenToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.OpenToolStripButton.Text = "&Open";
            this.OpenToolStripButton.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.AccessibleDescription = "Save";
            this.SaveToolStripButton.AccessibleName = "Save";
            this.SaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveToolStripButton.Image")));
            this.SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.SaveToolStripButton.Text = "&Save";
            this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // ToolStripSeparator6
            // 
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // CutToolStripButton
            // 
            this.CutToolStripButton.AccessibleDescription = "Cut";
            this.CutToolStripButton.AccessibleName = "Cut";
            this.CutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CutToolStripButton.Image")));
            this.CutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CutToolStripButton.Name = "CutToolStripButton";
            this.CutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.CutToolStripButton.Text = "C&ut";
            this.CutToolStripButton.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // CopyToolStripButton
            // 
            this.CopyToolStripButton.AccessibleDescription = "Copy";
            this.CopyToolStripButton.AccessibleName = "Copy";
            this.CopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CopyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CopyToolStripButton.Image")));
            this.CopyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyToolStripButton.Name = "CopyToolStripButton";
            this.CopyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.CopyToolStripButton.Text = "&Copy";
            this.CopyToolStripButton.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // PasteToolStripButton
            // 
            this.PasteToolStripButton.AccessibleDescription = "Paste";
            this.PasteToolStripButton.AccessibleName = "Paste";
            this.PasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("PasteToolStripButton.Image")));
            this.PasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PasteToolStripButton.Name = "PasteToolStripButton";
            this.PasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.PasteToolStripButton.Text = "&Paste";
            this.PasteToolStripButton.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // ToolStripSeparator7
            // 
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // StopButton
            // 
            this.StopButton.AccessibleDescription = "Stop";
            this.StopButton.AccessibleName = "Stop";
            this.StopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StopButton.Image = global::BriteNia.SpeechCreator.Properties.Resources.stop_small;
            this.StopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(23, 22);
            this.StopButton.Text = "S&top";
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // PauseButton
            // 
            this.PauseButton.AccessibleDescription = "Pause";
            this.PauseButton.AccessibleName = "Pause";
            this.PauseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PauseButton.Image = global::BriteNia.SpeechCreator.Properties.Resources.pause_small;
            this.PauseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PauseButton.Name = "PauseButton";
            this.PauseButton.Size = new System.Drawing.Size(23, 22);
            this.PauseButton.Text = "Pa&use";
            this.PauseButton.Click += new System.EventHandler(this.PauseButton_Click);
            // 
            // PlayButton
            // 
            this.PlayButton.AccessibleDescription = "Play";
            this.PlayButton.AccessibleName = "Play";
            this.PlayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PlayButton.Image = global::BriteNia.SpeechCreator.Properties.Resources.play_small;
            this.PlayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PlayButton.Name = "PlayButton";
            this.PlayButton.Size = new System.Drawing.Size(23, 22);
            this.PlayButton.Text = "P&lay";
            this.PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
            // 
            // ToolStripSeparator8
            // 
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            this.ToolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // ExportMP3Button
            // 
            this.ExportMP3Button.AccessibleDescription = "Export as MP3...";
            this.ExportMP3Button.AccessibleName = "Export as MP3...";
            this.ExportMP3Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExportMP3Button.Enabled = false;
            this.ExportMP3Button.Image = global::BriteNia.SpeechCreator.Properties.Resources.mp3_icon;
            this.ExportMP3Button.ImageTransparentColor = System.Drawing.Color.White;
            this.ExportMP3Button.Name = "ExportMP3Button";
            this.ExportMP3Button.Size = new System.Drawing.Size(23, 22);
            this.ExportMP3Button.Text = "&Export as MP3...";
            this.ExportMP3Button.Click += new System.EventHandler(this.ExportMP3ToolStripMenuItem_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // HelpToolStripButton
            // 
            this.HelpToolStripButton.AccessibleDescription = "Help";
            this.HelpToolStripButton.AccessibleName = "Help";
            this.HelpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HelpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("HelpToolStripButton.Image")));
            this.HelpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelpToolStripButton.Name = "HelpToolStripButton";
            this.HelpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.HelpToolStripButton.Text = "He&lp";
            this.HelpToolStripButton.Click += new System.EventHandler(this.ContentsToolStripMenuItem_Click);
            // 
            // VoiceSelectionComboBox
            // 
            this.VoiceSelectionComboBox.AccessibleDescription = "Voice Selection";
            this.VoiceSelectionComboBox.AccessibleName = "Voice Selection";
            this.VoiceSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.VoiceSelectionComboBox.DataSource = this.sCVoiceDataBindingSource;
            this.VoiceSelectionComboBox.DisplayMember = "VoiceDisplay";
            this.VoiceSelectionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.VoiceSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VoiceSelectionComboBox.FormattingEnabled = true;
            this.VoiceSelectionComboBox.ItemHeight = 18;
            this.VoiceSelectionComboBox.Location = new System.Drawing.Point(290, 63);
            this.VoiceSelectionComboBox.Name = "VoiceSelectionComboBox";
            this.VoiceSelectionComboBox.Size = new System.Drawing.Size(366, 24);
            this.VoiceSelectionComboBox.TabIndex = 4;
            this.VoiceSelectionComboBox.ValueMember = "VoiceName";
            this.VoiceSelectionComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.VoiceSelectionComboBox_DrawItem);
            this.VoiceSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.VoiceSelectionComboBox_SelectedIndexChanged);
            // 
            // sCVoiceDataBindingSource
            // 
            this.sCVoiceDataBindingSource.DataSource = typeof(BriteNia.SpeechCreator.SCVoiceData);
            // 
            // MainTextBox
            // 
            this.MainTextBox.AcceptsTab = true;
            this.MainTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTextBox.ContextMenuStrip = this.MainContextMenuStrip;
            this.MainTextBox.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainTextBox.HideSelection = false;
            this.MainTextBox.Location = new System.Drawing.Point(0, 93);
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.MainTextBox.ShowSelectionMargin = true;
            this.MainTextBox.Size = new System.Drawing.Size(656, 310);
            this.MainTextBox.TabIndex = 0;
            this.MainTextBox.Text = "";
            this.MainTextBox.SelectionChanged += new System.EventHandler(this.MainTextBox_SelectionChanged);
            this.MainTextBox.FontChanged += new System.EventHandler(this.MainTextBox_FontChanged);
            this.MainTextBox.TextChanged += new System.EventHandler(this.MainTextBox_TextChanged);
            // 
            // MainContextMenuStrip
            // 
            this.MainContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoContextStripMenuItem,
            this.RedoContextStripMenuItem,
            this.toolStripSeparator9,
            this.CutContextStripMenuItem,
            this.CopyContextStripMenuItem,
            this.PasteContextStripMenuItem,
            this.toolStripSeparator10,
            this.SelectAllContextStripMenuItem});
            this.MainContextMenuStrip.Name = "ContextMenuStrip";
            this.MainContextMenuStrip.Size = new System.Drawing.Size(165, 148);
            // 
            // UndoContextStripMenuItem
            // 
            this.UndoContextStripMenuItem.Enabled = false;
            this.UndoContextStripMenuItem.Name = "UndoContextStripMenuItem";
            this.UndoContextStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.UndoContextStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.UndoContextStripMenuItem.Text = "&Undo";
            this.UndoContextStripMenuItem.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // RedoContextStripMenuItem
            // 
            this.RedoContextStripMenuItem.Enabled = false;
            this.RedoContextStripMenuItem.Name = "RedoContextStripMenuItem";
            this.RedoContextStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.RedoContextStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.RedoContextStripMenuItem.Text = "&Redo";
            this.RedoContextStripMenuItem.Click += new System.EventHandler(this.RedoToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(161, 6);
            // 
            // CutContextStripMenuItem
            // 
            this.CutContextStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CutContextStripMenuItem.Image")));
            this.CutContextStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CutContextStripMenuItem.Name = "CutContextStripMenuItem";
            this.CutContextStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.CutContextStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.CutContextStripMenuItem.Text = "Cu&t";
            this.CutContextStripMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // CopyContextStripMenuItem
            // 
            this.CopyContextStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CopyContextStripMenuItem.Image")));
            this.CopyContextStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyContextStripMenuItem.Name = "CopyContextStripMenuItem";
            this.CopyContextStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CopyContextStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.CopyContextStripMenuItem.Text = "&Copy";
            this.CopyContextStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // PasteContextStripMenuItem
            // 
            this.PasteContextStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("PasteContextStripMenuItem.Image")));
            this.PasteContextStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PasteContextStripMenuItem.Name = "PasteContextStripMenuItem";
            this.PasteContextStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.PasteContextStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.PasteContextStripMenuItem.Text = "&Paste";
            this.PasteContextStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(161, 6);
            // 
            // SelectAllContextStripMenuItem
            // 
            this.SelectAllContextStripMenuItem.Name = "SelectAllContextStripMenuItem";
            this.SelectAllContextStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.SelectAllContextStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.SelectAllContextStripMenuItem.Text = "Select &All";
            this.SelectAllContextStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
            // 
            // VelocityUpDown
            // 
            this.VelocityUpDown.AccessibleDescription = "Velocity";
            this.VelocityUpDown.AccessibleName = "Velocity";
            this.VelocityUpDown.Location = new System.Drawing.Point(42, 3);
            this.VelocityUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.VelocityUpDown.Minimum = new decimal(new int[] {
            33,
            0,
            0,
            0});
            this.VelocityUpDown.Name = "VelocityUpDown";
            this.VelocityUpDown.Size = new System.Drawing.Size(40, 20);
            this.VelocityUpDown.TabIndex = 2;
            this.VelocityUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.VelocityUpDown.ValueChanged += new System.EventHandler(this.VelocityUpDown_ValueChanged);
            // 
            // VelocityLabel
            // 
            this.VelocityLabel.AccessibleDescription = "Velocity";
            this.VelocityLabel.AccessibleName = "Velocity";
            this.VelocityLabel.AutoSize = true;
            this.VelocityLabel.Location = new System.Drawing.Point(3, 5);
            this.VelocityLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.VelocityLabel.Name = "VelocityLabel";
            this.VelocityLabel.Size = new System.Drawing.Size(33, 13);
            this.VelocityLabel.TabIndex = 4;
            this.VelocityLabel.Text = "Rate:";
            this.VelocityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // UseTaggedTextCheckBox
            // 
            this.UseTaggedTextCheckBox.AutoSize = true;
            this.UseTaggedTextCheckBox.Location = new System.Drawing.Point(88, 4);
            this.UseTaggedTextCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.UseTaggedTextCheckBox.Name = "UseTaggedTextCheckBox";
            this.UseTaggedTextCheckBox.Size = new System.Drawing.Size(109, 17);
            this.UseTaggedTextCheckBox.TabIndex = 3;
            this.UseTaggedTextCheckBox.Text = "Use Tagged Text";
            this.UseTaggedTextCheckBox.UseVisualStyleBackColor = true;
            this.UseTaggedTextCheckBox.CheckedChanged += new System.EventHandler(this.UseTaggedTextCheckBox_CheckedChanged);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.notifyIcon1.BalloonTipClosed += new System.EventHandler(this.notifyIcon1_BalloonTipClosed);
            this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.BalloonTipShown += new System.EventHandler(this.notifyIcon1_BalloonTipShown);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.VelocityLabel);
            this.flowLayoutPanel1.Controls.Add(this.VelocityUpDown);
            this.flowLayoutPanel1.Controls.Add(this.UseTaggedTextCheckBox);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 60);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(260, 24);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // SCWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 403);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.MainTextBox);
            this.Controls.Add(this.VoiceSelectionComboBox);
            this.Controls.Add(this.PlayingControlsStrip);
            this.Controls.Add(this.AppMainMenuStrip);
            this.MinimumSize = new System.Drawing.Size(500, 127);
            this.Name = "SCWindow";
            this.Text = "SpeechCreator";
            this.Load += new System.EventHandler(this.SCWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SCWindow_FormClosing);
            this.AppMainMenuStrip.ResumeLayout(false);
            this.AppMainMenuStrip.PerformLayout();
            this.PlayingControlsStrip.ResumeLayout(false);
            this.PlayingControlsStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sCVoiceDataBindingSource)).EndInit();
            this.MainContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VelocityUpDown)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip AppMainMenuStrip;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem SaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UndoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RedoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem CutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem SelectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
		private System.Windows.Forms.ToolStrip PlayingControlsStrip;
		private System.Windows.Forms.ToolStripButton StopButton;
		private System.Windows.Forms.ToolStripButton PauseButton;
        private System.Windows.Forms.ToolStripButton PlayButton;
		private System.Windows.Forms.ComboBox VoiceSelectionComboBox;
		private System.Windows.Forms.BindingSource sCVoiceDataBindingSource;
        private System.Windows.Forms.ToolStripMenuItem ExportMP3ToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton NewToolStripButton;
		private System.Windows.Forms.ToolStripButton OpenToolStripButton;
		private System.Windows.Forms.ToolStripButton SaveToolStripButton;
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
		private System.Windows.Forms.ToolStripButton CutToolStripButton;
		private System.Windows.Forms.ToolStripButton CopyToolStripButton;
		private System.Windows.Forms.ToolStripButton PasteToolStripButton;
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator8;
		private System.Windows.Forms.ToolStripButton HelpToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem AutomaticHeadingDetectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem UseTaggedTextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PlayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PlayToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem PauseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem StopToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ToolsToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem PronunciationEditorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem VoiceManagerToolStripMenuItem;
		private System.Windows.Forms.NumericUpDown VelocityUpDown;
        private System.Windows.Forms.Label VelocityLabel;
        private System.Windows.Forms.ToolStripButton ExportMP3Button;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.RichTextBox MainTextBox;
        private System.Windows.Forms.CheckBox UseTaggedTextCheckBox;
		private System.Windows.Forms.ToolStripMenuItem UnicodeFilesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toggleFocusToToolbarToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip MainContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem UndoContextStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem RedoContextStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem CutContextStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopyContextStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PasteContextStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem SelectAllContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LoadDemoTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator11;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}

namespace BriteNia.SpeechCreator{
	using System;
	using System.Collections.Generic;
	using BriteNia.Utilities;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	
	/// <summary>
	/// Keeps preferences in the "SpeechCreator" section of SpeechCreator.ini; some setters write
	/// through to the file at once, others only change the in-memory value.
	/// </summary>
	internal class SCOptionsManager{
		private IniFileManager m_iniFileManager;
		private string m_userHomeDirectory;
		private Dictionary<string, string> m_toolsDirs;
		public string UserHomeDirectory{
			get { return m_userHomeDirectory; }
		}
		
		private string m_defaultVoice;
		public string DefaultVoice{
			get{
				// read the default voice from the INI file if this has not been done yet
				if (m_defaultVoice == null){
					m_defaultVoice = ReadDefaultValue(m_iniFileManager, "DefaultVoice");
				}
				return m_defaultVoice; 
			}
			set{
				m_defaultVoice = value;
				// write the new value in the INI file
				WriteDefaultValue(m_iniFileManager, "DefaultVoice", m_defaultVoice);
			}
		}
		
		private string m_defaultOutputDir;
		/// <summary>
		/// Gets or sets the default output directory.
		/// </summary>
		/// <value>
		/// The default output dir.
		/// </value>
		public string DefaultOutputDir{
			get{
				// read the default output dir from the INI file if this has not been done yet
				if (m_defaultOutputDir == null || m_defaultOutputDir == ""){
					m_defaultOutputDir = ReadDefaultValue(m_iniFileManager, "OutputDir");
					// If the stored folder is missing or no longer exists, fall back to the
					// Personal folder and store that fallback so later reads agree.
					if (!Directory.Exists(m_defaultOutputDir)){
						m_defaultOutputDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
						WriteDefaultValue(m_iniFileManager, "OutputDir", m_defaultOutputDir);
					}
				}
				return m_defaultOutputDir; 
			}
			set{
				m_defaultOutputDir = value;
				// A setter given a non-existent folder silently stores the Personal folder instead
				// of the requested value.
				if (!Directory.Exists(m_defaultOutputDir)){
					m_defaultOutputDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				// write the new value in the INI file
				WriteDefaultValue(m_iniFileManager, "OutputDir", m_defaultOutputDir);
			}
		}
		
		public System.Drawing.Font CurrentFont{
			get{ return m_font; }
			set{ m_font = value; }
		}
		
		public Color CurrentColor{
			get{ return m_color; }
		}

		
		private bool m_headingDetection;
		public bool HeadingDetection{
			get{ return m_headingDetection; }
			set{ m_headingDetection = value; }
		}
		
		private bool m_useTaggedText;
		public bool UseTaggedText{
			get{ return m_useTaggedText; }
			set{ 
				m_useTaggedText = value;
				if (m_useTaggedText){
					WriteDefaultValue(m_iniFileManager, "UseTaggedText", "true");
				}else{
					WriteDefaultValue(m_iniFileManager, "UseTaggedText", "false");
				}
			}
		}

		private bool m_unicodeFiles;
		public bool UnicodeFiles
		{
			get { return m_unicodeFiles; }
			// Not persisted: this flag lives only for the lifetime of this object.
			set { m_unicodeFiles = value; }
		}
		
		private System.Drawing.Font m_font;
		private Color m_color;
		
		internal SCOptionsManager(string cwd, System.Drawing.Font currentFont, Color currentColor){
			// The INI location comes from the "ToolsDir" kernel key; forward slashes become
			// backslashes so Path.Combine gets a Windows path.
			string ttsRootDirectory = IniFileManager.GetAcaTTSIniKernelKey(Path.GetFullPath(Environment.CurrentDirectory),
				System.Reflection.Assembly.GetExecutingAssembly(), "ToolsDir").Replace('/', '\\');
			
			if (ttsRootDirectory == ""){
				ttsRootDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); // fall back to the application data folder
			}
			if (!Directory.Exists(ttsRootDirectory)){ // check if the TTS Root directory exists - if not create it
				Directory.CreateDirectory(ttsRootDirectory);
			}
			
			m_iniFileManager = new IniFileManager(Path.Combine(ttsRootDirectory,"SpeechCreator.ini"));
			
			//initialize font preferences, if needed
			string fontFamily = ReadDefaultValue(m_iniFileManager, "DefaultFontFamily");
			string fontSize = ReadDefaultValue(m_iniFileManager, "DefaultFontSize");
			// A missing family or size makes the current font the default, and it is written back
			// so the next start finds both keys.
			if (fontFamily == "" || fontSize == ""){
				m_font = currentFont;
				string family = m_font.FontFamily.Name;
				float size = m_font.SizeInPoints;
				WriteDefaultValue(m_iniFileManager, "DefaultFontFamily", family);
				WriteDefaultValue(m_iniFileManager, "DefaultFontSize", size.ToString());
			}else{
				//Read the parameters
				float size;
				try{
					// float.Parse uses the current culture, matching size.ToString() on write; an
					// unparsable value falls back to 12 points.
					size = float.Parse(fontSize);
				}catch(Exception){
					size = 12;
				}
				m_font = new System.Drawing.Font(fontFamily, size, GraphicsUnit.Point);			
			}
			
			string colorName = ReadDefaultValue(m_iniFileManager, "DefaultColor");
			if (colorName == ""){
				m_color = currentColor;
				WriteDefaultValue(m_iniFileManager, "DefaultColor", currentColor.Name);
			}else{
				// Color.FromName gives a colour with zero ARGB for an unknown name rather than
				// throwing; a custom colour is stored as its hex ARGB name.
				m_color = Color.FromName(colorName);
				int argb;
				if (!m_color.IsKnownColor && int.TryParse(colorName, System.Globalization.NumberStyles.HexNumber, null, out argb)){
					m_color = Color.FromArgb(argb);
				}
			}

			m_headingDetection = true; //No override
			
			// default is to use tagged text
			string useTagged = ReadDefaultValue(m_iniFileManager, "UseTaggedText");
			// A missing key means tagged text is on; any stored value other than exactly "true"
			// turns it off.
			if (useTagged == ""){
				m_useTaggedText = true;
				WriteDefaultValue(m_iniFileManager, "UseTaggedText", "true");
			}else if (useTagged == "true"){
				m_useTaggedText = true;
			}else{
				m_useTaggedText = false;
			}

			m_unicodeFiles = false; //No override
			
			// read the default voice from the INI file
			m_defaultVoice = ReadDefaultValue(m_iniFileManager, "DefaultVoice");
			// The output folder is not written back here; the DefaultOutputDir getter and setter
			// persist it.
			m_defaultOutputDir = ReadDefaultValue(m_iniFileManager, "OutputDir");
			// check if the output directory preference exists. If not, default is "My documents"
			if (!Directory.Exists(m_defaultOutputDir)){
				m_defaultOutputDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			
			this.m_toolsDirs = new Dictionary<string, string>();
		}
		
		/// <summary>
		/// Only non-empty INI values are cached, so a missing key is looked up on disk again at
		/// every call.
		/// </summary>
		internal string GetToolDir(string toolDirKey){
			if (m_toolsDirs.ContainsKey(toolDirKey)){
				return m_toolsDirs[toolDirKey];
			}else{
				string result = ReadDefaultValue(this.m_iniFileManager, toolDirKey);
				if ( result != ""){
					this.m_toolsDirs[toolDirKey] = result;
					return result;
				}
			}
			return "";
		}
		
		internal void SetToolDir(string toolDirKey, string toolDirValue){
			// The cache is updated even if the INI write fails.
			WriteDefaultValue(m_iniFileManager, toolDirKey, toolDirValue);
			this.m_toolsDirs[toolDirKey] = toolDirValue;
		}
		
		internal void ChangeFont(){
			// instantiate a font dialog
			FontDialog fontDialog = new FontDialog();
			fontDialog.AllowSimulations = true;
			fontDialog.ShowColor = true;
			fontDialog.ShowEffects = true;
			fontDialog.Font = m_font;
			fontDialog.Color = m_color;
			
			// show the dialog
			fontDialog.ShowDialog();
			
			// don't care if the user cancels OR accepts - the dialog keeps the font it was given
			m_font = fontDialog.Font;
			m_color = fontDialog.Color;
			
			// save the preferences
			string family = m_font.FontFamily.Name;
			float size = m_font.SizeInPoints;
			WriteDefaultValue(m_iniFileManager, "DefaultFontFamily", family);
			WriteDefaultValue(m_iniFileManager, "DefaultFontSize", size.ToString());
			WriteDefaultValue(m_iniFileManager, "DefaultColor", m_color.Name);
		}
		
		/// <summary>
		/// Returns the string that corresponds to the value associated with the specified key
		/// in the "SpeechCreator" section of the INI file. This value is read straight from the disk.
		/// </summary>
		/// <param name="iniFileManager"></param>
		/// <param name="key"></param>
		private string ReadDefaultValue(IniFileManager iniFileManager, string key){
			return iniFileManager.IniReadValue("SpeechCreator", key);
		}
		
		/// <summary>
		/// Sets the value of the indicated key in the "SpeechCreator" section
		/// of the INI file, or adds a new section and/or key if it doesn't exist yet.
		/// </summary>
		/// <param name="iniFileManager"></param>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		private bool WriteDefaultValue(IniFileManager iniFileManager, string key, string defaultValue){
			return iniFileManager.IniWriteValue("SpeechCreator", key, defaultValue);
		}
		

		
		/// <summary>
		/// Checks if the size of the data we are about to read would exceed the
		/// maximum length of the text box. The text box has no practical limit, so this is always false.
		/// </summary>
		internal bool ExceedsMaximumLength(long size){
			// Always false, so maximumTextLength is not enforced through this check.
			return false;
		}	
		
		internal static int maximumTextLength = 65535;
		
	}
}

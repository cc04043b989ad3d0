namespace BriteNia.SpeechCreator.Properties
{
	/// <summary>
	/// The images of Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("BriteNia.SpeechCreator.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Drawing.Bitmap welderia_logo
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("welderia_logo"); }
		}

		internal static global::System.Drawing.Bitmap play_small
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("play_small"); }
		}

		internal static global::System.Drawing.Bitmap pause_small
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("pause_small"); }
		}

		internal static global::System.Drawing.Bitmap stop_small
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("stop_small"); }
		}

		internal static global::System.Drawing.Bitmap mp3_icon
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("mp3_icon"); }
		}
	}
}

namespace BriteNia.PronunciationEditor.Properties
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
					resourceMan = new global::System.Resources.ResourceManager("BriteNia.PronunciationEditor.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Drawing.Bitmap copy_up
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("copy_up"); }
		}

		internal static global::System.Drawing.Bitmap copy_down
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("copy_down"); }
		}

		internal static global::System.Drawing.Bitmap play_transp
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("play_transp"); }
		}

		internal static global::System.Drawing.Bitmap logoAG_S_transp
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logoAG_S_transp"); }
		}
	}
}

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing
{
	/// <summary>
	/// Contains information about one transformation step.
	/// </summary>
	public class Transformation
	{
		/// <summary>
		/// A scale of 1 with zero translation leaves coordinates unchanged. For example, a scale of
		/// 2 and TranslateX = 10 could map x = 5 to 20 or 30, depending on the order the caller
		/// applies them.
		/// </summary>
		public Transformation()
		{
			// Set some default values:
			ScaleXY = 1.0f;
		}

		/// <summary>
		/// Gets or sets the scale factor (used to scale x and y).
		/// </summary>
		public float ScaleXY { get; set; }

		/// <summary>
		/// Gets or sets the translation in x direction (in pixel).
		/// </summary>
		public float TranslateX { get; set; }

		/// <summary>
		/// Gets or sets the translation in y direction (in pixel).
		/// </summary>
		public float TranslateY { get; set; }
	}

}

using System.Windows.Forms;

namespace ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel
{
	/// <summary>
	/// Eine Panel mit aktiviertem DoubleBuffering. Bei diesem Panel wird direkt im 
	/// Konstruktor DoubleBuffered auf true gesetzt. Soll eine Panel mit
	/// aktiviertem DoubleBuffering verwendet werden, kann einfach das 
	/// "normale" Panel mit dem VDoubleBufferedPanel 
	/// ersetzt werden.
	/// </summary>
	internal class VDoubleBufferedPanel : Panel
	{
		/// <summary>
		/// Der Konstruktor. Hier wird DoubleBuffered auf true gesetzt.
		/// </summary>
	    public VDoubleBufferedPanel() 
		{
			// Set in the constructor so every instance paints buffered without extra setup.
			DoubleBuffered = true;
		}
	}
}

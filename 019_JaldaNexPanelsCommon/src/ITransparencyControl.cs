using System.Drawing;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Interface to implement by all classes that support graphics with alpha channel. 
    /// </summary>
    public interface ITransparencyControl
    {
        /// <summary>
        /// Paints the control onto the supplied graphics, with origin giving the offset at which
        /// the control is drawn.
        /// </summary>
        void TransparencyPaint(Graphics graphics, Point origin);
    }
}

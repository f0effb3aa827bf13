using System.Linq;
using System.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /*
        This interface provides the basic methods for drawing the diagrams
        within the application. Each object from a module or channel that
        should be drawn implements the interface. The documentation
        generator utilizes the same method to ensure that the exported
        documents are consistent with the materials found in the
        application.
    */
    public interface IDrawable
    {
        float Angle { get; set; }
        Size Dimensions { get; }
        string Name { get; }
        Point Position { get; set; }

        void AddChild(IDrawable child);
        void Draw(IGraphics g);
        /// <summary>
        /// Returns the drawable at the given point, or null if nothing is there.
        /// </summary>
        IDrawable HitTest(int x, int y);
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.StateMonitor.Rendering.Gdi;

namespace JaldaNex.StateMonitor.Rendering
{
    /// <summary>
    /// Creates the drawing layers (scenes) of the view and the world sections they show. The
    /// scenes draw with GDI+ into the view control they are attached to, in the order given at
    /// creation.
    /// </summary>
    internal class RenderingFactory
    {
        private readonly List<GdiScene> mScenes = new List<GdiScene>();
        private Control mHost;

        internal RenderingFactory()
        {
        }

        internal static IWorldSection CreateWorldSection()
        {
            return new WorldSectionImpl();
        }

        /// <summary>
        /// Creates a scene showing the given world section; zOrder gives its place in the stack of
        /// scenes.
        /// </summary>
        internal IDrawingScene CreateScene(IWorldSection worldSection, int zOrder)
        {
            GdiScene scene = new GdiScene(worldSection, zOrder, this);
            mScenes.Add(scene);
            return scene;
        }

        /// <summary>
        /// The control the scenes are drawn into.
        /// </summary>
        internal void Attach(Control host)
        {
            mHost = host;
        }

        internal void RequestRepaint()
        {
            if (mHost != null && !mHost.IsDisposed)
                mHost.Invalidate();
        }

        internal void Remove(GdiScene scene)
        {
            mScenes.Remove(scene);
        }

        /// <summary>
        /// Draws every scene, lower orders first.
        /// </summary>
        internal void PaintScenes(System.Drawing.Graphics g)
        {
            foreach (GdiScene scene in mScenes.OrderBy(s => s.ZOrder).ToList())
                scene.Paint(g);
        }
    }
}

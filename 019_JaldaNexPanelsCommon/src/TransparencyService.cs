/*
 * Paints overlapping ITransparencyControl siblings into a control's surface to imitate
 * transparency in Windows Forms. One lazily created instance chooses its painter: until
 * RegisterPanel is first called, Update scans all siblings on every paint; after that it reads a
 * static map, built once per registered panel, from each transparent control to the transparent
 * siblings overlapping it. UnregisterPanel walks the same controls and removes their map entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    internal class TransparencyService : ITransparencyService
    {
        private delegate void DrawPanelDelegate(ITransparencyControl drawCtrl, Graphics gr);
        private delegate void ProcessZOderCtrlDelegate(Control panel, ITransparencyControl keyControl);

        private static TransparencyService mTransparencyService;
        /// <summary>
        /// Static, so entries stay until UnregisterPanel removes them; each list runs from the back
        /// of the z-order to the front.
        /// </summary>
        private static Dictionary<ITransparencyControl, List<ITransparencyControl>> mPanelControlMap = new Dictionary<ITransparencyControl, List<ITransparencyControl>>();

        private DrawPanelDelegate DrawPanel;
        private static ProcessZOderCtrlDelegate ProcessZOderCtrl;

        private TransparencyService()
        {
            DrawPanel = new DrawPanelDelegate(DrawPanelForDesignMode);
        }

        public void RegisterPanel(Control panel)
        {
            // After any registration, every later Update uses the map, and controls without an
            // entry paint only themselves.
            DrawPanel = new DrawPanelDelegate(DrawPanelForRuntime);
            RunZOderInPanel(panel, new ProcessZOderCtrlDelegate(BuildZOderForControl));
        }

        public void UnregisterPanel(Control panel)
        {
            RunZOderInPanel(panel, new ProcessZOderCtrlDelegate((p, keyControl) =>
                    {
                        mPanelControlMap.Remove(keyControl);
                    }));
        }

        public void Update(ITransparencyControl drawCtrl, Graphics gr)
        {
            DrawPanel(drawCtrl, gr);
        }

        public static TransparencyService Instance()
        {
            // Creates the instance on first call; no lock guards it.
            return mTransparencyService ?? (mTransparencyService = new TransparencyService());
        }

        private static void DrawPanelForDesignMode(ITransparencyControl drawCtrl, Graphics gr)
        {
            RectangleF fullClipBounds = gr.ClipBounds;
            Control drawControl = drawCtrl as Control;

            if (drawControl == null)
                return;

            // Moves the clip from the control's own coordinates into its parent's so it can be
            // compared with sibling Bounds; a control at (10,20) with clip (0,0,50,30) gives
            // (10,20,50,30).
            fullClipBounds.Offset(drawControl.Bounds.Location);

            // Index Count-1 is the back of the z-order, so lower controls paint first and upper
            // ones over them, including this control in its own position.
            for (int i = drawControl.Parent.Controls.Count - 1; i >= 0; --i)
            {
                Control tmp = drawControl.Parent.Controls[i];
                ITransparencyControl sibling = tmp as ITransparencyControl;

                if (sibling != null)
                {
                    RectangleF otherControlBounds = RectangleF.Intersect(tmp.Bounds, fullClipBounds);

                    if (!otherControlBounds.IsEmpty)
                    {
                        // Shifts the overlap back into the painted control's coordinates: overlap
                        // (30,25,20,10) with the control at (10,20) becomes (20,5,20,10).
                        otherControlBounds.Offset(-drawControl.Location.X, -drawControl.Location.Y);

                        gr.SetClip(otherControlBounds);
                        sibling.TransparencyPaint(gr, drawControl.Bounds.Location);
                    }
                }

            }
        }

        private static void DrawPanelForRuntime(ITransparencyControl drawCtrl, Graphics gr)
        {
            Control drawControl = drawCtrl as Control;

            List<ITransparencyControl> siblingControls;

            if (mPanelControlMap.TryGetValue(drawCtrl, out siblingControls) == true)
            {
                RectangleF fullClipBounds = gr.ClipBounds;
                fullClipBounds.Offset(drawControl.Bounds.Location);

                foreach (ITransparencyControl sibling in siblingControls)
                {
                    Control tmp = (Control)sibling;

                    if (tmp.Visible == false)
                        continue;

                    RectangleF otherControlBounds = RectangleF.Intersect(tmp.Bounds, fullClipBounds);

                    if (!otherControlBounds.IsEmpty)
                    {
                        otherControlBounds.Offset(-drawControl.Location.X, -drawControl.Location.Y);

                        gr.SetClip(otherControlBounds);
                        sibling.TransparencyPaint(gr, drawControl.Bounds.Location);
                    }
                }
            }
            else
            {
                drawCtrl.TransparencyPaint(gr, drawControl.Bounds.Location);
            }
        }

        private static void RunZOderInPanel(Control panel, ProcessZOderCtrlDelegate processCtrl)
        {
            for (int i = panel.Controls.Count - 1; i >= 0; --i)
            {
                Control tmp = panel.Controls[i];
                ITransparencyControl transparentTmp = tmp as ITransparencyControl;

                if (transparentTmp != null)
                {
                    // Transparent controls are not searched further; only non-transparent
                    // containers are descended into.
                    processCtrl(panel, transparentTmp);
                }
                else if (tmp.Controls.Count != 0)
                {
                    RunZOderInPanel(tmp, processCtrl);
                }
            }
        }

        private static void BuildZOderForControl(Control panel, ITransparencyControl keyControl)
        {
            List<ITransparencyControl> siblingControls = new List<ITransparencyControl>();
            Control keyControlAsControl = keyControl as Control;

            if (keyControlAsControl == null)
                return;

            // The key control must be a direct child so its Bounds share the siblings' coordinate
            // space.
            if (panel != keyControlAsControl.Parent)
            {
                return;
            }

            for (int i = panel.Controls.Count - 1; i >= 0; --i)
            {
                Control regControl = panel.Controls[i];
                ITransparencyControl siblingAsTransparencyControl = regControl as ITransparencyControl;

                if (siblingAsTransparencyControl != null)
                {
                    if (!RectangleF.Intersect(regControl.Bounds, keyControlAsControl.Bounds).IsEmpty)
                    {
                        siblingControls.Add(siblingAsTransparencyControl);
                    }
                }
            }

            // The list includes the key control itself when its bounds are non-empty, so a count
            // of one means nothing else overlaps and no entry is stored.
            if (siblingControls.Count > 1)
            {
                // Dictionary.Add throws if the control is already a key, so registering a panel
                // twice without unregistering throws.
                mPanelControlMap.Add(keyControl, siblingControls);
            }
        }
    }
}

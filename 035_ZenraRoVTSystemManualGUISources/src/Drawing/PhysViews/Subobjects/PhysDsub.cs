/*
 * Draws a rectangular connector centred on its own origin, shaded by whether it is active, with an
 * optional vertical caption, and supplies its tooltip. ToolTipText prefers ForcedTooltip when it
 * is set. Otherwise it maps the last segment of the name to a Tooltips resource string, formatting
 * in a trailing number when the segment has one.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects
{
    public class PhysDsub : PhysViewComponent, ITooltipProvider
    {
        private readonly string mCaption;
        public string ForcedTooltip { get; set; }

        protected bool IsActive;

        /// <summary>
        /// Base size is 26 × 120; bigConnector doubles both sides to 52 × 240.
        /// </summary>
        public PhysDsub(string name, int x, int y, bool bigConnector, bool isActive, string caption = "") : base(name, x, y)
        {
            BaseDimensions.Width = 26;
            BaseDimensions.Height = 120;

            mCaption = caption;
            IsActive = isActive;

            if(bigConnector)
            {
                BaseDimensions.Width *= 2;
                BaseDimensions.Height *= 2;
            }
        }

        public override void Draw(IGraphics g)
        {
            Brush bgBrush = PhysViewDrawingToolbox.Instance.Brushes.ConnectorBGBrush;

            if(!IsActive)
            {
                bgBrush = PhysViewDrawingToolbox.Instance.Brushes.ConnectorBGBrushDisabled;
            }

            // The rectangle spans -Width/2 to +Width/2 and -Height/2 to +Height/2, so the
            // constructor's x, y mark the centre; at 26 × 120 that is -13 to 13 and -60 to 60.
            g.FillRectangle(bgBrush, new Rectangle(-BaseDimensions.Width / 2,
                                                   -BaseDimensions.Height / 2,
                                                   BaseDimensions.Width,
                                                   BaseDimensions.Height));

            g.DrawRectangle(PhysViewDrawingToolbox.Instance.Pens.ConnectorBorderPen,
                            new Rectangle(-BaseDimensions.Width / 2,
                                          -BaseDimensions.Height / 2,
                                          BaseDimensions.Width,
                                          BaseDimensions.Height));

            // With the default caption "", no text is drawn.
            if(mCaption != "")
            {
                g.DrawString(mCaption, PhysViewDrawingToolbox.Instance.Fonts.ConnectorFont, PhysViewDrawingToolbox.Instance.Brushes.ConnectorCaptionBrush, 0, 0, PhysViewDrawingToolbox.Instance.StringFormats.AlignVertical);
            }

            // Children are drawn after the body so they appear on top of it.
            DrawChildren(g);
        }

        public bool Highlighted { get; set; }

        public virtual string ToolTipText
        {
            get
            {
                if(!string.IsNullOrEmpty(ForcedTooltip))
                {
                    return ForcedTooltip;
                }

                // Takes the text after the last ':'. A name without ':' gives LastIndexOf -1, so
                // the whole name is used; e.g. "Mod::CANhigh_3" gives "CANhigh_3".
                string lastName = Name.Substring(Name.LastIndexOf(':') + 1);
                if(lastName.Contains("_"))
                {
                    // Splits at '_' into a resource key and a number, so "CANhigh_3" looks up
                    // "CANhigh" and formats the found text with "3". Text after a second '_' is
                    // dropped.
                    string name = lastName.Split('_')[0];
                    string number = lastName.Split('_')[1];
                    string tip = Tooltips.ResourceManager.GetString(name);
                    // A missing resource falls back to the raw segment rather than an empty tip.
                    if(tip == null)
                    {
                        return lastName;
                    }

                    return string.Format(tip, number);
                }
                string normalstring = Tooltips.ResourceManager.GetString(lastName);
                if(normalstring == null)
                {
                    return lastName;
                }

                return normalstring;
            }
        }
    }
}

/*
 * Draws a rectangular connector on a physical module view and builds its tooltip text. The
 * constructor fixes the size once from the shared drawing toolbox settings. Draw paints a filled
 * rectangle, its border and an optional caption, all centred on the component's origin. IsActive
 * picks between the normal and the disabled background brush. ToolTipText turns the last part of
 * the component name into a resource lookup and falls back to that part itself.
 */
using System;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects
{
    /// <summary>
    ///     Represents a connectiong which connects a physical module to 
    ///     the measurement hardware
    /// </summary>
    public class PhysConnector : PhysViewComponent, ITooltipProvider
    {
        /// <summary>
        /// Text drawn centred on the connector. The empty string means no caption is drawn.
        /// </summary>
        private readonly string mCaption;

        /// <summary>
        ///     Saves whether the measurement this connector represents is active.
        ///     This usually means whether the hardware exists and is not depreciated
        /// </summary>
        protected bool IsActive;

        /// <summary>
        /// When non-empty, this is returned as the tooltip unchanged and the resource lookup is
        /// skipped.
        /// </summary>
        public string ForcedTooltip { get; set; }
        public bool Highlighted { get; set; }

        public virtual string ToolTipText
        {
            get
            {
                if (!string.IsNullOrEmpty(ForcedTooltip))
                {
                    return ForcedTooltip;
                }
                // Keeps the text after the last ':'. With no ':' present, LastIndexOf gives -1 and
                // Substring(0) keeps the whole name. Example: "A::B_2" becomes "B_2".
                var unqualifiedName = Name.Substring(Name.LastIndexOf(':') + 1);
                if (unqualifiedName.Contains("_"))
                {
                    // The text before the first '_' is the resource key and the text after it is
                    // the format argument. For "B_2" the key is "B", and "{0}" in its resource
                    // text becomes "2". Any text after a second '_' is dropped.
                    var resKey = unqualifiedName.Split('_')[0];
                    var arg = unqualifiedName.Split('_')[1];
                    var formatText =
                        Resources.Strings.Tooltips.ResourceManager.GetString(resKey);
                    if (formatText == null)
                    {
                        // With no resource for the key, the unqualified name itself is shown.
                        return unqualifiedName;
                    }
                    return string.Format(formatText, arg);
                }
                // A name without '_' is looked up directly as a key and also falls back to itself.
                var tooltip = Resources.Strings.Tooltips.ResourceManager.GetString(unqualifiedName);
                if (tooltip == null)
                {
                    return unqualifiedName;
                }
                return tooltip;
            }
        }

        public PhysConnector(string name, int x, int y, bool bigConnector, bool isActive, string caption = "")
            :
                base(name, x, y)
        {
            //note the expansion here since these semantically represent 
            //connectors but will be implemented with drawRectangle later on
            BaseDimensions.Width =
                SingletonBase<PhysViewDrawingToolbox>.Instance.Settings.PhysConnectorSize + 4;
            BaseDimensions.Height =
                SingletonBase<PhysViewDrawingToolbox>.Instance.Settings.PhysConnectorSize;
            mCaption = caption;
            IsActive = isActive;
            if (bigConnector)
            {
                BaseDimensions.Width *= 2;
                BaseDimensions.Height *= 2;
            }
        }

        #region PhysViewComponent Members

        public override void Draw(IGraphics g)
        {
            Brush bgBrush = SingletonBase<PhysViewDrawingToolbox>.Instance.Brushes.
                ConnectorBGBrush;
            if (!IsActive)
            {
                bgBrush = SingletonBase<PhysViewDrawingToolbox>.Instance.Brushes.
                    ConnectorBGBrushDisabled;
            }
            // The rectangle is centred on the origin, so the caller's transform places the
            // connector by its centre. The border is drawn after the fill so it stays visible.
            g.FillRectangle(
                bgBrush,
                new Rectangle(
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2,
                    BaseDimensions.Width,
                    BaseDimensions.Height));
            g.DrawRectangle(
                SingletonBase<PhysViewDrawingToolbox>.Instance.Pens.ConnectorBorderPen,
                new Rectangle(
                    -BaseDimensions.Width / 2,
                    -BaseDimensions.Height / 2,
                    BaseDimensions.Width,
                    BaseDimensions.Height));
            // The caption is drawn at the origin with centre alignment both ways, so it sits in
            // the middle of the rectangle.
            if (mCaption != "")
            {
                g.DrawString(
                    mCaption,
                    SingletonBase<PhysViewDrawingToolbox>.Instance.Fonts.ConnectorFont,
                    SingletonBase<PhysViewDrawingToolbox>.Instance.Brushes.
                        ConnectorCaptionBrush,
                    0f,
                    0f,
                    SingletonBase<PhysViewDrawingToolbox>.Instance.StringFormats.
                        AlignCenterHV);
            }

            // Children are drawn last, so they appear on top of the connector.
            DrawChildren(g);
        }

        #endregion
    }
}

/*
 * Extends the DevExpress tooltip controller so that plain-text tooltips are measured and painted
 * with the theme's tooltip fonts and VisualStyleRenderer when visual styles are active, falling
 * back to DevExpress painting otherwise. Init reads the theme fonts and copies colors from a
 * WinForms ToolTip. During layout, OnCalcSize measures text through CalcSizeNative, which stores
 * title and text sizes on the XtraToolTipViewInfo for DrawToolWindow to reuse. It also records any
 * position the base class chose so that ShowHintCore can place the window there. The mFormatFlags
 * value is shared by every measure and draw call, so ShowPrefix changes both alike.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.Utils.ToolTip.ViewInfo;
using DevExpress.Utils.ViewInfo;
using Application = System.Windows.Forms.Application;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace Vector.Common.DevExpress
{
    public class XtraToolTipController : ToolTipController
    {
        #region Private members

        /// <summary>
        /// Theme tooltip fonts read once in Init; null when visual styles were off at construction
        /// or reading them failed.
        /// </summary>
        private Font mSysTooltipFontVisualStyles;
        private Font mSysTooltipTitleFontVisualStyles;
        /// <summary>
        /// Text flags used for every measure and draw call: path ellipsis, word wrapping and no
        /// padding by default, with NoPrefix toggled by ShowPrefix.
        /// </summary>
        private TextFormatFlags mFormatFlags;
        /// <summary>
        /// Position chosen by base.OnCalcSize, or Point.Empty if it left the position unchanged;
        /// read by ShowHintCore.
        /// </summary>
        private Point mTooltipPosition;
        #endregion Private members

        #region Constructor

        public XtraToolTipController()
        {
            this.Init();
        }

        public XtraToolTipController(IContainer container)
            : base(container)
        {
            this.Init();
        }

        /// <summary>
        /// Shared by both constructors. If the theme fonts cannot be read, native look and feel is
        /// turned off, which keeps CanUseNativeLookAndFeel false so the missing fonts are not used.
        /// </summary>
        private void Init()
        {
            UseNativeLookAndFeel = true;
            MaxWidth = 500;
            this.Appearance.TextOptions.HotkeyPrefix = HKeyPrefix.Show;
            this.AppearanceTitle.TextOptions.HotkeyPrefix = HKeyPrefix.Show;
            this.mFormatFlags = TextFormatFlags.PathEllipsis | TextFormatFlags.TextBoxControl
                  | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding;
            if (Application.RenderWithVisualStyles)
            {
                try
                {
                    this.mSysTooltipFontVisualStyles = StyleReader.GetTooltipFont();
                    this.mSysTooltipTitleFontVisualStyles = StyleReader.GetTooltipTitleFont();
                }
                catch
                {
                    this.UseNativeLookAndFeel = false;
                }
            }

            // A temporary WinForms ToolTip supplies the default tooltip colors for text and title
            // and is disposed right after.
            using (var tipForm = new ToolTip())
            {
                this.Appearance.ForeColor = tipForm.ForeColor;
                this.Appearance.BackColor = tipForm.BackColor;
                this.AppearanceTitle.ForeColor = tipForm.ForeColor;
                this.AppearanceTitle.BackColor = tipForm.BackColor;
            }
        }
        #endregion Constructor

        #region Properties
        public bool UseNativeLookAndFeel
        {
            get;
            set;
        }
        /// <summary>
        /// Evaluated on every access, so it follows the current visual style state; it also
        /// requires the theme to define the standard tooltip element.
        /// </summary>
        private bool CanUseNativeLookAndFeel => UseNativeLookAndFeel &&
               Application.RenderWithVisualStyles &&
               VisualStyleRenderer.IsElementDefined(VisualStyleElement.ToolTip.Standard.Normal);

        /// <summary>
        /// Maximum tooltip width 
        /// </summary>
        public int MaxWidth
        {
            get;
            set;
        }

        private bool mShowPrefix = true;

        /// <summary>
        /// With the prefix shown, a single &amp; marks a mnemonic and &amp;&amp; prints one &amp;;
        /// turning it off sets NoPrefix so &amp; is drawn literally, both in the DevExpress
        /// appearances and in the TextRenderer flags.
        /// </summary>
        public bool ShowPrefix
        {
            get => mShowPrefix;
            set
            {
                if (mShowPrefix == value)
                {
                    return;
                }

                mShowPrefix = value;
                this.Appearance.TextOptions.HotkeyPrefix = value ?
                    HKeyPrefix.Show : HKeyPrefix.None;
                this.AppearanceTitle.TextOptions.HotkeyPrefix = value ?
                    HKeyPrefix.Show : HKeyPrefix.None;
                if (value)
                    this.mFormatFlags &= ~TextFormatFlags.NoPrefix;
                else
                    this.mFormatFlags |= TextFormatFlags.NoPrefix;
            }
        }

        #endregion Properties

        #region Protected override

        protected override void OnCalcSize(ToolTipControllerCalcSizeEventArgs e)
        {
            if (this.CanUseNativeLookAndFeel)
            {
                // HTML tooltips keep the incoming size with 4 pixels less height; plain text is
                // measured by CalcSizeNative.
                if (e.ShowInfo.AllowHtmlText == DefaultBoolean.True ||
                    (this.AllowHtmlText && e.ShowInfo.AllowHtmlText == DefaultBoolean.Default))
                {
                    e.Size = new Size(e.Size.Width, e.Size.Height - 4);
                }
                else
                {
                    this.CalcSizeNative(e);
                }
            }

            // Moves the tooltip down by the cursor height taken from the view info.
            if (ViewInfo is XtraToolTipViewInfo)
            {
                var info = ViewInfo as XtraToolTipViewInfo;
                e.Position = new Point(e.Position.X, e.Position.Y + info.InternalCursorBounds.Height);
            }

            // Comparing the position before and after the base call shows whether the base class
            // moved the window. E.g. Y 300 changed to 250 stores (X, 250), while an unchanged
            // position stores Point.Empty.
            var positionBeforeCalcSize = e.Position;

            base.OnCalcSize(e);

            mTooltipPosition = e.Position == positionBeforeCalcSize ? Point.Empty : e.Position;
        }



        protected override void ShowHintCore(ToolTipControllerShowEventArgs eShow)
        {
            // A recorded position replaces the computed location and keeps the size; otherwise the
            // bounds are lifted by 20 pixels.
            if (mTooltipPosition != Point.Empty)
            {
                Size size = ViewInfo.Bounds.Size;

                ViewInfo.Bounds = new Rectangle(mTooltipPosition, size);
            }
            else
            {
                Rectangle bounds = ViewInfo.Bounds;
                bounds.Offset(0, -20);

                ViewInfo.Bounds = bounds;
            }

            base.ShowHintCore(eShow);
        }

        protected override void SetToolWindowRegion(ToolTipControllerShowEventArgs e)
        {
            // The window region follows the themed tooltip background shape around the content
            // bounds, computed with a screen graphics context; if the view info is not a
            // ToolTipViewInfo, no region is set.
            if (this.CanUseNativeLookAndFeel)
            {
                var styleRenderer = new VisualStyleRenderer(VisualStyleElement.ToolTip.Standard.Normal);
                var viewInfoBase = this.ViewInfo as ToolTipViewInfo;
                if (viewInfoBase != null)
                {
                    using (Graphics gr = Graphics.FromHwnd(System.IntPtr.Zero))
                    {
                        this.ToolWindow.Region = styleRenderer.GetBackgroundRegion(gr, viewInfoBase.ContentBounds);
                    }
                }
            }
            else
            {
                base.SetToolWindowRegion(e);
            }
        }

        protected override void DrawToolWindow(GraphicsCache cache)
        {
            // Only XtraToolTipViewInfo layouts are drawn; any other view info leaves the window
            // unpainted here.
            var info = this.ViewInfo as XtraToolTipViewInfo;
            if (info == null)
            {
                return;
            }

            var g = cache.Graphics;
            VisualStyleRenderer tipRenderer = null;
            VisualStyleRenderer titleRenderer = null;
            if (this.CanUseNativeLookAndFeel)
            {
                tipRenderer = new VisualStyleRenderer(VisualStyleElement.ToolTip.Standard.Normal);
                titleRenderer = new VisualStyleRenderer(VisualStyleElement.ToolTip.StandardTitle.Normal);
            }

            // In native mode the whole window region is filled dark gray first, then the themed
            // background is drawn over the content bounds.
            if (tipRenderer != null)
            {
                g.FillRegion(Brushes.DarkGray, this.ToolWindow.Region);
                tipRenderer.DrawBackground(g, info.ContentBounds);
            }
            else
            {
                this.ToolWindow.DrawBackground(cache, info.PaintAppearance);
            }

            // A CustomDraw handler that sets Handled takes over drawing of image and text; the
            // background is already painted by then.
            var customDrawArgs = new ToolTipControllerCustomDrawEventArgs(cache, this.CurrentShowArgs, info.ContentBounds);
            this.OnCustomDraw(customDrawArgs);
            if (customDrawArgs.Handled)
            {
                return;
            }

            var controllerImage = new ToolTipControllerImage(this.CurrentShowArgs);
            if (controllerImage.HasImage)
            {
                // The image is drawn 2 pixels higher when a title is present.
                if (String.IsNullOrEmpty(customDrawArgs.ShowInfo.Title))
                {
                    controllerImage.Draw(cache, info.ImageBounds.X, info.ImageBounds.Y);
                }
                else
                {
                    controllerImage.Draw(cache, info.ImageBounds.X, info.ImageBounds.Y - 2);
                }
            }

            if (info.AllowHtmlText)
            {
                
                // Small upward nudges for the HTML layouts: 1 pixel for a title alone, 3 and 2 for
                // text and title together, and 1 for text beside an image without title.
                if (!String.IsNullOrEmpty(customDrawArgs.ShowInfo.Title))
                {                  
                    if (String.IsNullOrEmpty(customDrawArgs.ShowInfo.ToolTip))
                    {
                        info.HtmlTitleInfo.Offset(0, -1);
                    }
                    else
                    {
                        info.HtmlTextInfo.Offset(0, -3);
                        info.HtmlTitleInfo.Offset(0, -2);
                    }
                }
                else
                {
                    if (controllerImage.HasImage)
                    {
                        info.HtmlTextInfo.Offset(0, -1);
                    }
                }

                StringPainter.Default.DrawString(cache, info.HtmlTextInfo);
                StringPainter.Default.DrawString(cache, info.HtmlTitleInfo);
            }
            else if (tipRenderer != null)
            {
                // Native plain text uses the theme fonts and the sizes cached by CalcSizeNative,
                // measuring again only if none were stored. The title is drawn 2 pixels above its
                // bounds; the text starts 4 pixels from the top when there is no title, otherwise
                // just below the title rectangle.
                var tooltipFont = this.mSysTooltipTitleFontVisualStyles;
                var tooltipDescFont = this.mSysTooltipFontVisualStyles;

                Size titleSize;
                if (info.SizeTitle != Size.Empty)
                {
                    titleSize = info.SizeTitle;
                }
                else
                {
                    titleSize = TextRenderer.MeasureText(g, customDrawArgs.ShowInfo.Title, tooltipFont,
                        new Size(this.MaxWidth, 0), this.mFormatFlags);
                }

                var titleRect = new Rectangle(info.TitleBounds.X, info.TitleBounds.Y - 2, titleSize.Width, titleSize.Height);

                Size textSize;
                if (info.SizeTooltip != Size.Empty)
                {
                    textSize = info.SizeTooltip;
                }
                else
                {
                    textSize = TextRenderer.MeasureText(g, customDrawArgs.ShowInfo.ToolTip, tooltipDescFont,
                         new Size(this.MaxWidth, 0), this.mFormatFlags);
                }

                int top = string.IsNullOrEmpty(customDrawArgs.ShowInfo.Title) ?
                    4 : titleRect.Bottom;
                var textRect = new Rectangle(info.TextBounds.X, top, textSize.Width, textSize.Height);
                tipRenderer.DrawText(g, textRect, customDrawArgs.ShowInfo.ToolTip, false, this.mFormatFlags);

                titleRenderer.DrawText(g, titleRect, customDrawArgs.ShowInfo.Title, false, this.mFormatFlags);
            }
            else
            {
                // Without native rendering, both strings go through the controller's DrawString
                // with the appearance fonts and colors.
                DrawString(cache, customDrawArgs.ShowInfo.ToolTip, info.PaintAppearance,
                    info.TextBounds);
                DrawString(cache, customDrawArgs.ShowInfo.Title, info.PaintAppearanceTitle,
                    info.TitleBounds);
            }
        }

        protected override ToolTipViewInfoBase CreateViewInfo()
        {
            // SuperTips keep the standard layout; other tooltips get an XtraToolTipViewInfo with
            // the current MaxWidth and format flags passed by value at creation.
            if (this.CurrentToolTipType == ToolTipType.SuperTip)
            {
                return new ToolTipViewInfoSuperTip(this.SuperTooltip);
            }

            return new XtraToolTipViewInfo(this.MaxWidth, this.mFormatFlags);
        }
        #endregion Protected override

        #region Private Method

        /// <summary>
        /// Measures title and text with TextRenderer using MaxWidth as the wrap width and no height
        /// limit, caches the raw sizes on the view info for DrawToolWindow, and sets e.Size to the
        /// padded total.
        /// </summary>
        private void CalcSizeNative(ToolTipControllerCalcSizeEventArgs e)
        {
            Font titleFont = null;
            Font textFont = null;
            var viewInfo = ViewInfo as XtraToolTipViewInfo;
            // Called only from the non-HTML branch of OnCalcSize, so this condition always holds
            // there and the theme fonts are chosen.
            if (this.CanUseNativeLookAndFeel && (e.ShowInfo.AllowHtmlText == DefaultBoolean.False
                || (!this.AllowHtmlText && e.ShowInfo.AllowHtmlText != DefaultBoolean.True)))
            {
                titleFont = this.mSysTooltipTitleFontVisualStyles;
                textFont = this.mSysTooltipFontVisualStyles;
            }
            else
            {
                if (viewInfo != null)
                {
                    titleFont = viewInfo.PaintAppearanceTitle.Font;
                    textFont = viewInfo.PaintAppearance.Font;
                }
            }

            // Returns with e.Size unchanged when a font is missing, for example when visual styles
            // were off in Init so no theme fonts were read, or when the view info is not an
            // XtraToolTipViewInfo.
            if (textFont == null || titleFont == null || viewInfo == null)
            {
                return;
            }

            using (var gr = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                Size titleSize = TextRenderer.MeasureText(gr, e.Title, titleFont, new Size(this.MaxWidth, 0), this.mFormatFlags);
                Size textSize = TextRenderer.MeasureText(gr, e.ToolTip, textFont, new Size(this.MaxWidth, 0), this.mFormatFlags);
                viewInfo.SizeTitle = titleSize;
                viewInfo.SizeTooltip = textSize;
                // An image widens the title line, or the text line when there is no title, by its
                // width plus a 4-pixel gap, and raises that line to at least the image height.
                if (viewInfo.ImageBounds.Width > 0 && viewInfo.ImageBounds.Height > 0)
                {
                    if (!String.IsNullOrEmpty(e.Title))
                    {
                        titleSize.Width = titleSize.Width + viewInfo.ImageBounds.Width + 4;
                        titleSize.Height = Math.Max(titleSize.Height, viewInfo.ImageBounds.Height);
                    }
                    else
                    {
                        textSize.Width = textSize.Width + viewInfo.ImageBounds.Width + 4;
                        textSize.Height = Math.Max(textSize.Height, viewInfo.ImageBounds.Height);
                    }
                }

                // Adds 12 pixels of width and 8 of height around the stacked lines. E.g. title
                // 120x16 and text 200x30 without image give 212 wide and 16 + 30 + 8 = 54 high.
                textSize.Width = 12 + Math.Max(textSize.Width, titleSize.Width);
                textSize.Height += 8 + titleSize.Height;
                e.Size = textSize;
            }
        }

        #endregion Private Method
    }
}

/*
 * Shared helpers for PDF page generators. They create a page section of the configured size, add
 * an optional header with the page title and page number, add bordered text cells to grid rows,
 * and paint a drawable scaled into a box. Page generators call CreateBasicPage first, then
 * AddHeader on the returned section, then add content. PaintIllustration switches off switch-box
 * drawing on the shared SchematicDrawingToolbox singleton while it draws and switches it back on
 * afterwards.
 */
using System;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators
{
    using Siberix.Graphics;
    using Siberix.Report;
    using Siberix.Report.Grid;
    using Siberix.Report.Section;
    using Siberix.Report.Text;

    internal class PageGeneratorBase
    {
        #region protected methods
        /// <summary>
        /// Each cell gets black borders, uniform padding, one styled text and a solid background.
        /// The cell is returned so callers can set ColSpan or other cell settings.
        /// </summary>
        protected static ICell AddGridCell(string text, IRow row, Style style, Color bgColor, int cellPadding = 1)
        {
            ICell cell = row.AddCell();
            cell.Borders = new Borders(Pens.Black);
            cell.Paddings.All = cellPadding;

            var textContent = cell.AddText();
            textContent.Style = style;
            textContent.AddContent(text);

            cell.Background.Brush = new SolidColorBrush(bgColor);

            return cell;
        }

        /// <summary>
        /// Returns the header height in points, truncated to an int (23.7 becomes 23), or 0 when
        /// the config has no header.
        /// </summary>
        protected static int AddHeader(PageGeneratorResources resources, ISection section, PageConfig cfg, float borderWidth)
        {
            int resHeight = 0;
            if (cfg.HasHeader)
            {
                IHeader textContent = section.AddHeader();

                // The flow has two columns: the left one holds the page title, the right one holds
                // the page number.
                var flow = textContent.AddFlow(0, borderWidth);
                var flowColumnLeft = flow.AddColumn();
                var flowColumnRight = flow.AddColumn();
                flowColumnLeft.Alignment.Horizontal = Siberix.Report.HorizontalAlignment.Left;
                flowColumnRight.Alignment.Horizontal = Siberix.Report.HorizontalAlignment.Right;

                var docTitle = flow.AddText();
                docTitle.Style = resources.StyleNormal;
                docTitle.AddContent(cfg.PageTitle);
                
                docTitle.Spacings.Left = borderWidth;
                docTitle.Id = cfg.GetBookmarkId();

                var pageNumber = flow.AddPageNumber();
                // The page number text comes from a localized template, not a fixed string.
                pageNumber.Template = Resources.Strings.DocGen.PDFPageNumber;
                pageNumber.Alignment = NumberAlignment.Right;
                pageNumber.Spacings.Right = borderWidth;
                pageNumber.Style = resources.StyleNormal;

                resHeight = (int)flow.Measure().Height;
            }
            return resHeight;
        }

        protected static ISection CreateBasicPage(Report report, PageGeneratorResources resources, Orientation orientation)
        {
            ISection page = report.AddSection();
            // Width and height come from the resources; orientation is set separately by the
            // caller.
            page.Size = new PageSize(resources.PageWidthInPt, resources.PageHeightInPt);
            page.Orientation = orientation;
            return page;
        }

        protected static void PaintIllustration(IGraphics g, IDrawable drawable, float x, float y, float width, float height)
        {
            SingletonBase<SchematicDrawingToolbox>.Instance.Flags.DrawSwitchBoxes = false;
            Transformation t = new Transformation();

            g.SetupSmoothing();
            // The whole surface is cleared to white before the drawable is painted.
            g.Clear(System.Drawing.Color.White);

            // One scale factor is used for both axes, so the drawing keeps its aspect ratio. For a
            // 200x100 box and a 400x100 drawable, scaleX is 0.5 and scaleY is 1, so the scale is
            // 0.5 and the drawing fills 200x50 from the top-left corner.
            float scaleX = width / drawable.Dimensions.Width;
            float scaleY = height / drawable.Dimensions.Height;
            
            t.TranslateX = x;
            t.TranslateY = y;
            t.ScaleXY = Math.Min(scaleX, scaleY);

            g.ScaleTransform(t.ScaleXY, t.ScaleXY);
            // The offset is divided by the scale because the translation is applied in scaled
            // units. With x = 50 and scale 0.5, a 100-unit shift lands at 50.
            g.TranslateTransform(t.TranslateX / t.ScaleXY, t.TranslateY / t.ScaleXY);

            drawable.Draw(g);
            g.Flush();
            // Switch-box drawing is switched back on so that later drawing through the shared
            // toolbox shows switch boxes again.
            SingletonBase<SchematicDrawingToolbox>.Instance.Flags.DrawSwitchBoxes = true;
        }
        #endregion
    }
}

/*
 * Fills a landscape page with one illustration, drawn through the PDF graphics wrapper onto a
 * canvas placed below the optional header.
 */
using Siberix.Graphics;
using Siberix.Report.Grid;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators
{
    class IllustrationPageGenerator : PageGeneratorBase
    {
        public static void Generate(Siberix.Report.Report report, PageGeneratorResources resources, GraphicsWrapperPDF gfx, IllustrationPageConfig cfg)
        {
            var page = CreateBasicPage(report, resources, Siberix.Report.Orientation.Landscape);
            var headerSize =  AddHeader(resources, page, cfg, resources.PageBorderWidthInPt);
            
       //draw illustration
            var canvas = page.AddCanvas();
            // The canvas carries the page's bookmark id only when there is no header.
            if (!cfg.HasHeader)
            {
                canvas.Id = cfg.GetBookmarkId();
            }

            // w is the page width inside the borders less the header size, and h is the height
            // inside the borders; they are passed to PaintIllustration in the order h, w, with x
            // at border plus h/2 and y at w/2. E.g. an 842 by 595 page with a 20 pt border and 30
            // pt header gives w 772, h 555, x 297.5 and y 386.
            var w = page.Size.Width - resources.PageBorderWidthInPt * 2.0f - headerSize;
            var h = page.Size.Height - resources.PageBorderWidthInPt*2.0f;

            var x = resources.PageBorderWidthInPt + h / 2.0f;
            var y = w / 2.0f;

            // Without a header, y moves down by the border width.
            if (!cfg.HasHeader)
            {
                y += resources.PageBorderWidthInPt;
            }

            gfx.SetCanvas(canvas);
            PaintIllustration(gfx, cfg.Illustration, x, y, h, w);
        }
    }
}

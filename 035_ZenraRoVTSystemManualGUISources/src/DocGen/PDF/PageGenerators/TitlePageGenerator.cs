/*
 * Lays out the title page as a full-width grid split into two rows of equal height. The upper row
 * holds the centred document title. The lower row holds a two-column summary table: a spanning
 * caption row, then rows for the configuration name, creation date and page count. Generate builds
 * the page and the outer grid, then hands the text element and the inner grid to the two helpers.
 * All values arrive already formatted as strings from the page config.
 */
using Siberix.Graphics;
using Siberix.Report.Grid;
using Siberix.Report.Text;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;


namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators
{
    class TitlePageGenerator : PageGeneratorBase
    {
        static void CreateTitlePageGrid(PageGeneratorResources resources, IGrid grid, string configName, string creationDate, string numPages)
        {
            grid.Borders = new Siberix.Report.Borders(Pens.Black);
            grid.Spacings.All = 5.0f;
         
            var col = grid.AddColumn();
            col.Width = new Siberix.Report.RelativeWidth(50.0f);

            col = grid.AddColumn();
            col.Width = new Siberix.Report.RelativeWidth(50.0f);

            // The caption row is added as a grid header with Repeat set, and its cell spans both
            // columns.
            var header = grid.AddHeader();
            header.Repeat = true;

            var row = header.AddRow();
            var cell = row.AddCell();
            cell.ColSpan = 2;
            cell.Alignment.Horizontal = Siberix.Report.HorizontalAlignment.Center;
            cell.Borders = new Siberix.Report.Borders(Pens.Black);
            cell.Paddings.All = 5.0f;

            var tCell = cell.AddText();
            tCell.Style = resources.StyleBig;
            tCell.AddContent(Resources.Strings.DocGen.PDFTitleTableTile);

            row = grid.AddRow();
            // Each following row pairs a bold label with its plain value in equal-width columns.
            AddGridCell("CANoe Configuration", row, resources.StyleBold, Colors.White, 5);
            AddGridCell(configName, row, resources.StyleNormal, Colors.White, 5);

            row = grid.AddRow();
            AddGridCell("Creation Date", row, resources.StyleBold, Colors.White, 5);
            AddGridCell(creationDate, row, resources.StyleNormal, Colors.White, 5);

            row = grid.AddRow();
            AddGridCell("Number of Pages", row, resources.StyleBold, Colors.White, 5);
            AddGridCell(numPages, row, resources.StyleNormal, Colors.White, 5);
        }

        /// <summary>
        /// Applies the title style, text and centring to the given text element.
        /// </summary>
        static void CreateTitleText(PageGeneratorResources resources, IText text)
        {
            text.Style = resources.StyleTitle;
            text.AddContent(Resources.Strings.DocGen.PDFTitleTitle);
            text.Alignment = Siberix.Report.TextAlignment.Center;
        }

        public static void Generate(Siberix.Report.Report report, PageGeneratorResources resources, TitlePageConfig cfg)
        {
            var page = CreateBasicPage(report, resources, Siberix.Report.Orientation.Portrait);

            var grid = page.AddGrid();
            grid.Spacings.All = resources.PageBorderWidthInPt;
            // The outer grid carries the page's bookmark id.
            grid.Id = cfg.GetBookmarkId();
            var gridCol = grid.AddColumn();
            gridCol.Width = new Siberix.Report.RelativeWidth(100.0f);

            var gridRowTop = grid.AddRow();
            gridRowTop.Height = new Siberix.Report.RelativeHeight(50.0f);

            var gridRowBottom = grid.AddRow();
            gridRowBottom.Height = new Siberix.Report.RelativeHeight(50.0f);

            var gridCellTop = gridRowTop.AddCell();
            gridCellTop.Alignment.Horizontal = Siberix.Report.HorizontalAlignment.Center;
            gridCellTop.Alignment.Vertical = Siberix.Report.VerticalAlignment.Center;

            var text = gridCellTop.AddText();
            CreateTitleText(resources, text);

            var gridCellBottom = gridRowBottom.AddCell();

            var tableGrid = gridCellBottom.AddGrid();
            CreateTitlePageGrid(resources, tableGrid, cfg.CANoeConfigName, cfg.CreationDate, cfg.PageCount);
        }
    }
}

/*
 * Renders constraint lists on a portrait page as one bordered two-column table per group. Each
 * table starts with a grey caption row holding the group key, followed by one row per constraint:
 * the constrained variable's name at 30% width and the constraint's text at 70%. Groups are laid
 * out in the enumeration order of cfg.Constraints.
 */
using Siberix.Graphics;
using Siberix.Report.Grid;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators
{
    class ConstraintsPageGenerator : PageGeneratorBase
    {
        public static void Generate(Siberix.Report.Report report, PageGeneratorResources resources, ConstraintPageConfig cfg)
        {
            var page = CreateBasicPage(report, resources, Siberix.Report.Orientation.Portrait);
            AddHeader(resources, page, cfg, resources.PageBorderWidthInPt);

            bool first = true;

            foreach (var pair in cfg.Constraints)
            {
                var grid = page.AddGrid();
                grid.Borders = new Siberix.Report.Borders(Pens.Black);
                grid.Spacings.Left = resources.PageBorderWidthInPt;
                grid.Spacings.Right = resources.PageBorderWidthInPt;
                // Only the first table on a page without a header starts at the page border; every
                // later table, and the first one under a header, sits 10 pt below whatever
                // precedes it.
                grid.Spacings.Top = !cfg.HasHeader && first != false ? resources.PageBorderWidthInPt : 10.0f;
                grid.Spacings.Bottom = 0;
                first = false;

                var tCol = grid.AddColumn();
                var vCol = grid.AddColumn();

                tCol.Width = new Siberix.Report.RelativeWidth(30);
                vCol.Width = new Siberix.Report.RelativeWidth(70);

                var row = grid.AddRow();

                var cell = AddGridCell(pair.Key, row, resources.StyleBold, Colors.LightGray, 2);
                // The caption cell spans both columns.
                cell.ColSpan = 2;

                foreach (var constraint in pair.Value)
                {
                    var contentRow = grid.AddRow();
                    AddGridCell(constraint.ConstrainedVariableName, contentRow, resources.StyleNormal, Colors.White);
                    AddGridCell(constraint.ToString(), contentRow, resources.StyleNormal, Colors.White);
                }
            }
        }
    }
}

/*
 * Builds one portrait PDF page that describes a module: an optional header, one info table for the
 * module, then one table per channel, in channel order. Generate creates the section through the
 * base class, adds the header, and passes label/value pairs to InsertInfoGrid. InsertInfoGrid
 * appends a bordered grid to the same section. Each grid has a gray bold title row spanning both
 * columns, followed by white label/value rows split 30:70 in width.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators
{
    using Siberix.Report;
    using Siberix.Report.Grid;
    using Siberix.Report.Section;

    internal class ModuleInfoPageGenerator : PageGeneratorBase
    {
        #region public methods
        public static void Generate(Report report, PageGeneratorResources resources, ModuleInfoPageConfig cfg)
        {
            ISection page = CreateBasicPage(report, resources, Orientation.Portrait);

            AddHeader(resources, page, cfg, resources.PageBorderWidthInPt);

            string title = string.Format(Resources.Strings.DocGen.PDFModuleInfoTableTitle, cfg.ModuleInfo.Name);
            // The hardware variant is formatted with the invariant culture, so the number reads
            // the same in every locale.
            InsertInfoGrid(page, resources, cfg.HasHeader, title, new List<Tuple<string, string>>
            {
                new Tuple<string, string>("User FPGA", cfg.ModuleInfo.HasUserFPGA?"Yes":"No"),
                new Tuple<string, string>("Hardware variant", cfg.ModuleInfo.HardwareVariant.ToString(CultureInfo.InvariantCulture)),
                new Tuple<string, string>("Comment", cfg.ModuleInfo.Comment)
            });

            foreach (var info in cfg.ModuleInfo.Channels)
            {
                // Channel tables reuse the module title format, filled with the channel's name.
                var subTitle = string.Format(Resources.Strings.DocGen.PDFModuleInfoTableTitle, info.Name);
                InsertInfoGrid(page, resources, cfg.HasHeader, subTitle, new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("Channel number", (info.Index + 1).ToString(CultureInfo.InvariantCulture)),
                    new Tuple<string, string>("Comment", info.Comment)
                });
            }
        }

        private static void InsertInfoGrid(ISection section, PageGeneratorResources resources, bool hasHeader, string title, IEnumerable<Tuple<string, string>> contents)
        {
            IGrid infoGrid = section.AddGrid();
            infoGrid.Borders = new Borders(Siberix.Graphics.Pens.Black);
            infoGrid.Spacings.Left = resources.PageBorderWidthInPt;
            infoGrid.Spacings.Right = resources.PageBorderWidthInPt;
            // Every grid on a page with a header, including the channel grids, gets a fixed 10 pt
            // top gap. Without a header, the page border width is used instead.
            infoGrid.Spacings.Top = hasHeader ? 10.0f : resources.PageBorderWidthInPt;
            infoGrid.Spacings.Bottom = 0.0f;

            IColumn column1 = infoGrid.AddColumn();
            IColumn column2 = infoGrid.AddColumn();
            // Relative widths give the label column 30 percent and the value column 70 percent of
            // the grid width.
            column1.Width = new RelativeWidth(30.0f);
            column2.Width = new RelativeWidth(70.0f);

            IRow hdr = infoGrid.AddRow();
            // The title cell gets padding 2, the data cells padding 1.
            ICell hdrCell = AddGridCell(title, hdr, resources.StyleBold, Siberix.Graphics.Colors.LightGray, 2);
            // ColSpan 2 makes the single title cell span both columns.
            hdrCell.ColSpan = 2;

            foreach (var tuple in contents)
            {
                IRow row = infoGrid.AddRow();
                AddGridCell(tuple.Item1, row, resources.StyleNormal, Siberix.Graphics.Colors.White, 1);
                AddGridCell(tuple.Item2, row, resources.StyleNormal, Siberix.Graphics.Colors.White, 1);
            }
        }
        #endregion

    }
}

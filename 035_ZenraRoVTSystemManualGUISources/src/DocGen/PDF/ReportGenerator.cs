/*
 * Walks the configuration tree depth first, adding each configuration's page before the pages of
 * its sub pages, so the report follows outline order. One graphics wrapper is shared by all
 * generators that draw.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// Makes the report of a tree of page configurations: one page per configuration (the virtual
    /// ones only group), in outline order, each by the generator of its kind.
    /// </summary>
    public class ReportGenerator
    {
        public Siberix.Report.Report GenerateReport(PageConfig root, float borderWidthInPt, float pageWidthInPt, float pageHeightInPt)
        {
            var report = new Siberix.Report.Report();
            // Border width and page size in points are bundled once and shared by every page.
            var resources = new PageGeneratorResources(borderWidthInPt, pageWidthInPt, pageHeightInPt);
            var gfx = new GraphicsWrapperPDF();
            AddPages(report, resources, gfx, root);
            return report;
        }

        private static void AddPages(Siberix.Report.Report report, PageGeneratorResources resources, GraphicsWrapperPDF gfx, PageConfig cfg)
        {
            // The first matching type decides the generator. A configuration of none of these
            // kinds adds no page, but its sub pages are still visited.
            if (cfg is TitlePageConfig)
            {
                TitlePageGenerator.Generate(report, resources, (TitlePageConfig)cfg);
            }
            else if (cfg is ModuleInfoPageConfig)
            {
                ModuleInfoPageGenerator.Generate(report, resources, (ModuleInfoPageConfig)cfg);
            }
            else if (cfg is IllustrationPageConfig)
            {
                IllustrationPageGenerator.Generate(report, resources, gfx, (IllustrationPageConfig)cfg);
            }
            else if (cfg is StartStatePageConfig)
            {
                StartStatePageGenerator.Generate(report, resources, gfx, (StartStatePageConfig)cfg);
            }
            else if (cfg is ConstraintPageConfig)
            {
                ConstraintsPageGenerator.Generate(report, resources, (ConstraintPageConfig)cfg);
            }

            // Sub pages follow their parent in list order, and the recursion goes as deep as the
            // tree.
            foreach (PageConfig page in cfg.SubPages)
            {
                AddPages(report, resources, gfx, page);
            }
        }
    }
}

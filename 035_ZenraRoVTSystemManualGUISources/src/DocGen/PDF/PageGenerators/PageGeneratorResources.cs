/*
 * Holds the page geometry and the four text styles shared by the page generators. The constructor
 * stores the given sizes in points and picks a regular and a bold font file from the system fonts
 * folder by checking candidates in order. It then builds black styles at 12 pt for normal and
 * bold, 14 pt for big and 24 pt for the title.
 */
using System;
using System.IO;
using Siberix.Report.Text;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF.PageGenerators
{
    class PageGeneratorResources
    {
        public PageGeneratorResources(float pageBorderWidthInPt, float pageWidthInPt, float pageHeightInPt)
        {
            PageBorderWidthInPt = pageBorderWidthInPt;
            PageWidthInPt = pageWidthInPt;
            PageHeightInPt = pageHeightInPt;

            string fontStr;
            string fontStrBold;
            string fontStrWin7 = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\msjh.ttf";
            string fontStrWinOld = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\ARIALUNI.TTF";
            string fontStrFallback = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\verdana.ttf";

                
            // msjh.ttf is preferred, then ARIALUNI.TTF; verdana.ttf is taken when neither exists,
            // without its own existence check.
            if (File.Exists(fontStrWin7))
            {
                fontStr = fontStrWin7;
            }
            else if (File.Exists(fontStrWinOld))
            {
                fontStr = fontStrWinOld;
            }
            else
            {
                fontStr = fontStrFallback;
            }

            // The bold font repeats the search with msjhbd.ttf and verdanab.ttf; when ARIALUNI.TTF
            // is the file found, it serves as both regular and bold.
            fontStrWin7 = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\msjhbd.ttf";
            fontStrWinOld = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\ARIALUNI.TTF";
            fontStrFallback = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\verdanab.ttf";

            if (File.Exists(fontStrWin7))
            {
                fontStrBold = fontStrWin7;
            }
            else if (File.Exists(fontStrWinOld))
            {
                fontStrBold = fontStrWinOld;
            }
            else
            {
                fontStrBold = fontStrFallback;
            }

            var fontNormal = new Siberix.Graphics.Font(fontStr, 12);
            var fontBold = new Siberix.Graphics.Font(fontStrBold, 12);

            // The big and title styles reuse the regular font file at 14 and 24 pt.
            var fontBig = new Siberix.Graphics.Font(fontStr, 14);
            var fontTitle = new Siberix.Graphics.Font(fontStr, 24);

            StyleNormal = new Style(fontNormal, Siberix.Graphics.Brushes.Black);
            StyleBold = new Style(fontBold, Siberix.Graphics.Brushes.Black);
            StyleBig = new Style(fontBig, Siberix.Graphics.Brushes.Black);
            StyleTitle = new Style(fontTitle, Siberix.Graphics.Brushes.Black);
        }

        public float PageBorderWidthInPt { get; private set; }
        public float PageHeightInPt { get; private set; }
        public float PageWidthInPt { get; private set; }

        public Style StyleBig { get; private set; }
        public Style StyleBold { get; private set; }
        public Style StyleNormal { get; private set; }
        public Style StyleTitle { get; private set; }
    }
}

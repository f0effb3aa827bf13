/*
 * Builds box images by drawing text onto an image taken from the application's resources, which
 * replaces the baseImage argument before anything is drawn. Both methods set high-quality
 * compositing, bicubic interpolation and anti-aliasing, then draw and dispose the Graphics before
 * returning the image. The VN variant places the position, address, group address, centred node
 * name and an optional hardware-interface line at fixed pixel coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JaldaNex.MOST.SystemViewer.GUI
{
    class PassiveScanBox : IBaseBox
    {
        /// <summary>
        /// Fonts are static, so they are created once and shared by every box drawn.
        /// </summary>
        private static Font sDefaultFont = new Font("Tahoma", 8.25f);

        private static Font sBoldFontSmall = new Font("Tahoma", 8.0f, FontStyle.Bold);

        private static Font sBoldFontLarge = new Font("Tahoma", 10.0f, FontStyle.Bold);

        public PassiveScanBox()
        { 
        
        }

        public Image CreateBaseBox(Image baseImage, string position, string address, string groupAdr, string nodeName)
        {
            baseImage = Properties.Resources.ss_block_inactive;
            Graphics graph = Graphics.FromImage(baseImage);

            graph.CompositingQuality = CompositingQuality.HighQuality;
            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graph.SmoothingMode = SmoothingMode.AntiAlias;

            // Position text sits 5 pixels in from the top-left corner.
            graph.DrawString(position, sDefaultFont, Brushes.Black, 5, 5);

            graph.Dispose();

            return baseImage;
        }

        public Image CreateVNBox(Image baseImage, string position, string address, string groupAdr, string nodeName, String hwInterfaceInfo)
        {
            baseImage = Properties.Resources.ss_block_vn_inactive;
            Graphics graph = Graphics.FromImage(baseImage);

            graph.CompositingQuality = CompositingQuality.HighQuality;
            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graph.SmoothingMode = SmoothingMode.AntiAlias;

            float x = 5;
            float y = 5;
            graph.DrawString(position, sDefaultFont, Brushes.Black, x, y);

            x = 70;

            y = 5;

            // Shifts the address around a three-character baseline at x 70. For example, a
            // four-character address starts at 65 and a two-character one starts at 75.
            if (address.Length > 3)
            {
                x = x - 5;
            }
            else
                if (address.Length < 3)
                    x = x + 5;

            graph.DrawString(address, sDefaultFont, Brushes.DarkRed, x, y);

            x = 70;
            if (groupAdr.Length > 3)
            {
                x = x - 5;
            }
            else
                if (groupAdr.Length < 3)
                    x = x + 5;

            // The group address goes near the bottom at y 80, with the same length-based shift of
            // x.
            y = 80;
            graph.DrawString(groupAdr, sDefaultFont, Brushes.DarkRed, x, y);

            // An 18-pixel band at y 20 spans the full image width. Centred alignment within it
            // keeps the node name centred whatever its length.
            RectangleF textRect = new RectangleF(0, 20, baseImage.Width, 18);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            graph.DrawString(nodeName, sBoldFontLarge, Brushes.Black, textRect, sf);

            // Only a non-empty hardware-interface string adds a second centred line, at y 65 in
            // the smaller bold font.
            if (hwInterfaceInfo != "")
            {
                textRect = new RectangleF(0, 65, baseImage.Width, 18);
                graph.DrawString(hwInterfaceInfo, sBoldFontSmall, Brushes.Black, textRect, sf);
            }

            graph.Dispose();

            return baseImage;
        }
    }
}

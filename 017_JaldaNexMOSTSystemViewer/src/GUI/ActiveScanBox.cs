/*
 * Draws node text onto box images for the active scan view. CreateBaseBox draws onto the image it
 * is given and returns that same instance. CreateVNBox ignores its image argument and draws onto
 * the virtual-node resource image instead. Both hand off to DrawInfo, which places each text item
 * at fixed pixel coordinates, and the three static fonts are shared by every instance.
 */
using System.Drawing;
using JaldaNex.MOST.SystemViewer.Properties;

namespace JaldaNex.MOST.SystemViewer.GUI
{
    class ActiveScanBox : IBaseBox
    {
        private static Font sDefaultFont = new Font("Tahoma", 8.25f);
        private static Font sBoldFontSmall = new Font("Tahoma", 8f, FontStyle.Bold);
        private static Font sBoldFontLarge = new Font("Tahoma", 10f, FontStyle.Bold);

        public ActiveScanBox()
        {
        }

        public Image CreateBaseBox(Image baseImage, string position, string address, string groupAdr, string nodeName)
        {

            DrawInfo(baseImage, position, address, groupAdr, nodeName, "");

            return baseImage;
        }

        public Image CreateVNBox(Image baseImage, string position, string address, string groupAdr, string nodeName, string hwInterfaceInfo)
        {
            // The baseImage argument is dropped here, so the image the caller passes in is never
            // drawn on for virtual nodes.
            baseImage = Resources.ss_block_vn; // replace base image

            DrawInfo(baseImage, position, address, groupAdr, nodeName, hwInterfaceInfo);
            return baseImage;
        }

        private void DrawInfo(Image img, string position, string address, string groupAdr, string nodeName, string hwInterfaceInfo)
        {
            Graphics g = Graphics.FromImage(img);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float x = 5.0f;
            float y = 5.0f;

            g.DrawString(position, sDefaultFont, Brushes.DarkRed, x, y);

            x = 70.0f;
            y = 5.0f;

            // Centres an address of about three characters by eye: longer text starts 5 px further
            // left, shorter 5 px further right, so "12" is drawn at x = 75 and "1234" at x = 65.
            if (address.Length > 3)
            {
                x = x - 5.0f;
            }
            else if (address.Length < 3)
            {
                x = x + 5.0f;
            }

            g.DrawString(address, sDefaultFont, Brushes.DarkRed, x, y);

            x = 70.0f;
            y = 80.0f;

            // For secondary nodes the group address is shown left-aligned at x = 5 behind the
            // "Primary Node: " label.
            if (nodeName != Resources.SecondaryNode)
            {
                if (groupAdr.Length > 3)
                {
                    x = x - 5.0f;
                }
                else if (groupAdr.Length < 3)
                {
                    x = x + 5.0f;
                }
                g.DrawString(groupAdr, sDefaultFont, Brushes.DarkRed, x, y);
            }
            else
            {
                x = 5.0f;
                g.DrawString("Primary Node: " + groupAdr, sDefaultFont, Brushes.DarkRed, x, y);
            }

            RectangleF bounds = new RectangleF(0.0f, 20.0f, img.Width, 18.0f);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            if (nodeName != Resources.SecondaryNode)
            {
                g.DrawString(nodeName, sBoldFontLarge, Brushes.Black, bounds, format);
            }
            else
            {
                g.DrawString(nodeName, sDefaultFont, Brushes.Black, bounds, format);
            }

            // An empty string skips this line, which is how CreateBaseBox leaves out interface
            // text.
            if (hwInterfaceInfo != "")
            {
                bounds = new RectangleF(0.0f, 65.0f, img.Width, 18.0f);

                g.DrawString(hwInterfaceInfo, sBoldFontSmall, Brushes.Black, bounds, format);
            }

            // Frees the Graphics object; the drawn text stays in img.
            g.Dispose();
        }
    }
}

/*
 * Small extension helpers for WinForms timers, NumericUpDown controls, strings and images.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace ZenraRo.VTSystem.ManualGUI.Sources
{
	static class Extensions
	{
        /// <summary>
        /// A stopped timer stays stopped; a running one starts its interval count over.
        /// </summary>
        public static void Restart( this Timer timer )
        {
            if (timer.Enabled)
            {
                timer.Stop();
                timer.Start();
            }
        }

        /// <summary>
        /// Clamps into range before assigning, e.g. 150 with a maximum of 100 sets 100.
        /// </summary>
        public static void SafeValue(this NumericUpDown c, decimal value)
        {
            c.Value = Math.Max(c.Minimum, Math.Min(value, c.Maximum));
        }

        public static byte[] ToByteArray(this string str)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes( str );
        }

        /// <summary>
        /// Position is reset to 0 so readers start at the first byte of the image.
        /// </summary>
        public static Stream ToStream(this Image image, ImageFormat format) 
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, format);
            stream.Position = 0;
            return stream;
        }

	}
}

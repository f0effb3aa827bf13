// Stand-in for WriteableBitmapEx's BitmapFactory (third-party WriteableBitmapEx): creates 32-bit bitmaps.
using System.Windows.Media;

namespace System.Windows.Media.Imaging
{
    public static class BitmapFactory
    {
        public static WriteableBitmap New(int pixelWidth, int pixelHeight)
        {
            return new WriteableBitmap(Math.Max(1, pixelWidth), Math.Max(1, pixelHeight), 96.0, 96.0, PixelFormats.Pbgra32, null);
        }
    }
}

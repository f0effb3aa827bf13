// Stand-in for WriteableBitmapEx's extension methods (third-party WriteableBitmapEx): the bitmap context and clearing.
namespace System.Windows.Media.Imaging
{
    public static unsafe class WriteableBitmapExtensions
    {
        public static BitmapContext GetBitmapContext(this WriteableBitmap bmp)
        {
            return new BitmapContext(bmp);
        }

        /// <summary>
        /// Sets every pixel to transparent.
        /// </summary>
        public static void Clear(this WriteableBitmap bmp)
        {
            using (BitmapContext context = bmp.GetBitmapContext())
            {
                int count = context.Width * context.Height;
                for (int i = 0; i < count; i++)
                {
                    context.Pixels[i] = 0;
                }
            }
        }
    }
}

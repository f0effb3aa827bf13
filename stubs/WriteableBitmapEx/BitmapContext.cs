// Stand-in for WriteableBitmapEx's BitmapContext (third-party WriteableBitmapEx): locks a WriteableBitmap and gives its
// size and pixels (32-bit ARGB); Dispose marks the whole bitmap dirty and unlocks it.
using System;

namespace System.Windows.Media.Imaging
{
    public unsafe struct BitmapContext : IDisposable
    {
        private readonly WriteableBitmap mBitmap;

        public BitmapContext(WriteableBitmap bitmap)
        {
            mBitmap = bitmap;
            mBitmap.Lock();
            Width = bitmap.PixelWidth;
            Height = bitmap.PixelHeight;
            Pixels = (int*)bitmap.BackBuffer;
        }

        public int Width { get; }

        public int Height { get; }

        public int* Pixels { get; }

        /// <summary>
        /// Copies count bytes from one bitmap position to another (byte offsets).
        /// </summary>
        public static void BlockCopy(BitmapContext src, int srcOffset, BitmapContext dest, int destOffset, int count)
        {
            Buffer.MemoryCopy((byte*)src.Pixels + srcOffset, (byte*)dest.Pixels + destOffset, count, count);
        }

        public void Dispose()
        {
            if (mBitmap != null)
            {
                mBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
                mBitmap.Unlock();
            }
        }
    }
}

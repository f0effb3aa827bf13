/*
 * Stores images under integer keys and mirrors each one into both a WinForms ImageList and a
 * DevExpress ImageCollection, named by the key's invariant-culture string. The enum overloads
 * convert the value to int first, so enum members and plain ints share one key space. Add refuses
 * duplicate keys and null images. Dispose releases both lists and every stored image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Vector.Common.Forms
{
    public class VectorImageCollection : IDisposable
    {
        /// <summary>
        /// This dictionary is the lookup used by GetImage; the two lists hold the same images under
        /// the key's string form.
        /// </summary>
        private readonly IDictionary<int, Image> mDicKey2Images;
        private bool mIsDisposed;

        public VectorImageCollection()
        {
            mDicKey2Images = new Dictionary<int, Image>();
            ImageList = new ImageList();
            ImageCollection = new ImageCollection();
            // A 32-bit depth keeps the alpha channel of added images.
            ImageList.ColorDepth = ColorDepth.Depth32Bit;
        }

        ~VectorImageCollection()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The flag turns repeated calls, including the one from the finalizer, into no-ops.
            if (mIsDisposed) return;
            mIsDisposed = true;

            ImageList.Dispose();
            ImageList = null;

            ImageCollection.Dispose();
            ImageCollection = null;

            foreach (var image in mDicKey2Images.Values)
                image.Dispose();

            mDicKey2Images.Clear();
        }

        /// <summary>
        /// Gets the image list.
        /// </summary>
        public ImageList ImageList { get; private set; }

        /// <summary>
        /// Gets the dev express image collection.
        /// </summary>
        public ImageCollection ImageCollection { get; private set; }

        public Image this[int index]
        {
            get { return GetImage(index); }
            // The setter goes through Add, so assigning to an existing key or assigning null does
            // nothing and reports nothing.
            set { Add(index, value); }
        }

        public bool Add(int idx, Icon img)
        {
            // ToBitmap creates a new bitmap, which Dispose releases later; a null icon throws
            // before Add runs.
            return Add(idx, img.ToBitmap());
        }

        public bool Add(int idx, Image img)
        {
            // Both checks run before anything is stored, so a rejected call leaves the dictionary
            // and both lists unchanged.
            if (mDicKey2Images.ContainsKey(idx)) return false;
            if (img == null) return false;

            mDicKey2Images.Add(idx, img);
            ImageList.Images.Add(idx.ToString(CultureInfo.InvariantCulture), img);
            ImageCollection.AddImage(img, idx.ToString(CultureInfo.InvariantCulture));

            return true;
        }

        public Image GetImage(int key)
        {
            if (mDicKey2Images.ContainsKey(key))
                return mDicKey2Images[key];
            return null;
        }

        public bool Add<T>(T enumValue, Icon img) where T : struct, IConvertible
        {
            // ToInt32 yields the enum's underlying value; for example, a member with value 2
            // shares key 2 with Add(2, image).
            int key = enumValue.ToInt32(CultureInfo.InvariantCulture);
            return Add(key, img.ToBitmap());
        }

        public bool Add<T>(T enumValue, Image img) where T : struct, IConvertible
        {
            int key = enumValue.ToInt32(CultureInfo.InvariantCulture);
            return Add(key, img);
        }

        public Image GetImage<T>(T enumValue) where T : struct, IConvertible
        {
            int key = enumValue.ToInt32(CultureInfo.InvariantCulture);
            return GetImage(key);
        }
    }
}

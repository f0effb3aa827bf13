// Stand-in for DevExpress.Utils.Images (third-party DevExpress): the images of an ImageCollection with their key names.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class Images : Collection<Image>
    {
        private readonly Collection<string> mKeys = new Collection<string>();

        public void Add(Image image, string key)
        {
            Add(image);
            mKeys[Count - 1] = key ?? "";
        }

        public void SetKeyName(int index, string key)
        {
            mKeys[index] = key ?? "";
        }

        public string GetKeyName(int index)
        {
            return mKeys[index];
        }

        public int IndexOfKey(string key)
        {
            return mKeys.IndexOf(key);
        }

        protected override void InsertItem(int index, Image item)
        {
            base.InsertItem(index, item);
            mKeys.Insert(index, "");
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            mKeys.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            mKeys.Clear();
        }
        /// <summary>Adds an image and returns its index.</summary>
        public new int Add(Image image)
        {
            base.Add(image);
            return Count - 1;
        }

        /// <summary>Adds the square images a strip holds side by side.</summary>
        public void AddImageStrip(Image strip)
        {
            int size = strip.Height;
            for (int x = 0; size > 0 && x + size <= strip.Width; x += size)
            {
                var image = new Bitmap(size, size);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(strip, new Rectangle(0, 0, size, size), new Rectangle(x, 0, size, size), GraphicsUnit.Pixel);
                }
                Add(image);
            }
        }
    }
}

// Stand-in for DevExpress.Utils.ImageCollection (third-party DevExpress): a list of images with key names.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public Images Images { get; } = new Images();

        public ImageCollectionStreamer ImageStream
        {
            get
            {
                var streamer = new ImageCollectionStreamer();
                streamer.Images.AddRange(Images);
                return streamer;
            }
            set
            {
                Images.Clear();
                if (value != null)
                {
                    foreach (Image image in value.Images)
                    {
                        Images.Add(image);
                    }
                }
            }
        }

        public void AddImage(Image image)
        {
            Images.Add(image);
        }

        public void AddImage(Image image, string key)
        {
            Images.Add(image, key);
        }

        public Image GetImage(string key)
        {
            int index = Images.IndexOfKey(key);
            return index < 0 ? null : Images[index];
        }

        /// <summary>The image at index of an ImageCollection or ImageList, or null.</summary>
        public static Image GetImageListImage(object images, int index)
        {
            if (images is ImageCollection collection && index >= 0 && index < collection.Images.Count)
            {
                return collection.Images[index];
            }
            if (images is System.Windows.Forms.ImageList list && index >= 0 && index < list.Images.Count)
            {
                return list.Images[index];
            }
            return null;
        }
        /// <summary>Inserts a named image at index (the resource type it comes from is not needed here).</summary>
        public void InsertImage(Image image, string name, System.Type resourceType, int index)
        {
            index = System.Math.Min(index, Images.Count);
            Images.Insert(index, image);
            Images.SetKeyName(index, name);
        }
    }
}

// Stand-in for DevExpress.Utils.ImageCollectionStreamer (third-party DevExpress): the images of an ImageCollection
// as a designer stores them; here a serializable list of bitmaps.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace DevExpress.Utils
{
    [Serializable]
    public class ImageCollectionStreamer : ISerializable
    {
        public ImageCollectionStreamer()
        {
        }

        protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context)
        {
            int count = info.GetInt32("Count");
            for (int i = 0; i < count; i++)
            {
                Images.Add((Image)info.GetValue("Image" + i, typeof(Bitmap)));
            }
        }

        public List<Image> Images { get; } = new List<Image>();

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Count", Images.Count);
            for (int i = 0; i < Images.Count; i++)
            {
                info.AddValue("Image" + i, new Bitmap(Images[i]));
            }
        }

        public ImageCollectionStreamer(ImageCollection collection)
        {
            Images.AddRange(collection.Images);
        }
    }
}

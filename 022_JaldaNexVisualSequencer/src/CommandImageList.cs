/*
 * Builds one shared image list on first access and maps an image enum value plus an image type to
 * an index in it; inactive images sit seven places after their active ones.
 */
using System;
using System.Windows.Forms;

namespace JaldaNex.VisualSequencer
{
    internal class CommandImageList
    {
        private static ImageList sImageList = null;

        public static ImageList ImageList
        {
            get
            {
                // Built only on the first read; every later read returns the same list.
                if (sImageList == null)
                {
                    sImageList = new ImageList();
                    sImageList.ColorDepth = ColorDepth.Depth32Bit;
                    sImageList.Images.Add(Properties.Resources.Breakpoint);
                    sImageList.Images.Add(Properties.Resources.Group_Comment);
                    sImageList.Images.Add(Properties.Resources.Group_FlowControl);
                    sImageList.Images.Add(Properties.Resources.Group_SingleAction);
                    sImageList.Images.Add(Properties.Resources.Group_ContinuousAction);
                    sImageList.Images.Add(Properties.Resources.Group_Wait);
                    sImageList.Images.Add(Properties.Resources.Group_Write);
                    sImageList.Images.Add(Properties.Resources.Breakpoint_gray);
                    // Appends grayscale copies of images 1 to 6 at indices 8 to 13, so adding 7 to
                    // any of them lands on its gray copy.
                    for (int i = 1; i < 7; i++)
                    {
                        sImageList.Images.Add(Utils.MakeGrayscale(sImageList.Images[i]));
                    }
                }

                return sImageList;
            }
        }

        public static int GetImageIndex(EnumImage baseImage, EnumImageType imageType)
        {
            // These two values yield Int32.MaxValue instead of a list index.
            if (baseImage == EnumImage.MaxCount || baseImage == EnumImage.NoImage)
            {
                return Int32.MaxValue;
            }

            switch (imageType)
            {
                case EnumImageType.Inactive:
                {
                    // Value 1 gives 8, the gray copy of image 1; value 0 gives 7, the
                    // Breakpoint_gray image.
                    return (int)baseImage + 7;
                }
            }

            // Other image types use the enum value itself as the index.
            return (int)baseImage;
        }
    }
}

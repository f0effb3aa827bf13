/*
 * Renders the selected module, channel, rack or system as a raster image and saves it to a file.
 * SetSelectedObject must run first: it builds the PhysView drawable through the factory and
 * records its width and height, which later fix the canvas aspect ratio. GenerateDocumentation
 * then sizes a canvas whose longer edge matches the configured pixel count. It paints the drawable
 * scaled and centred on a white background, optionally converts the result to grey, and saves it
 * in the format implied by the file extension. Any exception during generation is shown in a
 * message box and reported as false.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using Strings = ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.DocGen;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen
{
    public class DocGenBitmap : IDocGenerator
    {
       
        /// <summary>
        /// Drawable built by SetSelectedObject and painted by GenerateDocumentationInternal; it
        /// stays null until SetSelectedObject has run.
        /// </summary>
        private PhysView mMainDrawable;
        /// <summary>
        /// Size of the drawable in its own units, copied in SetSelectedObject; GetCanvasSize uses
        /// only their ratio and the longer side. The starting value 1 keeps the divisions there
        /// finite before a selection exists.
        /// </summary>
        private double mOriginalHeight = 1;
        private double mOriginalWidth = 1;

        /// <summary>
        /// Picks the factory method by the runtime type of the selection. A channel is drawn as its
        /// whole parent module. Modules and channels use ViewType.Both regardless of the viewType
        /// argument, which only racks and systems pass on. Any other type yields null.
        /// </summary>
        private static PhysView CreatePhysView(IVTInfo selectedObject, ViewType viewType)
        {
            PhysView drawable = null;
            if (selectedObject is VTModuleInfo)
            {
               	VTModuleInfo selModuleInfo = selectedObject as VTModuleInfo;
                drawable = PhysViewDrawableFactory.CreatePhysViewModule(selModuleInfo, ViewType.Both, -2, true);
            }
            else
            {
                if (selectedObject is VTChannelInfo)
                {
                    VTChannelInfo channelInfo = selectedObject as VTChannelInfo;
                    drawable = PhysViewDrawableFactory.CreatePhysViewModule(channelInfo.ParentModule, ViewType.Both, -2, true);
                }
                else
                {
                    if (selectedObject is VTSingleRackInfo)
                    {
                        VTSingleRackInfo rackInfo = selectedObject as VTSingleRackInfo;
                        drawable = PhysViewDrawableFactory.CreatePhysViewRack(rackInfo, viewType, true);
                    }
                    else
                    {
                        if (selectedObject is VTSystemInfo)
                        {
                            VTSystemInfo systemInfo = selectedObject as VTSystemInfo;
                            drawable = PhysViewDrawableFactory.CreatePhysViewSystem(systemInfo,viewType,true);
                        }
                    }
                }
            }
            return drawable;
        }

        private void GenerateDocumentationInternal(string filename)
        {
            Size sz = GetCanvasSize();
            Bitmap img = new Bitmap(sz.Width, GetCanvasSize().Height);
            IGraphics gr = new GraphicsWrapperGDI(Graphics.FromImage(img));
            Paint(gr,mMainDrawable, img.Width, img.Height);
            if (SingletonBase<AppSettingsProvider>.Instance.DocGenBmpGreyscale)
            {
                // MakeGrayscale returns a new bitmap, so img is replaced by it before saving.
                img = MakeGrayscale(img);
            }
            img.Save(filename, GetImageFormat(filename));
        }

        /// <summary>
        /// Matches the extension case-insensitively, so "PIC.JPG" gives JPEG; a missing or
        /// unrecognised extension falls back to PNG.
        /// </summary>
        private static ImageFormat GetImageFormat(string filename)
        {
            switch ((Path.GetExtension(filename) ?? string.Empty).ToLowerInvariant())
            {
                case ".bmp": return ImageFormat.Bmp;
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
                default: return ImageFormat.Png;
            }
        }
        
        /// <summary>
        /// Scales the drawable's size so its longer side equals the configured pixel count while
        /// the aspect ratio is kept. For example, 400 by 200 units with a long edge of 2000 gives
        /// scaling 5 and a 2000 by 1000 canvas. Equal sides take the height branch with the same
        /// result, and the int casts truncate any fraction.
        /// </summary>
        private Size GetCanvasSize()
        {
            double scaling;
            if (mOriginalWidth>mOriginalHeight)
            {
                scaling = SingletonBase<AppSettingsProvider>.Instance.DocGenBmpPixelLongEdge / mOriginalWidth;
            }else
            {
                scaling = SingletonBase<AppSettingsProvider>.Instance.DocGenBmpPixelLongEdge /
                          mOriginalHeight;
            }
            return new Size((int)(mOriginalWidth * scaling), (int)(mOriginalHeight * scaling));
        }

        /// <summary>
        /// Copies the image through a colour matrix so each output red, green and blue becomes
        /// 0.299·R + 0.587·G + 0.114·B of the input pixel. Pure red (255, 0, 0) thus turns into
        /// grey (76, 76, 76), and alpha passes through unchanged. The input bitmap itself is not
        /// modified.
        /// </summary>
        public static Bitmap MakeGrayscale(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            IGraphics g = new GraphicsWrapperGDI(Graphics.FromImage(newBitmap));

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(
               new[]
                      {
                         new[] {.299f, .299f, .299f, 0, 0},
                         new[] {.587f, .587f, .587f, 0, 0},
                         new[] {.114f, .114f, .114f, 0, 0},
                         new float[] {0, 0, 0, 1, 0},
                         new float[] {0, 0, 0, 0, 1}
                      });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            g.Dispose();
            return newBitmap;
        }

        /// <summary>
        /// Fits the drawable into width by height. The smaller of the two axis ratios is used for
        /// both axes, so nothing is cut off and proportions stay intact. The origin is then moved
        /// to the canvas centre.
        /// </summary>
        private static void Paint(IGraphics g, IDrawable drawable, int width, int height)
        {

            Transformation tt = new Transformation();
            g.SetupSmoothing();
            g.Clear(Color.White);
            float scalingX = (float) width/(float) drawable.Dimensions.Width;
            float scalingY = (float) height/(float) drawable.Dimensions.Height;
            tt.ScaleXY = Math.Min(scalingX, scalingY);
            tt.TranslateX = width*0.5f;
            tt.TranslateY = height*0.5f;
           
            g.ScaleTransform(tt.ScaleXY, tt.ScaleXY);
            // The offset is divided by the scale because it is given in drawing units: with width
            // 1000 and scale 2 it is 250 units, which the scale turns into 500 pixels, the
            // horizontal centre.
            g.TranslateTransform(tt.TranslateX / tt.ScaleXY, tt.TranslateY / tt.ScaleXY);

            drawable.Draw(g);
            // Completes pending drawing before the bitmap is converted or saved.
            g.Flush();
        }

        #region Implementation of IDocGenerator

        public string Name
        {
            get { return Strings.BitmapDocGenName; }
        }

        public string Description
        {
            get { return Strings.BitmapDocGenDescr; }
        }

        public string FileFilter
        {
            // The image is saved with the format that matches the extension chosen here; any
            // other extension is written as PNG.
            get { return "PNG|*.png|BMP|*.bmp|JPG|*.jpg;*.jpeg|TIFF|*.tif;*.tiff"; }
        }

        /// <summary>
        /// Default extension; PNG is also what GetImageFormat picks for extensions it does not
        /// recognise.
        /// </summary>
        public string FileExtension
        {
            get { return "png"; }
        }

        /// <summary>
        /// Must be called before GenerateDocumentation, because it builds the drawable and stores
        /// the dimensions that GetCanvasSize relies on.
        /// </summary>
        public void SetSelectedObject(IVTInfo selectedObject,ViewType viewType)
        {
            mMainDrawable = CreatePhysView(selectedObject,viewType);
            mOriginalWidth = mMainDrawable.Dimensions.Width;
            mOriginalHeight = mMainDrawable.Dimensions.Height;
        }

        /// <summary>
        /// The selectedObject argument is not read; the image comes from the drawable set by
        /// SetSelectedObject. Exceptions from drawing or saving, such as an unwritable path, are
        /// shown to the user and turn into a false result.
        /// </summary>
        public bool GenerateDocumentation(string filename, IVTInfo selectedObject)
        {
            try
            {
                GenerateDocumentationInternal(filename);
            }
            catch (Exception error)
            {
                MessageBox.Show(Strings.GenError + error.Message, Strings.GenErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion
    }
}

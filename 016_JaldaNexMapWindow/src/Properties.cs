/*
 * Collects property name strings, template indexes and bitmap paths for map objects. Case varies
 * between keys, such as "PRIORITY" beside "IsGPS", so each constant must be used exactly as
 * defined. The template indexes are Int32 values running from 1 for the square to 10 for the
 * polyline, the same type as the objectIndex of IGrafx.CreateObjectFromTemplate.
 */
namespace JaldaNex.MapWindow
{
    public static class Properties
    {
        public const string Priority = "PRIORITY";
        public const string IsGPS = "IsGPS";
        public const string Name = "NAME";
        public const string X1_Offset = "X1_OFFSET";
        public const string Y1_Offset = "Y1_OFFSET";
        public const string Z1_Offset = "Z1_OFFSET";

        public const string X1 = "X1";
        public const string Y1 = "Y1";
        public const string X2 = "X2";
        public const string Y2 = "Y2";
        public const string Z1 = "Z1";

        public const string XYZ1_Interpreation = "XYZ1_INTERPRETATION";
        public const string RotationAngel = "RotationAngle";
        public const string Visible = "VISIBLE";
        public const string ColorFlag = "COLOR_FLAG";
        /// <summary>
        /// The line color key is plain "COLOR", while the fill color key is "FillColor".
        /// </summary>
        public const string LineColor = "COLOR";
        public const string FillColor = "FillColor";
        public const string PenWidth = "PEN_WIDTH";
        public const string PenStyle = "PEN_STYLE";
        public const string BitmapPath = "Bitmap_File";
        public const string BitmapIndex = "Bitmap_Index";
        public const string BitmapCount = "Bitmap_Count";
        public const string Width = "DimWidth";
        public const string Height = "DimHeight";
        public const string Value = "VALUE";
        public const string ValueTransparent = "VALUE_TRANSPARENT";
        public const string ValueTextAlignment = "VALUE_TEXTALIGNMENT";
        public const string ValueFormat = "VALUE_FORMAT";

        public const string Size = "SIZE";

        //constant properties for specifying several points (x,y,z)
        public const string XArray = "XArray";
        public const string YArray = "YArray";
        public const string ZArray = "ZArray";

        //constants - templates
        public const int TemplateIndexSquare = 1;
        public const int TemplateIndexRectangle = 2;
        public const int TemplateIndexEllipse = 3;
        public const int TemplateIndexCross = 4;
        public const int TemplateIndexTriangle = 5;
        public const int TemplateIndexLine = 6;
        public const int TemplateIndexBitmap = 7;
        public const int TemplateIndexText = 8;
        public const int TemplateIndexVehicle = 9;
        public const int TemplateIndexPolyLine = 10;

        //constant bitmaps
        public const string BitmapPathCircles = @"\bmp\circles.bmp";
        public const string BitmapPathRSU = @"\bmp\RSU.bmp";
        public const string BitmapPathTrafficLight = @"\bmp\traffic_lights.bmp";
    }
}

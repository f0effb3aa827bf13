namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Details: CANalyzer online help - CANape/GrafXObject/GrafX GPS functions.htm
    /// </summary>
    public static class ObjectProperty
    {
        /// <summary>
        /// Property names are matched by their exact string value, so the spelling and case must be
        /// kept as written.
        /// </summary>
        public const string DISPLAYNAME = "DisplayName";
        public const string X = "GPS_x";
        public const string Y = "GPS_y";
        public const string Z = "GPS_z";
        public const string COURSE = "GPS_course";
        public const string SPEED = "GPS_speed";
        public const string IMAGE_FILE = "Image_File";
        public const string IMAGE_COUNT = "Image_Count";
        public const string IMAGE_INDEX = "Image_Index";
        public const string VISIBLE = "Visible";
        //Gets or sets the ID of the object to use as a master
        //only valid when executed from the GrafX button in the display tree (VistaGrafX)
        //this special property is not supported by DispMapDevice
        public const string MASTER = "Master";
    }
}

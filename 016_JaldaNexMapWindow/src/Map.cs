/*
 * Holds string keys for map settings and the string codes stored under those keys.
 */
namespace JaldaNex.MapWindow
{
    public static class Map
    {
        public const string Name = "Map";
        public const string OnlineMapType = "OnlineMapType";
        public const string TilesPath = "TilesPath";
        public const string IsOffline = "IsOffline";
        public const string DataFile = "DataFile";

        /// <summary>
        /// MapTypeValues and Values share provider names but not codes: Google Maps is "0" in one
        /// and "3" in the other. A code must therefore be read with the table it came from.
        /// </summary>
        public static class MapTypeValues
        {
            public const string GoogleMaps = "0";
            public const string OpenStreetMaps = "1";
        }

        public static class Values
        {
            public const string MapPoint = "0";
            public const string MappleX = "1";
            public const string TeleAtlas = "2";
            public const string GoogleMaps = "3";
            public const string MappleG = "4";
            public const string OpenStreetMaps = "5";
        }
    }
}

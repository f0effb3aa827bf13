using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Vector.Common
{
    /// <summary>
    /// Shortens paths for display, replacing folders by an ellipsis.
    /// </summary>
    public static class PathUtil
    {
        private const string cEllipsis = "...";

        /// <summary>
        /// Returns the path unchanged when it fits into the width, else a shortened form that keeps the root and the
        /// file name. With keepLeadingFolders the folders are dropped from the end ('C:\Data\1\2\...\3.txt'), else
        /// all but the first folder go ('C:\Data\...\3.txt'); if that is still too wide the file name is cut.
        /// </summary>
        public static string GetShortenedPath(string path, Font font, int width, bool keepLeadingFolders)
        {
            return GetShortenedPath(path, font, width, keepLeadingFolders, 0);
        }

        /// <summary>
        /// As above, keeping a margin of the given pixels free.
        /// </summary>
        public static string GetShortenedPath(string path, Font font, int width, bool keepLeadingFolders, int margin)
        {
            if (string.IsNullOrEmpty(path) || font == null || Fits(path, font, width, margin))
            {
                return path ?? string.Empty;
            }

            string[] parts = path.Split(new[] { Path.DirectorySeparatorChar, '\\', '/' }, StringSplitOptions.None);
            if (parts.Length > 2)
            {
                string root = parts[0];
                string file = parts[parts.Length - 1];
                var folders = new List<string>(parts.Skip(1).Take(parts.Length - 2));
                while (folders.Count > 0)
                {
                    folders.RemoveAt(keepLeadingFolders ? folders.Count - 1 : (folders.Count > 1 ? 1 : 0));
                    var candidate = new List<string> { root };
                    candidate.AddRange(folders);
                    candidate.Add(cEllipsis);
                    candidate.Add(file);
                    string shortened = string.Join("\\", candidate);
                    if (Fits(shortened, font, width, margin))
                    {
                        return shortened;
                    }
                }
                path = root + "\\" + cEllipsis + "\\" + file;
            }

            string result = path;
            while (result.Length > 1 && !Fits(cEllipsis + result, font, width, margin))
            {
                result = result.Substring(1);
            }
            return cEllipsis + result;
        }

        private static bool Fits(string text, Font font, int width, int margin)
        {
            return TextRenderer.MeasureText(text, font).Width <= width - margin;
        }
    }
}

// Stand-in for Siberix.Report.Report (third-party Siberix report library): a report of sections
// (pages); Publish writes them as a plain PDF: the texts of each page line by line in a standard
// font, and the canvas drawings as PDF paths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Siberix.Report.Section;

namespace Siberix.Report
{
    public class Report
    {
        private readonly List<SectionElement> mSections = new List<SectionElement>();

        public ISection AddSection()
        {
            SectionElement section = new SectionElement();
            mSections.Add(section);
            return section;
        }

        /// <summary>The pages added so far.</summary>
        public IList<ISection> Sections
        {
            get { return mSections.Cast<ISection>().ToList(); }
        }

        /// <summary>Escapes a text for a PDF string (Latin-1, other characters as '?').</summary>
        public static string Escape(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\\' || c == '(' || c == ')')
                {
                    sb.Append('\\');
                }
                sb.Append(c < 256 && c >= 32 ? c : '?');
            }
            return sb.ToString();
        }

        public void Publish(string fileName, FileFormat format)
        {
            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add(null); // pages, below
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            List<int> pageIds = new List<int>();
            for (int p = 0; p < mSections.Count; p++)
            {
                SectionElement section = mSections[p];
                float width = section.Size.Width, height = section.Size.Height;
                if (section.Orientation == Orientation.Landscape && width < height)
                {
                    float t = width;
                    width = height;
                    height = t;
                }
                StringBuilder content = new StringBuilder();
                float y = height - 40;
                foreach (string raw in section.Lines())
                {
                    string line = raw.StartsWith("\u0001")
                        ? raw.Substring(1).Replace("{PageNumber}", (p + 1).ToString(CultureInfo.InvariantCulture)).Replace("{PageCount}", mSections.Count.ToString(CultureInfo.InvariantCulture))
                        : raw;
                    content.Append("BT /F1 10 Tf 40 " + y.ToString("0.##", CultureInfo.InvariantCulture) + " Td (" + Escape(line) + ") Tj ET\n");
                    y -= 14;
                }
                foreach (CanvasElement canvas in All(section).OfType<CanvasElement>())
                {
                    foreach (string op in canvas.Operations)
                    {
                        content.Append(FlipY(op, height)).Append('\n');
                    }
                }
                byte[] stream = Encoding.GetEncoding(28591).GetBytes(content.ToString());
                objects.Add("<< /Length " + stream.Length + " >>\nstream\n" + Encoding.GetEncoding(28591).GetString(stream) + "\nendstream");
                int contentId = objects.Count;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width.ToString("0.##", CultureInfo.InvariantCulture) + " " + height.ToString("0.##", CultureInfo.InvariantCulture) + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + contentId + " 0 R >>");
                pageIds.Add(objects.Count);
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pageIds.Select(id => id + " 0 R")) + "] /Count " + pageIds.Count + " >>";

            Encoding latin = Encoding.GetEncoding(28591);
            using (FileStream file = File.Create(fileName))
            {
                List<long> offsets = new List<long>();
                Write(file, latin, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(file.Position);
                    Write(file, latin, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = file.Position;
                StringBuilder sb = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    sb.Append(offset.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
                }
                sb.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Write(file, latin, sb.ToString());
            }
        }

        private static void Write(Stream stream, Encoding encoding, string text)
        {
            byte[] bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Turns the {Y..} placeholders (y downwards) into PDF y (upwards).</summary>
        private static string FlipY(string op, float height)
        {
            return System.Text.RegularExpressions.Regex.Replace(op, @"\{Y(-?[0-9.]+)\}", m =>
                (height - float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToString("0.##", CultureInfo.InvariantCulture));
        }

        private static IEnumerable<Element> All(Element element)
        {
            foreach (Element item in element.Items)
            {
                yield return item;
                foreach (Element inner in All(item))
                {
                    yield return inner;
                }
            }
        }
    }
}

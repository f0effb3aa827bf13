// Stand-in for Siberix.Graphics.Font (third-party Siberix report library): a font file and size (the PDF uses its standard font).
namespace Siberix.Graphics
{
    public class Font
    {
        public Font(string path, float size)
        {
            Path = path;
            Size = size;
        }

        public string Path { get; }
        public float Size { get; }
    }
}

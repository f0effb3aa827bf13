// Stand-in for the maker's A2L (ASAP2) reader library: settings for reading an A2L file (namespace Vector.McModule).
using System.Text;

namespace Vector.McModule
{
    public class ReaderSettings
    {
        public bool HasAmd { get; set; }

        public Encoding DefaultEncoding { get; set; } = Encoding.UTF8;
    }
}

// Host stand-in (part 017): one FBlock of the MOST function catalogue.
using Vector.MOST;

namespace HostStart.Most017
{
    /// <summary>
    /// An FBlock of the catalogue; its only attribute is its name.
    /// </summary>
    public class FCatFBlockNode : IFCatNode
    {
        private readonly string mName;

        public FCatFBlockNode(string name)
        {
            mName = name;
        }

        public FCatResult GetAttrString(FCatAttr attr, ref string value)
        {
            if (attr != FCatAttr.FCAT_ATTR_NAME)
            {
                return FCatResult.FCAT_RESULT_NOT_FOUND;
            }
            value = mName;
            return FCatResult.FCAT_RESULT_OK;
        }
    }
}

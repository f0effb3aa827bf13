// Stand-in for the host's interactive generator message properties (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
using System.Collections.Generic;

namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public interface IMessageProperties
    {
        uint PropertyFormatVersion { get; }

        IList<IPropertyValue> GetProperties();
    }
}

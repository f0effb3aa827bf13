// Stand-in for the host's Interactive Generator message properties (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
using System.Collections.Generic;

namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// The numbered properties of a message in a given format version.
    /// </summary>
    public interface IMessageProperties
    {
        uint PropertyFormatVersion { get; }

        IList<IPropertyValue> GetProperties();
    }
}

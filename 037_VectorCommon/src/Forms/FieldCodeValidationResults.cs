using System.Collections.Generic;

namespace Vector.Common.Forms
{
    /// <summary>
    /// The outcome of checking a path's field codes: the path with the codes resolved (an example), and the
    /// descriptions of the field codes that are not available now.
    /// </summary>
    public class FieldCodeValidationResults
    {
        public string RawString { get; set; } = string.Empty;

        public List<string> FieldCodeDescriptionsToDisable { get; set; } = new List<string>();
    }
}

/*
 * Pairs a VariantId with a display name and keeps a fixed list of seven such pairs, one for each
 * VariantId member.
 */
using System.Collections.Generic;

namespace JaldaNex.IO
{
	/// <summary>
	/// Device variant of the IOConfiguration with its display name.
	/// </summary>
    public class VN1600Variant
    {
        public VN1600Variant(string displayName, VariantId variantId)
        {
            DisplayName = displayName;
            VariantId = variantId;
        }

        /// <summary>
        /// The private setters leave an instance unchanged after construction.
        /// </summary>
        public string DisplayName { get; private set; }
        public VariantId VariantId { get; private set; }
    }

    internal class VN1600Variants
    {
        /// <summary>
        /// The entries follow VariantId's declaration order, so entry i holds VariantId i while
        /// both orders match.
        /// </summary>
        public static List<VN1600Variant> Variants = new List<VN1600Variant>()
        {
            new VN1600Variant("VN1630/40 I/O", VariantId.VN1600), new VN1600Variant("VN0601 I/O", VariantId.VN0600),
            new VN1600Variant("VN5640 I/O", VariantId.VN5600), new VN1600Variant("VN5610A I/O", VariantId.VN5610A),
            new VN1600Variant("VN8810 I/O", VariantId.VN8810), new VN1600Variant("VN7640 I/O", VariantId.VN7640), new VN1600Variant("VH6501 I/O", VariantId.VH6501)
        };
    }
}

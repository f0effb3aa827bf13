namespace JaldaNex.IO
{
	/// <summary>
	/// Available device variants.
	/// </summary>
    public enum VariantId
    {
        /// <summary>
        /// These values are matched one to one to the entries in VN1600Variants.Variants.
        /// </summary>
        VN1600, VN0600, VN5600, VN5610A, VN8810, VN7640, VH6501
    }
}

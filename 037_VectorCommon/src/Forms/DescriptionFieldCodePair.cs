namespace Vector.Common.Forms
{
    /// <summary>
    /// A field code (e.g. "$(ConfigDir)") and the text the path box's menu shows for it.
    /// </summary>
    public class DescriptionFieldCodePair
    {
        public DescriptionFieldCodePair()
        {
        }

        public DescriptionFieldCodePair(string description, string fieldCode)
        {
            Description = description;
            FieldCode = fieldCode;
        }

        public string Description { get; set; }

        public string FieldCode { get; set; }
    }
}

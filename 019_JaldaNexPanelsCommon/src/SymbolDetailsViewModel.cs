namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// One line of the symbol details pane: a qualifier's description and its value.
    /// </summary>
    public class SymbolDetailsViewModel
    {
        public SymbolDetailsViewModel(string description, string value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; private set; }

        public string Value { get; set; }
    }
}

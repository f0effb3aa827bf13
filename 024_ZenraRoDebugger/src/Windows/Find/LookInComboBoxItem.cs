/*
 * Pairs a search scope with its display text, bound into the look-in combo through the Value and
 * Text property names.
 */
namespace ZenraRo.Debugger.Windows.Find
{
    public class LookInComboBoxItem
    {
        public enum LookInType
        {
            CurrentDocument,
            AllOpenDocuments
        }

        public LookInType Value { get; set; }
        public string Text { get; set; }
        public LookInComboBoxItem(LookInType type, string text)
        {
            Value = type;
            Text = text;
        }
    }
}

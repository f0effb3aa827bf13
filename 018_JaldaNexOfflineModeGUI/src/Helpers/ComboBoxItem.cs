
namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Combo box item containing the button text and the button value.
    /// Use it together with <see cref="ValueDisplayComboBoxHelper{TValue}"/>.
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    internal class ComboBoxItem<TValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxItem&lt;TValue&gt;"/> class.
        /// </summary>
        /// <param name="itemText">Button text; as it is shown to the user.</param>
        /// <param name="itemValue">Button vaue; usually not shown to the user.</param>
        public ComboBoxItem(string itemText, TValue itemValue)
        {
            ItemText = itemText;
            ItemValue = itemValue;
        }

        /// <summary>
        /// Gets the button text; as it is shown to the user.
        /// </summary>
        public string ItemText { get; private set; }

        /// <summary>
        /// Gets the button vaue; usually not shown to the user.
        /// </summary>
        public TValue ItemValue { get; private set; }
    }
}

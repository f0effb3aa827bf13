namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// Interfacing the access to the presenter of a combobox 
    /// </summary>
    internal interface IComboBoxPresenterItem
    {
        /// <summary>
        /// Interface method to retrieve the Value for a set of values
        /// </summary>
        /// <example>
        /// assume your bind a enum to bnd the names to the application and construct the set with 
        /// names in a way like "Name1, Name2, Name3,..."
        /// the values then are called "Value1, Value2, Value3,...", aka the *names of the values*
        /// and the names called "Name1, Name2, Name3". The names of the values are declared by yourself
        /// with naming consistency and connection to the name => Value+nr. This implementation returns
        /// the indexed value in set in form of a string
        /// </example>
        string GetValue();
    }
}

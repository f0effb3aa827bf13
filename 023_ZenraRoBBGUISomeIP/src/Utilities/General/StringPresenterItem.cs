using System;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// Represents a <see cref="String"/> object as pressenter 
    /// item  for  <see cref="ComboBoxPresenter"/>
    /// </summary>
    internal class StringPresenterItem : IComboBoxPresenterItem
    {
        /// <summary>
        /// <see cref="String"/> to be visible  as item
        /// </summary>
        private string mName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">the visble string for this item</param>
        public StringPresenterItem(string name)
        {
            // The name is both the shown text and the value used for comparison.
            mName = name;
        }
        /// <summary>
        /// Gets the value of this item
        /// </summary>
        /// <returns>the value </returns>
        public string GetValue()
        {          
            return this.ToString();   
        }

        /// <summary>
        /// Gets the string value of this item
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }
}

using System;
using System.Collections.Generic;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Utilities.General;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.Views.Presenter
{
    /// <summary>
    /// Presenter for Global Parameter Serialization Byte Order
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(ComboBoxPresenterConverter))]
    internal class ByteOrderPresenter : ComboBoxPresenter
    {
        /// <summary>
        /// ComboBoxPresenter Item
        /// </summary>
        private IComboBoxPresenterItem mInitialItem;

        /// <summary>
        /// Byte Order Type.
        /// </summary>
        private VSerializationConfig mSerializationConfig;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializationConfig">serialization configuration object.</param>
        public ByteOrderPresenter(VSerializationConfig serializationConfig)
            :
            base(new PresentedData(serializationConfig))
        {
            mSerializationConfig = serializationConfig;
            ComboBoxItemSelected += OnComboBoxItemSelected;
        }

        /// <summary>
        /// Dispose of managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">Determines whether to dispose the resources or not.</param>
        protected override void Dispose(bool disposing)
        {
            mSerializationConfig = null;
            ComboBoxItemSelected -= OnComboBoxItemSelected;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Refresh
        /// </summary>
        public void Refresh()
        {
            // Rebuilds the selection from the model, so a byte order changed elsewhere shows up in
            // the combo box.
            SelectedItem = new StringPresenterItem(mSerializationConfig.ByteOrder.ToString());
        }

        /// <summary>
        /// Gets the combobox items.
        /// </summary>
        /// <param name="data">presented data object.</param>
        /// <returns>List of combobox items.</returns>
        protected override List<IComboBoxPresenterItem> GetComboBoxItems(PresentedData data)
        {
            // Reset first so a non-config data object yields no initial item rather than an old
            // one.
            mInitialItem = null;
            List<IComboBoxPresenterItem> comboBoxItems = new List<IComboBoxPresenterItem>();
            // If the data is not a VSerializationConfig, the list stays empty and there is no
            // initial selection.
            var serializationConfig = data.Data as VSerializationConfig;
            if (serializationConfig != null)
            {
                // The initial item is captured here, so GetInititalComboBoxItem is only meaningful
                // after the items have been built.
                mInitialItem = new StringPresenterItem(serializationConfig.ByteOrder.ToString());
                comboBoxItems.Add(new StringPresenterItem(ByteOrderType.MostSignificantLast.ToString()));
                comboBoxItems.Add(new StringPresenterItem(ByteOrderType.MostSignificantFirst.ToString()));
            }
            return comboBoxItems;
        }

        /// <summary>
        /// Sets Byte Order based on item selected in Combobox.
        /// </summary>
        /// <param name="e">ComboBoxItemSelectedEventArgs</param>
        private void OnComboBoxItemSelected(ComboBoxPresenter.ComboBoxItemSelectedEventArgs e)
        {
            // Items are matched by their enum text; any other text or item type leaves the byte
            // order unchanged.
            var item = e.SelectedItem as StringPresenterItem;
            if (item != null)
            {
                if (item.ToString() == ByteOrderType.MostSignificantLast.ToString())
                {
                    mSerializationConfig.ByteOrder = ByteOrderType.MostSignificantLast;
                }
                else if (item.ToString() == ByteOrderType.MostSignificantFirst.ToString())
                {
                    mSerializationConfig.ByteOrder = ByteOrderType.MostSignificantFirst;
                }
            }
        }

        protected override IComboBoxPresenterItem GetInititalComboBoxItem()
        {
            return mInitialItem;
        }
    }
}

/*
 * Combo-box entry that carries an integer DAQ timeout and shows it as its number, with 0 shown as
 * "0 (off)"; GetValue returns that same display text.
 */
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    class VStringDAQTimeoutPresenterItem : IComboBoxPresenterItem
    {
        int mItemValue;

        public VStringDAQTimeoutPresenterItem(int itemValue)
        {
            mItemValue = itemValue;
        }

        /// <summary>
        /// The raw integer is kept alongside the text, so the "0 (off)" entry still yields 0 here.
        /// </summary>
        public int ItemValue
        {
            get { return mItemValue; }
        }

        public string GetValue()
        {
            return ToString();
        }

        public override string ToString()
        {
            string strItem = mItemValue.ToString();

            if (mItemValue == 0)
            {
                strItem = "0 (off)";
            }

            return strItem;
        }
    }
}

/*
 * Edits the device's connection-attempt count in an editable combo box. Preset entries are an
 * infinite label and the numbers 1 to 10. A zero count is shown as the infinite label.
 * GetComboBoxItems builds the presets and the starting entry during base construction. The
 * constructor then switches the editor to free text and attaches a validating selecting handler
 * plus a handler that writes the count back. Typed text reaches SetValue through the converter
 * and, like any other change, is checked before it is stored.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    [TypeConverter(typeof(VComboBoxPresenterConverter))]
    internal class VConnectionAttemptsPresenter : VComboBoxPresenter
    {
        private VDevice mDevice;

        private IComboBoxPresenterItem mInitialItem;

        public VConnectionAttemptsPresenter(VDevice device) : base(new VPresentedData(device))
        {
            mDevice = device;
            // The validation is attached after the base constructor, so the initial item built
            // from the model is never checked.
            ComboBoxItemSelecting += OnComboBoxItemSelecting;
            ComboBoxItemSelected += OnComboBoxItemSelected;
            // This overrides the hidden text box set in Initialize so that counts beyond the
            // presets can be typed.
            mEditor.TextEditStyle = TextEditStyles.Standard;
        }

        protected override void Dispose(bool disposing)
        {
            mDevice = null;
            ComboBoxItemSelecting -= OnComboBoxItemSelecting;
            ComboBoxItemSelected -= OnComboBoxItemSelected;
            base.Dispose(disposing);
        }

        public void Refresh()
        {
            // A fresh item is built from the model each time, so it must pass the selecting
            // validation like any user input.
            SelectedItem = new VStringPresenterItem(mDevice.Data.NumberOfConnects == 0 ? Resources.StrInfiniteNumber : mDevice.Data.NumberOfConnects.ToString());
        }

        public bool IsDefault()
        {
            return mDevice.Data.NumberOfConnects == mDevice.Data.DefaultNumberOfConnects;
        }

        public void Reset()
        {
            SelectedItem = new VStringPresenterItem(mDevice.Data.DefaultNumberOfConnects == 0 ? Resources.StrInfiniteNumber : mDevice.Data.DefaultNumberOfConnects.ToString());
        }

        private bool IsValid(VStringPresenterItem item)
        {
            if (item != null)
            {
                // The infinite label is accepted as text; otherwise only integers above zero pass,
                // so "0", "-2" or "abc" are rejected.
                if (item.ToString() == Resources.StrInfiniteNumber)
                {
                    return true;
                }
                int value = 0;
                if (int.TryParse(item.ToString(), out value))
                {
                    if (value > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected override List<IComboBoxPresenterItem> GetComboBoxItems(VPresentedData data)
        {
            mInitialItem = null;
            List<IComboBoxPresenterItem> resultCollection = new List<IComboBoxPresenterItem>();
            // The infinite label sits at index 0 and the numbers 1 to 10 fill indexes 1 to 10, so
            // a count equals its index.
            resultCollection.Add(new VStringPresenterItem(Resources.StrInfiniteNumber));
            for (int value = 0; value < 10; value++)
            {
                resultCollection.Add(new VStringPresenterItem((value + 1).ToString()));
            }
            VDevice device = data.Data as VDevice;
            if(device != null)
            {
                // For example, a count of 3 picks resultCollection[3], the "3" entry, and 0 picks
                // the infinite label. A count of 15 or -1 gets a new item holding that number that
                // is not in the list.
                if ((device.Data.NumberOfConnects >= 0) && (device.Data.NumberOfConnects <= 10))
                    mInitialItem = resultCollection[device.Data.NumberOfConnects];
                else
                    mInitialItem = new VStringPresenterItem(device.Data.NumberOfConnects.ToString());
            }
            return resultCollection;
        }

        protected override IComboBoxPresenterItem GetInititalComboBoxItem()
        {
            return mInitialItem;
        }

        public override void SetValue(string value)
        {
            // Typed text is wrapped in a new item, and the setter's selecting event decides
            // whether it is accepted.
            SelectedItem = new VStringPresenterItem(value);
        }

        private void OnComboBoxItemSelecting(ComboBoxItemSelectingEventArgs e)
        {
            VStringPresenterItem item = e.SelectingItem as VStringPresenterItem;
            if (item != null)
            {
                // A rejected item cancels the change and keeps the previous selection.
                e.Cancel = !IsValid(item);
            }
        }

        private void OnComboBoxItemSelected(ComboBoxItemSelectedEventArgs e)
        {
            VStringPresenterItem item = e.SelectedItem as VStringPresenterItem;
            if (item != null)
            {
                int value = 0;
                // A positive number is stored as the count. Text that does not parse, which after
                // validation can only be the infinite label, stores 0.
                if (int.TryParse(item.ToString(), out value))
                {
                    if (value > 0)
                    {
                        mDevice.Data.NumberOfConnects = value;
                    }
                }
                else
                {
                    mDevice.Data.NumberOfConnects = 0;
                }
                Application.VCallbackProvider.Instance.SetDirty();
            }
        }
    }
}

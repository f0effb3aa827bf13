/*
 * Keeps one WinForms control and a model value of type T in sync through a setter and getter pair.
 * The constructor subscribes to the change event that matches the control's concrete type. A user
 * edit then runs HandleControlEvent and CopyGuiToModel, which converts the control's value to T,
 * calls the setter and raises SettingChanged. RefreshGuiSetting goes the other way through
 * CopyModelToGui, and mUpdateLock stops the change events that this raises from writing the value
 * straight back.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings
{
    internal class DataBinding<T> : IDataBinding
    {
        private readonly Control mControl;
        private readonly Func<T> mGetter;
        private readonly Action<T> mSetter;
        /// <summary>
        /// True only while CopyModelToGui writes to the control, so that the change events it
        /// raises are ignored.
        /// </summary>
        private bool mUpdateLock;

        /// <summary>
        /// The setter comes before the getter. Only the event hookup happens here; the control
        /// shows the model value only after RefreshGuiSetting is called.
        /// </summary>
        public DataBinding(Control control, Action<T> setter, Func<T> getter)
        {
            mControl = control;
            mGetter = getter;
            mSetter = setter;

            HookUpControl();
        }

        public void RefreshGuiSetting()
        {
            CopyModelToGui();
        }

        private void CopyGuiToModel()
        {
            if (mControl is NumericUpDown)
            {
                decimal value = (mControl as NumericUpDown).Value;
                // For an integer T a fractional decimal is rounded rather than cut off, so 2.7
                // becomes 3.
                T convertedValue = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                mSetter(convertedValue);

            }
            else if (mControl is ComboBox)
            {
                int value = (mControl as ComboBox).SelectedIndex;

                // The selected index becomes the enum member with that numeric value, so the combo
                // box items must be listed in the enum's value order; index 2 maps to the member
                // whose value is 2.
                if (typeof(T).IsEnum)
                {
                    T convertedValue = (T)Enum.ToObject(typeof(T), value);
                    mSetter(convertedValue);
                }
                else
                {
                    T convertedValue = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                    mSetter(convertedValue);
                }
            }
            else
            if (mControl is CheckBox)
            {
                bool value = (mControl as CheckBox).Checked;
                // With no culture argument the current culture is used. If the text cannot be
                // parsed into T, the conversion throws out of the event handler.
                T convertedValue = (T)Convert.ChangeType(value, typeof(T));
                mSetter(convertedValue);
            }
            else if (mControl is TextBox)
            {
                string value = (mControl as TextBox).Text;
                T convertedValue = (T)Convert.ChangeType(value, typeof(T));
                mSetter(convertedValue);
            }
            else if (mControl is Vector.Common.Forms.PathEdit)
            {
                string value = (mControl as Vector.Common.Forms.PathEdit).Path;
                T convertedValue = (T)Convert.ChangeType(value, typeof(T));
                mSetter(convertedValue);
            }

            // This event fires only after an edit made in the control, because while
            // RefreshGuiSetting runs the lock stops this method from being reached.
            if (fx != null)
            {
                fx(mControl);
            }
        }

        /// <summary>
        /// Any value that cannot be converted yields 0. An enum value yields its underlying number.
        /// </summary>
        private static int SafelyConvertToInt32(object value)
        {
            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Any exception from the getter, the conversion or the control update is caught and
        /// discarded, so the lock is always released at the end.
        /// </summary>
        private void CopyModelToGui()
        {
            mUpdateLock = true;
            try
            {
                T value = mGetter();

                if (mControl is NumericUpDown)
                {
                    // set the value programmatically in the gui
                    GuiUtils.SafelySetNumericUpDown(mControl as NumericUpDown
                                                    , Convert.ToDecimal(value, CultureInfo.InvariantCulture));
                }
                else
                if (mControl is ComboBox)
                {
                    // set the value programmatically in the gui
                    GuiUtils.SafelySetComboBoxIndex(mControl as ComboBox
                                                    , SafelyConvertToInt32(value), false);
                }
                else if (mControl is CheckBox)
                {
                    (mControl as CheckBox).Checked = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                }
                else if (mControl is TextBox)
                {
                    (mControl as TextBox).Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                else if (mControl is Vector.Common.Forms.PathEdit)
                {
                    (mControl as Vector.Common.Forms.PathEdit).Path = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
            }
            mUpdateLock = false;
        }

        private void HandleControlEvent(object sender, EventArgs e)
        {
            if (mUpdateLock)
            {
                // control is just updated from the outside
                return;
            }

            CopyGuiToModel();
        }

        private void HookUpControl()
        {
            if (mControl is NumericUpDown)
            {
                (mControl as NumericUpDown).ValueChanged += HandleControlEvent;
            }
            else if (mControl is ComboBox)
            {
                (mControl as ComboBox).SelectedIndexChanged += HandleControlEvent;
            }
            else if (mControl is CheckBox)
            {
                (mControl as CheckBox).CheckedChanged += HandleControlEvent;
            }
            else if (mControl is TextBox)
            {
                (mControl as TextBox).TextChanged += HandleControlEvent;
            }
            else if (mControl is Vector.Common.Forms.PathEdit)
            {
                (mControl as Vector.Common.Forms.PathEdit).PathChanged += HandleControlEvent;
            }
        }

        /// <summary>
        /// Backing delegate for SettingChanged. It is null until a handler is added.
        /// </summary>
        private Action<Control> fx;
        public event Action<Control> SettingChanged
        {
            add { fx += value; }
            remove { fx -= value; }
        }
    }
}

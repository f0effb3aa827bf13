using System;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings
{
    /// <summary>
    /// Links one GUI control to one setting. SettingChanged lets dependent controls update in
    /// response.
    /// </summary>
    internal interface IDataBinding
    {
        /// <summary>
        /// Fires when the value gets changed on the binded GUI control. Another controller base on this control
        /// might need to change its value.
        /// </summary>
        event Action<Control> SettingChanged;

        /// <summary>
        /// Refreshes the binded control if the setting has changed via code.
        /// </summary>
        void RefreshGuiSetting();
    }
}

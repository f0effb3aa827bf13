/*
 * Collects data bindings and forwards each one's SettingChanged, with the changed control, through
 * a single SettingChanged event of its own. RefreshGuiSettings asks every registered binding, in
 * the order added, to refresh its GUI setting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings
{
    internal class DataBindingManager
    {
        private readonly List<IDataBinding> mBindings;
        public DataBindingManager()
        {
            mBindings = new List<IDataBinding>();
        }

        public void AddDataBinding(IDataBinding binding)
        {
            mBindings.Add(binding);
            // Adding the same binding twice subscribes twice, so each of its changes would then be
            // raised twice.
            binding.SettingChanged += OnSettingChanged;
        }

        private void OnSettingChanged(Control control)
        {
            // With no subscribers the change is dropped.
            if (SettingChanged != null)
            {
                SettingChanged(control);
            }
        }

        public void RefreshGuiSettings()
        {
            foreach (var binding in mBindings)
            {
                binding.RefreshGuiSetting();
            }
        }

        public event Action<Control> SettingChanged;
    }
}

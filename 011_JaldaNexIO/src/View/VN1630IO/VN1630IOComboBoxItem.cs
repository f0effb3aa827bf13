/*
 * Describes one selectable VN1630IO configuration, holding a display name, an I/O control and a
 * config type. ToString gives the name as the item's text, and selecting the item pushes its type
 * into the config it was given.
 */
namespace JaldaNex.IO.View.VN1630IO
{
    using JaldaNex.IO;
    using JaldaNex.IO.VN1630IO;

    internal class VN1630IOComboBoxItem : IComboBoxItem
    {
        private readonly IVN1630IOConfig mConfig;
        private readonly ConfigType mConfigType;
        private readonly IIOControl mControl;
        private readonly string mName;

        public VN1630IOComboBoxItem(string name, IIOControl control, IVN1630IOConfig config, ConfigType configType)
        {
            this.mName = name;
            this.mControl = control;
            this.mConfigType = configType;
            this.mConfig = config;
        }

        #region IComboBoxItem Members

        public void OnSelectItem()
        {
            // The value written here is set in the constructor and cannot change afterwards, since
            // the field is readonly.
            this.mConfig.ConfigType = this.mConfigType;
        }

        public IIOControl IOControl
        {
            get { return this.mControl; }
        }

        public override string ToString()
        {
            return this.mName;
        }

        #endregion
    }
}

/*
 * Describes one selectable piggy I/O configuration as a display name, an I/O control and a config
 * type. Selecting it writes that type into the piggy config passed in, while the name and control
 * are returned unchanged.
 */
namespace JaldaNex.IO.View.IOPiggy
{
    using JaldaNex.IO;
    using JaldaNex.IO.IOPiggy;

    internal class IOPiggyComboBoxItem : IComboBoxItem
    {
        private readonly IIOPiggyConfig mConfig;
        private readonly ConfigType mConfigType;
        private readonly IIOControl mControl;
        private readonly string mName;

        public IOPiggyComboBoxItem(string name, IIOControl control, IIOPiggyConfig config, ConfigType configType)
        {
            this.mName = name;
            this.mControl = control;
            this.mConfigType = configType;
            this.mConfig = config;
        }

        #region IComboBoxItem Members

        public void OnSelectItem()
        {
            // Each call replaces the config's current type with the type fixed when this item was
            // built.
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

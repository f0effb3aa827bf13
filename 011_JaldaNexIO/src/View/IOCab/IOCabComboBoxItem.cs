/*
 * Represents one choice in a list of I/O configurations. It carries a display name and an I/O
 * control, and selecting it stores its config type into the config object given at construction.
 */
namespace JaldaNex.IO.View.IOCab
{
    using JaldaNex.IO;
    using JaldaNex.IO.IOCab;

    internal class IOCabComboBoxItem : IComboBoxItem
    {
        private readonly IIOCabConfig mConfig;
        private readonly ConfigType mConfigType;
        private readonly IIOControl mControl;
        private readonly string mName;

        public IOCabComboBoxItem(string name, IIOControl control, IIOCabConfig config, ConfigType configType)
        {
            this.mName = name;
            this.mControl = control;
            this.mConfigType = configType;
            this.mConfig = config;
        }

        #region IComboBoxItem Members

        public void OnSelectItem()
        {
            // Each call replaces the config's previous type with this item's fixed one.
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

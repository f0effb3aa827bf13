/*
 * Wraps one bool as an editable configuration property under a group and display name. The value
 * is exposed through the untyped Value property, and every set raises a change notification.
 */
namespace JaldaNex.StateMonitor.Signals
{
    internal class CheckBoxProperty : ObjectConfigurationProperty
    {
        private bool mChecked;

        public bool Checked
        {
            get { return mChecked; }
        }

        public CheckBoxProperty(string group, string displayName, bool value, ObjectConfigurationPresenterBase owner)
            : base(string.Empty, owner)
        {
            mReadOnly = false;
            mAttribute = displayName;
            mGroup = group;
            mChecked = value;
        }

        public override object Value
        {
            get
            {
                return mChecked;
            }
            set
            {
                // The cast needs a boxed bool. Any other object, including null, throws before the
                // field changes or the notification is raised.
                mChecked = (bool)value;
                OnPropertyChanged("Value");
            }
        }
    }
}

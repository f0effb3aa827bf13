// Stand-in for the host's presenter of an item in a WLAN view (namespace JaldaNex.Wlan.Types).
using System.ComponentModel;

namespace JaldaNex.Wlan.Types
{
    /// <summary>
    /// An item a WLAN view lists: name, id, originator; tells its listeners of changes.
    /// </summary>
    public class ItemPresenter : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        public string Id { get; set; }

        public string EventOriginator { get; set; }

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

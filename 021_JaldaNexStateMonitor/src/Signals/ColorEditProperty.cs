/*
 * Wraps one System.Drawing.Color as an editable configuration property. The constructor stores the
 * group, display name and starting color. Setting Value stores the new color and raises a "Value"
 * change notification, so a presenter's handler can read the color back through Color.
 */
using System.Drawing;
using System.Windows;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    internal class ColorEditProperty : ObjectConfigurationProperty
    {
        private System.Drawing.Color mColor;

        public ColorEditProperty(string group, string displayName, System.Drawing.Color color, ObjectConfigurationPresenterBase owner)
            : base(string.Empty, owner)
        {
            this.mReadOnly = false;
            this.mAttribute = displayName;
            this.mGroup = group;
            this.mColor = color;
        }

        public System.Drawing.Color Color
        {
            get { return mColor; }
        }

        public override object Value
        {
            get
            {
                return this.mColor;
            }
            set
            {
                // The cast throws InvalidCastException if the assigned object is not a boxed
                // Color, and then no notification is raised.
                this.mColor = (System.Drawing.Color)value;
                base.OnPropertyChanged("Value");
            }
        }
    }
}

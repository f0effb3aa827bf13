using System.Collections.Generic;
using System.ComponentModel;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// A row of the legend: the name, current value and simple trigger of a monitored item.
    /// </summary>
    internal class LegendSignalPresenter : INotifyPropertyChanged
    {
        private IMonitoredSignal mItem;
        private IStateMonitor mStateMonitor;

        public event PropertyChangedEventHandler PropertyChanged;

        internal LegendSignalPresenter(IMonitoredSignal signal, IStateMonitor sm)
        {
            mItem = signal;
            mStateMonitor = sm;
        }

        internal IMonitoredSignal Item
        {
            get { return mItem; }
        }

        public string Name
        {
            get { return mItem.DisplayName; }
        }

        /// <summary>
        /// The current value as the main view shows it; empty while the item has no value.
        /// </summary>
        public string ValueText
        {
            get
            {
                if (mItem.CurrentValue == null || mItem.ValueDescription == null)
                    return string.Empty;
                return mItem.ValueDescription.GetTextValueForMainView(mItem.CurrentValue);
            }
        }

        public SimpleTriggerConditionPresenter SimpleTriggerCondition
        {
            get { return new SimpleTriggerConditionPresenter(mItem.SimpleTrigger.Condition); }
            set
            {
                mItem.SimpleTrigger.Condition = value.Condition;
                OnPropertyChanged("SimpleTriggerCondition");
            }
        }

        /// <summary>
        /// The simple trigger's value as text. A text typed into the cell sets the value (one value or two, raw or
        /// physical as the display mode says); a text that does not parse leaves it unchanged.
        /// </summary>
        public string SimpleTriggerValue
        {
            get { return new SimpleTriggerValueDefinitionPresenter(mItem.SimpleTrigger, mItem).ToString(); }
            set
            {
                new SimpleTriggerValueDefinitionPresenter(mItem.SimpleTrigger, mItem).SetValueText(value);
                OnPropertyChanged("SimpleTriggerValue");
            }
        }

        public TriggerActionPresenter SimpleTriggerAction
        {
            get { return new TriggerActionPresenter(mItem.SimpleTrigger.Action); }
            set
            {
                mItem.SimpleTrigger.Action = value.Type;
                OnPropertyChanged("SimpleTriggerAction");
            }
        }

        /// <summary>
        /// The button column that creates markers from the trigger condition shows no text.
        /// </summary>
        public string SetMarkers
        {
            get { return string.Empty; }
        }

        internal ValueDisplayModePresenter ValueMode
        {
            get { return mItem.DisplayMode; }
            set
            {
                mItem.DisplayMode.Mode = value.Mode;
                OnPropertyChanged("ValueText");
            }
        }

        internal bool Active
        {
            get { return mItem.Active; }
        }

        internal string ToolTipText
        {
            get { return mItem.ToolTipText; }
        }

        internal bool Trigged
        {
            get { return mItem.SimpleTrigger != null && mItem.SimpleTrigger.IsTrigged; }
        }

        /// <summary>
        /// Refreshes every column.
        /// </summary>
        internal void Update()
        {
            OnPropertyChanged(string.Empty);
        }

        internal void UpdateCurrentValue()
        {
            OnPropertyChanged("ValueText");
        }

        /// <summary>
        /// Shows the initial value (start of measurement).
        /// </summary>
        internal void UpdateInitialValue()
        {
            mItem.CurrentValue = mItem.GetInitialValue();
            OnPropertyChanged("ValueText");
        }

        internal static List<LegendSignalPresenter> GetActiveItems(List<LegendSignalPresenter> items)
        {
            return items.FindAll(delegate(LegendSignalPresenter item)
                                        {
                                            return item.Item.Active;
                                        }
                                );
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}

/*
 * Wraps a SimpleTriggerAction value so a list control can display it: ToString maps the value to a
 * localized string, and GetValues builds one presenter for each enum member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Trigger
{
    /// <summary>
    /// Presenter for a simple trigger action
    /// </summary>
    internal class TriggerActionPresenter
    {
        private SimpleTriggerAction mType;

        public SimpleTriggerAction Type
        {
            get { return mType; }
            set { mType = value; }
        }

        internal TriggerActionPresenter(SimpleTriggerAction st) { mType = st; }

        public override string ToString()
        {
            switch (mType)
            {
                case SimpleTriggerAction.ActionMeasurementStop: return Strings.STR_TRIGGER_ACTION_STOP;
                case SimpleTriggerAction.ActionPause: return Strings.STR_TRIGGER_ACTION_PAUSE;
                // Every other member, and any undefined value cast to the enum, shows the "none"
                // text.
                default: return Strings.STR_TRIGGER_ACTION_NONE;
            }
        }

        public static TriggerActionPresenter[] GetValues()
        {
            List<TriggerActionPresenter> list = new List<TriggerActionPresenter>();
            // Enum.GetValues returns members sorted by underlying value, so the resulting array
            // follows that order.
            foreach (SimpleTriggerAction st in Enum.GetValues(typeof(SimpleTriggerAction)))
            {
                list.Add(new TriggerActionPresenter(st));
            }
            return list.ToArray();
        }
    }
}

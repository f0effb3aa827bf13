/*
 * Defines a periodic trigger for send items that holds a period in milliseconds, starting at 10
 * with the trigger inactive. Setting the period always raises the base class's properties-changed
 * notification. ToString appends the formatted period to a resource text unless the period is
 * zero. CompareTo orders by period only when the base comparison ties.
 */
using System;
using System.Text;
using JaldaNex.A429.IG.Properties;

namespace JaldaNex.A429.IG.Model.SendItemList
{
    internal class PeriodicTrigger : TriggerConditionBase
    {
        internal UInt32 PeriodInMilliseconds
        {
            get
            {
                return mPeriodInMilliseconds;
            }
            set
            {
                mPeriodInMilliseconds = value;
                // The notification fires on every assignment, even when the value is unchanged.
                OnPropertiesChanged(EventArgs.Empty);
            }
        }
        private UInt32 mPeriodInMilliseconds = 10;

        internal PeriodicTrigger()
        {
            IsActive = false;
        }

        internal override TriggerType Type
        {
            get { return TriggerType.Periodic; }
        }

        public override string ToString()
        {
            if (PeriodInMilliseconds != 0)
            {
                // The millisecond value is divided by 1000 and suffixed "s"; for example 10
                // prints as "0.010 s".
                return Resources.ResourceManager.GetString("PeriodicTriggerDefined")
                       + String.Format("{0:0.000}", PeriodInMilliseconds/1000.0)
                       + " s";
            }
            else
            {
                // A period of zero prints only the resource text, with no number or unit.
                return Resources.ResourceManager.GetString("PeriodicTriggerDefined");
            }
        }

        public PeriodicTrigger DeepCopy()
        {
            // Only the period is carried over; the copy goes through the constructor, so it always
            // starts with IsActive false whatever the source's state.
            return new PeriodicTrigger() { PeriodInMilliseconds = PeriodInMilliseconds };
        }

        public override int CompareTo(object other)
        {
            int returnValue = base.CompareTo(other);

            if (returnValue == 0)
            {
                var otherPeriodic = other as PeriodicTrigger;

                // For example, a period of 10 against 20 yields -1, and 20 against 10 yields 1.
                if (PeriodInMilliseconds > otherPeriodic.PeriodInMilliseconds)
                {
                    returnValue = 1;
                }
                else if (PeriodInMilliseconds < otherPeriodic.PeriodInMilliseconds)
                {
                    returnValue = -1;
                }
                else
                {
                    returnValue = 0;
                }
            }

            return returnValue;
        }
    }
}

/*
 * Wraps a name-display level so it can be shown as text and compared by value. ToString maps each
 * known level to a localized text resource, and Equals with GetHashCode treat two wrappers holding
 * the same level as equal.
 */
using System;
using JaldaNex.VisualSequencer.Properties;


namespace JaldaNex.VisualSequencer.GUI
{
    internal class NameDisplayItem
    {
        public NameDisplayItem(IConfiguredValueObject.NameDisplay displayLevel)
        {
            mNameDisplayLevel = displayLevel;
        }

        public IConfiguredValueObject.NameDisplay NameDisplayLevel
        {
            get
            {
                return mNameDisplayLevel;
            }
        }

        public override string ToString()
        {
            switch (mNameDisplayLevel)
            {
                case IConfiguredValueObject.NameDisplay.kNameDisplayLevel1:
                    return TextResources.NameDisplay_Level1;
                case IConfiguredValueObject.NameDisplay.kNameDisplayLevel2:
                    return TextResources.NameDisplay_Level2;
                case IConfiguredValueObject.NameDisplay.kNameDisplayLevel3:
                    return TextResources.NameDisplay_Level3;
                case IConfiguredValueObject.NameDisplay.kAutomatic:
                    return TextResources.NameDisplay_Auto;
                case IConfiguredValueObject.NameDisplay.kMoreObjectInformation:
                    return TextResources.NameDisplay_MoreObjectInfo;
                default:
                    // Reached for any level not listed above, including integer values cast to the
                    // enum that match no named member.
                    return TextResources.NameDisplay_Default;
            }
        }

        public override bool Equals(object obj)
        {
            var other = obj as NameDisplayItem;
            if (other != null)
            {
                return NameDisplayLevel == other.NameDisplayLevel;
            }
            // obj is null or not a NameDisplayItem here, so the object reference comparison yields
            // false.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashing only the level keeps the hash consistent with Equals, which compares only
            // the level.
            return mNameDisplayLevel.GetHashCode();
        }

        IConfiguredValueObject.NameDisplay mNameDisplayLevel;
    }
}

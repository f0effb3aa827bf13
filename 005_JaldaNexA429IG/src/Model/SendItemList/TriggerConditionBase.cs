/*
 * Models when a send-list entry is transmitted. An abstract trigger condition holds the active
 * flag, a change event and type-based ordering, and a manual trigger adds an optional key name and
 * a key code. Static helpers on the base create a condition for a type, deep-copy one, and build
 * one instance of each selectable type. Sorting compares types by enum order first; manual
 * triggers of the same type then put keyless before keyed, and keyed ones are ordered by key text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.A429.IG.Properties;

namespace JaldaNex.A429.IG.Model.SendItemList
{
    #region class ManualTrigger : TriggerConditionBase

    internal class ManualTrigger : TriggerConditionBase
    {
        #region private members

        private string mTriggerKey;
        private Keys mKeyCode;

        #endregion // private members

        #region internal members


        /// <summary>
        /// Starts with no key and inactive; setting IsActive through the property raises
        /// PropertiesChanged, which no one can observe yet.
        /// </summary>
        internal ManualTrigger()
            : base()
        {
            this.mTriggerKey = null;
            this.mKeyCode = Keys.None;
            IsActive = false;
        }


        #endregion // internal members

        #region Properties

        /// <summary>
        /// Depends on the key text only; a key code alone does not count as a key.
        /// </summary>
        internal bool HasTriggerKey { get { return this.mTriggerKey != null; } }

        internal string TriggerKey
        {
            get { return this.mTriggerKey; }
            set { this.mTriggerKey = value; OnPropertiesChanged(EventArgs.Empty); }
        }

        internal Keys KeyCode
        {
            get { return this.mKeyCode; }
            // Unlike TriggerKey and IsActive, changing the key code raises no PropertiesChanged,
            // so listeners are not told about it.
            set { this.mKeyCode = value; }
        }

        internal override TriggerType Type
        {
            get { return TriggerType.Manual; }
        }

        #endregion

        #region public operations

        public override string ToString()
        {
            if (HasTriggerKey)
            {
                return Resources.ManualTriggerOnKey + this.mTriggerKey;
            }
            else
            {
                return Resources.ManualTrigger;
            }
        }

        /// <summary>
        /// The initializer goes through the property setters, so the copy raises its own change
        /// events while it is built; the base DeepCopy sets the active flag again afterwards.
        /// </summary>
        public ManualTrigger DeepCopy()
        {
            return new ManualTrigger()
            {
                TriggerKey = this.TriggerKey,
                KeyCode = this.KeyCode,
                IsActive = this.IsActive
            };
        }

        public override int CompareTo(object other)
        {
            // The base result is 0 only for a TriggerConditionBase of the same Type, and the code
            // below expects that object to be a ManualTrigger.
            var result = base.CompareTo(other);
            if (result == 0)
            {
                var otherManualTrigger = other as ManualTrigger;
                if (this.HasTriggerKey && otherManualTrigger.HasTriggerKey)
                {
                    // A culture-sensitive string comparison of the two key names.
                    result = this.mTriggerKey.CompareTo(otherManualTrigger.mTriggerKey);
                }
                else
                {
                    if (!otherManualTrigger.HasTriggerKey && !this.HasTriggerKey)
                    {
                        result = 0;
                    }
                    else
                    {
                        // Exactly one side has a key here, and the keyless trigger sorts first.
                        // Example: this trigger without a key compared with one that has a key
                        // gives -1.
                        if (otherManualTrigger.HasTriggerKey)
                        {
                            result = -1;
                        }
                        else
                        {
                            result = 1;
                        }
                    }
                }
            }
            return result;
        }

        #endregion // public operations

    }

    #endregion Class ManualTrigger : TriggerConditionBase

    // The base class of a Trigger Condition object. Not instantiable.
    // Possibly transient-persistent.
    abstract public class TriggerConditionBase : IComparable
    {
        #region private members
        
        private bool mIsActive;
        
        #endregion // private members

        #region internal members

        /// <summary>
        /// The one and only allowed way to create an instance 
        /// of a derived trigger condition. Especially the persistence
        /// mechanism should use this operation only instead of the
        /// direct constructors!
        /// </summary>
        /// <param name="type">the type of trigger condition to create</param>
        /// <returns>an instance of the specified trigger condition type</returns>
        internal static TriggerConditionBase CreateTriggerCondition(TriggerType type)
        {
            switch (type)
            {
                case TriggerType.Manual:
                    return new ManualTrigger();

                case TriggerType.Periodic:
                    return new PeriodicTrigger();

                case TriggerType.Invalid:
                default:
                    throw new ArgumentException("Cannot create Trigger Condition for invalid transmission type!");
            }
        }

        internal static TriggerConditionBase DeepCopy(TriggerConditionBase triggerCondition)
        {
            TriggerConditionBase newCondition = null;
            switch (triggerCondition.Type)
            {
                case TriggerType.Manual:
                    newCondition = ((ManualTrigger)triggerCondition).DeepCopy();
                    break;

                case TriggerType.Periodic:
                    newCondition = ((PeriodicTrigger)triggerCondition).DeepCopy();
                    break;

                case TriggerType.Invalid:
                default:
                    throw new ArgumentException("Cannot create Trigger Condition for invalid transmission type!");
            }
            // Copies the field directly, so the copy's flag matches without raising another
            // PropertiesChanged.
            newCondition.mIsActive = triggerCondition.mIsActive;
            return newCondition;
        }

        internal static List<TriggerConditionBase> GetAllTriggerConditionTypes()
        {
            List<TriggerConditionBase> result = new List<TriggerConditionBase>();

            var allEnumValues = Enum.GetValues(typeof(TriggerType));
            // Starts at index 1, skipping the first value in Enum.GetValues order (values sorted
            // by their underlying number); every remaining value must be accepted by
            // CreateTriggerCondition, or the call throws.
            for (int i = 1; i < allEnumValues.Length; i++)
            {
                var current = (TriggerType)allEnumValues.GetValue(i);
                result.Add(TriggerConditionBase.CreateTriggerCondition(current));
            }

            return result;
        }

        #endregion // internal members

        #region Properties

        internal bool IsActive
        {
            get
            {
                return this.mIsActive;
            }
            set
            {
                // Raises PropertiesChanged on every assignment, even when the value does not
                // change.
                this.mIsActive = value;
                OnPropertiesChanged(EventArgs.Empty);
            }
        }

        internal abstract TriggerType Type { get; }
        
        #endregion // Properties

        #region events

        internal event EventHandler PropertiesChanged;
        protected virtual void OnPropertiesChanged(EventArgs e)
        {
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, e);
            }
        }

        #endregion // events

        #region Sorting

        public virtual int CompareTo(Object other)
        {
            TriggerConditionBase otherCondition = other as TriggerConditionBase;

            // unknown type sorts to end
            if (otherCondition == null)
            {
                // Returning 1 ranks this condition above a null argument or one that is not a
                // trigger condition.
                return 1;
            }

            // conditions of different type are sorted by type enum order
            if (this.Type > otherCondition.Type)
            {
                // Different kinds are ordered by their TriggerType values, so in an ascending sort
                // the lower value comes first.
                return 1;
            }
            else if (this.Type < otherCondition.Type)
            {
                return -1;
            }

            return 0;
        }

        #endregion // Sorting

    }
}

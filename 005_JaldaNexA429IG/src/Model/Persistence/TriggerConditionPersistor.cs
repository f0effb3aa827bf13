/*
 * Converts a manual or periodic trigger condition to and from a serializable form. The constructor
 * taking a condition copies its type, its active flag and the fields of that type, and
 * GetObjectData writes them. The deserialization constructor reads them back, and
 * GetTriggerCondition builds a fresh condition object from them. Only the Manual and Periodic
 * types are handled, and every path throws on any other type.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.Serialization;

namespace JaldaNex.A429.IG.Model.Persistence
{
    //
    // Changelog:
    // 1.0.0    savedocsched 1445
    // 1.0.1    added HasTriggerKey-serialization-flag (in version 1.0.1 this is still true, because we never wrote any empty Keys-value...)
    //

    [Versionable(1, 0, 1)]
    [Serializable]
    internal class TriggerConditionPersistor : ISerializable
    {
        /// <summary>
        /// Keys shared by GetObjectData and the reading constructor; both sides must use the same
        /// strings.
        /// </summary>
        private static class PersistenceNames
        {
            internal static readonly string TriggerType = "TriggerType";
            internal static readonly string IsActive = "IsActive";
            internal static readonly string TriggerKey = "TriggerKey";
            internal static readonly string TriggerKeyCode = "TriggerKeyCode";
            internal static readonly string HasTriggerKey = "HasTriggerKey";
            internal static readonly string TriggerPeriod = "TriggerPeriod";
        }

        /// <summary>
        /// Only the fields of the stored type carry data, the key fields for Manual and the period
        /// for Periodic; the others stay at their defaults.
        /// </summary>
        private TriggerType mType;
        private uint mTriggerPeriodInMilliseconds;
        private string mTriggerKey;
        private Keys mTriggerKeyCode;
        private bool mIsActive;

        /// <summary>
        /// Casts by the reported Type, so a condition reporting Manual must be a ManualTrigger and
        /// one reporting Periodic a PeriodicTrigger, or the cast throws InvalidCastException.
        /// </summary>
        internal TriggerConditionPersistor(TriggerConditionBase condition)
        {
            this.mIsActive = condition.IsActive;
            this.mType = condition.Type;
            switch (condition.Type)
            {
                case TriggerType.Manual:
                    this.mTriggerKey = ((ManualTrigger)condition).TriggerKey;
                    this.mTriggerKeyCode = ((ManualTrigger)condition).KeyCode;
                    break;
                
                case TriggerType.Periodic:
                    this.mTriggerPeriodInMilliseconds = ((PeriodicTrigger)condition).PeriodInMilliseconds;
                    break;

                case TriggerType.Invalid:
                default:
                    throw new ArgumentException("TriggerCondition with invalid trigger type cannot be stored!");
            }
        }

        /// <summary>
        /// Builds a new condition on every call, so callers never share an instance; IsActive is
        /// applied last, after the type-specific fields.
        /// </summary>
        internal TriggerConditionBase GetTriggerCondition()
        {
            TriggerConditionBase resultingCondition;
            switch (mType)
            {
                case TriggerType.Manual:
                    resultingCondition = new ManualTrigger();
                    ((ManualTrigger)resultingCondition).TriggerKey = this.mTriggerKey;
                    ((ManualTrigger)resultingCondition).KeyCode = this.mTriggerKeyCode;
                    break;
                
                case TriggerType.Periodic:
                    resultingCondition = new PeriodicTrigger();
                    ((PeriodicTrigger)resultingCondition).PeriodInMilliseconds = this.mTriggerPeriodInMilliseconds;
                    break;

                case TriggerType.Invalid:
                default:
                    throw new System.InvalidOperationException("Persistor has invalid trigger condition type!");
            }
            resultingCondition.IsActive = mIsActive;
            return resultingCondition;
        }

        #region ISerializable implementation

        public TriggerConditionPersistor(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion currentVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // The type is stored as an int by GetObjectData and cast back; the switch below
            // rejects Invalid and any other unknown number.
            this.mType = (TriggerType)info.GetInt32(PersistenceNames.TriggerType);
            this.mIsActive = info.GetBoolean(PersistenceNames.IsActive);
            switch (mType)
            {
                case TriggerType.Manual:
                    // HasTriggerKey exists from 1.0.1 on; 1.0.0 data always contains the key fields.
                    bool hasTriggerKey = currentVersion.IsGreaterOrEqualTo(1, 0, 1) ? info.GetBoolean(PersistenceNames.HasTriggerKey) : true;
                    if (hasTriggerKey)
                    {
                        // The key fields are present whenever the flag is set or the flag is absent.
                        mTriggerKey = info.GetString(PersistenceNames.TriggerKey);
                        mTriggerKeyCode = (Keys)info.GetValue(PersistenceNames.TriggerKeyCode, typeof(Keys));
                    }
                    else
                    {
                        mTriggerKey = null;
                        mTriggerKeyCode = Keys.None;
                    }
                    break;

                case TriggerType.Periodic:
                    // Stored as a uint by GetObjectData, so it is read back with the matching
                    // unsigned getter.
                    mTriggerPeriodInMilliseconds = info.GetUInt32(PersistenceNames.TriggerPeriod);
                    break;

                case TriggerType.Invalid:
                default:
                    throw new System.InvalidOperationException("Persistor has invalid trigger condition type!");
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceNames.TriggerType, (int)this.mType, typeof(int));

            info.AddValue(PersistenceNames.IsActive, this.mIsActive);

            switch (mType)
            {
                case TriggerType.Manual:
                    // The flag follows the key code, not the key text. Example: a manual trigger
                    // with TriggerKey set but KeyCode None is written without its key fields and
                    // reads back with a null key.
                    info.AddValue(PersistenceNames.HasTriggerKey, !(mTriggerKeyCode == Keys.None));
                    if (mTriggerKeyCode != Keys.None)
                    {
                        info.AddValue(PersistenceNames.TriggerKey, mTriggerKey);
                        info.AddValue(PersistenceNames.TriggerKeyCode, mTriggerKeyCode);
                    }
                    break;

                case TriggerType.Periodic:
                    info.AddValue(PersistenceNames.TriggerPeriod, this.mTriggerPeriodInMilliseconds);
                    break;

                case TriggerType.Invalid:
                // Matches the constructor: only Manual and Periodic conditions can be written.
                default:
                    throw new System.InvalidOperationException("Persistor has invalid trigger condition type!");
            }
        }

        #endregion // ISerializable implementation
    }
}

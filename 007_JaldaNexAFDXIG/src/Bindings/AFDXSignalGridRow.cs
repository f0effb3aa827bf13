/*
 * Holds one row of the signal grid. The identifying data and the value text are fixed or held
 * locally. The FS state is never stored here: it is read from and written to the shared signal
 * manager under the key (KeyUID, FDSID, FSAddress). Min, Max, SignalName and Unit come from the
 * mapped database signal and are null without one. ValueOutOfRangeFlag checks the value on every
 * read and, as a side effect, refreshes ErrorDescription.
 */
namespace JaldaNex.AFDX.IG.Bindings
{
    using System;
    using System.ComponentModel;
    using JaldaNex.AFDX.IG.COMdbAccess;
    using Vector.COMdbLib;

    public class AFDXSignalGridRow
    {
        public AFDXSignalGridRow(
            uint keyIdx,
            string value,
            eAfdxSigtype type,
            string message,
            string fds,
            string fs,
            string uid,
            uint fdsID,
            uint funcSetID,
            uint offset,
            IMappedSignal databaseSig,
            AFDXIGSignalManager signalManager)
        {
            this.KeyIdx = keyIdx;
            this.SignalValue = value;
            this.Type = type;
            this.Message = message;
            this.FDS = fds;
            this.FS = fs;
            this.KeyUID = uid;
            this.FDSID = fdsID;
            // The constructor's funcSetID argument is stored as FSAddress, which is part of the
            // signal manager key.
            this.FSAddress = funcSetID;
            this.Offset = offset;
            this.DbcSig = databaseSig;
            this.SignalManager = signalManager;
        }

        public IMappedSignal DbcSig { get; private set; }

        public string FDS { get; private set; }

        /// <summary>
        /// Browsable(false) hides this property from generated grid columns and property browsers.
        /// </summary>
        [Browsable(false)]
        public uint FDSID { get; private set; }

        public string FS { get; private set; }

        public uint FSAddress { get; private set; }

        public string ErrorDescription { get; set; }

        /// <summary>
        /// Rows that share the same UID, FDS and FS address see and change the same state in the
        /// signal manager.
        /// </summary>
        public AFDXDBConst.FSValues FSValue
        {
            get
            {
                return this.SignalManager.GetFSValue(this.KeyUID, this.FDSID, this.FSAddress);
            }

            set
            {
                this.SignalManager.ChangeFSState(this.KeyUID, this.FDSID, this.FSAddress, value);
            }
        }

        public uint KeyIdx { get; private set; }

        [Browsable(false)]
        public string KeyUID { get; private set; }

        public string Max
        {
            get
            {
                if (this.DbcSig != null)
                {
                    // Hex is used only for RawArray signals while IsHex is set. The int cast drops
                    // any fraction, so a Max of 255.0 shows as "FF".
                    if (this.DbcSig.Signal.ValueType == RuntimeValueType.RawArray && AFDXIGBlock.IsHex)
                    {
                        return ((int)this.DbcSig.Signal.Max).ToString("X");
                    }
                    else
                    {
                        return this.DbcSig.Signal.Max.ToString("g");
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        public string Message { get; private set; }

        public string Min
        {
            get
            {
                if (this.DbcSig != null)
                {
                    if (this.DbcSig.Signal.ValueType == RuntimeValueType.RawArray && AFDXIGBlock.IsHex)
                    {
                        return ((int)this.DbcSig.Signal.Min).ToString("X");
                    }
                    else
                    {
                        return this.DbcSig.Signal.Min.ToString("g");
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        [Browsable(false)]
        public uint Offset { get; private set; }

        public AFDXIGSignalManager SignalManager { get; private set; }

        public string SignalName
        {
            get
            {
                if (this.DbcSig != null)
                {
                    return this.DbcSig.Signal.Name;
                }
                else
                {
                    return null;
                }
            }
        }

        public string SignalValue { get; set; }

        public eAfdxSigtype Type { get; private set; }

        public string Unit
        {
            get
            {
                if (this.DbcSig != null)
                {
                    return this.DbcSig.Signal.GetHeuristicalUnit();
                }
                else
                {
                    return null;
                }
            }
        }

        public bool ValueOutOfRangeFlag
        {
            get
            {
                string errorDescription = string.Empty;
                // Validation runs on every read of this flag, and the error text it produces
                // replaces the previous ErrorDescription.
                AFDXDBConst.SignalValueState state = JaldaNex.AFDX.IG.AfdxSignalValue.ValidateSignalValue(this.DbcSig, this.Type, this.SignalValue, ref errorDescription);
                this.ErrorDescription = errorDescription;

                // This check comes after validation so that an empty value combined with FS state
                // NO overrides the validator's text. It does not change the returned flag.
                if (string.IsNullOrEmpty(this.SignalValue) 
                    && (this.FSValue == AFDXDBConst.FSValues.NO))
                {
                    this.ErrorDescription = Properties.Resources.RID_STR_EMPTYSIGVALNOSTATE;
                }

                // Only min-bound, max-bound and not-in-enumeration violations count as out of
                // range. Every other validation state returns false.
                return state == AFDXDBConst.SignalValueState.MinBoundViolation
                    || state == AFDXDBConst.SignalValueState.MaxBoundViolation
                    || state == AFDXDBConst.SignalValueState.ValueNotInEnumeration;
            }
        }
    }
}

/*
 * Models one row of a visual sequence: a command with an optional object, operator, operand, wait
 * time and comment, plus active and breakpoint flags. Public setters record an undo step on the
 * model and then cascade: a new command resets the object, a new object resets the operator, and a
 * new operator resets the operand, each refresh re-deriving syntax types, value tables and symbol
 * checks from the syntax service. Object and operand are either plain text or configured events
 * for database messages, signals, environment variables or system variables, which the step owns
 * and disposes when they are replaced. The same "::"-qualified encoding of those references serves
 * both binary serialization and CSV import and export. A step built by the deserialization
 * constructor has no component, model, sequence, syntax or validator until Init is called, so Init
 * must run before any other member is used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using JaldaNex.Serialization;
using JaldaNex.VisualSequencer.Properties;
using JaldaNex.VisualSequencer.Syntax;
using Vector.COMdbLib;
using ZenraRo.SystemVariables;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;

namespace JaldaNex.VisualSequencer.Model
{
	// Note: There are a few places in other code where specific action rows are identified. These places have to be checked/updated
	//       if Handle_Icon, Handle_Command, Handle_Object, Handle_Operator, Handle_Operand, Handle_Wait, or Handle_Comment change:
	//       Component.AllActionsHaveCompatibleWaitTimes,
	//       Component.CheckDbAssignmentHandlerIsUsedForBlockedObjects,
	//       PropertyBrowser.StepPropertyBrowser.AllowPropertyParameterChanges
	[Serializable]
	[Versionable((ushort)1, (ushort)0, (ushort)2)] // V1.0.2 - suggests 6.3
	internal partial class Step: ValidationGroup, ISerializable, IDisposable
	{
		internal const string kSendLinFrameCommandString = "Send LIN Frame";
		internal const string kSendLinSleepCommandString = "LIN Send Sleep";
		/// <summary>
		/// Column indices of a step row's properties; Handle_Object is the property handle that
		/// RefreshObject passes to the raw message validation.
		/// </summary>
		internal static readonly int Handle_Icon = 0;
		internal static readonly int Handle_Command = 1;
		internal static readonly int Handle_Object = 2;
		internal static readonly int Handle_Operator = 3;
		internal static readonly int Handle_Operand = 4;
		internal static readonly int Handle_Wait = 5;
		internal static readonly int Handle_Comment = 6;
		/// <summary>
		/// One indentation unit per nesting level; NestingLevel repeats it, so level 2 gives eight
		/// spaces in front of CommandDisplayText.
		/// </summary>
		private const string kIndentionIncrement = "    ";
		/// <summary>
		/// The CSV field separator; CreateSerializedString quotes a value only when it still
		/// contains this character after trimming.
		/// </summary>
		private const string kCSVSeparatorStr = ",";
		/// <summary>
		/// Joins the parts of a symbolic reference such as "message::db::node::name::bus", both in
		/// files and in CSV rows.
		/// </summary>
		private const string kCSVObjectQualifier = "::";
		/// <summary>
		/// A single double-quote character, used to wrap CSV values that contain the separator and
		/// trimmed off again when reading.
		/// </summary>
		private const string kCSVStringMark = @"""";
		/// <summary>
		/// Context objects, set together by the component constructor, the copy constructor or
		/// Init; they stay null after deserialization until Init runs.
		/// </summary>
		private VisualSequencerComponent mComponent;
		private VisualSequencerModel mModel;
		private Sequence mSequence;
        private Syntax.Syntax mSyntax;
		/// <summary>
		/// Validator bound to this step and its sequence; recreated wherever the context is set,
		/// and used to decide MRU updates and operand validity.
		/// </summary>
		private StepValidator mStepValidator;

		// Step attributes
		private bool mActive = true;
		/// <summary>
		/// Command text; nearly every syntax question (allowed object, operators, operand,
		/// comments, indentation) is asked with it, and empty means the row has no command.
		/// </summary>
		private string mCommand = string.Empty;
		/// <summary>
		/// Lazy caches for the command's popup item and edit value; both are cleared when the
		/// command changes and rebuilt on next access.
		/// </summary>
		private CommandPopupListItem mCommandPopupListItem;
		private PopupListEditValue mCommandPopupListEditValue;
		private string mObject = string.Empty;
		/// <summary>
		/// Configured event behind the object; the step owns it and disposes it whenever it is
		/// replaced, reset or the step is disposed.
		/// </summary>
		private IConfiguredEvent mObjectDetail;
		/// <summary>
		/// Start true and are overwritten by CheckConfiguredEvent on every RefreshObject, which
		/// sets them false when there is no matching detail.
		/// </summary>
		private bool mObjectDetailExists = true;
		private bool mObjectDetailHasTxNode = true;
		private bool mObjectDetailIsSysVarAnlyzOnly;
		private bool mObjectDetailIsSysVarReadonly;
		/// <summary>
		/// CAN FD frame flags of the object; written by the command setter, CheckConfiguredEvent,
		/// CSV import and deserialization, and cleared by UpdateCANFDActive when the channel is
		/// classic CAN.
		/// </summary>
		private bool mObjectDetailCanIsEdlEnabled;
		private bool mObjectDetailCanIsBrsEnabled;
		private bool mObjectDetailCanIsEsiEnabled;
		/// <summary>
		/// Best matching syntax type of the object, recomputed by RefreshObject; operator and
		/// operand queries depend on it.
		/// </summary>
		private SyntaxType mObjectType;
		/// <summary>
		/// True when the stored object text differs from its special symbol, meaning ObjectString
		/// shows the symbol instead of the raw text.
		/// </summary>
		private bool mObjectIsSpecialValue;
		/// <summary>
		/// Whether the channel of a raw frame object runs as CAN FD; stays true until
		/// UpdateCANFDActive finds a raw frame object and asks the configuration.
		/// </summary>
		private bool mObjectDetailCanFdChannelActive = true;
		/// <summary>
		/// Error text from raw message validation of the object; empty when the object is valid or
		/// is not a raw CAN or A429 message type.
		/// </summary>
		private string mObjectRawMessageError = string.Empty;
		private string mOperator = string.Empty;
        private string mOperand = string.Empty;
		private IConfiguredEvent mOperandDetail;
		private bool mOperandDetailExists = true;
		private bool mOperandDetailHasTxNode = true;
		private bool mOperandDetailIsSysVarAnlyzOnly;
		private bool mOperandDetailIsSysVarReadonly;
		/// <summary>
		/// Best matching syntax type of the operand, recomputed by RefreshOperand from the command,
		/// object type and operator.
		/// </summary>
		private SyntaxType mOperandType;
        /// <summary>
        /// Wait time after the command; cleared to 0 when the command becomes a comment or the row
        /// becomes empty.
        /// </summary>
        private uint mWaitAfterCommand;
		/// <summary>
		/// Value table of the object's signal or variable, numeric value to textual name;
		/// UpdateValueTable clears and refills it on each RefreshObject, and it stays empty for
		/// objects without such a detail.
		/// </summary>
		private Dictionary<long, string> mOperandValueTable = new Dictionary<long, string>();
		private string mComment = string.Empty;

		/// <summary>
		/// Nesting level and the indentation string derived from it; the setter keeps both in step.
		/// </summary>
		private int mNestingLevel;
		private string mIndention = string.Empty;
		private bool mBreakpoint;

		/// <summary>
		/// Starts true so a new step is validated once; SetValidated clears it and
		/// ValidationRequired reads it.
		/// </summary>
		private bool mModified = true;
        /// <summary>
        /// Set by SetModifiedRecursive so the next PerformValidation refreshes object and operand
        /// before validating.
        /// </summary>
        private bool mRefreshOnValidation;

        /// <summary>
        /// Symbolic references parsed while deserializing, when no component exists to create
        /// configured events; Init turns them into events if no serialized detail was read.
        /// </summary>
        private SymbolSelectionItem mOldDeserializedObjectDetail;
        private SymbolSelectionItem mOldDeserializedOperandDetail;
        /// <summary>
        /// True when the file predates 4.8.3, where value table operands were stored as numbers;
        /// Init converts them to textual names once.
        /// </summary>
        private bool mConvertOperandValueTableValues;

        /// <summary>
        /// Separator as a char array for string.Split in GetRawValuesFromCSVString.
        /// </summary>
        private readonly char[] kCSVSplitChars = kCSVSeparatorStr.ToCharArray( );

        /// <summary>
        /// Only to be used by MRU list!
        /// </summary>
        public Step()
        {
        }

		/// <summary>
		/// Creates a step bound to a component; model, sequence and syntax are taken from the
		/// component so a step always shares them with its sequence.
		/// </summary>
		public Step(VisualSequencerComponent component)
		{
			mComponent = component;
			mModel = mComponent.Model;
			mSequence = mModel.Sequence;
            mSyntax = mComponent.Syntax;
			mStepValidator = new StepValidator(mComponent, this, mSequence);
		}

		/// <summary>
		/// Deserialization constructor: fields are read block by block according to the step's own
		/// version, and the file version arrives as a SerializationVersion in context.Context. The
		/// component is not known yet, so object and operand can only be parsed into text plus
		/// symbolic data; Init must be called afterwards.
		/// </summary>
		public Step(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
			// The step version is compared cumulatively, so a 1.0.2 step reads all three blocks
			// below.
			SerializationVersion serializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

			if (serializationVersion.IsGreaterOrEqualTo(1, 0, 0))
			{
				mActive = info.GetBoolean("Active");
				mCommand = info.GetString("Command");
				// Object is parsed before Operand and after Command; without a component no
				// configured event is created here, only the symbolic data kept for Init.
				DeserializeObject(info.GetString("Object"));
				mOperator = info.GetString("Operator");
				DeserializeOperand(info.GetString("Operand"));
				mComment = info.GetString("Comment");
				mWaitAfterCommand = info.GetUInt32("WaitAfterCommand");
				mBreakpoint = info.GetBoolean("Breakpoint");
			}

            if (serializationVersion.IsGreaterOrEqualTo(1, 0, 1))
            {
                // context.Context must hold a SerializationVersion; the cast throws for any other
                // context.
                SerializationVersion contextSerializationVersion = (SerializationVersion)context.Context;
                if (contextSerializationVersion.IsGreaterOrEqualTo(4, 4, 0))
                {
                    // Whatever DeserializeObject produced is disposed before the serialized detail
                    // replaces it. The value read may be null, because files older than 4.5.0
                    // store null for system variable members, and Init then rebuilds the event
                    // from the symbolic data.
                    DisposeConfigEvent(ref mObjectDetail);
                    mObjectDetail = (IConfiguredEvent)info.GetValue("ObjectDetail", typeof(IConfiguredEvent));
                    
                    DisposeConfigEvent(ref mOperandDetail);
                    mOperandDetail = (IConfiguredEvent)info.GetValue("OperandDetail", typeof(IConfiguredEvent));
                }
            }

            if(serializationVersion.IsGreaterOrEqualTo(1, 0, 2))
            {
                SerializationVersion contextSerializationVersion = (SerializationVersion)context.Context;
                if(contextSerializationVersion.IsGreaterOrEqualTo(4, 4, 0))
                {
                    // CANFDFeatureConfigureable reads Command, which already holds the
                    // deserialized mCommand; only the two raw frame commands read the flags, all
                    // others get false.
                    if(CANFDFeatureConfigureable)
                    {
                        mObjectDetailCanIsEdlEnabled = info.GetBoolean("EDLEnabled");
                        mObjectDetailCanIsBrsEnabled = info.GetBoolean("BRSEnabled");
                        mObjectDetailCanIsEsiEnabled = info.GetBoolean("ESIEnabled");
                    }
                    else
                    {
                        mObjectDetailCanIsEdlEnabled = false;
                        mObjectDetailCanIsBrsEnabled = false;
                        mObjectDetailCanIsEsiEnabled = false;
                    }
                }
            }

            // Example: a file written by 4.8.2 sets the flag, so Init converts numeric value table
            // operands; files from 4.8.3 on leave it false.
            mConvertOperandValueTableValues = !((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 8, 3);
		}

		// This is used for example when deleting rows from the sequence
		public Step(Step other)
			: base(other)
		{
			// Copies a step into a new row of the same component. Configured events are recreated
			// from the other step's symbolic data so the two steps never share a disposable
			// detail; fields not assigned here, such as the breakpoint, syntax types and value
			// table, keep their initial values.
			mComponent = other.mComponent;
			mModel = other.mComponent.Model;
			mSequence = other.mModel.Sequence;
			mSyntax = other.mSyntax;
			mStepValidator = new StepValidator(mComponent, this, mSequence);

			mActive = other.mActive;
			mCommand = other.mCommand;
			mObject = other.mObject;
			if (other.mObjectDetail != null)
			{
				// CreateConfiguredEvent may return null, in which case the copy has no object
				// detail even though the original had one.
				mObjectDetail = mComponent.CreateConfiguredEvent(other.mObjectDetail.GetSymbolicData());
			}
			mOperator = other.mOperator;
			mOperand = other.mOperand;
			if (other.mOperandDetail != null)
			{
				mOperandDetail = mComponent.CreateConfiguredEvent(other.mOperandDetail.GetSymbolicData());
			}
			mWaitAfterCommand = other.mWaitAfterCommand;
			mComment = other.mComment;

			mNestingLevel = other.mNestingLevel;
			// Indention is copied directly rather than recomputed through NestingLevel; both come
			// from the same source, so they stay consistent.
			mIndention = other.mIndention;

			mObjectDetailCanIsEdlEnabled = other.mObjectDetailCanIsEdlEnabled;
			mObjectDetailCanIsBrsEnabled = other.mObjectDetailCanIsBrsEnabled;
			mObjectDetailCanIsEsiEnabled = other.mObjectDetailCanIsEsiEnabled;
			mObjectDetailCanFdChannelActive = other.mObjectDetailCanFdChannelActive;
		}

		// Should be called only once after deserialization
		internal void Init(VisualSequencerComponent component)
		{
			// Completes a deserialized step: sets the context, builds missing configured events
			// from the symbolic data read by the constructor, refreshes derived state, and
			// converts legacy numeric operands to value table names.
			mComponent = component;
			mModel = mComponent.Model;
			mSequence = mModel.Sequence;
            mSyntax = mComponent.Syntax;
			mStepValidator = new StepValidator(mComponent, this, mSequence);

            // Only when no detail was read from the file, i.e. for files older than 4.4.0 or where
            // a null detail was written.
            if(mObjectDetail == null && mOldDeserializedObjectDetail != null)
            {
                mObjectDetail = mComponent.CreateConfiguredEvent(mOldDeserializedObjectDetail);
            }
			
            if(mOperandDetail == null && mOldDeserializedOperandDetail != null)
            {
                mOperandDetail = mComponent.CreateConfiguredEvent(mOldDeserializedOperandDetail);
            }
			
			// Refresh must come before the conversion below, because UsesOperandValueTable needs
			// the value table filled by RefreshObject and the operand type from RefreshOperand.
			Refresh();

			// Example: an old file stores operand "2" for a signal whose table maps 2 to "On", so
			// mOperand becomes "On"; operators containing "[raw]" keep the number.
			if (mConvertOperandValueTableValues && UsesOperandValueTable && !mOperator.Contains("[raw]"))
			{
				mOperand = Utils.GetValueTableTextualValue(OperandValueTable, mOperand);
			}

			// Cleared so a second Init cannot convert an already textual operand again.
			mConvertOperandValueTableValues = false;
		}

		// Deserialize Object/Operand, which may include a Symbolic Value Reference
		private void DeserializeObject(string serializedOject)
		{
			// Parses a serialized object into its display text and, when a component exists, a
			// configured event that replaces the current detail; the symbolic data goes to
			// mOldDeserializedObjectDetail for Init.
			string object1String;
			IConfiguredEvent configuredObject;
            DeserializeConfiguredEvent(serializedOject, out object1String, out configuredObject, out mOldDeserializedObjectDetail);
			mObject = object1String;
			
			// During deserialization mComponent is null, so configuredObject is null and
			// mObjectDetail is left untouched.
			if(configuredObject != null)
            {
                DisposeConfigEvent(ref mObjectDetail);
                mObjectDetail = configuredObject;
            }
		}

		/// <summary>
		/// Same as DeserializeObject for the operand, keeping the symbolic data in
		/// mOldDeserializedOperandDetail.
		/// </summary>
		private void DeserializeOperand(string serializedOperand)
		{
			string operandString;
			IConfiguredEvent configuredOperand;
            DeserializeConfiguredEvent(serializedOperand, out operandString, out configuredOperand, out mOldDeserializedOperandDetail);
			mOperand = operandString;

			if(configuredOperand != null)
            {
                DisposeConfigEvent(ref mOperandDetail);
                mOperandDetail = configuredOperand;
            }
        }

		/// <summary>
		/// Splits a serialized value on "::" and matches it against the message, signal,
		/// environment variable and system variable layouts; the value becomes the symbol name,
		/// otherwise the trimmed raw text. With a component, a configured event is also created,
		/// and messages or signals without a network name are recreated with the first network of
		/// their bus type.
		/// </summary>
		private void DeserializeConfiguredEvent(string serializedValue, out string value, out IConfiguredEvent configuredEvent, out SymbolSelectionItem symbolicData)
		{
			value = string.Empty;
			configuredEvent = null;
			symbolicData = null;

			// Parse value
			List<string> serializedValueSeparatorStrings = new List<string> { kCSVObjectQualifier };
			// StringSplitOptions.None keeps empty parts, so an empty node name still occupies its
			// position, e.g. "message::db::::msg::bus" has five parts.
			string[] serializedValueParts = serializedValue.Split(serializedValueSeparatorStrings.ToArray(), StringSplitOptions.None);

			// Message
			if ((serializedValueParts.Length == 6 || serializedValueParts.Length == 5) && serializedValueParts[0].Equals("message"))
			{
				symbolicData = new SymbolSelectionItem
				{
					ItemType = SymbolItemType.Message,
					DatabaseName = serializedValueParts[1],
					NodeName = serializedValueParts[2],
					MessageName = serializedValueParts[3],
					BusType = Utils.GetBusType(serializedValueParts[4])
				};
				if (serializedValueParts.Length == 6)
				{
					// File format starting with V3.1
					symbolicData.NetworkName = serializedValueParts[5];
				}
				value = symbolicData.MessageName;
			}
			// Signal
			else if ((serializedValueParts.Length == 7 || serializedValueParts.Length == 6) && serializedValueParts[0].Equals("signal"))
			{
				symbolicData = new SymbolSelectionItem
				{
					ItemType = SymbolItemType.Signal,
					DatabaseName = serializedValueParts[1],
					NodeName = serializedValueParts[2],
					MessageName = serializedValueParts[3],
					SignalName = serializedValueParts[4],
					BusType = Utils.GetBusType(serializedValueParts[5])
				};
				if (serializedValueParts.Length == 7)
				{
					// File format starting with V3.1
					symbolicData.NetworkName = serializedValueParts[6];
				}
				value = symbolicData.SignalName;
			}
			// Environment Variable
			else if (serializedValueParts.Length == 5 && serializedValueParts[0].Equals("envvar"))
			{
				symbolicData = new SymbolSelectionItem
				{
					ItemType = SymbolItemType.EnvVar,
					DatabaseName = serializedValueParts[1],
					EnvVarName = serializedValueParts[2],
					VariableType = Utils.GetEnvVarType(serializedValueParts[3]),
					BusType = Utils.GetBusType(serializedValueParts[4])
				};
				value = symbolicData.EnvVarName;
			}
			// System Variable
			else if (serializedValueParts.Length >= 4 && serializedValueParts[0].Equals("sysvar"))
			{
				int id;
				if (int.TryParse(serializedValueParts[serializedValueParts.Length - 2], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				{
					string fullName = string.Join(kCSVObjectQualifier, serializedValueParts, 1, serializedValueParts.Length - 3);

					symbolicData = new SymbolSelectionItem
					{
						ItemType = SymbolItemType.SysVar,
						ID = id,
						FullName = fullName,
						DatabaseName = fullName,
						Name = Utils.GetSysVarName(fullName),
						VariableType = Utils.GetSysVarType(serializedValueParts[serializedValueParts.Length - 1]),
						BusType = BusType.BusType_None
					};
					value = symbolicData.Name;
				}
			}

			// Also taken when a pattern matched but the symbol name is empty; surrounding
			// whitespace and quote marks are stripped.
			if (string.IsNullOrEmpty(value))
			{
				value = GetRawValue(serializedValue);
			}

			// Without a component (deserialization constructor) only the symbolic data is returned
			// and configuredEvent stays null.
			if (mComponent != null)
			{
				configuredEvent = mComponent.CreateConfiguredEvent(symbolicData);
				if (symbolicData != null && configuredEvent != null)
				{
					// Check if the network name is set because that was not setup for all actions before V4.0. Setup network name if it is not set.
					if(symbolicData.ItemType == SymbolItemType.Signal || 
					   symbolicData.ItemType == SymbolItemType.Message )
					{
						if(configuredEvent.GetSymbolicData() != null && 
						   string.IsNullOrEmpty(configuredEvent.GetSymbolicData().NetworkName) )
						{
							// The first event is disposed before a replacement is built; if no
							// network is found for the bus type, configuredEvent ends as null
							// while symbolicData is still returned.
							configuredEvent.Dispose();
							configuredEvent = null;
							symbolicData.NetworkName = GetFirstNetworkName(symbolicData.BusType);
							if(!string.IsNullOrEmpty(symbolicData.NetworkName) )
							{
								configuredEvent = mComponent.CreateConfiguredEvent(symbolicData);
							}
						}
					}
				}
			}
		}

		private string GetFirstNetworkName(BusType busType)
		{
			// Scans channels 1 to the configured count of the bus type and returns the first
			// non-empty network name, or an empty string when there are no channels or none is
			// named.
			ushort channels = (ushort)mComponent.Application.Configuration.GetChannels(busType);
			if (channels == 0)
			{
				return string.Empty;
			}

			for (uint i = 1; i <= channels; ++i)
			{
				string networkName = mComponent.Application.Configuration.GetNetworkName(new ApplicationChannel(i, busType));
				if (!string.IsNullOrEmpty(networkName))
				{
					return networkName;
				}
			}
			return string.Empty;
		}
		
		// Serialize
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writing for a target below 4.8.3 rewrites mOperand on the live step from its textual
			// value table name to the number, not only the stored copy.
			if (!((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 8, 3) && OperandIsValueTableValue)
			{
				mOperand = Utils.GetValueTableNumericValue(OperandValueTable, mOperand);
			}

			// Network names are written for targets from 4.9.0 on; LIN messages and signals carry
			// them regardless.
			bool withNetworkName = ((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 9, 0);

			info.AddValue("Active", mActive);
			info.AddValue("Command", mCommand);
			info.AddValue("Object", SerializeSymbolicData(mObject, mObjectDetail, withNetworkName));
			info.AddValue("Operator", mOperator);
			info.AddValue("Operand", SerializeSymbolicData(mOperand, mOperandDetail, withNetworkName));
			info.AddValue("Comment", mComment);
			info.AddValue("WaitAfterCommand", mWaitAfterCommand);
			info.AddValue("Breakpoint", mBreakpoint);

			// Detail objects and CAN FD flags exist only in 4.4.0+ targets. Below 4.5.0 system
			// variable member details are written as null, so a reader rebuilds them from the
			// symbolic string.
			if (((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 4, 0))
			{
                if (((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 5, 0) || !(mObjectDetail is IConfiguredSysVarMember))
                {
                    info.AddValue("ObjectDetail", mObjectDetail);
                }
                else
                {
                    info.AddValue("ObjectDetail", null, typeof(IConfiguredEvent));
                }
                if (((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 5, 0) || !(mOperandDetail is IConfiguredSysVarMember))
                {
                    info.AddValue("OperandDetail", mOperandDetail);
                }
                else
                {
                    info.AddValue("OperandDetail", null, typeof(IConfiguredEvent));
                }

                // The CAN FD flags are written for every 4.4.0+ file. Any change here has to stay in
                // step with the reader in the constructor, which expects these keys for every 4.4.0+
                // file with a CAN FD command.
                info.AddValue("EDLEnabled", mObjectDetailCanIsEdlEnabled);
                info.AddValue("BRSEnabled", mObjectDetailCanIsBrsEnabled);
                info.AddValue("ESIEnabled", mObjectDetailCanIsEsiEnabled);
            }
		}

		private string SerializeSymbolicData(string baseValue, IConfiguredEvent configuredEvent, bool bWithNetworkName)
		{
			// Returns the plain text when there is no detail or it has no symbolic data; otherwise
			// builds the "::" layout that DeserializeConfiguredEvent parses, passed through
			// CreateSerializedString so commas get quoted. An environment variable detail that is
			// not an IConfiguredEnvVar, or any other item type, yields an empty string.
			if (configuredEvent == null)
			{
				return CreateSerializedString(baseValue);
			}

			var symbolicValueRef = configuredEvent.GetSymbolicData();
			if (symbolicValueRef == null)
			{
				return CreateSerializedString(baseValue);
			}

			string value = string.Empty;
			if (symbolicValueRef.ItemType == SymbolItemType.Message)
			{
				value = "message" + kCSVObjectQualifier +
						symbolicValueRef.DatabaseName + kCSVObjectQualifier +
						symbolicValueRef.NodeName + kCSVObjectQualifier +
						symbolicValueRef.MessageName + kCSVObjectQualifier +
						symbolicValueRef.BusType;
				// The network name is appended as the sixth part, matching the six-part message
				// layout on reading.
				if (symbolicValueRef.BusType == BusType.BusType_LIN || bWithNetworkName)
				{
					value += (kCSVObjectQualifier + symbolicValueRef.NetworkName);
				}
			}
			else if (symbolicValueRef.ItemType == SymbolItemType.Signal)
			{
				value = "signal" + kCSVObjectQualifier +
						symbolicValueRef.DatabaseName + kCSVObjectQualifier +
						symbolicValueRef.NodeName + kCSVObjectQualifier +
						symbolicValueRef.MessageName + kCSVObjectQualifier +
						symbolicValueRef.SignalName + kCSVObjectQualifier +
						symbolicValueRef.BusType;
				if (symbolicValueRef.BusType == BusType.BusType_LIN || bWithNetworkName)
				{
					value += (kCSVObjectQualifier + symbolicValueRef.NetworkName);
				}
			}
			else if (symbolicValueRef.ItemType == SymbolItemType.EnvVar)
			{
				IConfiguredEnvVar envVarRef = configuredEvent as IConfiguredEnvVar;
				if (envVarRef != null)
				{
					Vector.COMdbLib.IEnvVar envVar = envVarRef.EnvVar;
					// Stays unknown when the environment variable is not resolved, and that type
					// text is written.
					Vector.COMdbLib.EnvVarDataType type = EnvVarDataType.EnvVar_Type_Unknown;
					if (envVar != null)
					{
						type = envVar.DataType;
					}
					value = "envvar" + kCSVObjectQualifier +
							symbolicValueRef.DatabaseName + kCSVObjectQualifier +
							symbolicValueRef.EnvVarName + kCSVObjectQualifier +
							Utils.GetEnvVarTypeStr(type) + kCSVObjectQualifier +
							"Invalid";
				}
			}
			else if (symbolicValueRef.ItemType == SymbolItemType.SysVar)
			{
				// The type comes from the variable itself or from the member, depending on which
				// configured event this is; SVType_None when neither resolves.
				SVDataType type = SVDataType.SVType_None;
				var sysVarRef = configuredEvent as IConfiguredSysVar;
				var sysVarMemberRef = configuredEvent as IConfiguredSysVarMember;
				if (sysVarRef != null)
				{
					ISystemVariable sysVar = sysVarRef.SysVar;
					if (sysVar != null)
					{
						type = sysVar.DataType;
					}
				}
				else if (sysVarMemberRef != null)
				{
					IElement sysVarMember = sysVarMemberRef.Member;
					if (sysVarMember != null)
					{
						type = sysVarMember.DataType;
					}
				}
				// Written as type after ID, the order the reader relies on when it takes the last
				// two parts.
				value = "sysvar" + kCSVObjectQualifier +
						symbolicValueRef.FullName + kCSVObjectQualifier +
						symbolicValueRef.ID.ToString(CultureInfo.InvariantCulture) + kCSVObjectQualifier +
						Utils.GetSysVarTypeStr(type);
			}

			return CreateSerializedString(value);
		}

		public void Dispose()
		{
			// Releases both owned configured events; a second call does nothing because
			// DisposeConfigEvent nulls the fields.
			DisposeConfigEvent(ref mObjectDetail);
            DisposeConfigEvent(ref mOperandDetail);
		}

        private void DisposeConfigEvent(ref IConfiguredEvent configEvent)
        {
            // Takes the field by ref so the reference is cleared after disposal, which makes
            // repeated calls harmless.
            if(configEvent != null)
            {
                configEvent.Dispose();
                configEvent = null;
            }
        }

		// Command
		internal bool CanDeactivate
		{
			get
			{
				// The syntax decides per command whether a row may be switched off.
				return mSyntax.CanDeactivate(mCommand);
			}
		}

		internal bool Active
		{
			// Setting false deactivates only if the command allows it, and also clears the
			// breakpoint; otherwise the step stays or becomes active. An undo step and a
			// modification are still recorded whenever the requested value differs from the
			// current one.
			get
			{
				return mActive;
			}
			set
			{
				if (mActive != value)
				{
					mModel.AddUndoStep();

					if (!value && mSyntax.CanDeactivate(mCommand))
					{
						mActive = false;
						mBreakpoint = false;
					}
					else
					{
						mActive = true;
					}

					mSequence.SetModified();
				}
			}
		}

		internal bool IsEmpty
		{
			get
			{
				// Comment, wait time and flags do not count; a row with only a comment text and no
				// command is still empty.
				return string.IsNullOrEmpty(mCommand) && string.IsNullOrEmpty(mObject) && string.IsNullOrEmpty(mOperator) && string.IsNullOrEmpty(mOperand);
			}
		}

		// Write back information needed for import (for example certain popup list items) into internal Data (for example strings)
		// This needs to be called before exporting or validation; causes: export and validation being able to just use the server values
		internal void Refresh()
		{
			// Object first, because the operand's allowed types depend on the object type and the
			// operator that RefreshObject may set.
			RefreshObject();
			RefreshOperand();
		}

		public int CommandImageNum
		{
			get
			{
				// The image index depends on the sequence's debug mode as well as on this step.
				return mSyntax.GetImageIndex(this, mComponent.Model.Sequence.DebugMode);
			}
		}

		internal string Command
		{
			get
			{
				return mCommand;
			}
			set
			{
				// Command setter: CAN FD state is refreshed from the current object before
				// ResetObject runs, so it still reflects the previous object. Raw frame commands
				// on an FD channel get EDL and BRS set; all others have them cleared. ResetObject
				// then clears the object if the new command allows none and cascades to operator
				// and operand.
				if (mCommand != value)
				{
					mModel.AddUndoStep();

					// Set Command
					mCommand = value;
					// Reset caches
					mCommandPopupListItem = null;
					mCommandPopupListEditValue = null;

					UpdateCANFDActive();
                	
                    if(mObjectDetailCanFdChannelActive && CANFDFeatureConfigureable)
                    {
                        mObjectDetailCanIsEdlEnabled = true;
                        mObjectDetailCanIsBrsEnabled = true;
                    }
                    else
                    {
                        mObjectDetailCanIsEdlEnabled = false;
                        mObjectDetailCanIsBrsEnabled = false;
                    }

					// Dependent information must be reset and reinitialized now
					ResetObject();

					if (IsComment || IsEmpty)
					{
						// Comments and empty rows never keep a wait time.
						mWaitAfterCommand = 0;
					}
					if (IsComment)
					{
						mComment = string.Empty;
					}

					// Nesting levels are updated because a new command may open or close an
					// indented block.
					SetModified(ValidationType.Weak, true, true);

					// Add command to MRU list only reasonably but not for each key stroke while changing from "C" to "CA" to "CAN ..."
					if (mStepValidator.CommandIsValid)
					{
						CommandPopupListDataProvider.Instance.AddToMRUList(CommandPopupListItem);
					}
				}
			}
		}

		internal string CommandDisplayText
		{
			get
			{
				// Example: nesting level 1 and command "Wait" give four spaces followed by "Wait".
				return mIndention + Command;
			}
		}

		internal bool IsComment
		{
			get
			{
				return mSyntax.IsComment(mCommand);
			}
		}

		// This is called multiple times; make sure that it does not have any side effects. Especially the displayed covalue will change until updated!
		private CommandPopupListItem CommandPopupListItem
		{
			// Never returns null: an unknown command yields CommandPopupListItem.Empty, which is
			// cached like a real item until the command changes.
			get
			{
				// Try create CommandPopupListItem out of Command
				if (mCommandPopupListItem == null)
				{
					mCommandPopupListItem = mSyntax.GetCommandPopupListItem(mCommand);
				}

				// Create empty item as fallback
				if (mCommandPopupListItem == null)
				{
					mCommandPopupListItem = CommandPopupListItem.Empty;
				}

				return mCommandPopupListItem;
			}
			set
			{
				// A null item is ignored; otherwise the item's name goes through the Command
				// setter with its undo step and resets.
				if (value != null)
				{
					Command = value.Name; // Will reset CommandPopupListItem
				}
			}
		}

		public PopupListEditValue CommandEditValue
		{
			get
			{
				// Cached until the Command setter clears it, so repeated reads return the same
				// edit value.
				if (mCommandPopupListEditValue == null)
				{
					// Create popup list edit value
					mCommandPopupListEditValue = new PopupListEditValue(CommandPopupListItem);
				}

				return mCommandPopupListEditValue;
			}
			set
			{
				if (value != null)
				{
					// An Item that is not a CommandPopupListItem becomes null here, which the
					// setter above ignores.
					CommandPopupListItem = value.Item as CommandPopupListItem; // Will update Command
				}
			}
		}
		
		// Object
		internal bool HasObject
		{
			get
			{
				// Whether the current command allows an object at all; ObjectString returns empty
				// when it does not.
				return mSyntax.HasAllowedObject(mCommand);
			}
		}

		public Object Object
		{
			// Returns a popup edit value when the object has symbolic data, otherwise the display
			// string. The setter dispatches on the runtime type and ignores anything other than a
			// PopupListEditValue or string.
			get
			{
				// Try getting ObjectPopupListEditValue
				if (ObjectPopupListEditValue != null)
				{
					return ObjectPopupListEditValue;
				}
				
				// Otherwise get string value (no conversion necessary)
				return ObjectString;
			}
			set
			{
				if (value is PopupListEditValue)
				{
					// Set with popup list edit value
					ObjectPopupListEditValue = value as PopupListEditValue; // This will call Command setter eventually
				}
				else if (value is string)
				{
					// Set with string
					ObjectString = value as string;
				}
			}
		}

		public string ObjectString
		{
			get
			{
                // Display precedence: the configured key for "Wait For Key", empty when no object
                // is allowed, the special symbol, the detail's display name, and finally the
                // stored text.
                IConfiguredValueObject displayObjectDetails = mObjectDetail as IConfiguredValueObject;

				if (mCommand.Equals("Wait For Key"))
				{
					// The key belongs to the sequence, not to the step, so all "Wait For Key" rows
					// show the same key.
					string keyToPress = mComponent.Model.Sequence.WaitForKeyKey;

					if (string.IsNullOrEmpty(keyToPress))
					{
						return TextResources.Configured_Key_None;
					}
					else
					{
						return string.Format(TextResources.Configured_Key, keyToPress);
					}
				}

				// Object is not possible
				if (!HasObject)
				{
					return string.Empty;
				}

				// Object is a special value
				// Get string equivalent
				if (mObjectIsSpecialValue)
				{
					return mSyntax.GetSpecialSymbol(mCommand, ObjectType, mObject);
				}

				// Object as a value reference
				if (displayObjectDetails != null)
				{
					return displayObjectDetails.GetNameForDisplay(IConfiguredValueObject.NameDisplay.NameOnly);
				}

				// Read as string
				return mObject;
			}
			private set
			{
				// Any text replaces a symbolic object: the detail is disposed, then types, format,
				// CAN FD state and operator are recomputed.
				if (mObject != value)
				{
					mModel.AddUndoStep();

					// Set string without values _directly_ behind added undo step, since this may trigger addition of additional undo steps
					mObject = mSyntax.GetSpecialValue(mCommand, ObjectType, value);

					// Unset detail configuration
					DisposeConfigEvent(ref mObjectDetail);
					
					RefreshObject();
					AdaptValueFormat(ref mObject, ObjectType);
					// A raw frame object takes the CAN FD state of its channel.
					UpdateCANFDActive();
					// The operator cascade also resets the operand.
					ResetOperator();
				
					SetModified();
				}
			}
		}

		// This is called multiple times; make sure that it does not have any side effects (except caching of result).
		// Only create new ItemList if it differs, to avoid infinite loop if dropdown list automatically updates list on init.
		private PopupListEditValue ObjectPopupListEditValue
		{
			get
			{
				// Builds a new edit value on every read, from the detail's symbolic data; null for
				// plain text objects or when no list item can be created.
				if (ObjectSymbolItem != null)
				{
					SymbolListItem symbolValueItem = SymbolListItem.Create(SymbolPopupListDataProvider.Instance, ObjectSymbolItem);
					if (symbolValueItem != null)
					{
						return new PopupListEditValue(symbolValueItem);
					}
				}
				return null;
			}
			set
			{
				// Anything but a symbol list item passes null on; if that yields no configured
				// event, the ObjectSymbolItem setter leaves the step unchanged.
				if (value != null && value.Item is SymbolListItem)
				{
					ObjectSymbolItem = (value.Item as SymbolListItem).SymbolSelectionItem; // This will update Object
				}
				else
				{
					ObjectSymbolItem = null; // This will update Object
				}
			}
		}

		// Direct access to the detailed configuration / only used for internal checks
		internal IConfiguredEvent ObjectDetail
		{
			get
			{
				// Read-only view of the owned detail; callers must not dispose it.
				return mObjectDetail;
			}
		}

		internal SyntaxType ObjectType
		{
			get
			{
				return mObjectType;
			}
		}

		// Direct access to detail state / only used for internal checks
		internal bool ObjectDetailExists
		{
			get
			{
				// Set by CheckConfiguredEvent; false whenever there is no detail or the referenced
				// symbol is not found with the expected type.
				return mObjectDetailExists;
			}
		}

		internal bool ObjectDetailHasTxNode
		{
			get
			{
				return mObjectDetailHasTxNode;
			}
		}

		internal bool ObjectDetailIsSysVarAnlyzOnly
		{
			get
			{
				return mObjectDetailIsSysVarAnlyzOnly;
			}
		}

		internal bool ObjectDetailIsSysVarReadonly
		{
			get
			{
				return mObjectDetailIsSysVarReadonly;
			}
		}

        internal string ObjectRawMessageError
        {
            get
            {
                // Empty string means no raw message error.
                return mObjectRawMessageError;
            }
        }

        /// <summary>
        /// These setters bypass undo and modification tracking; only the command setter, CSV import
        /// and symbol checks go through the normal paths.
        /// </summary>
        internal bool ObjectDetailCanIsEDLEnabled
        {
            set
            {
                mObjectDetailCanIsEdlEnabled = value;
            }
            get
            {
                return mObjectDetailCanIsEdlEnabled;
            }
        }
        internal bool ObjectDetailCanIsBRSEnabled
        {
            set
            {
                mObjectDetailCanIsBrsEnabled = value;
            }
            get
            {
                return mObjectDetailCanIsBrsEnabled;
            }
        }
        internal bool ObjectDetailCanIsESIEnabled
        {
            set
            {
                mObjectDetailCanIsEsiEnabled = value;
            }
            get
            {
                return mObjectDetailCanIsEsiEnabled;
            }
        }

        internal bool ObjectDetailIsCANFDActive
       {
            // Written by UpdateCANFDActive(uint) and readable by callers such as the raw frame
            // dialog.
            set
            {
                mObjectDetailCanFdChannelActive = value;
            }
            get
            {
                return mObjectDetailCanFdChannelActive;                
            }
        }

        internal bool CANFDFeatureConfigureable
        {
            get
            {
                // Only the two raw frame commands offer the CAN FD flags; deserialization and the
                // command setter use this to decide whether the flags apply.
                return Command.Equals("Set CAN Cyclic Raw Frame") || Command.Equals("Send CAN Raw Frame");
            }
        }

		// Value reference data is stored into mObjectDetail; returns null if current object is object, which is no config event.
		internal SymbolSelectionItem ObjectSymbolItem
		{
			get
			{
				// Null for plain text objects, since only configured events carry symbolic data.
				return (mObjectDetail != null) ? mObjectDetail.GetSymbolicData() : null;
			}
			set
			{
                // Builds a configured event from the item; when none results, the step is
                // unchanged. An event equal to the current detail is disposed and nothing is
                // recorded; otherwise it replaces the detail, the name becomes the object text,
                // derived state is refreshed and the operator reset. The MRU list is updated only
                // if the validator accepts the new detail.
                IConfiguredEvent configuredEvent = mComponent.CreateConfiguredEvent(value);
                if (configuredEvent != null)
                {
                    if (!Utils.Equals(mObjectDetail, configuredEvent))
                    {
                        mModel.AddUndoStep();

                        DisposeConfigEvent(ref mObjectDetail);
                        mObjectDetail = configuredEvent;
                        mObject = Utils.GetSymbolName(mObjectDetail);
                        RefreshObject();
                        AdaptValueFormat(ref mObject, ObjectType);
                        ResetOperator();

                        SetModified();

                        if (mStepValidator.ObjectConfigEventIsValid)
                        {
                            SymbolPopupListDataProvider.Instance.AddToMruList(ObjectSymbolListItem);
                        }
                    }
                    else
                    {
                        DisposeConfigEvent(ref configuredEvent);
                    }
                }
			}
		}

		private SymbolListItem ObjectSymbolListItem
		{
			get
			{
				// Reads ObjectPopupListEditValue, which builds a new list item from the detail
				// each time.
				if (ObjectPopupListEditValue == null)
				{
					return null;
				}
				
				return ObjectPopupListEditValue.Item as SymbolListItem;
			}
		}

		// Should be called after mObjectDetail/mObject have been changed
		private void RefreshObject()
		{
			// See if object is special value and therefore has no string value attached.
			mObjectIsSpecialValue = !mObject.Equals(mSyntax.GetSpecialSymbol(mCommand, mObjectType, mObject));

			// Update value table for choosing the object
			UpdateValueTable();

			// Find out current syntax type that has been given (and therefore known) and read out allowed values
			SyntaxType symbolObjectType = Utils.GetSyntaxType(mObjectDetail);
			// mObjectIsSpecialValue above uses the object type from the previous refresh, as
			// mObjectType is recomputed only below. Symbolic type, candidate base types of the
			// text and the command's allowed types together choose the new type.
			ICollection<SyntaxType> baseObjectTypes = GetBaseTypes(mObject);
			ICollection<SyntaxType> allowedObjectTypes = mSyntax.GetAllowedObjectTypes(mCommand);

			// Calculate best matching type and set it as current (used when deserializing, for example)
			mObjectType = CalculateSyntaxType(symbolObjectType, baseObjectTypes, allowedObjectTypes, false);

			// Normalises the text for the chosen type, e.g. numbers are rewritten in invariant
			// format.
			AdaptValueFormat(ref mObject, mObjectType);

			// Also refreshes existence, Tx node and system variable flags, and for messages the
			// CAN FD flags.
			CheckConfiguredEvent(mObjectDetail, ObjectType, out mObjectDetailExists, out mObjectDetailHasTxNode, out mObjectDetailIsSysVarAnlyzOnly, out mObjectDetailIsSysVarReadonly);

            // Runs only for raw CAN and A429 message types; other types leave the error empty.
            CheckRawMessage(Handle_Object, mObject, ObjectType, out mObjectRawMessageError);
			
            // Commands with exactly one operator get it on every refresh, not only through
            // ResetOperator.
            if (HasSinglePotentialOperator) mOperator = SinglePotentialOperator;
		}

		private void ResetObject()
		{
			// Reset current command
			if (!HasObject)
			{
				mObject = string.Empty;
				DisposeConfigEvent(ref mObjectDetail);
				mObjectIsSpecialValue = false;
			}

			RefreshObject();
			ResetOperator();
		}

		// Operator
		internal bool HasOperator
		{
			get
			{
				// True when the syntax allows operators for this command and object type, or when
				// the command has a single fixed operator.
				return mSyntax.HasAllowedOperator(mCommand, mObjectType) || HasSinglePotentialOperator;
			}
		}

		internal string[] Operators
		{
			get
			{
				// Depends on the object type, so it can change after RefreshObject.
				return mSyntax.GetAllowedOperators(mCommand, ObjectType);
			}
		}

		internal bool HasSinglePotentialOperator
		{
			get
			{
				return mSyntax.HasSinglePotentialOperator(mCommand);
			}
		}

		internal string SinglePotentialOperator
		{
			get
			{
				return mSyntax.GetSinglePotentialOperator(mCommand);
			}
		}

		public string Operator
		{
			get
			{
				// Returns empty when no operator applies, even if mOperator still holds text.
				if (!HasOperator)
				{
					return string.Empty;
				}
				return mOperator;
			}
			set
			{
				// The value is not checked against Operators; validation reports an unsuitable
				// operator. A change resets the operand.
				if (mOperator != value)
				{
					// Set operator
					mModel.AddUndoStep();
					mOperator = value;

					// Dependent information must be reset and reinitialized now
					ResetOperand();

					SetModified();
				}
			}
		}

		// Should be called after mOperator has been changed
		private void ResetOperator()
		{
			// Set single possible operator because of type match
			if (HasSinglePotentialOperator)
			{
				// ResetOperator: a single possible operator is always forced; otherwise the
				// operator is cleared only when none is allowed, so an existing operator survives
				// even if the new object type does not list it.
				mOperator = SinglePotentialOperator;
			}
			else if (!HasOperator)
			{
				mOperator = string.Empty;
			}

			// The operand depends on the operator, so it is reset after every operator reset.
			ResetOperand();
		}

		// Operand
		internal bool HasOperand
		{
			get
			{
				// Asked with the current object type and operator, so it changes whenever either
				// does.
				return mSyntax.HasAllowedOperand(mCommand, mObjectType, mOperator);
			}
		}

		internal bool OperandIsValueTableValue
		{
			get
			{
				// True when the operand text is one of the textual names in the value table.
				return UsesOperandValueTable && Utils.IsValueTableTextualValue(OperandValueTable, mOperand);
			}
		}

		internal bool UsesOperandValueTable
		{
			get
			{
				// Requires a non-empty table and that the syntax uses a table for the current
				// operand type.
				return mOperandValueTable.Count > 0 && mSyntax.UseOperandValueTable(mCommand, ObjectType, mOperator, OperandType);
			}
		}

		internal bool CanUseOperandValueTable
		{
			get
			{
				// Like UsesOperandValueTable but with SyntaxType.Unknown as operand type, i.e.
				// without requiring the operand type to be known yet.
				return mOperandValueTable.Count > 0 && mSyntax.UseOperandValueTable(mCommand, ObjectType, mOperator, SyntaxType.Unknown);
			}
		}

		internal Dictionary<long, string> OperandValueTable
		{
			get
			{
				return mOperandValueTable;
			}
		}

		/// <summary>
		/// Returns the names in the dictionary's enumeration order; empty when the object has no
		/// value table.
		/// </summary>
		internal string[] GetOperandValueTableTextualValues()
		{
			List<string> textualValues = new List<string>();

			foreach (KeyValuePair<long, string> pair in mOperandValueTable)
			{
				textualValues.Add(pair.Value);
			}

			return textualValues.ToArray();
		}
		
		public Object Operand
		{
			// Same pattern as Object: a popup edit value for symbolic operands, otherwise the
			// display string; other setter types are ignored.
			get
			{
				// Try getting OperandPopupListEditValue
				if (OperandPopupListEditValue != null)
				{
					return OperandPopupListEditValue;
				}

				// Otherwise get string value (conversion may be needed, depending on operator / type)
				return OperandString;
			}
			set
			{
				if (value is PopupListEditValue)
				{
					// Set with popup list edit value
					OperandPopupListEditValue = value as PopupListEditValue;
				}
				else if (value is string)
				{
					// Set with string
					OperandString = value as string;
				}
			}
		}

		public string OperandString
		{
			get
			{
                // Precedence: empty when no operand applies, the detail's display name, then the
                // stored text.
                IConfiguredValueObject displayDetails = mOperandDetail as IConfiguredValueObject;

				// Operand is not possible
				if (!HasOperand)
				{
					return string.Empty;
				}

				// Operand as a value reference
				if (displayDetails != null)
				{
					return displayDetails.GetNameForDisplay(IConfiguredValueObject.NameDisplay.NameOnly);
				}

				// Read as string
				return mOperand;
			}
			private set
			{
				// Any text replaces a symbolic operand: the detail is disposed and type and format
				// are recomputed.
				if (mOperand != value)
				{
					// Set string
					mModel.AddUndoStep();
					mOperand = value;

					// Unset detail configuration
					DisposeConfigEvent(ref mOperandDetail);

					RefreshOperand();
					AdaptValueFormat(ref mOperand, OperandType);
					SetModified();
				}
			}
		}

		public bool IsOperandValid
		{
			get
			{
				// Reflects the validator's last result.
				return mStepValidator.OperantIsValid;
			}
		}

		// This is called multiple times; make sure that it does not have any side effects (except caching of result).
		// Only create new ItemList if it differs, to avoid infinite loop if dropdown list automatically updates list on init.
		private PopupListEditValue OperandPopupListEditValue
		{
			get
			{
				// Unlike the object variant, this edit value is built with the list item's display
				// text.
				if (OperandSymbolItem != null)
				{
					SymbolListItem symbolValueItem = SymbolListItem.Create(SymbolPopupListDataProvider.Instance, OperandSymbolItem);
					if (symbolValueItem != null)
					{
						return new PopupListEditValue(symbolValueItem.DisplayText, symbolValueItem);
					}
				}
				return null;
			}
			set
			{
				if (value != null && value.Item is SymbolListItem)
				{
					OperandSymbolItem = (value.Item as SymbolListItem).SymbolSelectionItem; // This will update Operand
				}
				else
				{
					OperandSymbolItem = null; // This will update Operand
				}
			}
		}

		// Direct access to the detailed configuration / only used for internal checks
		internal IConfiguredEvent OperandDetail
		{
			get
			{
				return mOperandDetail;
			}
		}

		internal SyntaxType OperandType
		{
			get
			{
				return mOperandType;
			}
		}

		// Direct access to detail state / only used for internal checks
		internal bool OperandDetailExists
		{
			get
			{
				return mOperandDetailExists;
			}
		}

		internal bool OperandDetailHasTxNode
		{
			get
			{
				return mOperandDetailHasTxNode;
			}
		}

		internal bool OperandDetailIsSysVarAnlyzOnly
		{
			get
			{
				return mOperandDetailIsSysVarAnlyzOnly;
			}
		}

		internal bool OperandDetailIsSysVarReadonly
		{
			get
			{
				return mOperandDetailIsSysVarReadonly;
			}
		}

		// Value reference data is stored into mOperandDetail; returns null if current object is object, which is no config event.
		internal SymbolSelectionItem OperandSymbolItem
		{
			get
			{
                // For system variables the name is filled in from the detail before returning, so
                // the symbol list can show it.
                SymbolSelectionItem ret = mOperandDetail != null ? mOperandDetail.GetSymbolicData() : null;
                if (ret != null && ret.ItemType == SymbolItemType.SysVar)
                {
                    // On server, configured SysVars (SysVar value, SysVar member value and SysVar array value) are delivered within SymbolSelectionItem without values
                    // Instead the values are only retrieved on client side
                    // But the client UI expects the name values within SymbolSelectionItem for the SysVar used within SymbolListItem.SymbolValue.
                    // Therefore the name is retrieved on server side and provided within SymbolSelectionItem to get the client UI correctly updated.
                    ret.Name = Utils.GetSymbolName(mOperandDetail);
                }
			    return ret;
			}
			set
			{
                // Same flow as ObjectSymbolItem's setter, but nothing downstream is reset, since
                // no property depends on the operand.
                IConfiguredEvent configuredEvent = mComponent.CreateConfiguredEvent(value);
                if (configuredEvent != null)
                {
                    if (!Utils.Equals(mOperandDetail, configuredEvent))
                    {
                        mModel.AddUndoStep();

                        DisposeConfigEvent(ref mOperandDetail);
                        mOperandDetail = configuredEvent;
                        mOperand = Utils.GetSymbolName(configuredEvent);
                        RefreshOperand();
                        AdaptValueFormat(ref mOperand, OperandType);

                        SetModified();

                        if (mStepValidator.OperandConfigEventIsValid)
                        {
                            SymbolPopupListDataProvider.Instance.AddToMruList(OperandSymbolListItem);
                        }
                    }
                    else
                    {
                        DisposeConfigEvent(ref configuredEvent);
                    }
                }
			}
		}

		private SymbolListItem OperandSymbolListItem
		{
			get
			{
				// Builds a fresh edit value to reach its list item.
				if (OperandPopupListEditValue == null)
				{
					return null;
				}

				return OperandPopupListEditValue.Item as SymbolListItem;
			}
		}

		// Should be called after information in mOperandDetail/mOperand have been changed
		private void RefreshOperand()
		{
			// Find out current syntax type that has been given (and therefore known) and read out allowed values
			SyntaxType symbolOperandType = Utils.GetSyntaxType(mOperandDetail);
			// RefreshOperand: uses mObjectType and mOperator, so it has to follow RefreshObject
			// and any operator change. The value table is not rebuilt here; it comes from the
			// object.
			ICollection<SyntaxType> baseOperandTypes = GetBaseTypes(mOperand);
			ICollection<SyntaxType> allowedOperandTypes = mSyntax.GetAllowedOperandTypes(mCommand, mObjectType, mOperator);

			// Calculate best matching type and set it as current (used when deserializing, for example)
			mOperandType = CalculateSyntaxType(symbolOperandType, baseOperandTypes, allowedOperandTypes, true);
			// Normalises the operand for the chosen type, like the object in RefreshObject.
			AdaptValueFormat(ref mOperand, mOperandType);

			// Existence and Tx node state of the operand detail; the four out values are reset
			// first, so no stale flags remain.
			CheckConfiguredEvent(mOperandDetail, mOperandType, out mOperandDetailExists, out mOperandDetailHasTxNode, out mOperandDetailIsSysVarAnlyzOnly, out mOperandDetailIsSysVarReadonly);
		}

		private void ResetOperand()
		{
			// Reset current operand
			if (!HasOperand)
			{
				mOperand = string.Empty;
				DisposeConfigEvent(ref mOperandDetail);
			}

			RefreshOperand();
		}

		// Additional
		public uint WaitAfterCommand
		{
			get
			{
				// The setter records an undo step even for an unchanged value and marks the
				// component, not the step, so ValidationRequired is unaffected.
				return mWaitAfterCommand;
			}
			set
			{
				mModel.AddUndoStep();
				mWaitAfterCommand = value;
				mComponent.SetModified();
			}
		}

		internal bool IsCommentAllowed
		{
			get
			{
				// Whether the syntax allows a comment column for this command.
				return mSyntax.IsCommentAllowed(mCommand);
			}
		}

		public string Comment
		{
			get
			{
				// Like WaitAfterCommand, the setter always records an undo step and marks only the
				// component.
				return mComment;
			}
			set
			{
				mModel.AddUndoStep();
				mComment = value;
				mComponent.SetModified();
			}
		}

		internal int NestingLevel
		{
			get
			{
				return mNestingLevel;
			}
			// Rebuilds the indentation from scratch; zero or negative levels give an empty string.
			set
			{
				mNestingLevel = value;
				mIndention = string.Empty;
				for (int i = 0; i < mNestingLevel; ++i)
				{
					mIndention += kIndentionIncrement;
				}
			}
		}

		internal bool CausesIndentionIncrement
		{
			get
			{
				// The syntax decides whether a command opens or closes a nested block; the
				// sequence uses these flags to compute nesting levels.
				return mSyntax.CausesIndentionIncrement(mCommand);
			}
		}

		internal bool CausesIndentionDecrement
		{
			get
			{
				return mSyntax.CausesIndentionDecrement(mCommand);
			}
		}

		internal bool CanBreak
		{
			get
			{
				// Breaks only on active steps in debug mode for commands the syntax allows.
				return mActive && mComponent.Model.Sequence.DebugMode && mSyntax.CanBreak(mCommand);
			}
		}

		internal bool Breakpoint
		{
			get
			{
				return mBreakpoint;
			}
		}

		internal void ToggleBreakpoint()
		{
			// Example: with a breakpoint set it is cleared; without one it is set only when
			// CanBreak holds, so the toggle never sets a breakpoint on an inactive step.
			mBreakpoint = CanBreak && !mBreakpoint;
		}

		internal string GetExportCSV()
		{
			// Ten fields, in the order that SetImportCSV reads them.
			string[] csvValues = CreateCSVValues();
			return string.Join(kCSVSeparatorStr, csvValues);
		}

		internal bool SetImportCSV(string csvString)
		{
			// Needs at least seven fields. Command is applied before object and operator before
			// operand, since each setter resets what follows it. A wait value that does not parse
			// keeps the current wait time.
			string[] rawValues = GetRawValuesFromCSVString(csvString);
			if (rawValues.Length >= 7)
			{
				// Only "1" activates; any other text asks for deactivation, which the Active
				// setter honours only for commands that allow it.
				Active = rawValues[0].Trim().Equals("1");
				Command = rawValues[1].Trim(); // Might already reset Object + Operator + Operand
				
				SetImportCSVObject(rawValues[2].Trim());
				Operator = rawValues[3].Trim();
				SetImportCSVOperand(rawValues[4].Trim());
				
				uint waitValue;
				if (uint.TryParse(rawValues[5].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out waitValue))
				{
					WaitAfterCommand = waitValue;
				}
				Comment = rawValues[6].Trim();
				
                // The CAN FD flags are optional; bool.TryParse sets a flag to false when its text
                // does not parse, and accepts the "True"/"False" written by CreateCSVValues.
                if(rawValues.Length >= 10)
                {
                    bool.TryParse(rawValues[7].Trim(), out mObjectDetailCanIsEdlEnabled);
                    bool.TryParse(rawValues[8].Trim(), out mObjectDetailCanIsBrsEnabled);
                    bool.TryParse(rawValues[9].Trim(), out mObjectDetailCanIsEsiEnabled);
                }

				return true;
			}

			// Free data
			Dispose();
			return false;
		}

		private void SetImportCSVObject(string serializedOject)
		{
			// The event from DeserializeConfiguredEvent is only a by-product and is disposed; the
			// text is set first, then the symbol item, whose setter creates its own event and
			// replaces the text with the symbol name.
			string valueString;
			IConfiguredEvent configuredEvent;
		    SymbolSelectionItem selectionItem;
            DeserializeConfiguredEvent(serializedOject, out valueString, out configuredEvent, out selectionItem);
			Object = valueString;
		    ObjectSymbolItem = selectionItem;
            DisposeConfigEvent(ref configuredEvent);
		}

		private void SetImportCSVOperand(string serializedOperand)
		{
			// Same as SetImportCSVObject for the operand.
			string valueString;
			IConfiguredEvent configuredEvent;
            SymbolSelectionItem selectionItem;
            DeserializeConfiguredEvent(serializedOperand, out valueString, out configuredEvent, out selectionItem);
			Operand = valueString;
			OperandSymbolItem = selectionItem;
            DisposeConfigEvent(ref configuredEvent);
		}

		private string[] CreateCSVValues()
		{
			// Object and operand always carry the network name here, independent of any
			// serialization version.
			var values = new List<string>
			{
				(Active ? "1" : "0"),
				CreateSerializedString(mCommand),
                SerializeSymbolicData(mObject, mObjectDetail, true),
				CreateSerializedString(mOperator),
                SerializeSymbolicData(mOperand, mOperandDetail, true),
				CreateSerializedString(mWaitAfterCommand.ToString(CultureInfo.InvariantCulture)),
                CreateSerializedString(mComment),
                CreateSerializedString(mObjectDetailCanIsEdlEnabled.ToString()),
                CreateSerializedString(mObjectDetailCanIsBrsEnabled.ToString()),
                CreateSerializedString(mObjectDetailCanIsEsiEnabled.ToString())
			};
			return values.ToArray();
		}

		private string[] GetRawValuesFromCSVString(string csvString)
		{
			// Splits on every comma, then rejoins the pieces of a quoted field; las is true while
			// inside one. Example: 1,Set,"a,b",= gives 1, Set, a,b and =, with the quotes removed
			// and the inner comma restored.
			var rawValues = new List<string>();

			string[] stringParts = csvString.Split(kCSVSplitChars);
			bool las = false;
			string str = string.Empty;
			foreach (string stringPart in stringParts)
			{
				if (!las)
				{
					if (stringPart.StartsWith(kCSVStringMark))
					{
						las = true;
						str = stringPart.Substring(kCSVStringMark.Length);
					}
					else
					{
						rawValues.Add(stringPart);
					}
				}
				else
				{
					if (stringPart.EndsWith(kCSVStringMark))
					{
						str += (kCSVSeparatorStr + stringPart.Substring(0, stringPart.Length - kCSVStringMark.Length));
						rawValues.Add(str);
						las = false;
					}
					else
					{
						str += (kCSVSeparatorStr + stringPart);
					}
				}
			}

			return rawValues.ToArray();
		}
		
		internal void FillLineSendCanRawFrame(ushort channel, uint canID, byte[] data)
        {
			// Command is set before the object because the command setter resets the object;
			// operator "=" is set before the operand for the same reason.
			Active = true;
			Command = "Send CAN Raw Frame";
			Object = Utils.MakeCANRawMessageObject((uint)channel, canID);
			Operator = "=";
			// Bytes become two-digit hex joined by spaces, e.g. {0x01, 0xAB} gives "01 AB".
			StringBuilder operandString = new StringBuilder();
			for (byte b = 0; b < data.Length; ++b)
			{
				if (b > 0)
				{
					operandString.Append(" ");
				}
				operandString.Append(data[b].ToString("X2"));
			}
			Operand = operandString.ToString();
		}

		internal void FillLineWaitForCanRawFrame(ushort channel, uint canID)
		{
			// Raw frame without operator or operand; the object encodes channel and CAN ID.
			Active = true;
			Command = "Wait For CAN Raw Frame";
			Object = Utils.MakeCANRawMessageObject((uint)channel, canID);
		}

		internal void FillLineWaitForCanFrame(ushort channel, uint canID, string messageDb, string messageName)
		{
			// Builds a CAN message reference; the ObjectSymbolItem setter creates the configured
			// event and sets the object text from it.
			Active = true;
			Command = "Wait For CAN Frame";
			SymbolSelectionItem selRef = new SymbolSelectionItem();
			selRef.BusType = BusType.BusType_CAN;
			selRef.ItemType = SymbolItemType.Message;
			selRef.ID = (int)canID;
			selRef.DatabaseName = messageDb;
			selRef.MessageName = messageName;
			ObjectSymbolItem = selRef;
		}

		// Collects information to check whether all connections are correctly defined
		internal bool GetApplicationChannels(List<ApplicationChannel> applicationChannelList)
		{
			// Prerequisites
			if (!IsValid)
			{
				// Returns false and leaves the list untouched for an invalid step; otherwise adds
				// the distinct channels of object and operand and returns true, even when neither
				// has one.
				return false;
			}

			if (HasObject)
			{
				ApplicationChannel applicationChannel = new ApplicationChannel(0, BusType.BusType_None);
				if (GetApplicationChannel(mObject, mObjectDetail, mObjectType, ref applicationChannel))
				{
					if (!applicationChannelList.Contains(applicationChannel))
					{
						applicationChannelList.Add(applicationChannel);
					}
				}
			}
			if (HasOperand)
			{
				ApplicationChannel applicationChannel = new ApplicationChannel(0, BusType.BusType_None);
				if (GetApplicationChannel(mOperand, mOperandDetail, mOperandType, ref applicationChannel))
				{
					if (!applicationChannelList.Contains(applicationChannel))
					{
						applicationChannelList.Add(applicationChannel);
					}
				}
			}

			return true;
		}

		// Collects information (typed channel being used) to decide whether a transceiver selection is necessary
		internal bool GetApplicationChannelOfObject(ref ApplicationChannel applicationChannel)
		{
			// Prerequisites
			if (!IsValid)
			{
				// Only the object is checked; false for an invalid step or when the command has no
				// object.
				return false;
			}

			if (!HasObject)
			{
				return false;
			}

			return GetApplicationChannel(mObject, mObjectDetail, mObjectType, ref applicationChannel);
		}
		
		// Get channel string from different sources
		internal bool GetApplicationChannel(string value, IConfiguredEvent detail, SyntaxType syntaxType, ref ApplicationChannel applicationChannel)
		{
			// Channels come either from the text (raw messages, abstract CAN or LIN channels) or
			// from the network name of a signal or message detail, in which case a positive
			// channel number and a known bus are required. All other types give false.
			uint raw_channel;
			uint raw_id;
			uint raw_dlc;
			switch (syntaxType)
			{
				case SyntaxType.Unknown:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.IntegerRange:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.UInt:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.UIntRange:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.Float:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.FloatRange:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.Hexdump:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.String:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.EnvVarInteger:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.EnvVarFloat:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.EnvVarString:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarFloat:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarFloatMember:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarInteger:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarIntegerMember:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarInt64:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarInt64Member:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarUInt:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarUIntMember:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarUInt64:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarUInt64Member:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.SysVarStringMember:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.LINSchedulerTable:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.FilePath:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.A429RawMessage:
					// ReSharper disable once RedundantCaseLabel
				case SyntaxType.A429RawMessageGap:
					// ReSharper disable once RedundantCaseLabel
				default:
					return false;

				case SyntaxType.CANRawMessage:
				case SyntaxType.CANRawMessageDlc:
				case SyntaxType.CANRawMessageByte:
					SyntaxType rawSyntaxType = syntaxType;
					// A copy of the type is passed because the parser may change it by ref.
					if (Utils.GetCANRawMessageChannelAndIdTyped(value, ref rawSyntaxType, out raw_channel, out raw_id, out raw_dlc) == ErrorCode.SUCCESS)
					{
						// Special case Raw Message
						applicationChannel = new ApplicationChannel(raw_channel, BusType.BusType_CAN);
						return true;
					}
					return false;

				case SyntaxType.CANChannel:
					uint canChannel;
					if (Utils.GetCanChannel(value, out canChannel))
					{
						// Special case: Abstract CAN channel for setting bus parameter or sending remote request
						applicationChannel = new ApplicationChannel(canChannel, BusType.BusType_CAN);
						return true;
					}
					return false;

				case SyntaxType.CANSignalInteger:
				case SyntaxType.CANSignalFloat:
				case SyntaxType.LINSignalInteger:
				case SyntaxType.LINSignalFloat:
				case SyntaxType.GMLANSignalInteger:
				case SyntaxType.GMLANSignalFloat:
				case SyntaxType.A429SignalInteger:
				case SyntaxType.A429SignalFloat:
					IConfiguredDBSignal signalDetail = detail as IConfiguredDBSignal;
					if (signalDetail != null)
					{
						applicationChannel = mComponent.GetApplicationChannel(signalDetail.NetworkName);
						return (applicationChannel.ChannelNumber > 0) && (applicationChannel.BusType != BusType.BusType_None);
					}
					return false;

				case SyntaxType.CANMessage:
				case SyntaxType.LINMessage:
				case SyntaxType.GMLANMessage:
				case SyntaxType.A429Message:
					IConfiguredFrameOrPDU messageDetail = detail as IConfiguredFrameOrPDU;
					if (messageDetail != null)
					{
						applicationChannel = mComponent.GetApplicationChannel(messageDetail.NetworkName);
						return (applicationChannel.ChannelNumber > 0) && (applicationChannel.BusType != BusType.BusType_None);
					}
					return false;

				case SyntaxType.LINChannel:
					ushort linchannel;
					if (Utils.GetLinChannel(value, out linchannel))
					{
						// Special case: Abstract LIN channel for wake up
						applicationChannel = new ApplicationChannel(linchannel, BusType.BusType_LIN);
						return true;
					}
					return false;
			}
		}

		// Channel/bus and info whether source (channel bus) is valid is stored into mObjectDetail
		private void CheckConfiguredEvent(IConfiguredEvent configuredEvent, SyntaxType symbolType, out bool symbolExists, out bool symbolHasTxNode, out bool symbolIsSysVarAnlyzOnly, out bool symbolIsSysVarReadonly)
		{
			// The outputs start false and are set only when the detail resolves to a symbol of the
			// expected type. For messages the object's EDL and BRS fields are also updated,
			// whichever event was passed in.
			symbolExists = false;
			symbolHasTxNode = false;
            symbolIsSysVarAnlyzOnly = false;
			symbolIsSysVarReadonly = false;

			IConfiguredFrameOrPDU framePduConfiguredEvent = configuredEvent as IConfiguredFrameOrPDU;
			IConfiguredDBSignal dbSignalConfiguredEvent = configuredEvent as IConfiguredDBSignal;
			IConfiguredEnvVar envVarConfiguredEvent = configuredEvent as IConfiguredEnvVar;
			IConfiguredSysVar sysVarConfiguredEvent = configuredEvent as IConfiguredSysVar;
			IConfiguredSysVarMember sysVarMemberConfiguredEvent = configuredEvent as IConfiguredSysVarMember;

            if (framePduConfiguredEvent != null) // is Message
			{
				var message = framePduConfiguredEvent.GetFrameOrPDU();
				if (message != null)
				{
					symbolExists = true;

					if(message.TxNodes != null)
					{
						symbolHasTxNode = message.TxNodes.Count != 0;
					}

                    // The frame format is read only from messages that support CAN FD; when the
                    // attribute is missing, the flags keep their values.
                    double framePropValue = 0.0;
                    if(    (message as ICANFDSupport) != null
                        && message.Attributes.GetNumberValue("VFrameFormat", ref framePropValue) == AttributeResult.AttributeResult_SUCCESS)
                    {
                        // messages where VFrameFormat is set to XLCAN_CANFD (14) or XLCAN_CANFD_EXT (15) support 64 bytes and EDL
                        if (framePropValue == 14 || framePropValue == 15)
                        {
                            mObjectDetailCanIsEdlEnabled = true;

                            double symbolPropValue = 0;
                            // messages where XLCAN_BRS is set to XL_CAN_TXMSG_FLAG_BRS are allowed to send bitrate switch
                            if (message.Attributes.GetNumberValue("CANFD_BRS", ref symbolPropValue) == AttributeResult.AttributeResult_SUCCESS)
                            {
                                // BRS changes only when the attribute exists; otherwise it keeps
                                // its previous value.
                                mObjectDetailCanIsBrsEnabled = symbolPropValue == 1;
                            }
                        }
                        else
                        {
                            mObjectDetailCanIsEdlEnabled = false;
                            mObjectDetailCanIsBrsEnabled = false;
                        }
                    }

				}
			}
            else if (dbSignalConfiguredEvent != null) // is Signal
			{
				var mappedDbSignal = dbSignalConfiguredEvent.DBSignal;

				if (mappedDbSignal != null)
				{
					symbolExists = true;
                    var signal = mappedDbSignal;

                    if(signal != null && signal.TxNodes != null)
                    {
                        symbolHasTxNode = signal.TxNodes.Count != 0;
                    }
				}
			}
            else if (envVarConfiguredEvent != null) // is EnvVar
			{
				var envVar = envVarConfiguredEvent.EnvVar;

				// An environment variable counts as existing only if its data type still maps to
				// the expected syntax type, so a type change in the database reports it as
				// missing.
				symbolExists = (envVar != null) && symbolType.Equals(Utils.GetSyntaxType(envVar.DataType));
			}
            else if (sysVarConfiguredEvent != null) // is SysVar
			{
				var sysVar = sysVarConfiguredEvent.SysVar;

				symbolExists = (sysVar != null) && symbolType.Equals(Utils.GetSyntaxType(sysVar.DataType, sysVar.IsSigned, false));
				if (symbolExists)
				{
					symbolIsSysVarAnlyzOnly = sysVar.AnlyzLocal == AnlyzLocalType.AnlyzOnly;
					symbolIsSysVarReadonly = sysVar.ReadOnly;
				}
			}
			else if (sysVarMemberConfiguredEvent != null) // is SysVarMember
			{
				var sysVarMember = sysVarMemberConfiguredEvent.Member;
				var sysVar = sysVarMemberConfiguredEvent.SysVar;

				// Members are mapped with the member flag set; the analysis and read-only flags
				// are read from the parent system variable.
				symbolExists = (sysVarMember != null) && symbolType.Equals(Utils.GetSyntaxType(sysVarMember.DataType, sysVarMember.IsSigned, true));
				if (symbolExists)
				{
					symbolIsSysVarAnlyzOnly = sysVar.AnlyzLocal == AnlyzLocalType.AnlyzOnly;
					symbolIsSysVarReadonly = sysVar.ReadOnly;
				}
			}
		}

		// Channel/bus and info whether raw message is valid is stored into mObjectDetail
        // diagnostic types are checked for correct DIAG request frame
		private void CheckRawMessage(int propertyHandle, string rawValue, SyntaxType syntaxType, out string rawMessageError)
		{
			// The raw CAN and A429 type sets do not overlap, so at most one of the two validations
			// runs for a given type.
			rawMessageError = string.Empty;

			if (syntaxType.Equals(SyntaxType.CANRawMessageDlc) || syntaxType.Equals(SyntaxType.CANRawMessageByte) || syntaxType.Equals(SyntaxType.CANRawMessage))
			{
				rawMessageError = StepValidator.ValidateBaseDataCanRawMessage(mComponent, propertyHandle, syntaxType, rawValue);
			}

            if (syntaxType.Equals(SyntaxType.A429RawMessageGap) || syntaxType.Equals(SyntaxType.A429RawMessageByte) || syntaxType.Equals(SyntaxType.A429RawMessage))
            {
                rawMessageError = StepValidator.ValidateBaseDataA429RawMessage(mComponent, propertyHandle, syntaxType, rawValue);
            }
		}
		
		/// <summary>
		/// Chooses a type in priority order: the symbolic type if allowed, the first allowed base
		/// type of the text, a known but disallowed symbolic type as is, the only allowed type, a
		/// table-backed type for an operand that is a table name, and otherwise Unknown. Example:
		/// text "5" with allowed {UInt} skips Integer and returns UInt.
		/// </summary>
		private SyntaxType CalculateSyntaxType(SyntaxType symbolicType, ICollection<SyntaxType> baseTypes, ICollection<SyntaxType> allowedTypes, bool isOperand)
		{
			// Is symbolic type within allowed types?
			if (allowedTypes.Contains(symbolicType))
			{
				return symbolicType;
			}

			// Is a base type within allowed types?
			foreach (SyntaxType baseType in baseTypes)
			{
				if (allowedTypes.Contains(baseType))
				{
					return baseType;
				}
			}

			// Only continue if type of value/symbol is unknown
			if (symbolicType != SyntaxType.Unknown)
			{
				return symbolicType;
			}

			// Simple inference rule: If there is only one allowed operand type, assume that it is the one.
			if (allowedTypes.Count == 1)
			{
				// Exactly one allowed type is taken even if the text does not parse as it.
				IEnumerator<SyntaxType> iterator = allowedTypes.GetEnumerator();
				iterator.MoveNext();
				return iterator.Current;
			}

			// Extended inference rule: If the current operand is a key from the value table, use the first of the allowed types into which the value table is integrated.
			if (isOperand && mOperandValueTable.ContainsValue(mOperand))
			{
				foreach (SyntaxType type in allowedTypes)
				{
					if (mSyntax.UseOperandValueTable(mCommand, mObjectType, mOperator, type))
					{
						return type;
					}
				}
			}

			// No match
			return SyntaxType.Unknown;
		}

		// All base types from which this string could represent another SyntaxType
		private ICollection<SyntaxType> GetBaseTypes(string rawValue)
		{
			// Lists every type the text parses as, checked against the default limits, in a fixed
			// order that CalculateSyntaxType relies on: numeric types first, String always last,
			// so the result is never empty.
			List<SyntaxType> baseTypes = new List<SyntaxType>();

			long defaultMin;
			long defaultMax;
			SyntaxHelpers.GetDefaultMinMax(out defaultMin, out defaultMax, true);

			long longValue;
			long lowerLongValue;
			long upperLongValue;

			ulong defaultUMin;
			ulong defaultUMax;
			SyntaxHelpers.GetDefaultMinMax(out defaultUMin, out defaultUMax, true);

			ulong ulongValue;
			ulong lowerUlongValue;
			ulong upperUlongValue;

			uint canChannel;

			ushort linChannel;

			double defaultDMin;
			double defaultDMax;
			SyntaxHelpers.GetDefaultMinMax(out defaultDMin, out defaultDMax, true);

			double doubleValue;
			double lowerDoubleValue;
			double upperDoubleValue;

			if (Utils.GetIntegerValue(rawValue, defaultMin, defaultMax, out longValue))
			{
				baseTypes.Add(SyntaxType.Integer);
			}
			if (Utils.GetUIntValue(rawValue, defaultUMin, defaultUMax, out ulongValue))
			{
				baseTypes.Add(SyntaxType.UInt);
			}
			if (Utils.GetRangeValues(rawValue, defaultMin, defaultMax, out lowerLongValue, out upperLongValue))
			{
				baseTypes.Add(SyntaxType.IntegerRange);
			}
			if (Utils.GetRangeValues(rawValue, defaultUMin, defaultUMax, out lowerUlongValue, out upperUlongValue))
			{
				baseTypes.Add(SyntaxType.UIntRange);
			}
			if (Utils.GetDoubleValue(rawValue, defaultDMin, defaultDMax, out doubleValue))
			{
				baseTypes.Add(SyntaxType.Float);
			}
			if (Utils.GetRangeValues(rawValue, defaultDMin, defaultDMax, out lowerDoubleValue, out upperDoubleValue))
			{
				baseTypes.Add(SyntaxType.FloatRange);
			}
			if (Utils.IsHexdump(rawValue))
			{
				baseTypes.Add(SyntaxType.Hexdump);
			}
			if (Utils.IsFilePath(rawValue))
			{
				baseTypes.Add(SyntaxType.FilePath);
			}
			if (Utils.IsCANRawMessage(rawValue))
			{
				baseTypes.Add(SyntaxType.CANRawMessage);
			}
			if (Utils.IsCANRawMessageDlc(rawValue))
			{
				baseTypes.Add(SyntaxType.CANRawMessageDlc);
			}
			if (Utils.IsCANRawMessageByte(rawValue))
			{
				baseTypes.Add(SyntaxType.CANRawMessageByte);
			}
			if (Utils.GetCanChannel(rawValue, out canChannel))
			{
				baseTypes.Add(SyntaxType.CANChannel);
			}
			if (Utils.GetLinChannel(rawValue, out linChannel))
			{
				baseTypes.Add(SyntaxType.LINChannel);
			}
            if (Utils.IsA429RawMessage(rawValue))
            {
                baseTypes.Add(SyntaxType.A429RawMessage);
            }
            if (Utils.IsA429RawMessageByte(rawValue))
            {
                baseTypes.Add(SyntaxType.A429RawMessageByte);
            }
            if (Utils.IsA429RawMessageGap(rawValue))
            {
                baseTypes.Add(SyntaxType.A429RawMessageGap);
            }
            baseTypes.Add(SyntaxType.String);
			return baseTypes;
		}

		// Format must have already been validated as correct for the respective type. This method should not set anything if yet unknown values are uses (!!!).

		private void AdaptValueFormat(ref string value, SyntaxType valueType)
		{
			// Rewrites a value that parses as the given type into its canonical form: numbers with
			// invariant culture, ranges as "lower;upper", hex dumps and raw messages in their
			// standard notation. Text that does not parse is left unchanged.
			long longValue;
			long lowerLongValue;
			long upperLongValue;
			ulong ulongValue;
			ulong lowerUlongValue;
			ulong upperUlongValue;
			double doubleValue;
			double lowerDoubleValue;
			double upperDoubleValue;

			uint rawChannel;
			uint rawId;
			uint rawDlc;
			SyntaxType rawSyntaxType;

			uint canChannel;

			ushort linChannel;

			switch (valueType)
			{
				case SyntaxType.Hexdump:
					if (Utils.IsHexdump(value))
					{
						Utils.MakePrettyHexdump(ref value);
					}
					break;

				case SyntaxType.Integer:
					if (Utils.GetIntegerValue(value, long.MinValue, long.MaxValue, out longValue))
					{
						value = longValue.ToString(CultureInfo.InvariantCulture);
					}
					break;

				case SyntaxType.IntegerRange:
					if (Utils.GetRangeValues(value, long.MinValue, long.MaxValue, out lowerLongValue, out upperLongValue))
					{
						value = lowerLongValue.ToString(CultureInfo.InvariantCulture) + ";" + upperLongValue.ToString(CultureInfo.InvariantCulture);
					}
					break;

				case SyntaxType.UInt:
					if (Utils.GetUIntValue(value, ulong.MinValue, ulong.MaxValue, out ulongValue))
					{
						value = ulongValue.ToString(CultureInfo.InvariantCulture);
					}
					break;

				case SyntaxType.UIntRange:
					if (Utils.GetRangeValues(value, ulong.MinValue, ulong.MaxValue, out lowerUlongValue, out upperUlongValue))
					{
						value = lowerUlongValue.ToString(CultureInfo.InvariantCulture) + ";" + upperUlongValue.ToString(CultureInfo.InvariantCulture);
					}
					break;

				case SyntaxType.Float:
					if (Utils.GetDoubleValue(value, double.MinValue, double.MaxValue, out doubleValue))
					{
						value = doubleValue.ToString(CultureInfo.InvariantCulture);
					}
					break;

				case SyntaxType.FloatRange:
					if (Utils.GetRangeValues(value, double.MinValue, double.MaxValue, out lowerDoubleValue, out upperDoubleValue))
					{
						value = lowerDoubleValue.ToString(CultureInfo.InvariantCulture) + ";" + upperDoubleValue.ToString(CultureInfo.InvariantCulture);
					}
					break;

				case SyntaxType.FilePath:
					// File paths are always rewritten relative to the configuration directory,
					// without a prior check.
					value = Utils.RelativePath(Path.GetDirectoryName(mComponent.Configuration.ConfigurationPath), value);
					break;

				case SyntaxType.CANRawMessage:
					rawSyntaxType = valueType;
					if (Utils.GetCANRawMessageChannelAndIdTyped(value, ref rawSyntaxType, out rawChannel, out rawId, out rawDlc) == ErrorCode.SUCCESS)
					{
						value = Utils.MakeCANRawMessageObject(rawChannel, rawId);
					}
					break;

				case SyntaxType.CANRawMessageDlc:
					rawSyntaxType = valueType;
					if (Utils.GetCANRawMessageChannelAndIdTyped(value, ref rawSyntaxType, out rawChannel, out rawId, out rawDlc) == ErrorCode.SUCCESS)
					{
						value = Utils.MakeCANRawMessageDlcObject(rawChannel, rawId);
					}
					break;

				case SyntaxType.CANRawMessageByte:
					rawSyntaxType = valueType;
					if (Utils.GetCANRawMessageChannelAndIdTyped(value, ref rawSyntaxType, out rawChannel, out rawId, out rawDlc) == ErrorCode.SUCCESS)
					{
						value = Utils.MakeCANRawMessageByteObject(rawChannel, rawId, rawDlc);
					}
					break;

				case SyntaxType.CANChannel:
					if (Utils.GetCanChannel(value, out canChannel))
					{
						value = Utils.MakeCANChannelObject(canChannel);
					}
					break;

				case SyntaxType.LINChannel:
					if (Utils.GetLinChannel(value, out linChannel))
					{
						value = Utils.MakeLINChannelObject(linChannel);
					}
					break;
			}
		}

        /// <summary>
        /// The EDL, BRS and ESI flags are offered where the host's channel settings run the CAN
        /// channel as CAN FD. The raw frame dialog asks this for the channel the user picks.
        /// </summary>
        public void UpdateCANFDActive(uint channel)
        {
            // Asks the configuration whether the given CAN channel runs as CAN FD.
            mObjectDetailCanFdChannelActive = mComponent.Application.Configuration.IsCANFDChannel(channel);
        }

        public void UpdateCANFDActive()
        {
            // Does nothing for an empty object or one that is not a raw CAN message, leaving the
            // FD channel flag at its previous value.
            if (string.IsNullOrEmpty(mObject)) return;
            SyntaxType syntaxType = SyntaxType.Unknown; // We don't care about syntax type => use unknown and ignore result
            uint raw_channel;
            uint raw_id;
            uint raw_dlc;
            if (Utils.GetCANRawMessageChannelAndIdTyped(mObject, ref syntaxType, out raw_channel, out raw_id, out raw_dlc) == ErrorCode.SUCCESS)
            {
                UpdateCANFDActive(raw_channel);
                // A raw frame on a classic CAN channel carries none of the CAN FD flags.
                if (!mObjectDetailCanFdChannelActive)
                {
                    mObjectDetailCanIsEdlEnabled = false;
                    mObjectDetailCanIsBrsEnabled = false;
                    mObjectDetailCanIsEsiEnabled = false;
                }
            }
        }

		private void UpdateValueTable()
		{
			// Rebuilt from the object detail only: signals, environment variables, system
			// variables and members supply a table; messages, raw objects and plain text leave it
			// empty.
			mOperandValueTable.Clear();

			IConfiguredDBSignal signalDetail = mObjectDetail as IConfiguredDBSignal;
			IConfiguredEnvVar envVarRef = mObjectDetail as IConfiguredEnvVar;
			IConfiguredSysVar sysVar = mObjectDetail as IConfiguredSysVar;
			IConfiguredSysVarMember sysVarMember = mObjectDetail as IConfiguredSysVarMember;
			
			if (signalDetail != null)
			{
				mOperandValueTable = Utils.GetValueTableForSignal(signalDetail, mComponent);
			}
			else if (envVarRef != null)
			{
				mOperandValueTable = Utils.GetValueTableForEnvVar(envVarRef, mComponent);
			}
			else if (sysVar != null)
			{
				mOperandValueTable = Utils.GetValueTableForSysVar(sysVar, mComponent);
			}
			else if (sysVarMember != null)
			{
				mOperandValueTable = Utils.GetValueTableForSysVarMember(sysVarMember, mComponent);
			}
		}

		// Serialize/Deserialize strings

		private string CreateSerializedString(string rawValue)
		{
			// Whitespace and quote marks are trimmed; if a comma remains, the original untrimmed
			// value is wrapped in quotes. Example: " x " gives x, while a,b gives "a,b".
			string value = rawValue.Trim().Trim(kCSVStringMark.ToCharArray()).Trim();
			if (value.Contains(kCSVSeparatorStr))
			{
				return kCSVStringMark + rawValue + kCSVStringMark;
			}
			return value;
		}

		private string GetRawValue(string serializedString)
		{
			// Inverse of the trimming in CreateSerializedString: removes whitespace and quote
			// marks from both ends.
			return serializedString.Trim().Trim(kCSVStringMark.ToCharArray()).Trim();
		}
		
        public string[] LINSchedulerTables
		{
			get
			{
				// Lists the schedule table names of the LIN network on the object's channel; empty
				// when the object is not a LIN channel or no network is found.
				List<string> tables = new List<string>();

				ushort linChannel;
				if (ObjectType == SyntaxType.LINChannel && Utils.GetLinChannel(ObjectString, out linChannel))
				{
					ILINBus bus = mComponent.DBLibManager.GetLINNetworkForChannel(linChannel);
					if (bus != null)
					{
						foreach (ILINScheduleTable table in bus.LINScheduleTables)
						{
							tables.Add(table.Name);
						}
					}
				}

				return tables.ToArray();
			}
		}

        internal void PreStart()
        {
        }

		// Global

		internal void SetModified()
		{
            // Weak validation, no nesting update, configuration marked dirty.
            SetModified(ValidationType.Weak, false, true);
		}

        internal void SetModified(ValidationType requestedValidationType, bool updateNestingLevel, bool setConfigurationDirtyFlag)
		{
			// Marks the step for validation and forwards the request to the sequence, which
			// decides what to revalidate.
			mModified = true;
			mSequence.SetModified(requestedValidationType, updateNestingLevel, setConfigurationDirtyFlag);
		}

        internal void SetModifiedRecursive()
        {
            // Does not notify the sequence; it only flags the step so the next validation
            // refreshes and validates it.
            mModified = true;
            mRefreshOnValidation = true;
        }

		internal void SetValidated()
		{
			// Called after validation so ValidationRequired is false until the next change.
			mModified = false;
		}

		internal bool ValidationRequired
		{
			get
			{
				// Empty rows are never validated, even when modified.
				return mModified && !IsEmpty;
			}
		}

		protected override bool PerformValidation(Vector.ValidationFramework.IModelValidationResultCollector resultCollector, ValidationType validationType, object document, ref bool dataRefreshRequired)
		{
		    // A pending refresh runs before validation and is reported through
		    // dataRefreshRequired, so the caller knows the displayed data may have changed.
		    if (mRefreshOnValidation)
		    {
                dataRefreshRequired = true;
                Refresh();
                mRefreshOnValidation = false;
		    }

		    return mStepValidator.Validate(resultCollector, validationType);
		}
	}
}

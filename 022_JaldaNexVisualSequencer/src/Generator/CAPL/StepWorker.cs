using System;
using System.Linq;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.ValueTables;
using JaldaNex.ValueObjects;
using JaldaNex.Unit;
using JaldaNex.BasicTypes;
using JaldaNex.Extensions;
using Vector.SymbolSelection;
using JaldaNex.Serialization;

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
	/// <summary>
	/// Abstract Base class that is used for code generation of a specific step.
	/// </summary>
	internal abstract class StepWorker : IStepWorker
	{
		#region constants
		public const string kStrOpSet = "=";
		public const string kStrOpAssign = "assign";
		public const string kStrOpInc = "inc";
		public const string kStrOpDec = "dec";
		public const string kStrOpEqual = "==";
		public const string kStrOpNotEqual = "!=";
		public const string kStrOpGT = ">";
		public const string kStrOpGTEqual = ">=";
		public const string kStrOpLT = "<";
		public const string kStrOpLTEqual = "<=";
		public const string kStrOpInRange = "in range";
		public const string kStrOpOutsideRange = "outside range";
		public const string kStrOpRawSet = "= [raw]";
		public const string kStrOpRawAssign = "assign [raw]";
		public const string kStrOpRawInc = "inc [raw]";
		public const string kStrOpRawDec = "dec [raw]";
		public const string kStrOpRawEqual = "== [raw]";
		public const string kStrOpRawNotEqual = "!= [raw]";
		public const string kStrOpRawGT = "> [raw]";
		public const string kStrOpRawGTEqual = ">= [raw]";
		public const string kStrOpRawLT = "< [raw]";
		public const string kStrOpRawLTEqual = "<= [raw]";
		public const string kStrOpRawInRange = "in range [raw]";
		public const string kStrOpRawOutsideRange = "outside range [raw]";
		public const string kStrOpChanged = "changed";
        public const string kStrOpAssignByteDump = "=";
		public const string kStrOpStart = "start";
		public const string kStrOpStartTimes = "start (times)";
		public const string kStrOpStop = "stop";
		public const string kStrOpStartCyclicMs = "cycle time (ms)";
		public const string kStrOpSetFile = "setfile";
		public const string kStrOpMs = "ms";
		public const string kStrOpS = "s";
		public const string kStrOpMin = "min";
		public const string kStrOpH = "h";
		public const string kStrOpTimeoutMs = "timeout (ms)";
		public const string kStrOpOn = "on";
		public const string kStrOpOff = "off";
		public const string kStrOpSetTable = "settable";

		public const string kStrOpId = "id";
		public const string kStrOpMap = "=";
		public const string kStrOpRawMap  = "= [raw]";
		
		public const string kStrOpReset = "reset";
		
		public const byte kCanMaxDlc = 15;
		public const byte kLinMaxDlc = 8;
		#endregion

		#region fields
		protected GeneratorEnv mEnv;
		protected uint mStepNumber;
		protected Step mStep;
		#endregion

		#region internal construction
		/// <summary>
		/// Constructs a new StepWorker instance.
		/// </summary>
		/// <param name="env">GeneratorEnv object to be registered for all CAPL parts.</param>
		/// <param name="stepNumber">Number of step to work on (starting with 0).</param>
		/// <param name="step">Step object to work on.</param>
		internal StepWorker(GeneratorEnv env, uint stepNumber, Step step)
		{
			mEnv = env;
			mStepNumber = stepNumber;
			mStep = step;
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets the current step number.
		/// </summary>
		internal uint StepNumber
        {
			get
            {
				return mStepNumber;
			}
		}

		/// <summary>
		/// Gets the current step object.
		/// </summary>
		internal Step Step
        {
			get
			{
				return mStep;
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Register global objects with the GeneratorEnv object.
		/// </summary>
		public virtual void RegisterGlobalObjects()
        {
		}

		/// <summary>
		/// Write variables that are independent of the step number.
		/// This is in the general section of the C File.
		/// </summary>
		public virtual void WriteSectionVariablesCommon()
        {
		}

		/// <summary>
		/// Write step individual variables into the variables section of the C File.
		/// </summary>
		public virtual void WriteSectionVariables()
        {
		}

		/// <summary>
		/// Write initialization statements into the CAPL main section.
		/// </summary>
		public virtual void WriteSectionMainInit()
        {
		}

		/// <summary>
		/// Write respective step instructions into the CAPL main section.
		/// </summary>
		public virtual void WriteSectionMainBody()
        {
		}

		/// <summary>
		/// Write end statements into the CAPL main section.
		/// </summary>
		public virtual void WriteSectionMainEnd()
        {
		}

		/// <summary>
		/// Modify nesting level, if required.
		/// </summary>
		/// <param name="nestingLevel">On startup, nestingLevel contains the value
		/// from the step before. On return, value of this parameter will be used
		/// for following steps.</param>
		public virtual void ModifyNestingLevel(ref long nestingLevel)
        {
		}
		#endregion

		#region protected members
		/// <summary>
		/// Write standard step comment.
		/// </summary>
		protected virtual void WriteStandardStepComment()
		{
			if (mEnv.CaplComments)
			{
				mEnv.WriteLine("");
				mEnv.WriteLine("  // Step: " + Step.Command);
			}
		}

		/// <summary>
		/// Write standard step begin sequence.
		/// </summary>
		protected virtual void WriteStandardStepBegin()
        {
			WriteStandardStepComment();
			WriteStandardPreStepControl();
		}

		/// <summary>
		/// Write standard step end sequence.
		/// </summary>
		protected virtual void WriteStandardStepEnd()
		{
            // WaitAfterCommand is a uint, so values above Int32.MaxValue are capped at
            // Int32.MaxValue before being written into the script; for example 3000000000 becomes
            // 2147483647.
            uint nWait = Step.WaitAfterCommand;
            if (nWait > Int32.MaxValue)
            {
                // We reduce it to Int32.MaxValue for CAPL does not accept greater values.
                nWait = Int32.MaxValue;
            }

            // A wait of zero emits no wait call at all, so the step ends straight after its
            // command.
            if (nWait > 0)
			{
                if (mEnv.Sequence.DebugMode)
                {
                    // In debug mode the wait goes through DoWaitDebug instead of DoWait; a result
                    // of 2 makes the generated step function return 2 at once, the same code the
                    // pre step control uses.
                    mEnv.WriteLine("  if(2==DoWaitDebug("
                        + nWait + "))");
                }
                else
                {
                    mEnv.WriteLine("  if(2==DoWait("
                        + nWait + "))");
                }
				mEnv.WriteLine("    return 2;");
			}
		}

		/// <summary>
		/// Write standard pre step control sequence.
		/// </summary>
		protected virtual void WriteStandardPreStepControl()
        {
			if (mEnv.Sequence.DebugMode)
            {
				// In debug mode every step calls SCtl with its own number first, and a result of 2
				// leaves the step function with 2 before the command runs.
				mEnv.WriteLine("  r=SCtl(" + StepNumber + ");");
				mEnv.WriteLine("  if(2==r)");
				mEnv.WriteLine("    return 2;");
			}
            else
            {
				// Just set Step number to allow debugging next time
				mEnv.WriteLine("  gStepNumber = " + StepNumber + ";");
			}		
		}

		/// <summary>
		/// Output the arguments given as ArgumentsString to Write Window and/or log file.
		/// 
		/// A "writeLineEx" statement is used to output the time to the write window, and a
		/// file-output is used to store the same time stamp information in the log file.
		/// </summary>
		/// <param name="writeArguments">Content for snprintf statement.</param>
		/// <param name="severity">Severity for variable output.</param>
		protected virtual void WriteLogTo(string writeArguments, WriteSeverity severity)
		{
			// Do nothing if there is no logging at all active.
			if (!mEnv.LogToWriteOrFile) return;

			// The formatted arguments go into gWB2 first, because gWB is then overwritten with the
			// time stamp prefix and gWB2 is appended to it.
			mEnv.WriteLine("  snprintf(gWB2, elcount(gWB2), " + writeArguments + ");");

            if (mEnv.LogToWrite)
            {
                // The write window and the file each rebuild gWB with their own time stamp format,
                // so the file branch can't reuse the buffer the write branch built.
                WriteTimeToWriteBufferForWrite();

                // Appending with elcount(gWB) as the limit keeps the text inside the gWB array.
                mEnv.WriteLine("  strncat(gWB, gWB2, elcount(gWB));");
                int severityInt = (int)severity;
                // The severity enum is written as its integer value, since writeLineEx takes a
                // number.
                mEnv.WriteLine("  writeLineEx(gWritePage, " + severityInt + ", gWB);");
            }

            if (mEnv.LogToFile)
            {
                WriteTimeToWriteBufferForLog();

                mEnv.WriteLine("  strncat(gWB, gWB2, elcount(gWB));");
                mEnv.WriteLine("  WriteBufferToFile();");
            }
		}

        /// <summary>
        /// Output the current time gWB (CurrentTimeToStringInS()) using the code generator.
        /// </summary>
        protected virtual void WriteTimeToWriteBufferForWrite()
        {            
            if (mEnv.Sequence.LogTimeStamp)
            {
                mEnv.WriteLine("  CurrentTimeToStringInS(gWB);");
                mEnv.WriteLine("  strncat(gWB, \": \", elcount(gWB));");
            }
            else
            {
                // Without time stamps gWB is set to an empty string, so the later strncat starts
                // at the front of the buffer instead of after old text.
                mEnv.WriteLine("  gWB[0] = 0;");
            }
        }

        /// <summary>
        /// Output the time stamp gWB (CurrentTimeToStringInSReplaceDecSep()) using the code generator.
        /// </summary>
        protected virtual void WriteTimeToWriteBufferForLog()
        {
            if (mEnv.Sequence.LogTimeStamp)
            {
                // For successful CSV-Import, replace the comma by another separator, e.g. ';'
                mEnv.WriteLine("  CurrentTimeToStringInSReplaceDecSep(gWB);");
                // The configured CSV column separator follows the time stamp, so in the log file
                // the time and the value land in separate columns.
                mEnv.WriteLine("  strncat(gWB, \"" + mEnv.Sequence.CSVColumnSeparator + "\", elcount(gWB));");
            }
            else
            {
                // Clearing gWB here has the same purpose as in the write window branch: the
                // appended text must start on an empty buffer.
                mEnv.WriteLine("  gWB[0] = 0;");
            }
        }


		/// <summary>
		/// Output the value of an environment variable using the code generator.
		/// The real CAPL output goes into the write window.
		/// </summary>
		/// <param name="symstr">String for the symbol.</param>
		/// <param name="valstr">String for the value.</param>
		protected virtual void AppendSymbolValueToWriteBufferForWrite(string symstr, string valstr, bool isDouble)
		{
			// Output prefix
			mEnv.WriteLine("  strncat(gWB, \"" + symstr + " = \", elcount(gWB));");

			// Output value
			if (isDouble)
			{
				// Double values go through DoubleToString; other values are cast to long and
				// printed with %d, so any fractional part is lost.
				mEnv.WriteLine("  DoubleToString(gWB2, " + valstr + ");");
			}
			else
			{
				// The cast to long matches the %d format in the generated snprintf.
				mEnv.WriteLine("  snprintf(gWB2, elcount(gWB2), \"%d\", (long)" + valstr + ");");
			}

			mEnv.WriteLine("  strncat(gWB, gWB2, elcount(gWB));");
		}

		/// <summary>
		/// Output the value of an environment variable using the code generator.
		/// The real CAPL output goes into the log file.
		/// </summary>
		/// <param name="symstr">String for the symbol.</param>
		/// <param name="valstr">String for the value.</param>
		protected virtual void AppendSymbolValueToWriteBufferForLog(string symstr, string valstr, bool isDouble)
		{
			// Output prefix
			mEnv.WriteLine("  strncat(gWB, \"" + symstr + mEnv.Sequence.CSVColumnSeparator + "\", elcount(gWB));");

			// Output value
			if (isDouble)
			{
				// The ReplaceDecSep variant is used for the file so the decimal separator doesn't
				// clash with the CSV column separator.
				mEnv.WriteLine("  DoubleToStringReplaceDecSep(gWB2, " + valstr + ");");
			}
			else
			{
				mEnv.WriteLine("  snprintf(gWB2, elcount(gWB2), \"%d\", (long)" + valstr + ");");
			}

			mEnv.WriteLine("  strncat(gWB, gWB2, elcount(gWB));");
		}

		/// <summary>
		/// Output the value of an environment variable using the code generator.
		/// The real CAPL output can be directed into the write window or the log file.
		/// </summary>
		/// <param name="symstr">String for the symbol.</param>
		/// <param name="valstr">String for the value.</param>
		protected virtual void WriteSymbolValue(string symstr, string valstr, bool isDouble)
        {
            // The write window and the log file are handled independently; with both active the
            // value is formatted and output twice, once for each target.
            if (mEnv.LogToWrite)
            {
                WriteTimeToWriteBufferForWrite();

                AppendSymbolValueToWriteBufferForWrite(symstr, valstr, isDouble);

                mEnv.WriteLine("  WriteBufferToWrite();");
            }

            if (mEnv.LogToFile)
            {
                WriteTimeToWriteBufferForLog();

                AppendSymbolValueToWriteBufferForLog(symstr, valstr, isDouble);

                mEnv.WriteLine("  WriteBufferToFile();");
            }
        }

		/// <summary>
		/// Provide a Syntax Type of Step as relevant qualifier string for CAPL.
		/// (Signals get $, envvar and sysvar get @)
		/// </summary>
		/// <param name="t">Type of object for the Repl-Syntax</param>
		/// <returns>Repl-Syntax Type as qualifier string for CAPL</returns>
		protected virtual string SyntaxTypeCAPLQualifier(SyntaxType t)
		{
			// Signals get "$" and environment and system variables get "@"; any other type gets no
			// prefix.
			switch (t)
			{
				case SyntaxType.CANSignalInteger:
				case SyntaxType.CANSignalFloat:
				case SyntaxType.LINSignalInteger:
				case SyntaxType.LINSignalFloat:
				case SyntaxType.GMLANSignalInteger:
				case SyntaxType.GMLANSignalFloat:
				case SyntaxType.A429SignalInteger:
				case SyntaxType.A429SignalFloat:
					return "$";

				case SyntaxType.EnvVarInteger:
				case SyntaxType.EnvVarFloat:
				case SyntaxType.SysVarFloat:
				case SyntaxType.SysVarFloatMember:
				case SyntaxType.SysVarInteger:
				case SyntaxType.SysVarIntegerMember:
				case SyntaxType.SysVarInt64:
				case SyntaxType.SysVarInt64Member:
				case SyntaxType.SysVarUInt:
				case SyntaxType.SysVarUIntMember:
				case SyntaxType.SysVarUInt64:
				case SyntaxType.SysVarUInt64Member:
					return "@";

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Separates a string of the kind "123.456;789.01" in its numeral values.
		/// The semicolon is used as separator.
		/// </summary>
		/// <param name="varString">The string to separate.</param>
		/// <param name="val1">The part before the semicolon.</param>
		/// <param name="val2">The part after the semicolon.</param>
		/// <returns>True if the separation was succesful, False if not.</returns>
		protected virtual bool ParseRange(string varString, out double val1, out double val2)
		{
			val1 = 0;
			val2 = 0;

			// Check if string contains separation char at all
			if (varString.IndexOf(';') < 1) return false;

			string[] ranges = varString.Split(';');

		    // More than one semicolon, as in "1;2;3", gives more than two parts and is not
		    // accepted.
		    if (ranges.Length != 2)
			{
				return false;
			}

			// Try to parse the numerals (doubles) from the two strings
			return (double.TryParse(ranges[0], out val1) && double.TryParse(ranges[1], out val2));
		}

		/// <summary>
		/// Extracts the object variable namespace, the object variable string
        /// and the bus channel number for the object from a given variable string.
		/// </summary>
		/// <param name="syntaxType">Syntax type from string.</param>
		/// <param name="varString">String with variable name.</param>
		/// <param name="configuredEvent">Object detail (bus message etc.) containing the
        /// information via the SelectedMessageContainer class etc.</param>
		/// <param name="varNamespace">Returned variable namespace.</param>
		/// <param name="varName">Returned variable string.</param>
		/// <param name="varChannel">Returned bus channel number.</param>
		protected virtual void GetVariableProperties(SyntaxType syntaxType, string varString, 
            IConfiguredEvent configuredEvent, ref string varNamespace, ref string varName, 
            ref uint varChannel)
		{
            // A null configured event gives a null symbol item, and every signal or environment
            // variable case then throws a GeneratorException.
            SymbolSelectionItem sc = configuredEvent != null ? configuredEvent.GetSymbolicData() : null;

			// The channel is reset to 0 first, so types without a bus channel always return 0.
			varChannel = 0;

			switch (syntaxType)
			{
				case SyntaxType.CANSignalInteger:
				case SyntaxType.CANSignalFloat:
				case SyntaxType.LINSignalInteger:
				case SyntaxType.LINSignalFloat:
				case SyntaxType.A429SignalInteger:
				case SyntaxType.A429SignalFloat:
					// Split namespace and variable string
					if ((sc != null) && (sc.ItemType == SymbolItemType.CANLINA429SignalExtended))
					{
						string netName = sc.NetworkName;
						var ac = this.mEnv.Component.GetApplicationChannel(netName);
						string appChanQualifier = this.MakeApplicationChannelQualifier(ac);
						varChannel = ac.ChannelNumber;

						// The namespace has the form "<application channel>::<message>", for
						// example "CAN1::EngineData", and the signal name is returned on its own.
						varNamespace = appChanQualifier + "::" + sc.MessageName;
						varName = sc.SignalName;
					}
					else
					{
						throw new GeneratorException(
							"Signal not available");
					}
					break;

				case SyntaxType.GMLANSignalInteger:
				case SyntaxType.GMLANSignalFloat:
					// Split namespace and variable string
					if ((sc != null) && (sc.ItemType == SymbolItemType.CANLINA429SignalExtended))
					{
						string netName = sc.NetworkName;
						var ac = this.mEnv.Component.GetApplicationChannel(netName);
						string appChanQualifier = this.MakeApplicationChannelQualifier(ac);
						varChannel = ac.ChannelNumber;

						// GMLAN adds the node name between the channel and the message, but only
						// when UseIL is set and the node name is not empty; otherwise the result
						// is "<channel>::<message>".
						varNamespace = appChanQualifier + "::";

						if (mEnv.UseIL)
						{
							if (sc.NodeName.Length > 0)
							{
								varNamespace = varNamespace + sc.NodeName;
								varNamespace = varNamespace + "::";
							}

							varNamespace = varNamespace + sc.MessageName;
						}
						else
						{
							varNamespace = varNamespace + sc.MessageName;
						}

						varName = sc.SignalName;
					}
					else
					{
						throw new GeneratorException(
							"GMLAN Signal not available");
					}
					break;


				case SyntaxType.EnvVarInteger:
				case SyntaxType.EnvVarFloat:
					if ((sc != null) && (sc.ItemType == SymbolItemType.EnvVarExtended))
					{
						varNamespace = sc.DatabaseName;
						varName = sc.EnvVarName;
					}
					else
					{
						throw new GeneratorException(
							"Environment Variable not available");
					}
					break;

				case SyntaxType.SysVarFloat:
				case SyntaxType.SysVarInteger:
				case SyntaxType.SysVarInt64:
				case SyntaxType.SysVarUInt:
				case SyntaxType.SysVarUInt64:
					// Split namespace and variable string
					IConfiguredSysVar sv = configuredEvent as IConfiguredSysVar;
					if (sv != null)
					{
						varNamespace = sv.Namespace;
						varName = sv.SysVarName;
					}
					else
					{
						throw new GeneratorException(
							"System Variable not available");
					}
					break;

				case SyntaxType.SysVarFloatMember:
				case SyntaxType.SysVarIntegerMember:
				case SyntaxType.SysVarInt64Member:
				case SyntaxType.SysVarUIntMember:
				case SyntaxType.SysVarUInt64Member:
					// Split namespace and variable string
					IConfiguredSysVarMember svm = configuredEvent
                        as IConfiguredSysVarMember;
					if (svm != null)
					{
						varNamespace = svm.Namespace;
						varName = svm.SysVarName;
                        // A member name starting with "[" is an array index and is appended
                        // directly, as in "Var[2]"; any other member gets a dot, as in
                        // "Var.Field".
                        if (svm.MemberName.StartsWith("["))
                        {
                            varName = varName + svm.MemberName;
                        }
                        else
                        {
                            varName = varName + "." + svm.MemberName;
                        }
                    }
					else
					{
						throw new GeneratorException(
							"System Variable Member not available");
					}
					break;

				// Plain constants and ranges have no namespace; varString is passed on unchanged
				// as the name and varNamespace is left as it was.
				case SyntaxType.Integer:
				case SyntaxType.UInt:
				case SyntaxType.Float:
                    varName = varString;
					break;

				case SyntaxType.IntegerRange:
				case SyntaxType.UIntRange:
				case SyntaxType.FloatRange:
                    varName = varString;
					break;

				// Any syntax type not listed here throws, so new types have to be added to this
				// switch.
				default:
					throw new GeneratorException(
						"Undefined variable type");
			}
		}

		/// <summary>
		/// Build variable object name for access in generated code.
		/// </summary>
		/// <param name="vt">Object type.</param>
		/// <param name="namespaceStr">Namespace of object (if applicable).</param>
		/// <param name="name">Variable or object name.</param>
		/// <param name="readAccess">Flag for read access (as opposed to write access).</param>
		/// <returns>String for object variable name within generated code.</returns>
		protected virtual string BuildVariableObjectString(SyntaxType vt, 
            string namespaceStr, string name, bool readAccess, IConfiguredEvent ce)
		{
			string result = string.Empty;

			switch (vt)
			{
				case SyntaxType.CANSignalInteger:
				case SyntaxType.CANSignalFloat:
				case SyntaxType.LINSignalInteger:
				case SyntaxType.LINSignalFloat:
				case SyntaxType.GMLANSignalInteger:
				case SyntaxType.GMLANSignalFloat:
				case SyntaxType.A429SignalInteger:
				case SyntaxType.A429SignalFloat:

					// Reads, and all access when UseIL is set, use the "$channel::message::signal"
					// form. Writes without UseIL go to the member of a global message variable,
					// which must have been registered through
					// DoRegisterMessageHandlerForSignalIfRequired.
					if (mEnv.UseIL || readAccess)
					{
						result += "$";
						result += namespaceStr + "::" + name;
					}
					else
					{
                        int sourceId;
                        // GMLAN messages with a known source id get a separate global message
                        // variable for each source id, for example "gMsg_CAN1_Msg_5".
                        if ((vt == SyntaxType.GMLANSignalInteger ||
                            vt == SyntaxType.GMLANSignalFloat) &&
                            Utils.GetGMLANSourceId(ce, out sourceId))
                        {
					        result += MakeGlobalGmlanMsgVarName(namespaceStr, sourceId);
                        }
                        else
                        {
					        result += MakeGlobalMsgVarName(namespaceStr);
                        }

						result += ".";
						result += name;
					}

					// The phys suffix takes precedence over raw. A write without UseIL and without
					// a phys operator gets no suffix and uses the plain message member.
					if (IsPhysOperator(Step))
					{
						result += ".phys";
					}
					else if (mEnv.UseIL || readAccess)
					{
						result += ".raw";
					}
					break;

				case SyntaxType.EnvVarInteger:
				case SyntaxType.EnvVarFloat:
					result += SyntaxTypeCAPLQualifier(vt);
					result += name;
					break;

				case SyntaxType.SysVarFloat:
				case SyntaxType.SysVarInteger:
				case SyntaxType.SysVarInt64:
				case SyntaxType.SysVarUInt:
				case SyntaxType.SysVarUInt64:
					result += SyntaxTypeCAPLQualifier(vt);
					// An empty namespace gives "@sysvar::Name" instead of "@sysvar::NS::Name";
					// BuildHandlerName builds the same form for handlers.
					if (namespaceStr.Length == 0)
						result += "sysvar";
					else
						result += "sysvar::" + namespaceStr;
					result += "::";
					result += name;
					break;

				case SyntaxType.SysVarFloatMember:
				case SyntaxType.SysVarIntegerMember:
				case SyntaxType.SysVarInt64Member:
				case SyntaxType.SysVarUIntMember:
				case SyntaxType.SysVarUInt64Member:
					result += SyntaxTypeCAPLQualifier(vt);
					if (namespaceStr.Length == 0)
						result += "sysvarMember";
					else
						result += "sysvarMember::" + namespaceStr;
					result += "::";
					result += name;

					// member sysvars of integer types support phys values:
					switch (vt)
					{
						case SyntaxType.SysVarIntegerMember:
						case SyntaxType.SysVarUIntMember:
						case SyntaxType.SysVarInt64Member:
						case SyntaxType.SysVarUInt64Member:
							if (IsPhysOperator(Step))
							{
                                result += ".phys";
							}
							break;
					}
					break;

				case SyntaxType.Integer:
                    // The literal is taken from the operand value table when it has an entry for
                    // the name; the LL check below still looks at the name itself.
                    result += Utils.GetValueTableNumericValue(Step.OperandValueTable, name);
					long l;
					if (long.TryParse(name, out l))
					{
						// Values outside the 32 bit range get an LL suffix, for example 3000000000
						// becomes "3000000000LL". A name that doesn't parse, such as a value table
						// entry, gets no suffix.
						if ((l < int.MinValue) || (l > int.MaxValue))
							result += "LL";
					}
					break;

				case SyntaxType.UInt:
                    result += Utils.GetValueTableNumericValue(Step.OperandValueTable, name);
					ulong ul;
					if (ulong.TryParse(name, out ul))
					{
						// Unsigned values above uint.MaxValue, for example 4294967296, get LL.
						if (ul > uint.MaxValue)
							result += "LL";
					}
					break;

				case SyntaxType.Float:
					result += name;
					break;
			}

			return result;
		}

        /// <summary>
        /// Build pretty variable object string for log file.
        /// </summary>
        /// <param name="objectDetail">Configured Event that stores the
        /// object detail configuration.</param>
        /// <param name="nd">DisplayType of name.</param>
        /// <returns>String for object variable name within generated code.</returns>
        protected virtual string BuildVariableObjectStringPretty(IConfiguredEvent objectDetail, 
            IConfiguredValueObject.NameDisplay nd)
        {
            IConfiguredValueObject configuredValueObject = objectDetail
                as IConfiguredValueObject;
            // An event that isn't a configured value object gives an empty display name instead of
            // an error.
            return configuredValueObject != null ?
                configuredValueObject.GetNameForDisplay(nd) : String.Empty;
        }

		/// <summary>
		/// Register a message handler for a step that uses messages or signals.
		/// </summary>
		/// <param name="st">Syntax type of the object to put a handler on.</param>
		/// <param name="namespaceStr">Namespace of message or object.</param>
		protected virtual bool DoRegisterMessageHandlerForSignalIfRequired(
            SyntaxType st, string namespaceStr, uint channelNumber,
            IConfiguredEvent ce)
        {
			// An empty namespace registers nothing and returns false.
			if (namespaceStr.Length == 0) return false;

            int sourceId;
            switch (st)
            {
				case SyntaxType.CANSignalInteger:
				case SyntaxType.CANSignalFloat:
					if (!mEnv.UseIL)
					{
						mEnv.RegisterCanMessage(namespaceStr, channelNumber,
							new StepWorkerInfo(this, null));
					}
					break;

				case SyntaxType.LINSignalInteger:
				case SyntaxType.LINSignalFloat:
					if (!mEnv.UseIL)
					{
						mEnv.RegisterLinMessage(namespaceStr, channelNumber,
							new StepWorkerInfo(this, null));
					}
					// LIN returns false even after the message has been registered, unlike CAN and
					// A429, which return true.
					return false;

				case SyntaxType.A429SignalInteger:
				case SyntaxType.A429SignalFloat:
					// A429 messages are registered regardless of UseIL.
					mEnv.RegisterA429Message(namespaceStr, channelNumber,
						new StepWorkerInfo(this, null));
					break;

				case SyntaxType.GMLANSignalInteger:
				case SyntaxType.GMLANSignalFloat:
					if (!mEnv.UseIL)
					{
                        // The return value of GetGMLANSourceId is not checked here; sourceId is
                        // passed on whatever the lookup gave.
                        Utils.GetGMLANSourceId(ce, out sourceId);
						mEnv.RegisterGmlanMessage(namespaceStr, sourceId, channelNumber,
							new StepWorkerInfo(this, null));
					}
					else
					{
						return false;
					}
					break;

				default:
					return false;
			}

			return true;
		}
		#endregion

        #region internal
		internal static string MakeGlobalMsgVarName(string fullMsgName)
		{
			// "::" and "." both become "_", so "CAN1::Msg" gives "gMsg_CAN1_Msg". Different names
			// that map to the same text share one variable.
			string result = fullMsgName.Replace("::", "_");
			result = result.Replace('.', '_');

			result = "gMsg_" + result;

			return result;
		}

        internal static string MakeGlobalGmlanMsgVarName(string fullMsgName, int sourceId)
        {
            string result = fullMsgName.Replace("::", "_");
            result = result.Replace('.', '_');

            result = "gMsg_" + result + "_" + sourceId;
			return result;
		}

		internal static string MakeGlobalMsgTimerVarName(string fullName)
		{
			string result = fullName.Replace("::", "_");
			result = result.Replace('.', '_');

			result = "tMsg_" + result;
			return result;
		}

		internal static string MakeGlobalMsgOwnerStepVarName(string fullName)
		{
			// Both owner step names are built on the timer name, so they contain "tMsg_" after
			// their own prefix, for example "gMsgOwnerStep_tMsg_CAN1_Msg".
			return "gMsgOwnerStep_" + StepWorker.MakeGlobalMsgTimerVarName(fullName);
		}

		internal static string MakeGlobalMsgTimerOwnerStepVarName(string fullName)
		{
			return "gMsgTimerOwnerStep_" + StepWorker.MakeGlobalMsgTimerVarName(fullName);
		}

		internal static string MakeGlobalSigVarName(string fullSigName)
		{
			// Unlike the message names, only "::" is replaced here; dots stay in the signal name.
			string result = fullSigName.Replace("::", "_");

			result = "gSig_" + result;
			return result;
		}

		internal static string MakeGlobalSigTimerVarName(string fullName)
		{
			string result = fullName.Replace("::", "_");

			result = "tSig_" + result;
			return result;
		}

		internal static string MakeGlobalSigTimerOwnerStepVarName(string fullName)
		{
			return "gOwnerStep_" + StepWorker.MakeGlobalSigTimerVarName(fullName);
		}

		internal static string MakeSetObjectFunctionName(string objectNamespace, 
            string objectVariableName)
		{
			return MakeCIdentifier("SetObject_" +
                objectNamespace + "_" + objectVariableName);
		}

		internal static string MakeGlobalStepDependendFunctionName(uint stepNumber)
		{
			return MakeCIdentifier("StepFunction_" + stepNumber);
		}

		/// <summary>
		/// "::", ".", "[" and "]" all become "_", so "A::B[1].c" gives "A_B_1__c".
		/// </summary>
		internal static string MakeCIdentifier(string strIn)
        {
			string result = strIn.Replace("::", "_");
			result = result.Replace(".", "_");

			result = result.Replace("[", "_");
			result = result.Replace("]", "_");
			return result;
		}

		internal string MakeApplicationChannelQualifier(string networkName)
        {
            return MakeApplicationChannelQualifier(mEnv.Component
                .GetApplicationChannel(networkName));
        }

		internal string MakeApplicationChannelQualifier(ApplicationChannel applicationChannel)
        {
            // The qualifier is the bus type followed by the channel number, formatted with the
            // invariant culture so it is always plain digits, for example "CAN" and 1 give "CAN1".
            string result = applicationChannel.BusType +
                applicationChannel.ChannelNumber.ToString(
                System.Globalization.CultureInfo.InvariantCulture);
			return result;
		}

		static internal string BuildHandlerName(SyntaxType objectType, string objectNamespace,
			string objectVariableName)
		{
			string handlerName = "on ";

			// should be in sync with BuildVariableObjectString
			switch (objectType)
			{
				case SyntaxType.SysVarFloat:
				case SyntaxType.SysVarInteger:
				case SyntaxType.SysVarInt64:
				case SyntaxType.SysVarUInt:
				case SyntaxType.SysVarUInt64:
					handlerName += "sysvar ";
					if (objectNamespace.Length == 0)
						handlerName += "sysvar";
					else
						handlerName += "sysvar::" + objectNamespace;
					handlerName += "::";
					handlerName += objectVariableName;
					break;

				case SyntaxType.SysVarFloatMember:
				case SyntaxType.SysVarIntegerMember:
				case SyntaxType.SysVarInt64Member:
				case SyntaxType.SysVarUIntMember:
				case SyntaxType.SysVarUInt64Member:
					handlerName += "sysvarMember ";
					if (objectNamespace.Length == 0)
						handlerName += "sysvarMember";
					else
						handlerName += "sysvarMember::" + objectNamespace;
					handlerName += "::";
					handlerName += objectVariableName;
					break;

				case SyntaxType.EnvVarInteger:
				case SyntaxType.EnvVarFloat:
					handlerName += "envVar ";
					handlerName += objectVariableName;
					break;

				default:
					throw new GeneratorException(
						"Operand variable type not supported");
			}

			return handlerName;
		}

		static internal bool IsPhysOperator(Step step)
		{
            // An empty operator counts as phys.
            if (step.Operator.Length == 0)
            {
                // If the operator is empty, it's phys...
                return true;
            }

			switch (step.Operator)
			{
				case kStrOpSet:
				case kStrOpAssign:
				case kStrOpInc:
				case kStrOpDec:
				case kStrOpEqual:
				case kStrOpNotEqual:
				case kStrOpGT:
				case kStrOpGTEqual:
				case kStrOpLT:
				case kStrOpLTEqual:
				case kStrOpInRange:
				case kStrOpOutsideRange:
                    // return true, if operand is no value table value.
                    return !step.OperandIsValueTableValue;
			}

			// Operators not listed here, including every "[raw]" variant and start, stop and
			// changed, are never phys.
			return false;
		}

		static internal bool IsSignal(SyntaxType st)
        {
			switch (st)
            {
				case SyntaxType.CANSignalInteger:
				case SyntaxType.CANSignalFloat:
				case SyntaxType.LINSignalInteger:
				case SyntaxType.LINSignalFloat:
				case SyntaxType.GMLANSignalInteger:
				case SyntaxType.GMLANSignalFloat:
				case SyntaxType.A429SignalInteger:
				case SyntaxType.A429SignalFloat:
					return true;

				default:
					return false;
			}
		}
		#endregion

		#region protected
		/// <summary>
		/// Check if object value is a double value
		/// </summary>
		protected bool IsDoubleObjectValue(Step step)
		{
			if (step == null || step.ObjectDetail == null)
			{
				return false;
			}

			// Float syntax types are always double; of the other types, only signals are looked at
			// further.
			if (IsDouble(step.ObjectType))
			{
				return true;
			}
			else if (!IsSignal(step.ObjectType))
			{
				return false;
			}

			// A raw operator always works on integers, even for signals whose value object is a
			// double.
			if (step.Operator.Contains("[raw]"))
			{
				return false;
			}

			var assignedSignal = step.ObjectDetail as IConfiguredDBSignal;
			if (assignedSignal == null)
			{
				return false;
			}

			var valObj = assignedSignal.GetValueObject();
			if (valObj == null)
			{
				return false;
			}

			// For an integer typed signal the database value object decides; a missing signal or
			// value object counts as not double.
			return valObj.ValueType == typeof(double);
		}
		#endregion

        #region private

		private bool IsDouble(SyntaxType st)
        {
			switch (st)
            {
				case SyntaxType.EnvVarFloat:
				case SyntaxType.SysVarFloat:
				case SyntaxType.SysVarFloatMember:
				case SyntaxType.CANSignalFloat:
				case SyntaxType.LINSignalFloat:
				case SyntaxType.GMLANSignalFloat:
				case SyntaxType.A429SignalFloat:
					return true;

				default:
					return false;
			}
		}
        #endregion

    }
}

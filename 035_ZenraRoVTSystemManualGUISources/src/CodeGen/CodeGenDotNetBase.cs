/*
 * Turns a recorded stack of manual GUI commands into .NET source text, leaving the exact syntax of
 * each emitted statement to a subclass through abstract formatting hooks. Transform is the entry
 * point: it can first emit an initialization block from CreateInitPart, which declares the VTS
 * object and each distinct channel or module named by the commands, and then converts every
 * command in recording order. Function commands become property assignments or method calls, and
 * some functions are emitted only as commented templates with placeholders. System variable
 * commands become sysvar assignments, with value conversions for a few named variables. App
 * settings control whether initialization, blank lines and comments are written.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen
{
	using System;
	using System.Collections.Generic;
	using Interfaces;

	/// <summary>
	/// Subclasses supply the language-specific text for each kind of statement; this base decides
	/// which statement to emit and with which names and values.
	/// </summary>
	internal abstract class CodeGenDotNetBase
	{
		#region private Fields

		/// <summary>
		/// Supplies the CreateInitialization, BlankLineAfterCodeBlocks and Comments flags read
		/// during generation.
		/// </summary>
		private readonly IAppSettingsProvider mAppSettings;

		/// <summary>
		/// Keys are the function names emitted as property assignments instead of method calls;
		/// TransformFunctionCommand tests key membership to choose property syntax.
		/// </summary>
		private readonly Dictionary<string, string> mFunctionsThatAreProperties;

		/// <summary>
		/// Maps each module type to the interface name used in its declaration;
		/// GenerateModuleDeclaration indexes it directly, so a module type missing here throws
		/// KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<ModuleType, string> mModuleNameTable;

		/// <summary>
		/// Resolves object names to channel or module info while the initialization block is built.
		/// </summary>
		private readonly IDatabase mVtsDatabase;

		#endregion

		#region protected Properties

		/// <summary>
		/// Statement terminator of the target language, appended to the call text inside the
		/// commented templates that TransformFunctionCommand emits.
		/// </summary>
		protected abstract string LineEnd { get; }

		#endregion

		#region constructors and destructor

		protected CodeGenDotNetBase(IAppSettingsProvider appSettings, IDatabase db)
		{
			this.mAppSettings = appSettings;
			this.mVtsDatabase = db;

			this.mModuleNameTable = new Dictionary<ModuleType, string>
			                        {
				                        { ModuleType.VT1004, "IVT1004" },
				                        { ModuleType.VT2004, "IVT2004" },
				                        { ModuleType.VT2516, "IVT2516" },
				                        { ModuleType.VT2816, "IVT2816" },
				                        { ModuleType.VT2820, "IVT2820" },
				                        { ModuleType.VT2848, "IVT2848" },
				                        { ModuleType.VT6104, "IVT6104" },
				                        { ModuleType.VT6204, "IVT6204" },
				                        { ModuleType.VT7001, "IVT7001" },
				                        { ModuleType.VT2710, "IVT2710" },
				                        { ModuleType.VT2832, "IVT2832" },
				                        { ModuleType.VT6306, "IVT6306" }
			                        };

			this.mFunctionsThatAreProperties = new Dictionary<string, string>
			                                   {
				                                   { "SetPWMResistanceHigh", "" },
				                                   { "SetPWMResistanceLow", "" },
				                                   { "SetPWMVoltageHigh", "" },
				                                   { "SetPWMVoltageLow", "" },
				                                   { "SetPWMRepeats", "" },
				                                   { "SetMeasurementMode", "(MeasurementMode)" },
				                                   { "SetImpedanceMode", "(ImpedanceMode)" },
				                                   { "SetInterconnectionMode", "(InterconnectionMode)" },
				                                   { "SetLoadMode", "(LoadMode)" },
				                                   { "SetMinCurrentMeasurementRange", "(CurrentMeasurementRange)" },
				                                   { "SetPWMMeasurementDuration", "" },
				                                   { "SetPWMThreshold", "" },
				                                   { "SetLoadControlTimeout", "" },
				                                   { "SetThreshold1To8", "" },
				                                   { "SetThreshold9To16", "" },
				                                   { "SetOutputMode", "(VT2848OutputMode)" },
				                                   { "SetOutputRange", "(OutputRange)" },
			                                   };
		}

		#endregion

		#region protected methods

		protected abstract string CreateLanguageDependentChannelInit(string channelName, string channelType);

		protected abstract string CreateLanguageDependentComment(string comment);

		protected abstract string CreateLanguageDependentMethodCall(string methodName, string callerName, string args, bool withComment);

		protected abstract string CreateLanguageDependentModuleInit(string moduleName, string moduleType);

		protected abstract string CreateLanguageDependentPropertySet(string propertyName, string callerName, string value, bool withComment);

		protected abstract string CreateLanguageDependentSysvarSet(string sysvarName, string callerName, string value, bool withComment);

		protected abstract string CreateLanguageDependentUserValueSysvarSet(string sysvarName, string callerName, string typeName, string value, bool withComment);

		protected abstract string CreateLanguageDependentVtsInit(bool withComment);

		#endregion

		#region private methods

		/// <summary>
		/// Formats one argument or sysvar value as a literal of the target language; it also
		/// receives the enum values converted in TransformSysvarCommand.
		/// </summary>
		protected abstract string ArgumentToString(object arg);

		/// <summary>
		/// Joins the formatted arguments with a comma and space, so arguments formatting to 1 and 2
		/// give "1, 2", or " 1, 2 " with padding. A null or empty list gives an empty string, and
		/// padding is added only when there is at least one argument.
		/// </summary>
		private string CreateArgumentList(IList<object> args = null, bool allowLeadingAndTrailingSpaces = false)
		{
			var tmp = "";
			if(args != null)
			{
				for(var i = 0; i < args.Count; i++)
				{
					tmp += this.ArgumentToString(args[i]);
					if(i < args.Count - 1)
					{
						tmp += ", ";
					}
				}
			}

			if(args != null && args.Count > 0)
			{
				if(allowLeadingAndTrailingSpaces)
				{
					tmp = " " + tmp + " ";
				}
			}

			return tmp;
		}

		/// <summary>
		/// True when the calling channel is the VT7001 output or any of its three supplies, or when
		/// the calling module is a VT7001 whatever the channel.
		/// </summary>
		private static bool IsVT7001ChannelOrSupply(MGUICommandSysvar command)
		{
			if(command.CallingChannelType == ChannelType.VT7001Output)
			{
				return true;
			}

			if(command.CallingChannelType == ChannelType.VT7001Sup1)
			{
				return true;
			}

			if(command.CallingChannelType == ChannelType.VT7001Sup2)
			{
				return true;
			}

			if(command.CallingChannelType == ChannelType.VT7001SupInt)
			{
				return true;
			}

			if(command.CallingModuleType == ModuleType.VT7001)
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// Reads the input stack without popping it.
		/// </summary>
		public string Transform(Stack<MGUICommand> commands)
		{
			// Enumerating a stack yields the newest entry first, so pushing every entry into a
			// second stack reverses it. Commands pushed A, B, C are enumerated from tmp as A, B,
			// C, so they are emitted in recording order.
			var tmp = new Stack<MGUICommand>();
			foreach(var cmd in commands)
			{
				tmp.Push(cmd);
			}

			var outCode = "";

			// The initialization block is written only for a non-empty stack, and it scans the
			// original stack, so declarations appear in first-seen order from the newest command
			// backwards.
			if((commands.Count > 0) && this.mAppSettings.CreateInitialization)
			{
				outCode += this.CreateInitPart(commands);
				if(this.mAppSettings.BlankLineAfterCodeBlocks)
				{
					outCode += Environment.NewLine;
				}
			}

			foreach(var cmd in tmp)
			{
				// Anything that is not a sysvar command is cast with as and passed to the function
				// path.
				if(cmd is MGUICommandSysvar)
				{
					outCode += this.TransformSysvarCommand(cmd as MGUICommandSysvar);
				}
				else
				{
					outCode += this.TransformFunctionCommand(cmd as MGUICommandFunction);
				}

				// With the setting on, each converted command is followed by its own empty line.
				if(this.mAppSettings.BlankLineAfterCodeBlocks)
				{
					outCode += Environment.NewLine;
				}
			}

			return outCode;
		}

		
		private string TransformFunctionCommand(MGUICommandFunction command)
		{
			var isProperty = false;
			char[] delimiterChars = { ':' };
			// Target is split on colons with empty parts dropped, and the second part is taken as
			// the object instance, so it needs at least two parts; the init block uses the last
			// part instead.
			var objectInstanceName = command.Target.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries)[1];
			var fctName = command.FunctionName;
			// Replace strips every occurrence of Set, so SetPWMRepeats becomes PWMRepeats; this
			// stripped name is used only for property assignments.
			fctName = fctName.Replace("Set", "");
			var paramList = this.CreateArgumentList(command.Parameters);

			// Membership in the table sets the default; the special cases below may override it or
			// return a commented template early.
			if(this.mFunctionsThatAreProperties.ContainsKey(command.FunctionName))
			{
				isProperty = true;
			}

			//Special cases
			if(command.FunctionName == "SetCurveType")
			{
				// The curve type is a settable property only on these channel types. Elsewhere it
				// belongs as the second argument of SetStimulationMode, so a commented template
				// with a placeholder is emitted instead of code.
				if((command.CallingChannelType == ChannelType.VT2848Channel)
				   || (command.CallingChannelType == ChannelType.VT2816Channel)
				   || (command.CallingChannelType == ChannelType.VT2832Channel))
				{
					isProperty = true;
				}
				else
				{
					var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
					outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetStimulationMode( stimulationMode, {1} )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
					return outCode;
				}
			}
			else if(command.FunctionName == "SetStimulationMode")
			{
				// Stimulation mode is always emitted as a commented template, with the curve type
				// left as a placeholder.
				var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
				outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetStimulationMode( {1}, curveType )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
				return outCode;
			}
			else if(command.FunctionName == "SetWFPause")
			{
				// On VT2848 and VT2816 channels the pause is a property; otherwise it is the
				// second argument of SetWFParams in a commented template.
				if((command.CallingChannelType == ChannelType.VT2848Channel) || (command.CallingChannelType == ChannelType.VT2816Channel))
				{
					isProperty = true;
				}
				else
				{
					var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
					outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetWFParams( timeIncrement, {1}, numOfRepeats )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
					return outCode;
				}
			}
			else if(command.FunctionName == "SetWFTimeIncrement")
			{
				if((command.CallingChannelType == ChannelType.VT2848Channel) || (command.CallingChannelType == ChannelType.VT2816Channel))
				{
					isProperty = true;
				}
				else
				{
					var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
					outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetWFParams( {1}, pause, numOfRepeats )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
					return outCode;
				}
			}
			else if(command.FunctionName == "SetWFStartPoint")
			{
				// Start point, and start delay below, always produce a commented SetWFParams
				// template rather than a call.
				var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
				outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetWFParams( timeIncrement, pause, numOfRepeats, startDelay, {1} )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
				return outCode;
			}
			else if(command.FunctionName == "SetWFStartDelay")
			{
				var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
				outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetWFParams( timeIncrement, pause, numOfRepeats, {1}, startPoint )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
				return outCode;
			}
			else if(command.FunctionName == "SetRefVoltageFactor")
			{
				// Both factor setters below fill the second argument of a mode method, leaving the
				// mode as a placeholder in a commented template.
				var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
				outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetRefVoltageMode( mode, {1} )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
				return outCode;
			}
			else if(command.FunctionName == "SetMaxCurrentFactor")
			{
				var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
				outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetMaxCurrentMode( mode, {1} )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
				return outCode;
			}
			else if(command.FunctionName == "SetPWMRepeats")
			{
				// SetPWMRepeats is in the property table, so it stays a property except on these
				// channel types, where the repeats are the third SetWFParams argument.
				if((command.CallingChannelType == ChannelType.VT2816Channel) || (command.CallingChannelType == ChannelType.VT7001SupInt) ||
				   (command.CallingChannelType == ChannelType.VT7001Sup1) || (command.CallingChannelType == ChannelType.VT7001Sup2))
				{
					var outCode = this.CreateLanguageDependentComment("Todo: Add the missing parameters to the method call");
					outCode += this.CreateLanguageDependentComment(String.Format("{0}.SetWFParams( timeIncrement, pause, {1} )", objectInstanceName, this.CreateArgumentList(command.Parameters)) + this.LineEnd);
					return outCode;
				}
			}
			else if(command.FunctionName == "SetOutputSource")
			{
				isProperty = true;
				// The first parameter selects a bank of four outputs: index 2 gives 2*4+1 = 9 and
				// an end of 12, naming the property OutputSource9To12, and only the second
				// parameter is passed as its value.
				var bankNr = ((int)command.Parameters[0] * 4) + 1;
				var bankEndNr = bankNr + 3;
				fctName = "OutputSource" + bankNr + "To" + bankEndNr;
				paramList = this.CreateArgumentList(new[] { command.Parameters[1] });
			}
			else if(command.FunctionName == "SetThreshold")
			{
				isProperty = true;
				// Banks of eight: index 1 gives 1*8+1 = 9 and an end of 16, naming Threshold9To16,
				// which matches the key form in the property table.
				var bankNr = ((int)command.Parameters[0] * 8) + 1;
				var bankEndNr = bankNr + 7;
				fctName = "Threshold" + bankNr + "To" + bankEndNr;
				paramList = this.CreateArgumentList(new[] { command.Parameters[1] });
			}

			// Property assignments use the name without Set, while method calls keep the original
			// function name.
			return isProperty
				       ? this.CreateLanguageDependentPropertySet(fctName, objectInstanceName, paramList, this.mAppSettings.Comments)
				       : this.CreateLanguageDependentMethodCall(command.FunctionName, objectInstanceName, paramList, this.mAppSettings.Comments);
		}

		private string TransformSysvarCommand(MGUICommandSysvar command)
		{
			char[] delimiterChars = { ':' };
			// Name needs at least three colon-separated parts: the second is the object instance
			// and the third is the sysvar name.
			var svName = command.Name.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries)[2];
			var objectInstanceName = command.Name.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries)[1];
			var realValue = this.ArgumentToString(command.Value);
			// The chain is exclusive, so a user value that also matches one of the first three
			// cases is written as a plain sysvar set.
			if(svName == "RelayBusBarB" && (!command.CalledByChannel) && (command.CallingModuleType == ModuleType.VT2516))
			{
				// For a VT2516 module, not a channel, the numeric value is turned into the
				// VT2516RelayBusBarBState enum, so ArgumentToString prints an enum member.
				realValue = this.ArgumentToString(Enum.ToObject(typeof(Enums.VT2516RelayBusBarBState), Convert.ToInt32(command.Value)));
			}
			else if(svName == "Active" && CodeGenDotNetBase.IsVT7001ChannelOrSupply(command))
			{
				// The same conversion applies to Active on VT7001 channels, supplies or modules,
				// using OutputMode.
				realValue = this.ArgumentToString(Enum.ToObject(typeof(Enums.OutputMode), Convert.ToInt32(command.Value)));
			}
			else if(svName == "PWMOutputDC" && command.CalledByChannel && (command.CallingChannelType == ChannelType.VT2516Channel))
			{
				// Only the name changes here; the value keeps its default formatting.
				svName = "PWMOutputDc";
			}
			else if(command.IsUserValue)
			{
				// int is the fallback for any runtime type other than bool, float, double or long.
				var typeName = "int";
				if(command.Value is bool)
				{
					typeName = "bool";
				}
				else if(command.Value is float)
				{
					typeName = "float";
				}
				else if(command.Value is double)
				{
					typeName = "double";
				}
				else if(command.Value is long)
				{
					typeName = "long";
				}

				return this.CreateLanguageDependentUserValueSysvarSet(svName, objectInstanceName, typeName, realValue, this.mAppSettings.Comments);
			}

			return this.CreateLanguageDependentSysvarSet(svName, objectInstanceName, realValue, this.mAppSettings.Comments);
		}

		/// <summary>
		/// Builds TypeName.Member from the runtime type name of the enum and the value of its
		/// DotNetName attribute.
		/// </summary>
		protected string TranslateCaplEnumValueToDotNet(object enumValue)
		{
			return enumValue.GetType().Name + "." + Enums.EnumAttributeReader.GetAttributeValue<Enums.DotNetName>(enumValue as Enum);
		}

		#endregion

		#region Init creation routines

		/// <summary>
		/// Emits the VTS declaration, then one declaration per distinct object name, in the order
		/// the names are met in the stack.
		/// </summary>
		private string CreateInitPart(IEnumerable<MGUICommand> commands)
		{
			var outCode = "";
			var createdObjects = new List<string>();

			outCode += this.GenerateVtsDeclaration();

			String objectName;
			char[] delimiterChars;
			string[] objectNames;
			foreach(var cmd in commands)
			{
				objectName = "";
				if(cmd is MGUICommandFunction)
				{
					delimiterChars = new[] { ':' };
					objectNames = (cmd as MGUICommandFunction).Target.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
					// Function targets use the last colon-separated part, while sysvar names use
					// the second.
					objectName = objectNames[objectNames.Length - 1];
				}
				else if(cmd is MGUICommandSysvar)
				{
					delimiterChars = new[] { ':' };
					objectName = (cmd as MGUICommandSysvar).Name.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries)[1];
				}

				// createdObjects prevents duplicate declarations when several commands address the
				// same object.
				if(objectName == "" || createdObjects.Contains(objectName))
				{
					continue;
				}

				var info = this.mVtsDatabase.GetInfoObjectByName(objectName);
				// Names unknown to the database are skipped without being recorded, so they are
				// looked up again for every later command.
				if(info == null)
				{
					continue;
				}

				if(info is Database.VTSInfo.VTChannelInfo)
				{
					outCode += this.GenerateChannelDeclaration(objectName, (info as Database.VTSInfo.VTChannelInfo).Type, (info as Database.VTSInfo.VTChannelInfo).Index);
				}
				else if(info is Database.VTSInfo.VTModuleInfo)
				{
					outCode += this.GenerateModuleDeclaration(objectName, (info as Database.VTSInfo.VTModuleInfo).Type);
				}

				// Info that is neither a channel nor a module is still recorded but produces no
				// declaration.
				createdObjects.Add(objectName);
			}

			return outCode;
		}

		private string GenerateChannelDeclaration(string name, ChannelType type, int channelIndex)
		{
			return this.CreateLanguageDependentChannelInit(name, GetChannelTypeNameFromType(type, channelIndex));
		}

		private string GenerateModuleDeclaration(string name, ModuleType type)
		{
			return this.CreateLanguageDependentModuleInit(name, this.mModuleNameTable[type]);
		}

		private string GenerateVtsDeclaration()
		{
			return this.CreateLanguageDependentVtsInit(this.mAppSettings.Comments);
		}

		/// <summary>
		/// Some channel types expose different interfaces depending on the channel's index on the
		/// module; unknown types fall back to IChannel.
		/// </summary>
		private static string GetChannelTypeNameFromType(ChannelType type, int channelIndex)
		{
			switch(type)
			{
				case ChannelType.VT1004Channel:
					return "IVT1004Channel";
				case ChannelType.VT2004Channel:
					return "IVT2004Channel";
				case ChannelType.VT2004PotiChannel:
					return "IVT2004PotiChannel";
				case ChannelType.VT2516Channel:
					return "IVT2516Channel";
				case ChannelType.VT2816Channel: //CurrentM 0-7, VoltageM 8-11, WFGen 12-13, PWM 14-15
					if(channelIndex < 8)
					{
						return "IVT2816CurrentMeasurementChannel";
					}
					if(channelIndex < 12)
					{
						return "IVT2816MeasurementChannel";
					}
					if(channelIndex < 14)
					{
						return "IVT2816WFStimChannel";
					}
					return "IVT2816StimChannel";
				case ChannelType.VT2820Channel: //BusBar 0-11, Voltage 12-15
					if(channelIndex < 12)
					{
						return "IVT2820BusBarChannel";
					}
					return "IVT2820Channel";
				// Indices 0-15 are PWM measurement, 16-31 are generic, and 32 and above are PWM
				// stimulation.
				case ChannelType.VT2848Channel:
					if(channelIndex < 16)
					{
						return "IVT2848PWMMeasurementChannel";
					}
					if(channelIndex < 32)
					{
						return "IVT2848Channel";
					}
					return "IVT2848PWMStimChannel";
				case ChannelType.VT6104Channel:
					return "IVT6104Channel";
				case ChannelType.VT6204Channel:
					return "IVT6204Channel";
				case ChannelType.VT7001Output:
					return "IVT7001Channel";
				case ChannelType.VT7001Sup1:
					return "IVT7001Supply1";
				case ChannelType.VT7001Sup2:
					return "IVT7001Supply2";
				case ChannelType.VT7001SupInt:
					return "IVT7001SupplyInternal";
				case ChannelType.VT7900Channel:
					return "IVT7900Channel";
				case ChannelType.VT2710ChannelDio:
					return "IVT2710DioChannel";
				case ChannelType.VT2710ChannelPiggy:
					return "IVT2710PiggyChannel";
				case ChannelType.VT2710ChannelI2C:
					return "IVT2710I2cChannel";
				case ChannelType.VT2710ChannelSpi:
					return "IVT2710SpiChannel";
				case ChannelType.VT2710ChannelUart:
					return "IVT2710UartChannel";
				case ChannelType.VT2710ChannelLvds:
					return "IVT2710LvdsChannel";
				case ChannelType.VT2710ChannelRs485:
					return "IVT2710Rs485Channel";
				case ChannelType.VT2832Channel:
					return "IVT2832Channel";
				case ChannelType.VT6306Channel:
					return "IVT6306Channel";
				default:
					return "IChannel";
			}
		}

		#endregion
	}
}

/*
 * Loads an XML syntax definition and a list of forbidden names, both embedded in the assembly, and
 * answers questions about what the step columns may hold: commands, object types, operators,
 * operands, special values, access types and value ranges. The constructor runs Init, which builds
 * the full tables of syntax types and commands from the XML. It then runs Refresh, which uses the
 * component's current options to pick the allowed subsets, and it can be called again later to
 * recompute them. Some queries read all commands (comment, indentation, image and dependency
 * queries). Most read only the allowed ones, so a command excluded by the options still keeps
 * those traits but gets false or empty answers elsewhere.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace JaldaNex.VisualSequencer.Syntax
{
    using System.Drawing;
    using System.Globalization;
    using JaldaNex.VisualSequencer.Model;

    internal class Syntax
    {
        private XmlDocument mXmlDocument;
        /// <summary>
        /// Shared empty results returned by the lookups below when a command is unknown or not
        /// allowed, so those paths allocate nothing.
        /// </summary>
        private string[] kEmptyStringArray = new string[0];
        private SyntaxType[] kEmptySyntaxTypeArray = new SyntaxType[0];

        /// <summary>
        /// Full tables filled once by Init from the XML: syntax types keyed by type, and commands
        /// keyed by name.
        /// </summary>
        private Dictionary<SyntaxType, SyntaxTypeItem> mSyntaxTypes = new Dictionary<SyntaxType, SyntaxTypeItem>();
        private Dictionary<string, SyntaxCommand> mCommands = new Dictionary<string, SyntaxCommand>();
        /// <summary>
        /// One popup item per command in the full table, allowed or not, built in the order the
        /// command dictionary enumerates.
        /// </summary>
        private List<CommandPopupListItem> mCommandPopupListItemCollection = new List<CommandPopupListItem>();

        /// <summary>
        /// Subsets of the full tables that pass the current options; Refresh clears and refills
        /// them on every call.
        /// </summary>
        private Dictionary<SyntaxType, SyntaxTypeItem> mAllowedSyntaxTypes = new Dictionary<SyntaxType, SyntaxTypeItem>();
        private Dictionary<string, SyntaxCommand> mAllowedCommands = new Dictionary<string, SyntaxCommand>();

        /// <summary>
        /// Used as a set of names: only the keys matter and every value is false.
        /// </summary>
        private readonly SortedList<string, bool> mForbiddenNames = new SortedList<string, bool>();

        /// <summary>
        /// Each resource is loaded in its own try block, so a failure in one does not stop the
        /// other; a failure leaves the affected tables empty or partly filled, and queries then
        /// fall back to their false, empty or int.MaxValue defaults.
        /// </summary>
        public Syntax(VisualSequencerComponent component)
        {
            mXmlDocument = new XmlDocument();

            try
            {
                mXmlDocument.Load(
                    Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(
                        "JaldaNex.VisualSequencer.Resources.Syntax.xml"));

                // Init must run before Refresh, because Refresh iterates the full tables that Init
                // fills.
                this.Init(component);
                this.Refresh(component);
            } 
            catch
            {
            }

            try
            {
                using (StreamReader sr = new StreamReader(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(
                        "JaldaNex.VisualSequencer.Resources.ForbiddenNames.txt")))
                {
                    // Blank lines are skipped; SortedList.Add throws on a duplicate key, and the
                    // catch then ends reading, so names after the first repeated line are not
                    // loaded.
                    while (!sr.EndOfStream)
                    {
                        string s = sr.ReadLine();
                        if (!string.IsNullOrEmpty(s))
                        {
                            mForbiddenNames.Add(s, false);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the full tables: one SyntaxTypeItem per syntaxtype node and one SyntaxCommand per
        /// command node, each parsed against the same option data; a repeated type or command name
        /// throws from Dictionary.Add.
        /// </summary>
        private void Init(VisualSequencerComponent component)
        {
            SyntaxOptionData optionData = new SyntaxOptionData(component);

            //Syntax types
            mSyntaxTypes.Clear();
            // If the XML lacks a syntaxtypes or commands element, SelectSingleNode yields null and
            // the next call throws, which the constructor's catch absorbs.
            XmlNode syntaxTypesNode = mXmlDocument.SelectSingleNode("descendant::syntaxtypes");
            XmlNodeList xmlSyntaxTypeNodes = syntaxTypesNode.SelectNodes("child::syntaxtype");
            SyntaxTypeItem item;
            foreach (XmlNode xmlNode in xmlSyntaxTypeNodes)
            {
                item = new SyntaxTypeItem(component, xmlNode, optionData);
                mSyntaxTypes.Add(item.SyntaxType, item);
            }

            //Commands
            mCommands.Clear();
            XmlNode commandsNode = mXmlDocument.SelectSingleNode("descendant::commands");
            XmlNodeList xmlCommandNodes = commandsNode.SelectNodes("child::command");
            SyntaxCommand command;
            foreach (XmlNode xmlNode in xmlCommandNodes)
            {
                // Commands are parsed against every syntax type, not only the allowed ones,
                // because allowance is decided later in Refresh.
                command = new SyntaxCommand(component, xmlNode, mSyntaxTypes, optionData);
                mCommands.Add(command.Name, command);
            }
            mCommandPopupListItemCollection.Clear();
            foreach (SyntaxCommand cmd in mCommands.Values)
            {
                mCommandPopupListItemCollection.Add(cmd.CommandPopupListItem);
            }
        }

        /// <summary>
        /// Recomputes the allowed subsets from the component's current options. Types come first
        /// because each command is refreshed against the newly allowed type table, and each item is
        /// refreshed before its IsAllowed is read.
        /// </summary>
        public void Refresh(VisualSequencerComponent component)
        {
            SyntaxOptionData optionData = new SyntaxOptionData(component);

            //Syntax types
            mAllowedSyntaxTypes.Clear();
            foreach (SyntaxTypeItem item in mSyntaxTypes.Values)
            {
                item.Refresh(optionData);
                if (item.IsAllowed)
                {
                    mAllowedSyntaxTypes.Add(item.SyntaxType, item);
                }
            }

            //Commands
            mAllowedCommands.Clear();
            foreach (SyntaxCommand command in mCommands.Values)
            {
                command.Refresh(component, mAllowedSyntaxTypes, optionData);
                if (command.IsAllowed)
                {
                    mAllowedCommands.Add(command.Name, command);
                }
            }
        }

        /// <summary>
        /// Get all command items.
        /// </summary>
        /// <returns>A list of <see cref="CommandPopupListItem"/> objects</returns>
        public CommandPopupListItem[] GetCommandPopupListItemCollection()
        {
            // Returns a new array over all commands, so callers cannot change the internal list.
            return mCommandPopupListItemCollection.ToArray();
        }

        /// <summary>
        /// Get the popup list command item by command name.
        /// </summary>
        /// <param name="commandName">The name of the command</param>
        /// <returns>A <see cref="CommandPopupListItem"/> object. Can be <c>null</c>.</returns>
        public CommandPopupListItem GetCommandPopupListItem(string commandName)
        {
            // Besides treating a missing name as no item, this guard keeps a null name away from
            // ContainsKey, which throws ArgumentNullException for a null key.
            if (string.IsNullOrEmpty(commandName))
            {
                return null;
            }

            if (mCommands.ContainsKey(commandName))
            {
                return mCommands[commandName].CommandPopupListItem;
            }

            return null;
        }

        public bool IsAllowedCommand(string commandName)
        {
            return (mAllowedCommands.ContainsKey(commandName));
        }

        /// <summary>
        /// Unknown commands are not comments, and a comment is allowed on an unknown command
        /// (IsCommentAllowed returns true when the name is absent).
        /// </summary>
        public bool IsComment(string commandName)
        {
            return (mCommands.ContainsKey(commandName)) && mCommands[commandName].IsComment;
        }

        public bool IsCommentAllowed(string commandName)
        {
            return (!mCommands.ContainsKey(commandName)) || mCommands[commandName].IsCommentAllowed;
        }

        /// <summary>
        /// Only comment commands refuse deactivation, and breaking follows the same rule; an
        /// unknown name can do both.
        /// </summary>
        public bool CanDeactivate(string commandName)
        {
            return (!IsComment(commandName));
        }
        public bool CanBreak(string commandName)
        {
            return CanDeactivate(commandName);
        }

        /// <summary>
        /// Get the image index of an action.
        /// </summary>
        /// <param name="step">The step which represents the action</param>
        /// <param name="debugMode">TRUE if visual sequencer is currently in debug mode, elsewise FALSE</param>
        /// <returns>The index of the step's <see cref="Image"/> in its image list,
        /// that was set to its <see cref="CommandPopupListItem"/>. Or <c>Int32.MaxValue</c> if
        /// there is no command matching the step.</returns>
        public int GetImageIndex(Step step, bool debugMode)
        {
            // int.MaxValue is the marker for a missing step or a step whose command is not in the
            // full table.
            if (step != null && mCommands.ContainsKey(step.Command))
            {
                return mCommands[step.Command].GetImageIndex(step, debugMode);
            }

            return int.MaxValue;
        }

        /// <summary>
        /// Return true, if the command increments the indention.
        /// </summary>
        /// <param name="commandName">name of the command</param>
        /// <returns>true if the command increments the indention</returns>
        public bool CausesIndentionIncrement(string commandName)
        {
            return mCommands.ContainsKey(commandName) && mCommands[commandName].CausesIndentionIncrement;
        }

        /// <summary>
        /// Return true, if the command decrements the indention.
        /// </summary>
        /// <param name="commandName">name of the command</param>
        /// <returns>true if the command decrements the indention.</returns>
        public bool CausesIndentionDecrement(string commandName)
        {
            return mCommands.ContainsKey(commandName) && mCommands[commandName].CausesIndentionDecrement;
        }

        /// <summary>
        /// Unknown names get a new empty list on each call rather than null.
        /// </summary>
        public List<SyntaxDependency> GetCommandDependencies(string commandName)
        {
            if (mCommands.ContainsKey(commandName))
            {
                return mCommands[commandName].Dependencies;
            }

            return new List<SyntaxDependency>();
        }

        public bool IsAllowedObjectType(string commandName, SyntaxType objectType)
        {
            return mAllowedCommands.ContainsKey(commandName) && mAllowedCommands[commandName].IsAllowedObjectType(objectType);
        }
        public bool HasObject(string commandName)
        {
            return mCommands.ContainsKey(commandName) && mCommands[commandName].HasObject;
        }
        public bool HasAllowedObject(string commandName)
        {
            return mAllowedCommands.ContainsKey(commandName) && mAllowedCommands[commandName].HasAllowedObject;
        }
        /// <summary>
        /// Returns the allowed command's own collection; a command that is unknown or not allowed
        /// gets the shared empty array.
        /// </summary>
        public ICollection<SyntaxType> GetAllowedObjectTypes(string commandName)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                return mAllowedCommands[commandName].AllowedObjectTypes;
            }
            return kEmptySyntaxTypeArray;
        }
        public HashSet<string> GetAllowedObjectTypeNames(string commandName)
        {
            return this.AllowedObjectTypesToObjectTypeNames(this.GetAllowedObjectTypes(commandName));
        }
        /// <summary>
        /// Translate the allowed object syntax types to type names.
        /// </summary>
        /// <param name="allowedObjectTypes">Allowed object syntax types</param>
        /// <returns>Unique object names</returns>
        public HashSet<string> AllowedObjectTypesToObjectTypeNames(ICollection<SyntaxType> allowedObjectTypes)
        {
            // Several syntax types may map to the same name, and the set keeps each name once;
            // types whose name is null or empty are dropped.
            HashSet<string> objectTypeNames = new HashSet<string>();

            string name;
            foreach (var objectType in allowedObjectTypes)
            {
                name = SyntaxHelpers.GetSyntaxTypeName(objectType);
                if (!string.IsNullOrEmpty(name) && !objectTypeNames.Contains(name))
                {
                    objectTypeNames.Add(name);
                }
            }

            return objectTypeNames;
        }

        /// <summary>
        /// When the command allows exactly one object type, that type replaces the objectType
        /// argument. For example, if only one type T is allowed, a call passing any other type
        /// still checks T's special values.
        /// </summary>
        public bool HasSpecialValues(string commandName, SyntaxType objectType)
        {
            var allowedObjectTypes = this.GetAllowedObjectTypes(commandName);
            if(allowedObjectTypes.Count == 1)
            {
                // ICollection has no indexer, so the single element is read through an enumerator;
                // MoveNext is certain to succeed because Count is 1.
                var enumerator = allowedObjectTypes.GetEnumerator();
                enumerator.MoveNext();
                objectType = enumerator.Current;
            }
            return (this.GetSpecialValueSymbols(commandName, objectType).Length > 0);
        }
        /// <summary>
        /// A command that is unknown or not allowed has no allowed types, so no override happens
        /// and the shared empty array is returned.
        /// </summary>
        public string[] GetSpecialValueSymbols(string commandName, SyntaxType objectType)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                // if there is only one allowed object type and the comar operator is not used, consider this object type instead
                var allowedObjectTypes = this.GetAllowedObjectTypes(commandName);
                if (allowedObjectTypes.Count == 1)
                {
                    var enumerator = allowedObjectTypes.GetEnumerator();
                    enumerator.MoveNext();
                    objectType = enumerator.Current;
                }

                return mAllowedCommands[commandName].GetSpecialValueSymbols(objectType);
            }

            return kEmptyStringArray;
        }
        /// <summary>
        /// Converts a special symbol to its value for an allowed command; otherwise the symbol is
        /// returned unchanged. Unlike GetSpecialValueSymbols, the single-type override is not
        /// applied here or in GetSpecialSymbol.
        /// </summary>
        public string GetSpecialValue(string commandName, SyntaxType objectType, string specialSymbol)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                return mAllowedCommands[commandName].GetSpecialValue(objectType, specialSymbol);
            }

            return specialSymbol;
        }
        public string GetSpecialSymbol(string commandName, SyntaxType objectType, string specialValue)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                return mAllowedCommands[commandName].GetSpecialSymbol(objectType, specialValue);
            }

            return specialValue;
        }
        
        public bool IsAllowedOperator(string commandName, SyntaxType objectType, string operatorName)
        {
            return mAllowedCommands.ContainsKey(commandName) && mAllowedCommands[commandName].IsAllowedOperator(objectType, operatorName);
        }
        /// <summary>
        /// HasOperator checks the full command table, while HasAllowedOperator checks only allowed
        /// commands, so an excluded command can report an operator here but none below.
        /// </summary>
        public bool HasOperator(string commandName, SyntaxType objectType)
        {
            return mCommands.ContainsKey(commandName) && mCommands[commandName].HasOperator(objectType);
        }
        public bool HasAllowedOperator(string commandName, SyntaxType objectType)
        {
            return mAllowedCommands.ContainsKey(commandName) && mAllowedCommands[commandName].HasAllowedOperator(objectType);
        }
        public string[] GetAllowedOperators(string commandName, SyntaxType objectType)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                return mAllowedCommands[commandName].GetAllowedOperators(objectType);
            }

            return kEmptyStringArray;
        }
        /// <summary>
        /// True only when an allowed command reports a non-empty single operator; unknown commands
        /// yield String.Empty and so false.
        /// </summary>
        public bool HasSinglePotentialOperator(string commandName)
        {
            return (!String.IsNullOrEmpty(this.GetSinglePotentialOperator(commandName)));
        }
        public string GetSinglePotentialOperator(string commandName)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                return mAllowedCommands[commandName].GetSinglePotentialOperator();
            }

            return String.Empty;
        }
        /// <summary>
        /// AccessType.None for commands that are not allowed; in this document,
        /// SymbolPopupListDataProvider converts the result into the visible system-variable access
        /// types for object columns.
        /// </summary>
        public AccessType GetAccessType(string commandName, SyntaxType objectType, string operatorName)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                return mAllowedCommands[commandName].GetAccessType(objectType, operatorName);
            }

            return AccessType.None;
        }

        public bool IsAllowedOperandType(string commandName, SyntaxType objectType, string operatorName, SyntaxType operandType)
        {
            return mAllowedCommands.ContainsKey(commandName) && mAllowedCommands[commandName].IsAllowedOperandType(objectType, operatorName, operandType);
        }
        public bool HasAllowedOperand(string commandName, SyntaxType objectType, string operatorName)
        {
            return mAllowedCommands.ContainsKey(commandName) && mAllowedCommands[commandName].HasAllowedOperand(objectType, operatorName);
        }
        /// <summary>
        /// SymbolPopupListDataProvider.FilterItems uses this result for non-object columns, so it
        /// decides which symbol, bus and data types the symbol popup shows.
        /// </summary>
        public ICollection<SyntaxType> GetAllowedOperandTypes(string commandName, SyntaxType objectType, string operatorName)
        {
            if (mAllowedCommands.ContainsKey(commandName))
            {
                return mAllowedCommands[commandName].GetAllowedOperandTypes(objectType, operatorName);
            }
            return kEmptySyntaxTypeArray;
        }
        /// <summary>
        /// Reuses the object-type translation, since operand types map to names the same way.
        /// </summary>
        public HashSet<string> GetAllowedOperandTypeNames(string commandName, SyntaxType objectType, string operatorName)
        {
            return this.AllowedObjectTypesToObjectTypeNames(this.GetAllowedOperandTypes(commandName, objectType, operatorName));
        }

        public bool UseOperandValueTable(string commandName, SyntaxType objectType, string operatorName, SyntaxType operandType = SyntaxType.Unknown)
        {
            return mAllowedCommands.ContainsKey(commandName) && mAllowedCommands[commandName].UseOperandValueTable(objectType, operatorName, operandType);
        }

        /// <summary>
        /// Defaults are assigned first, so min and max are always set: when the step is null, when
        /// its command is not allowed, or when the handle is neither object nor operand. The object
        /// range depends on the step's object type; the operand range also depends on its operator
        /// and operand type.
        /// </summary>
        public void GetMinMax<T>(int propertyHandle, Step step, out T min, out T max) where T : struct
        {
            SyntaxHelpers.GetDefaultMinMax(out min, out max, false);
            if(step != null && mAllowedCommands.ContainsKey(step.Command))
            {
                if(propertyHandle == Step.Handle_Object)
                {
                    mAllowedCommands[step.Command].GetObjectMinMax(step.ObjectType, out min, out max);
                }
                else if(propertyHandle == Step.Handle_Operand)
                {
                    mAllowedCommands[step.Command].GetOperandMinMax(step.ObjectType, step.Operator, step.OperandType, out min, out max);
                }
            }
        }

        /// <summary>
        /// Null or empty names are never forbidden. The name is lowercased with the invariant
        /// culture before the lookup, but resource lines are stored as read. So "Int" matches a
        /// stored "int", while a stored "Int" can never match.
        /// </summary>
        public bool IsForbiddenName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (mForbiddenNames.ContainsKey(name.ToLower(CultureInfo.InvariantCulture)))
            {
                return true;
            }

            return false;
        }
    }
}

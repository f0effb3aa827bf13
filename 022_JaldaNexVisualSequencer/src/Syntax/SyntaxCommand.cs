/*
 * Builds one sequencer command definition from an XML element, turns a command's allowed state
 * into answers for editing its objects, operators and operands, and holds the ordering rules
 * between commands. The constructor parses the element's attributes and child elements once, into
 * a name, a group image, comment and indention flags, option requirements, dependencies and syntax
 * objects. It then calls Refresh, which can be called again later to recompute which objects are
 * allowed and whether the command as a whole is allowed. Most query methods look only at the
 * allowed objects and return a neutral fallback for any other object type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors;
using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using JaldaNex.VisualSequencer.Model;
using ZenraRo;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;

namespace JaldaNex.VisualSequencer.Syntax
{

    /// <summary>
    /// Query methods read the allowed-object subset, so their answers follow the most recent
    /// Refresh.
    /// </summary>
    internal class SyntaxCommand
    {
        /// <summary>
        /// Shared empty result returned by lookups whose object type is not currently allowed, so
        /// callers get an empty array instead of null.
        /// </summary>
        private readonly string[] kEmptyStringArray = new string[0];
        private readonly SyntaxType[] kEmptySyntaxTypeArray = new SyntaxType[0];

        private string mName = string.Empty;
        private EnumImage mBaseImage = EnumImage.NoImage;
        private XmlNode mXmlNode;
        private bool mIsComment;
        private bool mIsCommentAllowed = true;
        private bool mCausesIndentionIncrement; // data is responsible for incrementation
        private bool mCausesIndentionDecrement; // data is responsible for decrementation
        /// <summary>
        /// Every object defined in the XML, keyed by its syntax type; this stays fixed after Init,
        /// while mAllowedObjects is rebuilt from it.
        /// </summary>
        private Dictionary<SyntaxType, SyntaxObject> mObjects = new Dictionary<SyntaxType, SyntaxObject>();
        private List<SyntaxOptionRequirement> mOptionRequirements = new List<SyntaxOptionRequirement>();
        private List<SyntaxDependency> mDependencies = new List<SyntaxDependency>();

        private bool mIsAllowed = true;
        /// <summary>
        /// Subset of mObjects that passed their own checks on the last Refresh.
        /// </summary>
        private Dictionary<SyntaxType, SyntaxObject> mAllowedObjects = new Dictionary<SyntaxType, SyntaxObject>();
        private CommandPopupListItem mCommandPopupListItem;

        public SyntaxCommand(VisualSequencerComponent component, XmlNode xmlNode, IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            mXmlNode = xmlNode;

            // Init must run first because Refresh works on the objects and requirements that Init
            // collects; without Refresh, mIsAllowed would stay true and no object would be
            // allowed.
            Init(component, allowedSyntaxTypes, syntaxOptionData);
            Refresh(component, allowedSyntaxTypes, syntaxOptionData);
        }

        /// <summary>
        /// Reads the name, group and flag attributes first, then the option requirement,
        /// requirement, restriction, nesting and object child elements. Any attribute that is
        /// absent keeps its field default.
        /// </summary>
        private void Init(VisualSequencerComponent component, IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            // the name
            XmlNode node = mXmlNode.Attributes.GetNamedItem("name");
            if (node != null)
            {
                mName = node.Value;
            }

            // the type
            XmlNode subNode = mXmlNode.Attributes.GetNamedItem("group");
            if (subNode != null)
            {
                // Maps the group attribute to the icon used by GetImageIndex; an unknown group
                // gives NoImage, and a missing attribute also leaves NoImage.
                switch (subNode.Value)
                {
                    case "comment":        mBaseImage = EnumImage.Group_Comment;          break;
                    case "flowcontrol":    mBaseImage = EnumImage.Group_FlowControl;      break;
                    case "singleaction":   mBaseImage = EnumImage.Group_SingleAction;     break;
                    case "repetitive":     mBaseImage = EnumImage.Group_ContinuousAction; break;
                    case "wait":           mBaseImage = EnumImage.Group_Wait;             break;
                    case "write":          mBaseImage = EnumImage.Group_Write;            break;
                    default:               mBaseImage = EnumImage.NoImage;                break;
                }
            }
            // A command counts as a comment when its name is "comment" in any letter case, for
            // example "Comment".
            mIsComment = mName.ToLower().Equals("comment");

            // comment allowed
            subNode = mXmlNode.Attributes.GetNamedItem("comment");
            // Only the exact value "0" turns comment support off; any other value, or no attribute
            // at all, leaves the default of true.
            if (subNode != null)
            {
                if (subNode.Value.Equals("0"))
                {
                    mIsCommentAllowed = !subNode.Value.Equals("0");
                }
            }

            // indention
            subNode = mXmlNode.Attributes.GetNamedItem("indentInc");
            if (subNode != null)
            {
                // Only the exact value "1" sets the flag; "true" or "0" leave it false.
                mCausesIndentionIncrement = subNode.Value.Equals("1");
            }
            subNode = mXmlNode.Attributes.GetNamedItem("indentDec");
            if (subNode != null)
            {
                mCausesIndentionDecrement = subNode.Value.Equals("1");
            }

            // the option requirements
            XmlNodeList list = mXmlNode.SelectNodes("child::optionrequirement");
            // Each optionrequirement element can hold several child elements, and each recognised
            // child becomes one separate requirement. Child names are compared in lower case, and
            // unrecognised children are skipped.
            foreach (XmlNode parentNode in list)
            {
                foreach (XmlNode childNode in parentNode.ChildNodes)
                {
                    if (childNode.Name.ToLower().Equals("apptype"))
                    {
                        ApplicationType appType = SyntaxOptionRequirement.GetApplicationType(childNode.InnerText);
                        mOptionRequirements.Add(new SyntaxOptionRequirement(appType));
                    }
                    else if (childNode.Name.ToLower().Equals("bustype"))
                    {
                        BusType busType = SyntaxOptionRequirement.GetBusType(childNode.InnerText);
                        mOptionRequirements.Add(new SyntaxOptionRequirement(busType));
                    }
                    else if (childNode.Name.ToLower().Equals("cfgtype"))
                    {
                        CfgOption option = SyntaxOptionRequirement.GetCfgOption(childNode.InnerText);
                        mOptionRequirements.Add(new SyntaxOptionRequirement(option));
                    }
                    else if (childNode.Name.ToLower().Equals("execmode"))
                    {
                        ExecModeReq execReq = SyntaxOptionRequirement.GetExecModeReq(childNode.InnerText);
                        mOptionRequirements.Add(new SyntaxOptionRequirement(execReq));
                    }
                    else if (childNode.Name.ToLower().Equals("caninioption"))
                    {
                        VisualSequencerOption option = SyntaxOptionRequirement.GetVisualSequencerOption(component, childNode.InnerText);
                        mOptionRequirements.Add(new SyntaxOptionRequirement(option));
                    }
                }
            }

            // the dependencies - requirement
            list = mXmlNode.SelectNodes("child::requirement");
            // A requirement is stored only when it has command, direction and stopAt attributes;
            // if any one is missing, the element is skipped silently.
            foreach (XmlNode currentNode in list)
            {
                // command attribute
                XmlNode requirement = currentNode.Attributes.GetNamedItem("command");
                if (requirement != null)
                {
                    // direction attribute
                    XmlNode dirNode = currentNode.Attributes.GetNamedItem("direction");
                    if (dirNode != null)
                    {
                        // parse the direction
                        Direction direction = Direction.Down;
                        // Only "up", in any case, gives Up; every other direction value, such as
                        // "down" or "left", gives Down.
                        if (dirNode.Value.ToLower().Equals("up"))
                        {
                            direction = Direction.Up;
                        }

                        bool nested = false;
                        XmlNode nestedNode = currentNode.Attributes.GetNamedItem("nested");
                        if (nestedNode != null)
                        {
                            // bool.TryParse accepts "true" or "false" in any case; a value such as
                            // "1" or "yes" fails and leaves nested false.
                            bool.TryParse(nestedNode.Value, out nested);
                        }

                        // stopAt attribute
                        XmlNode stopAt = currentNode.Attributes.GetNamedItem("stopAt");
                        if (stopAt != null)
                        {
                            mDependencies.Add(new SyntaxDependency(SyntaxDependencyType.Requirement, requirement.Value, direction, stopAt.Value, nested));
                        }                      
                    }
                }
            }

            // the dependencies - restriction
            list = mXmlNode.SelectNodes("child::restriction");
            // Restrictions need command and stopAt attributes and are always stored as looking
            // upward and not nested.
            foreach (XmlNode currentNode in list)
            {
                // command attribute
                XmlNode restriction = currentNode.Attributes.GetNamedItem("command");
                if (restriction != null)
                {
                    // stopAt attribute
                    XmlNode stopAt = currentNode.Attributes.GetNamedItem("stopAt");
                    if (stopAt != null)
                    {
                        mDependencies.Add(new SyntaxDependency(SyntaxDependencyType.Restriction, restriction.Value, Direction.Up, stopAt.Value, false));
                    }
                }
            }

            // the dependencies - nesting
            list = mXmlNode.SelectNodes("child::nesting");
            // For nesting elements the allowed attribute fills the dependency's command, and the
            // direction is fixed to Down.
            foreach (XmlNode currentNode in list)
            {
                // allowed attribute
                XmlNode allowed = currentNode.Attributes.GetNamedItem("allowed");
                if (allowed != null)
                {
                    // stopAt attribute
                    XmlNode stopAt = currentNode.Attributes.GetNamedItem("stopAt");
                    if (stopAt != null)
                    {
                        mDependencies.Add(new SyntaxDependency(SyntaxDependencyType.Nesting, allowed.Value, Direction.Down, stopAt.Value, false));
                    }
                }

            }

            // the objects
            list = mXmlNode.SelectNodes("child::object");
            foreach (XmlNode currentNode in list)
            {
                SyntaxObject syntaxObject = new SyntaxObject(currentNode, allowedSyntaxTypes, syntaxOptionData);
                // Object syntax types must be unique within a command; a second object element
                // with the same type makes Dictionary.Add throw ArgumentException.
                mObjects.Add(syntaxObject.SyntaxType, syntaxObject);
            }

            // The popup item is created once per command here; Refresh does not rebuild it.
            mCommandPopupListItem = new Model.CommandPopupListItem(this);
        }

        /// <summary>
        /// Each object is refreshed before its IsAllowed is read, so the allowed set matches the
        /// current syntax types and options. The command is allowed only if every option
        /// requirement passes and, when objects exist, at least one object is allowed. With no
        /// requirements the loop leaves mIsAllowed true.
        /// </summary>
        public void Refresh(VisualSequencerComponent component, IDictionary<SyntaxType, SyntaxTypeItem> allowedSyntaxTypes, SyntaxOptionData syntaxOptionData)
        {
            // Clearing first keeps objects that were allowed before but fail now from staying in
            // the subset.
            mAllowedObjects.Clear();
            foreach (SyntaxObject syntaxObject in mObjects.Values)
            {
                syntaxObject.Refresh(allowedSyntaxTypes, syntaxOptionData);
                if (syntaxObject.IsAllowed)
                {
                    mAllowedObjects.Add(syntaxObject.SyntaxType, syntaxObject);
                }
            }

            mIsAllowed = true;
            foreach (SyntaxOptionRequirement option in mOptionRequirements)
            {
                // The &= operator does not short-circuit, so IsAllowed is still called for each
                // requirement after one has failed.
                mIsAllowed &= option.IsAllowed(syntaxOptionData);
            }

            // For example, a command with two objects that are both disallowed becomes disallowed
            // even when all option requirements pass, while a command with no objects is judged
            // only by its requirements.
            if (mObjects.Count > 0 && mAllowedObjects.Count == 0)
            {
                // Command is just allowed if no object is defined or if some objects are allowed (mandatory objects or optional objects)
                mIsAllowed = false;
            }

        }

        public string Name
        {
            get
            {
                return mName;
            }
        }

        public EnumImage BaseImage
        {
            get
            {
                return mBaseImage;
            }
        }

        public bool IsComment
        {
            get
            {
                return mIsComment;
            }
        }

        public bool IsCommentAllowed
        {
            get
            {
                return mIsCommentAllowed;
            }
        }

        public bool CausesIndentionIncrement
        {
            get
            {
                return mCausesIndentionIncrement;
            }
        }

        public bool CausesIndentionDecrement
        {
            get
            {
                return mCausesIndentionDecrement;
            }
        }

        /// <summary>
        /// Returns the internal list itself rather than a copy, so any change a caller makes
        /// affects this command.
        /// </summary>
        public List<SyntaxDependency> Dependencies
        {
            get 
            {
                return mDependencies;
            }
        }

        public bool HasObject
        {
            get
            {
                return mObjects.Count > 0;
            }
        }

        public CommandPopupListItem CommandPopupListItem
        {
            get
            {
                return mCommandPopupListItem;
            }
        }

        /// <summary>
        /// Each call wraps the live list in a new read-only view; the view can't be edited, but it
        /// still shows the list's current contents.
        /// </summary>
        public ReadOnlyCollection<SyntaxOptionRequirement> SyntaxOptionRequirements
        {
            get
            {
                return new ReadOnlyCollection<SyntaxOptionRequirement>(mOptionRequirements);
            }
        }

        public bool IsAllowed
        {
            get
            {
                return mIsAllowed;
            }
        }

        public bool HasAllowedObject
        {
            get
            {
                return mAllowedObjects.Count > 0;
            }
        }

        /// <summary>
        /// This is a live view of the allowed dictionary's keys, so its contents change after the
        /// next Refresh.
        /// </summary>
        public ICollection<SyntaxType> AllowedObjectTypes
        {
            get
            {
                return mAllowedObjects.Keys;
            }
        }

        /// <summary>
        /// A breakpoint takes precedence over the step's active state. For example, a breakpoint on
        /// an inactive step shows the Normal breakpoint image in debug mode and the Inactive one
        /// outside it. Without a breakpoint, the command's group image is shown Normal or Inactive
        /// according to step.Active.
        /// </summary>
        public int GetImageIndex(Step step, bool debugMode)
        {
            EnumImageType type;
            if (step.Breakpoint)
            {
                type = debugMode ? EnumImageType.Normal : EnumImageType.Inactive;
                return CommandImageList.GetImageIndex(EnumImage.Breakpoint, type);
            }
            else
            {
                type = step.Active ? EnumImageType.Normal : EnumImageType.Inactive;
                return CommandImageList.GetImageIndex(mBaseImage, type);
            }
        }

        public bool IsAllowedObjectType(SyntaxType objectType)
        {
            return mAllowedObjects.ContainsKey(objectType);
        }

        /// <summary>
        /// Returns an empty array when the object type is missing or not currently allowed.
        /// </summary>
        public string[] GetSpecialValueSymbols(SyntaxType objectType)
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                return mAllowedObjects[objectType].GetSpecialValueSymbols();
            }
            return kEmptyStringArray;
        }

        /// <summary>
        /// When the object type is not allowed, the symbol is returned unchanged, so the conversion
        /// falls back to identity.
        /// </summary>
        public string GetSpecialValue(SyntaxType objectType, string specialSymbol)
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                return mAllowedObjects[objectType].GetSpecialValue(specialSymbol);
            }
            return specialSymbol; // no special value
        }

        /// <summary>
        /// This is the reverse of GetSpecialValue, with the same identity fallback when the object
        /// type is not allowed.
        /// </summary>
        public string GetSpecialSymbol(SyntaxType objectType, string specialValue)
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                return mAllowedObjects[objectType].GetSpecialSymbol(specialValue);
            }
            return specialValue; // no special value
        }

        /// <summary>
        /// Objects that are not allowed get the type's default range from SyntaxHelpers instead of
        /// the object's own limits.
        /// </summary>
        public void GetObjectMinMax<T>(SyntaxType objectType, out T min, out T max) where T : struct
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                mAllowedObjects[objectType].GetMinMax<T>(out min, out max);
            }
            else
            {
                SyntaxHelpers.GetDefaultMinMax<T>(out min, out max, false);
            }
        }

        /// <summary>
        /// Unlike HasAllowedOperator, this finds the object among all defined objects even when the
        /// object itself is currently disallowed, and then asks that object whether it has an
        /// allowed operator.
        /// </summary>
        public bool HasOperator(SyntaxType objectType)
        {
            return mObjects.ContainsKey(objectType) && mObjects[objectType].HasAllowedOperator;
        }

        public bool HasAllowedOperator(SyntaxType objectType)
        {
            return mAllowedObjects.ContainsKey(objectType) && mAllowedObjects[objectType].HasAllowedOperator;
        }

        public bool IsAllowedOperator(SyntaxType objectType, string operatorName)
        {
            return mAllowedObjects.ContainsKey(objectType) && mAllowedObjects[objectType].IsAllowedOperator(operatorName);
        }

        public string[] GetAllowedOperators(SyntaxType objectType)
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                return mAllowedObjects[objectType].GetAllowedOperators();
            }
            return kEmptyStringArray;
        }

        /// <summary>
        /// Gathers the distinct operator names across all allowed objects and returns one only if
        /// exactly one exists. For example, two objects that both allow only "=" give "=", while
        /// objects allowing "=" and "+=" give an empty string. No allowed objects also give an
        /// empty string.
        /// </summary>
        public string GetSinglePotentialOperator()
        {
            List<string> operatorNames = new List<string>();
            foreach (SyntaxObject syntaxObject in mAllowedObjects.Values)
            {
                string[] names = syntaxObject.GetAllowedOperators();
                foreach (string name in names)
                {
                    if (!operatorNames.Contains(name))
                    {
                        operatorNames.Add(name);
                    }
                }
            }
            if (operatorNames.Count == 1)
            {
                return operatorNames[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Object types that are not allowed report AccessType.None whatever the operator is.
        /// </summary>
        public AccessType GetAccessType(SyntaxType objectType, string operatorName)
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                return mAllowedObjects[objectType].GetAccessType(operatorName);
            }
            return AccessType.None;
        }

        public bool HasAllowedOperand(SyntaxType objectType, string operatorName)
        {
            return mAllowedObjects.ContainsKey(objectType) && mAllowedObjects[objectType].HasAllowedOperand(operatorName);
        }

        public bool IsAllowedOperandType(SyntaxType objectType, string operatorName, SyntaxType operandType)
        {
            return mAllowedObjects.ContainsKey(objectType) && mAllowedObjects[objectType].IsAllowedOperandType(operatorName, operandType);
        }

        /// <summary>
        /// The fallback is a fixed-size empty array, so adding to the returned collection in that
        /// case throws NotSupportedException.
        /// </summary>
        public ICollection<SyntaxType> GetAllowedOperandTypes(SyntaxType objectType, string operatorName)
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                return mAllowedObjects[objectType].GetAllowedOperandTypes(operatorName);
            }
            return kEmptySyntaxTypeArray;
        }

        /// <summary>
        /// The operand type defaults to Unknown when the caller leaves it out; what the object does
        /// with Unknown is up to it.
        /// </summary>
        public bool UseOperandValueTable(SyntaxType objectType, string operatorName, SyntaxType operandType = SyntaxType.Unknown)
        {
            return mAllowedObjects.ContainsKey(objectType) && mAllowedObjects[objectType].UseOperandValueTable(operatorName, operandType);
        }

        /// <summary>
        /// Like GetObjectMinMax, this falls back to the type's default range when the object type
        /// is not allowed.
        /// </summary>
        public void GetOperandMinMax<T>(SyntaxType objectType, string operatorName, SyntaxType operandType, out T min, out T max) where T : struct
        {
            if (mAllowedObjects.ContainsKey(objectType))
            {
                mAllowedObjects[objectType].GetOperandMinMax<T>(operatorName, operandType, out min, out max);
            }
            else
            {
                SyntaxHelpers.GetDefaultMinMax<T>(out min, out max, false);
            }
        }
    }

    /// <summary>
    /// Holds one parsed ordering rule from a command definition: its kind, the command name it
    /// refers to, which way to search, the command name that ends the search, and whether nesting
    /// applies.
    /// </summary>
    internal class SyntaxDependency
    {
        private SyntaxDependencyType mType;
        private string mCommand;
        private Direction mDirection;
        private string mStopAt;
        private bool mNested;

        public SyntaxDependency(SyntaxDependencyType type, string command, Direction direction, string stopAt, bool nested)
        {
            mType = type;
            mCommand = command;
            // For a restriction, Up is stored whatever direction is passed in, so Direction
            // reports Up for every restriction.
            if (mType == SyntaxDependencyType.Restriction)
            {
                mDirection = Direction.Up; // restrictions are always handled as direction up at the moment
            }
            else
            {
                mDirection = direction;
            }
            mStopAt = stopAt;
            mNested = nested;
        }

        public SyntaxDependencyType Type
        {
            get
            {
                return mType;
            }
        }

        public string Command
        {
            get
            {
                return mCommand;
            }
        }

        public Direction Direction
        {
            get
            {
                return mDirection;
            }
        }

        public string StopAt
        {
            get
            {
                return mStopAt;
            }
        }

        public bool Nested
        {
            get
            {
                return mNested;
            }
        }
    } 
}

/*
 * Presents one row of a start-value list: a symbol start value backed by a StartValue, a group
 * header backed by a StartValueGroup, or an empty new-line row that becomes a symbol row once a
 * symbol is chosen. The static factory methods pick one of the private constructors, and each
 * constructor passes through Init, which takes a fresh ID from a shared counter and creates or
 * adopts the StartValue. Most properties forward reads and writes to the StartValue or the group
 * object, and many fall back to empty strings when no StartValue exists. Two static counters, the
 * next ID and the next default group number, are shared by all instances and set back by Reset.
 * After binary deserialization the non-serialized fields are null: OnDeserialization rebuilds the
 * ID and name editor, and Init(StartValuePresenter) brings back the controller.
 */
namespace JaldaNex.StartValues.Presenter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using JaldaNex.StartValues.Helpers;
    using JaldaNex.StartValues.Helpers.DataExchange;
    using JaldaNex.StartValues.Model;
    using JaldaNex.StartValues.Properties;
    using JaldaNex.ValueObjects;
    using ZenraRo;
    using Vector.PopupList.Data;
    using Vector.PopupList.Editors;

    /// <summary>
    /// Only the StartValue, the flags, the name and the ID are serialized; the controller,
    /// validator, group object, name editor and parent come back as null.
    /// </summary>
    [Serializable]
    public class StartValuePresenter : IDeserializationCallback
    {
        // static members

        private static int mNewID = 0;
        /// <summary>
        /// Shared counters: this one is the next suffix for automatically named groups, and
        /// UpdateGroupIndex keeps it above any parsed default-group number; the ID counter above it
        /// is advanced by Init and OnDeserialization.
        /// </summary>
        private static int mGroupIndex = 1;
        
        // members

        [NonSerialized]
        private StartValuesController mController;
        /// <summary>
        /// Never null once Init has run, because Init creates a new StartValue when none is passed
        /// in, even for group and new-line rows.
        /// </summary>
        private StartValue mStartValue;
        [NonSerialized]
        private StartValueValidator mValidator = null;
        private bool mIsGroup = false;
        private string mName;
        /// <summary>
        /// Cleared by the Name setter once a symbol has been resolved for the row.
        /// </summary>
        private bool mIsNewLine = false;
        /// <summary>
        /// Set only for group rows; because it is not serialized, a deserialized group row reports
        /// Active as true through the null check in Active.
        /// </summary>
        [NonSerialized]
        private StartValueGroup mStartValueGroup = null;
        [NonSerialized]
        private PopupListEditValue mNameEdit;
        [NonSerialized]
        private StartValuePresenter mParent;

        // static methodes

        internal static StartValuePresenter CreateNewLinePresenter(StartValuesController controller, StartValuePresenter parent)
        {
            return new StartValuePresenter(true, controller, parent);
        }

        internal static StartValuePresenter CreateGroupPresenter(StartValuesController controller, string groupComment, string groupName = "", bool active = true)
        {
            return new StartValuePresenter(controller, groupComment, groupName, active);
        }

        /// <summary>
        /// A StartValueDataExchange gives a symbol row, whose values are copied only when
        /// ValuesInitialized is set. A GroupDataExchange gives a group row with no parent, and any
        /// other exchange type gives null.
        /// </summary>
        internal static StartValuePresenter CreateSymbolPresenterFromExchangeData(StartValuesController controller, StartValuePresenter parent, StartValueBaseDataExchange exchangeData)
        {
            StartValuePresenter svp = null;
            if (exchangeData is StartValueDataExchange)
            {
                StartValueDataExchange svd = exchangeData as StartValueDataExchange;
                svp = new StartValuePresenter(controller, parent, svd.SymbolSelectionItem);
                if (svd.ValuesInitialized)
                {
                    svp.Active = svd.Active;
                    svp.Comment = svd.Comment;
                    svp.RawValue = svd.RawValueString;
                    svp.PhysValue = svd.PhysValueString;
                }
            }
            else if (exchangeData is GroupDataExchange)
            {
                GroupDataExchange gde = exchangeData as GroupDataExchange;
                svp = new StartValuePresenter(controller, gde.Comment, gde.Name, gde.Active);
            }
            return svp;
        }

        internal static StartValuePresenter CreateSymbolPresenterFromSymbSelItem(StartValuesController controller, StartValuePresenter parent, SymbolSelectionItem symbolSelectionItem)
        {
            return new StartValuePresenter(controller, parent, symbolSelectionItem);
        }

        internal static StartValuePresenter CreateSymbolPresenter(StartValuesController controller, StartValuePresenter parent,
            bool active, string name, string value, string comment)
        {
            return new StartValuePresenter(controller, parent, active, name, value, comment);
        }

        internal static StartValuePresenter CreateCopiedPresenter(StartValuesController controller, StartValuePresenter copy, bool validate)
        {
            return new StartValuePresenter(controller, copy, validate);
        }

        internal static StartValuePresenter CreateDeserializedPresenter(StartValuesController controller, StartValuePresenter parent, StartValue startValue, bool active)
        {
            return new StartValuePresenter(controller, parent, startValue, active);
        }


        // methodes

        void Init(StartValuesController controller, StartValuePresenter parent, bool isNewLine, bool isGroup, StartValue startValue, string name, bool onDeserialization = false)
        {
            // Shared setup for every constructor. The ID takes the counter before incrementing, so
            // with a counter of 5 this row gets ID 5 and the next row gets 6.
            this.mController = controller;
            this.mParent = parent;
            this.mIsNewLine = isNewLine;
            this.mIsGroup = isGroup;
            this.ID = mNewID++;
            this.mStartValue = (startValue == null) ? new StartValue(this.mController) : startValue;
            // The onDeserialization flag is true only on the deserialization constructor path.
            this.mStartValue.Init(onDeserialization, this.mController);
            this.mNameEdit = new PopupListEditValue(name);
            this.mName = name;
        }

        // ctor / dtor

        private StartValuePresenter(bool isNewLine, StartValuesController controller, StartValuePresenter parent)
        {
            Init(controller, parent, isNewLine, false, null, "");
        }

        private StartValuePresenter(StartValuesController controller, string groupComment,
            string groupName = "", bool active = true) 
        {
            // An empty name takes the default name plus the counter: with a counter of 3 the
            // suffix is 3 and the counter moves to 4. A given name with the default prefix may
            // push the counter past its number.
            if (groupName == "")
            {
                groupName = Resources.DefaultGroupName + mGroupIndex ++;
            }
            else if (groupName.StartsWith(Resources.DefaultGroupName))
            {
                UpdateGroupIndex(groupName);
            }
            Init(controller, null, false, true, null, groupName);
            
            // Created after Init so that the group object carries the freshly assigned ID.
            this.mStartValueGroup = new StartValueGroup(controller.Model, ID, groupName, groupComment, active);
        }


        private StartValuePresenter(StartValuesController controller, StartValuePresenter parent,
            bool active, string name, string value, string comment)
        {
            Init(controller, parent, false, false, null, name);
            
            Active = active;
            PhysValue = value;
        }

        /// <summary>
        /// When validate is false, Model.IsInitializing is forced on while the values are copied
        /// and then set back to its earlier value. A null controller is taken from the copied row.
        /// </summary>
        private StartValuePresenter(StartValuesController controller, StartValuePresenter copy, bool validate) 
        {
            // Disable Validation
            bool wasInitializing = false;
            if (controller == null)
            {
                controller = copy.mController;
            }
            if (!validate && (controller.Model != null))
            {
                wasInitializing = controller.Model.IsInitializing;
                controller.Model.IsInitializing = true;
            }

            // The copy gets a new ID and its own new StartValue, not the StartValue of the source
            // row.
            Init(controller, copy.Parent, copy.IsNewLine, copy.IsGroup, null, "");

            Active = copy.Active;
            // New-line rows skip the Name setter, which for a row with a symbol would clear the
            // new-line flag and notify the manager.
            if (!mIsNewLine)
            {
                Name = copy.Name;
            }
            PhysValue = copy.PhysValue;
            Comment = copy.Comment;

            // The Active and Comment setters above ran before a group object existed, so the group
            // receives the copied name, comment and active state here.
            if (copy.StartValueGroup != null)
            {
                this.mStartValueGroup = new StartValueGroup(controller.Model, ID,
                    copy.Name.Text, copy.Comment, copy.Active);
            }

            // Reenable validation
            if (!validate && (controller.Model != null))
            {
                controller.Model.IsInitializing = wasInitializing;
            }
        }

        private StartValuePresenter(StartValuesController controller, StartValuePresenter parent, StartValue startValue, bool active)
        {
            // The display name comes from the configured symbol's full name when there is one,
            // otherwise from the free text the user typed.
            string name = "";
            if (startValue != null)
            {
                if (startValue.ConfiguredValueObject != null)
                {
                    name = startValue.ConfiguredValueObject.GetSymbolicData().FullName;
                }
                else
                {
                    name = startValue.SymbolFreeInputText;
                }
            }
            Init(controller, parent, false, false, startValue, name, true);

            Active = active;
        }

        private StartValuePresenter(StartValuesController controller, StartValuePresenter parent, 
            SymbolSelectionItem symbolSelectionItem)
        {
            // The symbol item is turned into a configured value object by the controller, then the
            // StartValue members are initialized from it.
            Init(controller, parent, false, false, null, "");
            
            this.StartValue.ConfiguredValueObject = controller.GetConfiguredValueObject(symbolSelectionItem);
            this.StartValue.InitMembers(true);
        }

        /// <summary>
        /// Restores the controller reference after deserialization and reinitializes the StartValue
        /// with it; a null argument leaves the row unchanged.
        /// </summary>
        internal void Init(StartValuePresenter targetData)
        {
            if (targetData == null)
            {
                return;
            }
            mController = targetData.mController;
            if (mStartValue != null)
            {
                mStartValue.Init(true, mController);
            }
        }

        /// <summary>
        /// Equality rests on ID alone, so a copy or a deserialized row, which gets a new ID, never
        /// equals the row it came from.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as StartValuePresenter;
            if (other == null)
            {
                return false;
            }
            if (other.ID == ID)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return ID;
        }

        // properties

        public StartValuePresenter Parent
        {
            get { return mParent; }
            set { mParent = value; }
        }

        public int ID { get; set; }

        /// <summary>
        /// Gives -1 for rows without a parent, such as group rows and top-level rows.
        /// </summary>
        public int ParentID
        {
            get
            {
                if (Parent == null)
                {
                    return -1;
                }
                return Parent.ID;
            }
        }

        public bool IsGroup
        {
            get { return mIsGroup; }
        }

        public bool IsNewLine 
        {
            get { return mIsNewLine; }
        }
        /// <summary>
        /// A group row is active when it has no group object or the group is active. A symbol row
        /// also needs a live database connection and an initialized value, and a row without a
        /// StartValue counts as active.
        /// </summary>
        public bool Active
        {
            get 
            {
                if (IsGroup)
                {
                    return mStartValueGroup == null || mStartValueGroup.Active;
                }
                return (mStartValue == null || (mStartValue.Active && !mStartValue.DbConnectionLost && mStartValue.IsInitialized));
            }
            set
            {
                if (IsGroup)
                {
                    if (mStartValueGroup != null)
                    {
                        mStartValueGroup.Active = value;
                    }
                    // Runs for every group row, even one without a group object, so that the
                    // controller marks the children as modified.
                    mController.SetModifiedForAllChildren(this);
                }
                else
                {
                    if (mStartValue != null)
                    {
                        mStartValue.Active = value;
                    }   
                }
            }
        }

        internal StartValue StartValue
        {
            get
            {
                return mStartValue;
            }
        }

        /// <summary>
        /// Group rows return -1; other rows take the index from their StartValue.
        /// </summary>
        public int ImageIndex
        {
            get 
            {
                if (mIsGroup)
                {
                    return -1;
                }
                else
                {
                    return mStartValue.ImageIndex;
                }
            }
        }

        /// <summary>
        /// For a symbol row this is the parent's Active state, and false when there is no parent.
        /// </summary>
        public bool GroupIsActive
        {
            get
            {
                if (IsGroup)
                {
                    return Active;
                }
                return (Parent != null && Parent.Active);
            }
        }

        public string TypeToolTip
        {
            get
            {
                return ValueHelpers.GetToolTipForImageIndex(ImageIndex);
            }
        }

        public string ObjectToolTip
        {
            get
            {
                if (mStartValue == null)
                {
                    return string.Empty;
                }
                return mController.GetSymbolTooltip(mStartValue.ConfiguredValueObject);
            }
        }

        /// <summary>
        /// For a symbol row with a configured symbol, each read rebuilds mName and the editor from
        /// the symbol's alias display name, so edits to the stored editor are replaced by the
        /// symbol name.
        /// </summary>
        public PopupListEditValue Name
        {
            get
            {
                if (!IsGroup)
                {
                    if (mStartValue.ConfiguredValueObject != null)
                    {
                        SymbolSelectionItem symSelItem = this.SymbolSelectionItem;
                        if (symSelItem != null)
                        {
                            PopupListItem popListItem = SymbolListItem.Create(symSelItem);
                            mName = mStartValue.ConfiguredValueObject.GetNameForDisplay(IConfiguredValueObject.NameDisplay.UseSymbolAlias);
                            mNameEdit = new PopupListEditValue(mName, popListItem);
                        }
                    }
                }                
                return mNameEdit;
            }
            set
            {
                // Takes effect when a different editor object is passed in, or when the same
                // object now carries different text.
                if ((mNameEdit != value) || ((value != null) && (mName != value.Text)))
                {
                    mNameEdit = value;
                    mName = value.Text;
                    if (IsGroup)
                    {
                        if (mStartValueGroup != null)
                        {
                            mStartValueGroup.Name = value.Text;
                            mStartValueGroup.ID = ID;
                            UpdateGroupIndex(mStartValueGroup.Name);
                        }
                    }
                    // A symbol picked from the popup list configures the StartValue; typed text
                    // clears the symbol and is kept as free input text instead.
                    if ((value != null) && (value.Item != null) && (value.Item is SymbolListItem))
                    {
                        // Init StartValue with new symbol
                        this.SymbolSelectionItem = ((value.Item as SymbolListItem).SymbolSelectionItem);
                    }
                    else
                    {
                        // Name was not selected in symbol selection - user can edit name
                        // therefore we store it again for eg. database connection lost case
                        this.SymbolSelectionItem = null;
                        mStartValue.SymbolFreeInputText = value.Text;
                    }
                    
                    // A new-line row becomes a real row only once a symbol has been resolved. The
                    // manager is notified, and the parent's ID is written into the StartValue as
                    // its group ID.
                    if (mIsNewLine && (this.SymbolSelectionItem != null))
                    {
                        mIsNewLine = false;
                        StartValuePresenterManager.Instance.OnStartValueInitialized(this);
                        AddGroupIDToStartValue();
                    } 
                }
            }
        }

        public string PhysValue 
        {
            get
            {
                if (mStartValue == null)
                {
                    return string.Empty;
                }
                return mStartValue.PhysValueString;
            }
            set
            {
                if (mStartValue != null)
                {
                    mStartValue.PhysValueString = value;
                }
            }
        }

        public string RawValue
        {
            get 
            {
                if (mStartValue == null)
                {
                    return string.Empty;
                }
                return mStartValue.RawValueString;
            }
            set
            {
                if (mStartValue != null)
                {
                    mStartValue.RawValueString = value;
                }
            }
        }

        public string Unit 
        {
            get
            {
                if (mStartValue != null)
                {
                    return mStartValue.Unit;
                }
                return string.Empty;
            }
        }
      
        public string ValueSymbolString
        {
            get 
            {
                if (mStartValue != null)
                {
                    return mStartValue.ValueSymbol;
                }
                return string.Empty;
            }
            set
            {
                if (mStartValue != null)
                {
                    mStartValue.ValueSymbol = value;
                }
            }
        }

        /// <summary>
        /// For a group row the comment is read from the group object; the setter writes it to both
        /// the group and the StartValue.
        /// </summary>
        public string Comment
        {
            get
            {
                if (IsGroup && (mStartValueGroup != null))
                {
                    return mStartValueGroup.Comment;
                }
                else
                {
                    return mStartValue.Comment;
                }
            }
            set
            {
                if (IsGroup && (mStartValueGroup != null))
                {
                    mStartValueGroup.Comment = value;
                }
                mStartValue.Comment = value;
            }
        }

        /// <summary>
        /// Null when no configured value object exists; the setter resolves the item through the
        /// controller, so setting null also goes through GetConfiguredValueObject.
        /// </summary>
        internal SymbolSelectionItem SymbolSelectionItem 
        {
            get
            {
                SymbolSelectionItem symSelItem = null;
                if ((mStartValue != null) && (mStartValue.ConfiguredValueObject != null))
                {
                    symSelItem = mStartValue.ConfiguredValueObject.GetSymbolicData();
                }
                return symSelItem;
            }
            set
            {
                if (mStartValue != null)
                {
                    mStartValue.ConfiguredValueObject = mController.GetConfiguredValueObject(value);
                }
            }
        }

        public StartValueGroup StartValueGroup
        {
            get { return mStartValueGroup; }
        }

        /// <summary>
        /// Created on first use; it is not serialized, so a deserialized row builds a new one on
        /// first access.
        /// </summary>
        internal StartValueValidator Validator
        {
            get
            {
                if (mValidator == null)
                {
                    mValidator = new StartValueValidator(this, mController.Model);
                }
                return mValidator;
            }
        }

        // methodes
        internal string[] GetValueSymbols()
        {
            // Returns the descriptions of the value table entries in the order the table yields
            // them, or an empty array when there is no StartValue or no table.
            if ((mStartValue != null) && (mStartValue.ValueTable != null))
            {
                List<string> Result = new List<string>();
                IEnumerable entries = mStartValue.ValueTable.GetEntries();
                foreach (IValueTableEntry entry in entries)
                {
                    Result.Add(entry.Description);
                }
                return Result.ToArray();
            }
            return new string[0];

        }

        private void AddGroupIDToStartValue()
        {
            // A row without a parent stores -1 as its group ID.
            if (mStartValue != null)
            {
                mStartValue.GroupID = this.ParentID;
            }
        }

        internal static int GetGroupIndex()
        {
            return mGroupIndex;
        }

        internal static void Reset()
        {
            mGroupIndex = 1;
            mNewID = 0;
        }

        /// <summary>
        /// Only names that start with the default group name are examined. With a counter of 3, a
        /// suffix of 7 raises it to 8, a suffix of 2 leaves it at 3, and a suffix that is not a
        /// number is ignored.
        /// </summary>
        internal static void UpdateGroupIndex(string groupName)
        {
            if (!groupName.StartsWith(Resources.DefaultGroupName))
            {
                return;
            }
            string index = groupName.Substring(Resources.DefaultGroupName.Length);
            int result = 0;
            if (int.TryParse(index, out result) && (result >= StartValuePresenter.mGroupIndex))
            {
                StartValuePresenter.mGroupIndex = result + 1;
            }
        }


        public void OnDeserialization(object sender)
        {
            // The serialized ID is overwritten with a fresh one from the shared counter, and the
            // name editor is rebuilt from the serialized name.
            this.ID = mNewID++;
            this.mNameEdit = new PopupListEditValue(mName);
        }
    }
}

using System;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The symbol a control property is bound to: its type, name, data type and the qualifiers
    /// that locate it. The subclasses add the qualifiers of each symbol type; a configuration of
    /// an unknown type keeps only the string it was read from.
    /// </summary>
    public class SymbolConfiguration : IComparable<SymbolConfiguration>
    {
        #region Fields

        private string mPropertyName = "";
        private string mCustomToolTip = "";
        private string mSerializationString = "";
        private UpdateType mUpdateType = UpdateType.Spontaneous;
        protected string mKeyName;

        #endregion

        #region Constructors

        public SymbolConfiguration()
        {
            SymbolType = SymbolTypes.Unknown;
            SymbolName = "";
            MethodType = "";
            Index = -1;
        }

        protected SymbolConfiguration(SymbolTypes symbolType, string symbolName, SymbolDataTypes symbolDataType, string methodType)
        {
            SymbolType = symbolType;
            SymbolName = symbolName ?? "";
            SymbolDataType = symbolDataType;
            MethodType = methodType ?? "";
            Index = -1;
        }

        #endregion

        #region Properties

        public SymbolTypes SymbolType { get; protected set; }

        public string SymbolName { get; protected set; }

        public SymbolDataTypes SymbolDataType { get; set; }

        /// <summary>
        /// The method type (field 11 of the serialization string).
        /// </summary>
        public string MethodType { get; protected set; }

        /// <summary>
        /// Index of a system variable (member) or instance; -1 where there is none.
        /// </summary>
        public int Index { get; protected set; }

        /// <summary>
        /// The control property the symbol is bound to (multi-symbol controls).
        /// </summary>
        public string PropertyName
        {
            get { return mPropertyName; }
            set { mPropertyName = value ?? ""; }
        }

        public string CustomToolTip
        {
            get { return mCustomToolTip; }
            set { mCustomToolTip = value ?? ""; }
        }

        /// <summary>
        /// The string this configuration was read from; "" for one made otherwise.
        /// </summary>
        public string SerializationString
        {
            get { return mSerializationString; }
            set { mSerializationString = value ?? ""; }
        }

        public UpdateType UpdateType
        {
            get { return mUpdateType; }
            set { mUpdateType = value; }
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// The struct type of a variable, for automatic attach; "" for other symbols.
        /// </summary>
        public virtual string StructName
        {
            get { return ""; }
        }

        /// <summary>
        /// The name with all its qualifiers, e.g. database::node::message::signal.
        /// </summary>
        public virtual string QualifiedName
        {
            get { return SymbolName; }
        }

        public virtual string DisplaySymbolName
        {
            get { return QualifiedName; }
        }

        /// <summary>
        /// The key under which the symbol service knows the symbol.
        /// </summary>
        public string KeyName
        {
            get { return mKeyName ?? SymbolType + ":" + QualifiedName; }
        }

        public virtual string SymbolQualifier1Name { get { return "Name"; } }
        public virtual string SymbolQualifier1 { get { return SymbolName; } }
        public virtual string SymbolQualifier2Name { get { return ""; } }
        public virtual string SymbolQualifier2 { get { return ""; } }
        public virtual string SymbolQualifier3Name { get { return ""; } }
        public virtual string SymbolQualifier3 { get { return ""; } }
        public virtual string SymbolQualifier4Name { get { return ""; } }
        public virtual string SymbolQualifier4 { get { return ""; } }
        public virtual string SymbolQualifier5Name { get { return ""; } }
        public virtual string SymbolQualifier5 { get { return ""; } }
        public virtual string SymbolQualifier6Name { get { return ""; } }
        public virtual string SymbolQualifier6 { get { return ""; } }
        public virtual string SymbolQualifier7Name { get { return ""; } }
        public virtual string SymbolQualifier7 { get { return ""; } }
        public virtual string SymbolQualifier8Name { get { return ""; } }
        public virtual string SymbolQualifier8 { get { return ""; } }

        #endregion

        #region Methods

        /// <summary>
        /// Two configurations are equal when they name the same symbol of the same type and data
        /// type for the same property; one of unknown type compares its serialization string.
        /// </summary>
        public override bool Equals(object obj)
        {
            SymbolConfiguration other = obj as SymbolConfiguration;
            if (other == null || other.GetType() != GetType())
            {
                return false;
            }
            if (SymbolType == SymbolTypes.Unknown)
            {
                return SerializationString == other.SerializationString;
            }
            return SymbolType == other.SymbolType
                && KeyName == other.KeyName
                && SymbolDataType == other.SymbolDataType
                && Index == other.Index
                && PropertyName == other.PropertyName;
        }

        public override int GetHashCode()
        {
            return KeyName.GetHashCode();
        }

        /// <summary>
        /// Orders by display name (the multi-symbol dialog lists the symbols sorted).
        /// </summary>
        public int CompareTo(SymbolConfiguration other)
        {
            return other == null ? 1 : string.CompareOrdinal(DisplaySymbolName, other.DisplaySymbolName);
        }

        public override string ToString()
        {
            return DisplaySymbolName;
        }

        /// <summary>
        /// Joins the non-empty parts with "::".
        /// </summary>
        protected static string Join(params string[] parts)
        {
            return string.Join("::", Array.FindAll(parts, part => !string.IsNullOrEmpty(part)));
        }

        #endregion
    }
}

/*
 * Defines the symbol enums shared by panels: symbol kinds, exchanged and stored data types, panel
 * value categories, value representations, supported default properties, editor display choices
 * and message levels. Six of the ten enums are flag sets whose members are distinct powers of two.
 * Their values can be combined, and zero means unknown or none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vector.CommonUtilities;

namespace JaldaNex.Panels.Common
{
    #region SymbolEnums

    /// <summary>
    /// Kinds combine with bitwise OR. For example, Signal | SystemVariable is 2 + 16 = 18, and
    /// HasFlag(Signal) on that value is true.
    /// </summary>
    [Flags, Localizable(false), ObfuscateSource(IncludeMethods = false)]
    public enum SymbolTypes  
    {
        Unknown = 0,
        EnvironmentVariable = 1,
        Signal = 2,
        Message = 4,
        Node = 8,
        SystemVariable = 16, 
        Label = 32,
        DiagnosticParameter = 64, 
        SystemVariableMember = 128,
        ServiceSignal = 256, 
        FunctionBusPort = 512,
        FunctionBusMethod = 1024
    }

    /// <summary>
    /// Bits up to DoubleArray3D match SymbolDataTypes. Bit 256, however, is ValueTable here but
    /// Struct there, so a plain numeric cast between the two maps one to the other.
    /// </summary>
    [Flags, Localizable(false), ObfuscateSource(IncludeMethods = false)]
    public enum SymbolExchangeDataTypes  
    {
        Unknown = 0, 
        Long = 1, 
        Double = 2,
        String = 4, 
        ByteArray = 8, 
        LongArray = 16, 
        DoubleArray = 32,
        DoubleArray2D = 64,
        DoubleArray3D = 128,
        ValueTable = 256
    }

    [Flags, Localizable(false), ObfuscateSource(IncludeMethods = false)]
    public enum SymbolDataTypes  
    {
        Unknown = 0, 
        Long = 1, 
        Double = 2, 
        String = 4, 
        ByteArray = 8, 
        LongArray = 16, 
        DoubleArray = 32,
        DoubleArray2D = 64,
        DoubleArray3D = 128,
        Struct = 256,
        /// <summary>
        /// LongLong uses 512, a bit that has no counterpart in SymbolExchangeDataTypes.
        /// </summary>
        LongLong = 512
    }

    /// <summary>
    /// Panel-specific categories for the supported symbols
    /// </summary>
    [Flags, Localizable(false), ObfuscateSource(IncludeMethods = false)]
    public enum SymbolCategories  
    {
        /// <summary>
        /// None is zero, and HasFlag(None) returns true for any value, so test for None by
        /// equality.
        /// </summary>
        None = 0,
        Binary = 1,
        Integer = 2,
        Float = 4,
        ValueTable = 8,
        String = 16,
        ByteArray = 32,
        IntegerArray = 64,
        FloatArray = 128,
        FBMethod = 256
    }

    /// <summary>
    /// Phys | Raw gives 3, and adding Impl gives 7.
    /// </summary>
    [Flags]
    public enum SymbolValueTypes
    {
        Unknown = 0,
        Phys = 1,
        Raw = 2,
        Impl = 4
    }

    [FlagsAttribute()]
    public enum SupportedDefaultProperties
    {
        None = 0,
        Font = 1,
        ForeColor = 2,
        BackColor = 4,
        DisplayOnly = 8,
        TabIndex = 16,
        BorderStyle = 32
    }

    /// <summary>
    /// Create an enum for the value interpretation of the editor.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum ValueInterpretation
    {
        /// <summary>
        /// Not a flag set. Values run from 0 for Text to 6 for Symbolic in declaration order, so
        /// reordering members changes their numbers.
        /// </summary>
        Text,
        [Localizable(true)]
        Decimal,
        [Localizable(true)]
        Hexadecimal,
        [Localizable(true)] 
        Binary,
        [Localizable(true)] 
        Double,
        [Localizable(true)] 
        Science,
        [Localizable(true)] 
        Symbolic
    }

    /// <summary>
    /// Create an enum for the view type of the editor.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum ViewType
    {
        [Localizable(true)]
        HexAndTextfield,
        [Localizable(true)]
        OnlyHexfield,
        [Localizable(true)]
        OnlyTextfield
    }

    /// <summary>
    /// Create an enum for the text interpretation of the editor.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum TextInterpretation
    {

        [Localizable(true)]
        AsciiEncoding,
        [Localizable(true)]
        Decimal

    }

    /// <summary>
    /// Not a flag set. The values are 0 for eWarning, 1 for eError and 2 for eInformation.
    /// </summary>
    public enum PanelErrorWarning
    {
        eWarning,
        eError,
        eInformation
    }
    #endregion

}

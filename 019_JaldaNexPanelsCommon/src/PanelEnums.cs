using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vector.CommonUtilities;

namespace JaldaNex.Panels.Common
{
    #region PanelEnums

    /// <summary>
    /// Obfuscation is not allowed.
    /// </summary>
    [Localizable(true), ObfuscateSource(IncludeMethods = false)]
    public enum SignalGeneratorState
    {
        None,
        Stopped,
        Pause,
        Started,
        Invalid
    }

    /// <summary>
    /// Obfuscation is not allowed.
    /// Declared unused enums for compatibility reasons.
    /// </summary>
    [Localizable(true), ObfuscateSource(IncludeMethods = false)]
    public enum SignalGeneratorType
    {
        [Localizable(true)]
        Sine,
        Ramp,
        Range,
        Toggle,
        Random,
        UserDefined,
        LogFile,
        [Localizable(true)]
        Replay,
        Undefined
    }

    /// <summary>
    /// The explicit numbers keep each source's stored value fixed if members are reordered.
    /// </summary>
    [Localizable(true), ObfuscateSource(IncludeMethods = false)]
    public enum Sources
    {
        PCSystemTime = 0,
        CAPL = 1
    }

    /// <summary>
    /// The numbers match the first five members of ValuePositionXML so a position can be cast
    /// between the two enums.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Localizable(true)]
    public enum ValuePosition
    {
        Hide = 0,
        Left = 1,
        Top = 2,
        Right = 3,
        Bottom = 4
    }

    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Localizable(true)]
    public enum UpdateType
    {
        Periodically,
        Spontaneous
    }


    /// <summary>
    /// Extends ValuePosition with In at 5; a value of In has no counterpart when cast back to
    /// ValuePosition.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Localizable(true)]
    public enum ValuePositionXML
    {
        Hide = 0,
        Left = 1,
        Top = 2,
        Right = 3,
        Bottom = 4,
        In = 5

    }

    /// <summary>
    /// Members carry implicit numbers from 0, so reordering them changes stored and cast values.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Localizable(true)]
    public enum ValueTypeEnum
    {
        RawValue,
        PhysicalValue,
        ImplValue,
    }

    /// <summary>
    /// Uses the same numbers as ValuePosition for the same positions.
    /// </summary>
    [Localizable(true)]
    public enum LabelPosition
    {
        Hide = 0,
        Left = 1,
        Top = 2,
        Right = 3,
        Bottom = 4
    }

    /// <summary>
    /// Determines how the CANoe Output Panel shows received strings. At the moment append /
    /// overwrite is the only mode implemented
    /// </summary>
    [Localizable(false)]
    public enum OutputModeType
    {
        /// <summary>
        /// Stored values depend on this order, since Append is 0 and Overwrite is 1.
        /// </summary>
        Append,                 //!!! Order must not be changed!!!

        Overwrite
    }

    /// <summary>
    /// Interpretation types for the editor.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum InternalComboBoxStyle
    {
        DropDownList,
        Simple,
        DropDownList_Flat
    }

    /// <summary>
    /// Members carry implicit numbers, so inserting a shape anywhere but the end shifts the value
    /// of every shape after it.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum NeedleShapes
    {
        FineLine,
        TriangleWideFilled,
        TriangleWideOutlined,
        TriangleSlimFilled,
        TriangleSlimOutlined,
        ClockFilled,
        ClockOutlined,
        TriangleWithPoint
    }

    /// <summary>
    /// The Enum value are used to define default size for each style
    /// and are also used to change the displayed shape at design time.
    /// </summary>
    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum LEDStyles
    {
        Circle,
        Rectangle,
        TriangleUp,
        TriangleDown,
        TriangleLeft,
        TriangleRight
    }

    /// <summary>
    /// Enum for MOST device 
    /// </summary>
    public enum MOSTDevice
    {
        /// <summary>
        /// Each device number is one higher than its index, so MOST1 maps to index 0 and MOST16 to
        /// index 15.
        /// </summary>
        MOST1 = 0,
        MOST2 = 1,
        MOST3 = 2,
        MOST4 = 3,
        MOST5 = 4,
        MOST6 = 5,
        MOST7 = 6,
        MOST8 = 7,
        MOST9 = 8,
        MOST10 = 9,
        MOST11 = 10,
        MOST12 = 11,
        MOST13 = 12,
        MOST14 = 13,
        MOST15 = 14,
        MOST16 = 15
    }

    [Editor(typeof(EnumArrayUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Localizable(true)]
    public enum TabsAlignment
    {
        /// <summary>
        /// Explicit values keep Top at 0 and Bottom at 1 regardless of member order.
        /// </summary>
        Top = 0,
        Bottom = 1
    }
    #endregion
}
namespace JaldaNex.Panels.Runtime
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// For now, this structure has an internal access level,
    /// but maybe eventually it will setup for public purpose too
    /// </summary>
    internal struct HideProperty
    {
        public Object key;

        public PropertyDescriptor propDesc;
    }
}

namespace CANoe
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///  Controlling internal CAN controllers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("886978D0-CE60-11D3-85E2-00105A3E017B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ICANController
    {

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetBTR(
                    [System.Runtime.InteropServices.InAttribute()] byte BTR0,
                    [System.Runtime.InteropServices.InAttribute()] byte BTR1);
    }

    /// <summary>
    ///  Controlling internal CAN controllers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D2714009-2320-4F80-A822-FB3D82963BCF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ICANController2 : CANoe.ICANController
    {

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SetBTR(
                    [System.Runtime.InteropServices.InAttribute()] byte BTR0,
                    [System.Runtime.InteropServices.InAttribute()] byte BTR1);
    }

    /// <summary>
    ///  Controlling internal CAN controllers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7F07100E-0A04-43F1-AB50-25DD0351109B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ICANController3 : CANoe.ICANController2
    {

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SetBTR(
                    [System.Runtime.InteropServices.InAttribute()] byte BTR0,
                    [System.Runtime.InteropServices.InAttribute()] byte BTR1);

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN FD start (Arbitration Phase).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CANSetFDArbPhaseConfig(
                    [System.Runtime.InteropServices.InAttribute()] double Baudrate,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg1,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg2,
                    [System.Runtime.InteropServices.InAttribute()] byte sjw,
                    [System.Runtime.InteropServices.InAttribute()] byte flags);

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN FD start (Data Phase).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CANSetFDDataPhaseConfig(
                    [System.Runtime.InteropServices.InAttribute()] double Baudrate,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg1,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg2,
                    [System.Runtime.InteropServices.InAttribute()] byte sjw,
                    [System.Runtime.InteropServices.InAttribute()] byte flags);

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool CANSetConfig(
                    [System.Runtime.InteropServices.InAttribute()] double Baudrate,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg1,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg2,
                    [System.Runtime.InteropServices.InAttribute()] byte sjw,
                    [System.Runtime.InteropServices.InAttribute()] byte sam,
                    [System.Runtime.InteropServices.InAttribute()] byte flags);
    }

    /// <summary>
    ///  Controlling internal CAN controllers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FC1A677B-F176-4B58-A595-28AEBD452CCA")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ICANController4 : CANoe.ICANController3
    {

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SetBTR(
                    [System.Runtime.InteropServices.InAttribute()] byte BTR0,
                    [System.Runtime.InteropServices.InAttribute()] byte BTR1);

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN FD start (Arbitration Phase).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new bool CANSetFDArbPhaseConfig(
                    [System.Runtime.InteropServices.InAttribute()] double Baudrate,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg1,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg2,
                    [System.Runtime.InteropServices.InAttribute()] byte sjw,
                    [System.Runtime.InteropServices.InAttribute()] byte flags);

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN FD start (Data Phase).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new bool CANSetFDDataPhaseConfig(
                    [System.Runtime.InteropServices.InAttribute()] double Baudrate,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg1,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg2,
                    [System.Runtime.InteropServices.InAttribute()] byte sjw,
                    [System.Runtime.InteropServices.InAttribute()] byte flags);

        /// <summary>
        ///  Sets the bit timing parameter for the next CAN start.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new bool CANSetConfig(
                    [System.Runtime.InteropServices.InAttribute()] double Baudrate,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg1,
                    [System.Runtime.InteropServices.InAttribute()] byte tseg2,
                    [System.Runtime.InteropServices.InAttribute()] byte sjw,
                    [System.Runtime.InteropServices.InAttribute()] byte sam,
                    [System.Runtime.InteropServices.InAttribute()] byte flags);
    }
}

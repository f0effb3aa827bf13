/*
 * Exposes an audio interface of the external COM object: a volume value read and written per
 * eMostLineInOut line, and calls that connect or disconnect a line by an integer connection label.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe
{
    [ComImport]
    [Guid("C794A707-99AF-4ED8-9A19-C99200795EA1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAudioInterface
    {
        /// <summary>
        /// get_Volume and set_Volume share DispId 4, making one indexed property keyed by
        /// lineInOut; on the setter the new value is the last argument, pVal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(4)]
        int get_Volume([In][ComAliasName("CANoe.eMostLineInOut")] eMostLineInOut lineInOut);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(4)]
        void set_Volume([In][ComAliasName("CANoe.eMostLineInOut")] eMostLineInOut lineInOut, [In] int pVal);

        /// <summary>
        /// ComAliasName tags the enum with the type library's alias name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ConnectToLabel([In][ComAliasName("CANoe.eMostLineInOut")] eMostLineInOut lineInOut, [In] int connectionLabel);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisconnectFromLabel([In][ComAliasName("CANoe.eMostLineInOut")] eMostLineInOut lineInOut, [In] int connectionLabel);
    }
}

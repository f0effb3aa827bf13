/*
 * Declares a COM interface for setting a view's time from two integers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe
{
    [ComImport, TypeLibType(4160), Guid("0BF3185A-C2C0-4C2C-8DFD-5F324D078D0D")]
    public interface IViewSynchronization
    {
        /// <summary>
        /// The COM object supplies the body, and the runtime forwards each call to it.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetTime([In] int timeHigh, [In] int time);
    }
}

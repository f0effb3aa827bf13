/*
 * Extends the base synchronization interface with a second time setter under dispatch ID 5.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CANoe
{
    [ComImport, Guid("F258EB3B-C1D5-4427-B712-A550D88E3926"), TypeLibType(4160)]
    public interface IViewSynchronization2 : IViewSynchronization
    {
        /// <summary>
        /// The base method is redeclared with new so that the COM slot order lists it first.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void SetTime([In] int timeHigh, [In] int time);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetTimeNS([In] int timeHigh, [In] int time);
    }
}

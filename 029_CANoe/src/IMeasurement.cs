namespace CANoe
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Measurement control of the server coclass (CANoeServerClass). The members and their
    /// DispIds are the ones the coclass declares. The interface ID is not given by this code, so
    /// the interface is not marked ComImport and carries no Guid.
    /// </summary>
    public interface IMeasurement
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Start();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Stop();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Step();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Animate();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Break();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void Reset();
    }
}

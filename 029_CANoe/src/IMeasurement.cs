namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Measurement control of the server coclass. The members and their DispIds are the ones the
    /// coclass declares. The interface ID is not given by this code, so the interface is not
    /// marked ComImport and carries no Guid.
    /// </summary>
    public interface IMeasurement
    {
        [DispId(3)]
        void Start();

        [DispId(4)]
        void Stop();

        [DispId(5)]
        void Step();

        [DispId(6)]
        void Animate();

        [DispId(7)]
        void Break();

        [DispId(8)]
        void Reset();
    }
}

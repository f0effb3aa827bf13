// Stand-in for the database library's base object (COM interop namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Any object of a database.
    /// </summary>
    public interface ICOMdbLibObject
    {
    }
}

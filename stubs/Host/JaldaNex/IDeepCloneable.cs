// Stand-in for the host runtime's deep-clone contract (JaldaNex.IDeepCloneable<T>).
namespace JaldaNex
{
    public interface IDeepCloneable<T>
    {
        T DeepClone();
    }
}

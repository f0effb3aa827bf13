// Stand-in for the maker's event factory library (namespace Vector.EventFactory): the factory interface the parts name.
namespace Vector.EventFactory
{
    public interface IEventFactory
    {
    }
}

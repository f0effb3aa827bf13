using JaldaNex;
namespace JaldaNex.IP
{

    /// <summary>
    /// Provides access to the CANalzyer IP database.
    /// </summary>
    public interface IIPApplication
    {

        /// <summary>
        /// Create a custom IP filter block hook for a specific IRuntimeComponent.
        /// </summary>
        /// <param name="client">The client component.</param>
        /// <returns>A new instance of a custom IP filter block hook.</returns>
        IIPFilterBlockHook CreateIPFilterBlockHook(IRuntimeComponent client);

        /// <summary>
        /// Convert the specified IP address to its string representation.
        /// </summary>
        /// <param name="address">The address to represent as a string.</param>
        /// <returns>The string representation of the address.</returns>
        string InetAddrToString(Address address);

        /// <summary>
        /// Convert the specified string representation of an IP address
        /// to an Address object of the requested type.
        /// </summary>
        /// <param name="address">The string representation of the address.</param>
        /// <param name="type">The requested address type.</param>
        /// <returns>The Address object.</returns>
        Address InetStringToAddr(string address, AddressType type);

        /// <summary>
        /// Get the ITokenManager instance for the specified application channel.
        /// </summary>
        /// <param name="appChannel">The application channel.</param>
        /// <returns>An ITokenManager instance for the specied application channel.</returns>
        ITokenManager GetTokenManager(ApplicationChannel appChannel);

    }

}

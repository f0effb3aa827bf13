// Stand-in for the host's AFDX services of the application object (namespace JaldaNex).
namespace JaldaNex
{
    public interface IAFDXApplication
    {
        IAFDXFilterBlockHook CreateAFDXFilterBlockHook(IAFDXFilterBlock filterBlock);

        /// <summary>
        /// The IP token manager of the channel (a JaldaNex.IP.Protocols.TokenManager).
        /// </summary>
        object GetTokenManager(ApplicationChannel appChannel);
    }
}

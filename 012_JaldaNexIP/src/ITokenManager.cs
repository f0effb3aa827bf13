using JaldaNex;

namespace JaldaNex.IP
{
    /// <summary>
    /// CANalyzer.IP token manager.
    /// </summary>
    public interface ITokenManager
    {

        /// <summary>
        /// Allows for searching the database for a token with the specified designator.
        /// </summary>
        /// <param name="designator"></param>
        /// <returns>An ITokenDefinition object representing the found token.</returns>
        ITokenDefinition FindDefinition(string designator);

    }

}

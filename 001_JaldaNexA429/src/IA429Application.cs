using System;

namespace JaldaNex.A429
{
    /// <summary>
    /// The application interface for the A429 channel.
    /// </summary>
    public interface IA429Application
    {
        /// <summary>
        /// This method will create a new A429 filter block hook.
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        IA429FilterBlockHook CreateA429FilterBlockHook( IRuntimeComponent client );

        /// <summary>
        /// This method returns the network information interface of the channel.
        /// </summary>
        /// <param name="channel">The channel index of the network information.</param>
        /// <returns></returns>
        IA429NetworkInfo GetA429NetworkInfo( UInt32 channel );
    }
}

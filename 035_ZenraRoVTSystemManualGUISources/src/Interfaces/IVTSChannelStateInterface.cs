/*
 * Declares applying a channel state by int type, storing the current one as start state, and
 * requesting updates.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    // Interface to the VTS channel state functions.
    public interface IVTSChannelStateInterface
    {
        void ApplyChannelState(string channelName, int stateType);

        void RequestChannelStateUpdate(string target);

        void RequestVTSConfigUpdate();

        void StoreCurrentStateAsStartState(string channelName);
    }
    
}

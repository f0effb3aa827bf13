/*
 * Sequence run states; IsEditAllowed permits editing only in NoMeasurement or Stopped.
 */
namespace JaldaNex.VisualSequencer.Model
{
    enum RunState
    {
        NoMeasurement,
        Stopped,
        Paused,
        Running
    }
}

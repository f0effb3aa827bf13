/*
 * Names four color sets: yellow, green, blue and gray.
 */
namespace JaldaNex.StateMonitor.Signals
{
    enum ColorSetType { Yellow, Green, Blue, Gray}
}

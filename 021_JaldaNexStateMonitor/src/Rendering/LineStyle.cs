/*
 * Line styles: solid, dashed, fixed dashed, or no line.
 */
namespace JaldaNex.StateMonitor.Rendering
{
    enum LineStyle { Solid, Dashed, DashedFixed, None };
}

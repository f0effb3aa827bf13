/*
 * Declares a section that pairs a screen rectangle (int offset, width and height) with a world
 * rectangle (long offset, width and height), each with its own change event. ScreenPxToXCoord and
 * XCoordToScreenPx convert between a pixel position and a long time coordinate. DeepCopy returns a
 * new section, and Equals compares it with another.
 */
using System;

namespace JaldaNex.StateMonitor.Rendering
{
    interface IWorldSection
    {
        IWorldSection DeepCopy();
        bool Equals(IWorldSection other);
        Point<int> ScreenOffset { get; set; }
        int ScreenWidth { get; set; }
        int ScreenHeight { get; set; }
        Rectangle<int> GetScreenRectangle();

        Point<long> WorldOffset { get; set; }
        long WorldWidth { get; set; }
        long WorldHeight { get; set; }
        Rectangle<long> GetWorldRectangle();

        long XMin {get;}
        long XMax { get; }
        long YMin { get; }
        long YMax { get; }
        event EventHandler ScreenRectChanged;
        event EventHandler WorldRectChanged;
        double ScreenPxToXCoord(int pixelPos);
        int XCoordToScreenPx(long time);
        double PixelWidth{ get;}
    }
}

/*
 * Adds rounded-rectangle drawing to an IGraphics wrapper by building a GraphicsPath and passing it
 * to the wrapper's DrawPath or FillPath. GetRoundedRect picks the path shape from the radius. A
 * radius of zero or less gives a plain rectangle, a small radius gives four corner arcs, and once
 * the radius reaches half the shorter side GetCapsule supplies a capsule or circle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing
{
    public class ExtendedGraphics
    {
        public IGraphics Graphics { get; set; }
        
        public ExtendedGraphics(IGraphics graphics)
        {
            Graphics = graphics;
        }

        public void DrawRoundRectangle(Pen pen, Rectangle rectangle, float radius)
        {
            // The integer Rectangle converts implicitly to RectangleF for the path builder.
            GraphicsPath path = GetRoundedRect(rectangle, radius);
            Graphics.DrawPath(pen, path);
        }

        public void FillRoundRectangle(Brush brush, Rectangle rectangle, float radius)
        {
            GraphicsPath path = GetRoundedRect(rectangle, radius);
            Graphics.FillPath(brush, path);
        }

        static GraphicsPath GetCapsule(RectangleF baseRect)
        {
            GraphicsPath path = new GraphicsPath();
            try
            {
                float diameter;
                RectangleF arc;
                // The shorter side becomes the diameter of both end caps, e.g. a 100 by 40 box
                // gets 40-wide arcs at 0 and 60 from its left edge, joined by the lines the path
                // adds between consecutive arcs.
                if (baseRect.Width > baseRect.Height)
                {
                    // Horizontal capsule 
                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    // Angles run clockwise from the positive x axis, so starting at 90 and
                    // sweeping 180 traces the left half circle from bottom to top; the right cap
                    // then runs from top to bottom.
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // Vertical capsule 
                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // Circle 
                    path.AddEllipse(baseRect);
                }
            }
            catch
            {
                // Any exception while adding arcs falls back to an ellipse over the whole box, and
                // the figure is closed in every case.
                path.AddEllipse(baseRect);
            }
            finally
            {
                path.CloseFigure();
            }
            return path;
        }

        static GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // A radius of zero or less gives a plain rectangle path.
            if (radius <= 0.0F)
            {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            // If the corner radius is greater than or equal to 
            // half the width, or height (whichever is shorter) 
            // then return a capsule instead of a lozenge 
            if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
                return GetCapsule(baseRect);

            // Create the arc for the rectangle sides and declare 
            // a graphics path object for the drawing 

            float diameter = radius * 2.0F;
            // Corner arcs use a square with side 2 × radius that is moved to each corner in turn,
            // e.g. radius 10 on a 100 by 40 box at the origin puts the square at x 0 then 80, and
            // y 0 then 20.
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);
            GraphicsPath path = new GraphicsPath();

            // Top left corner 
            path.AddArc(arc, 180, 90);

            // Top right corner 
            arc.X = baseRect.Right - diameter;
            // Each AddArc continues the same figure, so the straight edges between corners come
            // from GraphicsPath joining consecutive arcs.
            path.AddArc(arc, 270, 90);

            // Bottom right corner 
            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // Bottom left corner 
            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);

            // Closing the figure adds the left edge back to the start of the top-left arc.
            path.CloseFigure();
            return path;

        }

    }
}

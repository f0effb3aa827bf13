/*
 * Base class for drawable elements arranged as a tree: each element has a name, a position, an
 * angle and a list of children positioned relative to it. Subclasses override Draw and call
 * DrawChildren, which moves the graphics origin to each child and rotates it before the child
 * draws. AddChild shifts each new child by the offset last set with SetAddChildOffset, so that
 * offset must be set before the children it should apply to are added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing
{
    public abstract class Drawable : IDrawable
    {
        int mAddChildOffsetX;
        int mAddChildOffsetY;

        protected List<IDrawable> Children;
        /// <summary>
        /// Size used by HitTest; it starts at 1 by 1.
        /// </summary>
        protected Size BaseDimensions;

        public string Name { get; protected set; }
        public Point Position { get; set; }
        public float Angle { get; set; }

        public virtual bool AllowZoomingAndScrolling { get { return true; } }

        public virtual Size Dimensions
        {
            get { return BaseDimensions; }
        }

        protected Drawable(string name, int x, int y)
        {
            Name = name;
            Position = new Point(x, y);
            BaseDimensions.Width = BaseDimensions.Height = 1;
            
            Children = new List<IDrawable>();
        }

        public void AddChild(IDrawable child)
        {
            // The offset is added to the child's own position once, when the child is added;
            // changing the offset later doesn't move children already added.
            child.Position = new Point(child.Position.X + mAddChildOffsetX, child.Position.Y + mAddChildOffsetY);
            Children.Add(child);
        }

        public virtual void Draw(IGraphics g)
        {
        }

        /// <summary>
        /// Hits only when the point lies strictly inside a box of BaseDimensions centred on
        /// Position, using integer halves: width 5 at X 10 accepts x from 9 to 11 only, and the
        /// default 1 by 1 size never hits. Children are not tested.
        /// </summary>
        public virtual IDrawable HitTest(int x, int y)
        {
            if (x > Position.X - BaseDimensions.Width / 2)
            {
                if (x < Position.X + BaseDimensions.Width/2)
                {
                    if (y > Position.Y - BaseDimensions.Height /2)
                    {
                        if (y < Position.Y + BaseDimensions.Height /2)
                        {
                            return this;
                        }
                    }
                }
            }

            return null;
        }
        
        protected void DrawChildren(IGraphics g)
        {
            foreach (IDrawable child in Children)
            {
                // The rotation is undone before the translation, reversing the steps in opposite
                // order so the graphics returns to its state from before this child.
                g.TranslateTransform(child.Position.X, child.Position.Y);
                g.RotateTransform(child.Angle);
                child.Draw(g);
                g.RotateTransform(-child.Angle);
                g.TranslateTransform(-child.Position.X, -child.Position.Y);
            }
        }

        /// <summary>
        /// Returns the first child with the given name and throws when no child has it.
        /// </summary>
        public  IDrawable GetChildByName(string childName)
        {   
            IDrawable foundChild = Children.FirstOrDefault(c => c.Name == childName);
                
            if (foundChild == null)
            {
                throw new Exception("Child " + childName + " not found.");
            }

            return foundChild;
        }
        
        protected void SetAddChildOffset(int x, int y)
        {
            mAddChildOffsetX = x;
            mAddChildOffsetY = y;
        }
    }
}

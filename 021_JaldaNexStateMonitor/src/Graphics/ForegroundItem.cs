using System;
using System.Drawing;
using JaldaNex.StateMonitor.Rendering;

namespace JaldaNex.StateMonitor.Graphics
{
	/// <summary>
	/// Base class for elements drawn in the foreground.
	/// </summary>
	internal abstract class ForegroundItem : IDrawableItem
    {
		public abstract void Draw(IBackgroundCanvas background, IForegroundCanvas foreground);

		public event EventHandler MouseOverChanged;

		public event EventHandler EnabledCanged;

		public event EventHandler TimeChanged;

		protected void FireTimeChanged()
		{
			if (TimeChanged != null) 
			{
                TimeChanged(this, null);
            }
		}

		public bool Enabled
		{
			get
			{
				return mEnabled;
			}
			set
			{
				// Events fire only on a real change.
				if (value != mEnabled)
				{
					mEnabled = value;
					
					if (EnabledCanged != null)
					{
						EnabledCanged(this,null);
					}
					
					//deactivate item if disabled
                    if (!value)
						{
						// Disabling drops capture and mouse-over without raising MouseOverChanged.
						Captured = false;
						mHasMouseOver = false;
					}
				}
			}
		}

		public bool HasMouseOver
		{
			get
			{
				return mHasMouseOver;
			}
			set
			{
				if (!mReactOnMouse)
				{
					return;
				}

				// A captured item keeps its mouse-over state while dragged across others.
				if (Captured || !Enabled) // reject mouseover...
				{
					return; // ... when captured (can't move over other objects) ...
				}  // ... and when disabled
				if (value != mHasMouseOver)
				{
					mHasMouseOver = value;
					if (MouseOverChanged != null)
					{
						MouseOverChanged(this,null);
					}
				}
			}
		}

		public bool Captured
		{
			get
			{
				return mCaptured;
			}
			set
			{
				// Items that do not react to the mouse or are not relocatable ignore every
				// assignment, so they are never captured.
				if (mReactOnMouse && IsRelocatable)
				{
					mCaptured = value;
				}
			}
		}

		public virtual bool IsRelocatable
		{
			get;
			set;
		}

		/// <summary> Indicates whether this object has a geometry that is visible in the foreground. </summary>
		public virtual bool HasForegroundGeometry
		{
			get
			{
				return true;
			}
		}

		protected long mTime;

		public virtual long Time
		{
			get
			{
				return mTime;
			}
			set
			{
				if (value != mTime)
				{
					mTime = value;
					FireTimeChanged();
				}
			}
		}

		internal RenderedToolTip ToolTip
		{
			get;
			set;
		}

        public virtual bool IsVisible(IDrawingCanvas canvas)
		{
			// The base ignores coordinates; subclasses narrow this to their visible range.
			return mEnabled; // irrelevant Coords make foreground slow
		}

		#region IDrawableItem Members

        /// <summary>
        /// Foreground items are always drawn on the foreground.
        /// </summary>
		public bool DrawOnTop
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Not applicable. Foreground items are never cached anyhow.
        /// </summary>
		public bool UsePreCalculatedString
		{
			get
			{
				return false;
			}
		}

        /// <summary>
        /// Not needed and not implemented.
        /// </summary>
		public object StringTag
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

        /// <summary>
        /// Foreground items can't be deleted while static.
        /// </summary>
		public bool Removable
		{
			get
			{
				return false;
			}
		}

        #endregion

        protected bool mEnabled;

		protected bool mHasMouseOver;

        protected bool mReactOnMouse = true;

		private bool mCaptured;

        /// <summary>
        /// Generally foreground items use hit test for locating them on the canvas. At least for the cursor, the snap points and
        /// the tooltip this is required. If you must not use hit testing, implement this flag and return false.
        /// </summary>
        public virtual bool UseHitTest
        {
            get
            {
                return true;
            }
        }
	}
}

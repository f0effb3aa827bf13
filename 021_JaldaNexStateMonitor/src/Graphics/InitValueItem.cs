/*
 * Draws the period a monitored signal spends at its initial value, from time 0 up to the
 * simulation time when the item is built, or whatever range SetRange sets later. Draw builds a
 * rectangle from the time range and caches it until SetRange clears it. If DrawSolid is on and the
 * description has an initial value, the rectangle is filled and labeled with that value, which
 * LazyLoadValueString reads from the owner signal on first use; otherwise only a dashed outline is
 * drawn.
 */
namespace JaldaNex.StateMonitor.Graphics
{
    using System.Windows.Media;

    using Rendering;

    using JaldaNex.StateMonitor.Signals;

    internal class InitValueItem : HistoryItemBase
    {
        private readonly Interfaces.IStateMonitor mStateMonitor;
        private readonly Interfaces.IMonitoredSignal mOwnerSignal;
        private bool mDrawSolid;

        public InitValueItem(Interfaces.IStateMonitor stateMonitor,  Interfaces.IMonitoredSignal ownerSignal)
            : base(ownerSignal.ValueDescription, true)
        {
            mStateMonitor = stateMonitor;
            mOwnerSignal = ownerSignal;
            // The solid style starts from the configuration's ShowInitialValues flag as read here;
            // later changes reach this item only through DrawSolid.
            mDrawSolid = stateMonitor.Configuration.ShowInitialValues;
            mStartTimeNs = 0;
            mEndtimeNs = mStateMonitor.CurrentSimulationTime();

            mLabelColor = GraphicsLayoutManager.Colors.TextColorDark;
            mRectColor = GraphicsLayoutManager.Colors.MissingDataLabelColor;
        }

        public void SetRange(long start, long end)
        {
            mStartTimeNs = start;
            mEndtimeNs = end;
            // Clearing the cached rectangle makes the next Draw rebuild it from the new times.
            mRect = null;
        }

        public bool DrawSolid { get { return mDrawSolid; } set { mDrawSolid = value; } }

        /// <summary>
        /// Draw implementation
        /// </summary>
        /// <param name="background">IBackgroundCanvas</param>
        /// <param name="foreground">IForegroundCanvas</param>
        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
        {
            if (mRect == null)
            {
                mRect = Helpers.CreateRectangleFromTimestamps(background, mStartTimeNs, mEndtimeNs, 0);
                StringTag = null;
            }

            // Nothing is drawn while the end time is 0 or below, as when the simulation time was
            // still 0 at construction.
            if (mEndtimeNs > 0)
            {
                if (mDrawSolid && mDesc.HasInitValue)
                {
                    background.DrawRectangleWithBorder(this, mRect, 
                                                       GraphicsLayoutManager.Colors.MissingDataLineColor, 
                                                       GraphicsLayoutManager.Colors.MissingDataColor);

                    DrawValueString(foreground, mRect, ref mValueVisibleClosedRectangle);
                }
                else
                {
                    background.DrawOpenRectDashed(this, mRect);
                }
            }
        }

        public override bool IsVisible(IDrawingCanvas canvas)
        {
            return true;
        }

        protected override bool LazyLoadValueString()
        {
            // Once mValueStr is set it is reused; a null mDesc leaves it unset and the method
            // returns false.
            if (mValueStr == null && mDesc != null)
            {
                var value = mOwnerSignal.GetInitialValue();
                mValueStr = mDesc.GetTextValueForMainView(value);
            }

            return !string.IsNullOrEmpty(mValueStr);
        }   
    }
}

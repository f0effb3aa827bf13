using System;
using System.ComponentModel;

namespace ZenraRo.XCPConfigurator.Views.SignalView
{
    /// <summary>
    /// A presenter list specialized for measurement
    /// signals.
    /// </summary>
    internal class VSignalPresenterList : BindingList<VSignalPresenter>
    {
        #region Type Declarations

        /// <summary>
        /// Prototype for notification method on statistics changed.
        /// </summary>
        public delegate void StatisticsChangedHandler();

        #endregion

        #region Member Variables

        /// <summary>
        /// Notification callbacks.
        /// </summary>
        public event StatisticsChangedHandler StatisticsChanged;

        /// <summary>
        /// Number of configured signals in the list.
        /// </summary>
        private int mConfiguredCount;

        /// <summary>
        /// Number of signals configured for auto read mode.
        /// </summary>
        private int mAutoReadCount;

        /// <summary>
        /// Signal currently being removed from the list.
        /// </summary>
        private VSignalPresenter mRemovedSignal;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new empty list of signal presenters.
        /// </summary>
        public VSignalPresenterList()
            : base()
        {
            mConfiguredCount = 0;
            mAutoReadCount   = 0;
            // The counters follow only changes raised after this point; items must be added after
            // construction to be counted.
            ListChanged += new ListChangedEventHandler(OnListChanged);
        }

        #endregion

        #region Overwritten Methods

        /// <summary>
        /// Remembers the removed signal so that the counters can be updated.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // BindingList raises ItemDeleted after the item is gone, so the handler cannot read it
            // by index; it reads this field instead.
            mRemovedSignal = this[index];
            base.RemoveItem(index);
            // Cleared so that a later ItemDeleted raised outside RemoveItem leaves the counters
            // unchanged.
            mRemovedSignal = null;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Keeps count of configured signals on list changes.
        /// </summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                /*
                 * On adding signals we count all enabled
                 * ones.
                 */
                VSignalPresenter lSignal = this[e.NewIndex];

                // Disabled signals are never counted, so their AutoRead flag does not matter here.
                if (lSignal.Enabled)
                {
                    ++mConfiguredCount;

                    if (lSignal.AutoRead)
                    {
                        ++mAutoReadCount;
                    }

                    if (StatisticsChanged != null)
                    {
                        StatisticsChanged();
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                /*
                 * On removing signals we count only if the signal
                 * was enabled.
                 */
                VSignalPresenter lSignal = mRemovedSignal;

                // The null check covers ItemDeleted events raised while no removal is in progress.
                if ((lSignal != null) && lSignal.Enabled)
                {
                    --mConfiguredCount;

                    if (lSignal.AutoRead)
                    {
                        --mAutoReadCount;
                    }

                    if (StatisticsChanged != null)
                    {
                        StatisticsChanged();
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                RecountSignals();
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                /*
                 * On update of a signal we increment or decrement the counter based on
                 * the enabled state of the signal.
                 */
                bool lIsEnabledProperty   = (e.PropertyDescriptor.DisplayName == "Enabled");
                // The property is matched by its display name, so renaming or relabeling Enabled
                // or AutoRead stops the counters from following.
                bool lIsAutoReadProperty  = (e.PropertyDescriptor.DisplayName == "AutoRead");
                /*
                 * use only new, the old member could have been deleted
                 */
                VSignalPresenter lSignal = this[e.NewIndex];

                // The new Enabled value decides the direction: turning a signal on adds one,
                // turning it off subtracts one, with AutoRead moving alongside if set.
                if (lIsEnabledProperty == true)
                {
                    if (lSignal.Enabled)
                    {
                        ++mConfiguredCount;

                        if (lSignal.AutoRead)
                        {
                            ++mAutoReadCount;
                        }
                    }
                    else
                    {
                        --mConfiguredCount;

                        if (lSignal.AutoRead)
                        {
                            --mAutoReadCount;
                        }
                    }

                    if (StatisticsChanged != null)
                    {
                        StatisticsChanged();
                    }
                }
                else if ((lIsAutoReadProperty == true) && (lSignal.Enabled == true))
                {
                    /* automatically toggle the autoread count */
                    if (lSignal.AutoRead == true)
                    {
                        mAutoReadCount++;
                    }
                    else
                    {
                        mAutoReadCount--;
                    }

                    if (StatisticsChanged != null)
                    {
                        StatisticsChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes both counters from the current list content.
        /// </summary>
        private void RecountSignals()
        {
            mConfiguredCount = 0;
            mAutoReadCount   = 0;

            foreach (VSignalPresenter lSignal in this)
            {
                if (lSignal.Enabled)
                {
                    ++mConfiguredCount;

                    if (lSignal.AutoRead)
                    {
                        ++mAutoReadCount;
                    }
                }
            }

            if (StatisticsChanged != null)
            {
                StatisticsChanged();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the number of all with enabled flag set
        /// signals in the list.
        /// </summary>
        public int ConfiguredCount
        {
            get
            {
                return mConfiguredCount;
            }
        }

        /// <summary>
        /// Returns the number of all with auto read flag set
        /// signals in the list.
        /// </summary>
        public int AutoReadCount
        {
            get
            {
                return mAutoReadCount;
            }
        }

        #endregion
    }
}

/*
 * Tracks the active panel and mirrors its control selection, keeping the two in step in both
 * directions.
 */
using System;
using Vector.WinFormsMvvm;

namespace JaldaNex.Panels.Common
{
    public class MainViewModel : ViewModelBase
    {
        PanelViewModel mCurrentPanel;

        public PanelViewModel CurrentPanel
        {
            get { return mCurrentPanel; }
            set
            {
                if (mCurrentPanel == value)
                {
                    return;
                }

                mCurrentPanel = value;
                NotifyPropertyChanged(() => CurrentPanel);

                // Pulling the panel's selection here means that switching panels, or clearing the
                // panel to null, also refreshes ControlSelection.
                UpdateSelection();
            }
        }

        void UpdateSelection()
        {
            if (mCurrentPanel != null)
                ControlSelection = mCurrentPanel.ControlSelection;
            else
                ControlSelection = null;
        }

        ControlSelection mControlSelection;
        public ControlSelection ControlSelection
        {
            get { return mControlSelection; }
            set
            {
                // object.Equals uses ControlSelection's content comparison, so a distinct but
                // equal selection is ignored and not stored.
                if (object.Equals(mControlSelection, value))
                {
                    return;
                }
                mControlSelection = value;

                NotifyPropertyChanged(() => ControlSelection);

                if (mCurrentPanel != null)
                {
                    // Writing the value back keeps the current panel's own selection in step with
                    // the one set here.
                    mCurrentPanel.ControlSelection = value;
                }
            }
        }
    }
}

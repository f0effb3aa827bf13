using System;
using JaldaNex.Graphic.GroupingHelper;
using System.Drawing;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// This class is responsible for the presentation of bus or odx signals or groups of them.
    /// Objects of this class are contained as items in the navigator or as cells in the CellSet. 
    /// </summary>
    public class SignalsPresenter : GroupingPresenter
    {
        private SignalNet mSignal;
        private SignalsYAxisPage mPage;
        
        private string mMinString = "";
        private string mMaxString = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="page">SelectedSignalConfigurationPage that is container of the presenter.</param>
        /// <param name="signal">Signal that should be presented.</param>
        public SignalsPresenter(SignalsYAxisPage page, SignalNet signal)
        {
            mPage = page;
            mSignal = signal;
            
            // A null signal is allowed. Min and Max then stay empty, and most members fall back to
            // defaults.
            if (signal != null)
            {
                // Goes through the Min and Max setters. This parses the text back into the signal
                // and normalizes the stored string.
                Min = signal.Min.ToString();
                Max = signal.Max.ToString();
            }
            ShowValues = true;
        }
        
        /// <summary>
        ///  Return signal of this signal presenter.
        /// </summary>
        public SignalNet Signal
        {
            get { return mSignal; }
        }

        /// <summary>
        /// Check if the previous signal data are invalid.
        /// </summary>
        /// <returns>True, if previous signal does not exist or signal is invalid.</returns>
        internal virtual bool Invalid
        {
            get 
            {
                if (mSignal == null)
                    return true;

                return mSignal.Invalid; 
            }
        }
     
        /// <summary>
        /// Check if the signal is a group.
        /// </summary>
        public virtual bool IsGroup
        {
            get { return ((mSignal as SignalsGroupNet) != null); }
        }
        
        public virtual bool Active
        {
            get 
            {
                if (mSignal == null)
                    return false;
                return mSignal.Active;
            }
            set
            {
                if (mSignal != null)
                {
                    mSignal.Active = value;
                }
            }
        }

        /// <summary>
        /// Return name of the signal of this signal presenter.
        /// </summary>
        public string SignalName
        {
            get 
            {
                if (mSignal != null)
                {
                    return mSignal.Name;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (mSignal != null)
                {
                    mSignal.Name = value;
                }
     
                // For groups, the name is mirrored into AxisGroup. AxisGroup must not be null when
                // IsGroup is true.
                if (IsGroup && AxisGroup.Name != value)
                {
                    AxisGroup.Name = value;
                }
            }
        }

        /// <summary>
        /// Color of the signal of this signal presenter.
        /// </summary>
        public override Color SignalColor
        {
            get 
            {
                if (mSignal != null)
                {
                    // The signal stores the color as a Win32 COLORREF integer. FromWin32 and
                    // ToWin32 convert it to and from Color.
                    return System.Drawing.ColorTranslator.FromWin32(mSignal.Color);
                }
                else
                {
                    // White is shown when there is no signal.
                    return System.Drawing.Color.White;
                }
            }
            set
            {
                if (mSignal != null)
                {
                    mSignal.Color = System.Drawing.ColorTranslator.ToWin32(value);
                }
                if (this.IsGroup)
                {
                    this.AxisGroup.Color = value;
                }
            }
        }

        /// <summary>
        /// Set min max value of this signal.
        /// </summary>
        /// <param name="min">Minimum for the value range.</param>
        /// <param name="max">Maximum for the value range.</param>
        internal void SetMinMax(double min,double max)
        {
            if (Signal != null)
            {
                // The signal is set directly and then again through the setters. The setters also
                // refresh the display strings in the current culture's format.
                Signal.Min = min;
                Signal.Max = max;
                Min = min.ToString();
                Max = max.ToString();
            }
        }

        /// <summary>
        /// Return min value of this signal.
        /// </summary>
        public virtual string Min 
        {
            get 
            {
                // When ShowValues is false, the text is hidden but still kept. It reappears once
                // ShowValues is set again.
                if (ShowValues)
                {
                    return mMinString;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // Unparsable text is kept as typed so the UI can show it, but the signal keeps its
                // previous Min. Parsing uses the current culture.
                mMinString = value;

                double f;
                if (mSignal != null && Double.TryParse(value, out f))
                {
                    mSignal.Min = f;
                    // Parsable text is normalized. For example, "1.50" becomes "1.5" in a culture
                    // that uses a dot as the decimal separator.
                    mMinString = f.ToString();
                }
            }
        }

        /// <summary>
        /// Return max value of this signal.
        /// </summary>
        public virtual string Max
        {
            get
            {
                if (ShowValues)
                {
                    return mMaxString;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // Same rule as Min: invalid text is stored for display only, and valid text
                // updates the signal and is normalized.
                mMaxString = value;

                 double f;
                if (mSignal != null && Double.TryParse(value, out f))
                {
                    mSignal.Max = f;
                    mMaxString = f.ToString();
                } 
            }
        }

        /// <summary>
        /// Return caption of the signal of this Y axis.
        /// </summary>
        public string YAxisCaption
        {
            get
            {
                if (ShowValues)
                {
                    // Unlike Min and Max, this reads mSignal without a null check. A presenter
                    // with a null signal must not reach here while ShowValues is true.
                    return mSignal.YAxisCaption;
                }
                else
                {
                    return "";
                }

            }
            set
            {
                mSignal.YAxisCaption = value;
            }
        }

        /// <summary>
        /// Return tooltip of the signal.
        /// </summary>
        public string Tooltip
        {
            // Needs a non-null signal.
            get { return mSignal.Tooltip; }
        }

        /// <summary>
        /// Return ShowValue of this SignalsPresenter.
        /// </summary>
        internal bool ShowValues { get; set; }
    }
}

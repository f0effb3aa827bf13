/*
 * Presents the configuration of a monitored signal drawn as RectState. GetProperties returns two
 * read-only rows: the signal's name and a summary of its value table. CommitData copies the
 * presenter's working renderer type, missing-data flag, color mappings and display mode back onto
 * the signal. It returns true if any of them differed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;
using System.Drawing;
using System.ComponentModel;

namespace JaldaNex.StateMonitor.Signals
{
    internal class SignalConfigurationPresenter : ObjectConfigurationPresenterBase
    {
        public SignalConfigurationPresenter(IMonitoredSignal item)
            : base(item, new DrawType[] { DrawType.RectState })
        {
        }

        public override List<ObjectConfigurationProperty> GetProperties()
        {
            List<ObjectConfigurationProperty> props = new List<ObjectConfigurationProperty>();
            props.Add(new StaticTextProperty(Strings.STR_PROPERTY_ATTRIBUTES, "Name", this.DisplayName, this));

            string s = string.Empty;
            // An empty symbolic value table shows the "not exists" text. Otherwise the count is
            // formatted into the "exists" text, so a table with 5 entries puts 5 into that format
            // string.
            if (mItem.ValueDescription.GetSymbolicValues().Count == 0)
            {
                s = Strings.STR_PROPERTY_VALTABLE_NOTEXISTS;
            }
            else
            {
                s = string.Format(Strings.STR_PROPERTY_VALTABLE_EXISTS, mItem.ValueDescription.GetSymbolicValues().Count);
            }

            props.Add(new StaticTextProperty(Strings.STR_PROPERTY_ATTRIBUTES, Strings.STR_PROPERTY_VALTABLE, s, this));

            return props;
        }

        /// <summary>
        /// Expects the sender to be a ColorEditProperty and copies its color into the working line
        /// color; a different sender type throws InvalidCastException.
        /// </summary>
        void lineColorEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.mColorMappings.LineColor = ((ColorEditProperty)sender).Color;
        }

        public override bool CommitData()
        {
            bool changed = false;

            // Each field is compared separately and written only when it differs. An unchanged
            // signal therefore gets no writes and the method returns false.
            if (mItem.RendererType != mStateType.TypeFlag)
            {
                mItem.RendererType = mStateType.TypeFlag;
                changed = true;
            }
            if (mItem.DrawMissingData != mDrawMissingUpdates)
            {
                mItem.DrawMissingData = mDrawMissingUpdates;
                changed = true;
            }
            if (!mColorMappings.Equals(mItem.ColorSettings))
            {
                mItem.ColorSettings.SetColorMappings(mColorMappings);
                changed = true;
            }
            if (!mValueDisplayMode.Mode.Equals(mItem.DisplayMode.Mode))
            {
                mItem.DisplayMode.Mode = mValueDisplayMode.Mode;
                changed = true;
            }

            return changed;
        }

        public override bool RendererTypeWriteable
        {
            // The renderer type can be edited only while the signal is active.
            get { return this.mItem.Active; }
        }
    }
}

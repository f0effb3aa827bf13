/*
 * Presents the configuration of a CAN frame. The constructor copies the frame's burst flag into a
 * working field. GetProperties builds a name label, a burst checkbox and a burst color editor, and
 * their change handlers write only into the presenter's working state. CommitData later copies
 * that state back to the frame. It returns true if the color mappings, display mode or burst flag
 * differed.
 */
using System;
using System.Collections.Generic;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    internal class FrameConfigurationPresenter : ObjectConfigurationPresenterBase
    {
        private bool mDetectBursts;
        private CanFrameBase mOwner;

        public FrameConfigurationPresenter(CanFrameBase item)
            : base(item, new DrawType[] { DrawType.FrameState })
        {
            mOwner = item;
            mDetectBursts = mOwner.ShowBursts;
        }

        public override List<ObjectConfigurationProperty> GetProperties()
        {
            List<ObjectConfigurationProperty> props = new List<ObjectConfigurationProperty>();
            props.Add(new StaticTextProperty(Strings.STR_PROPERTY_ATTRIBUTES, Strings.STR_PROPERTY_NAME, this.DisplayName, this));

            // burst calculation
            CheckBoxProperty p = new CheckBoxProperty(Strings.STR_PROPERTY_ATTRIBUTES, Strings.STR_PROPERTY_SHOW_BURSTS, mDetectBursts, this);
            props.Add(p);
            // The handler updates only the working flag; the frame's ShowBursts is untouched until
            // CommitData runs.
            p.PropertyChanged += (s, e) => { mDetectBursts = ((CheckBoxProperty)s).Checked; };

            ColorEditProperty cp = new ColorEditProperty(Strings.STR_PROPERTY_ATTRIBUTES, Strings.STR_PROPERTY_BURSTCOLOR, this.mColorMappings.BurstColor, this);
            // This writes into the presenter's working color mappings, not the item's
            // ColorSettings, so the change can still be dropped by not committing.
            cp.PropertyChanged += (s, e) => { mColorMappings.BurstColor = ((ColorEditProperty)s).Color; };
            props.Add(cp);

            return props;
        }

        public override bool CommitData()
        {
            bool changed = false;

            // Color mappings and display mode are compared before burst detection. Every branch
            // runs, so one commit can apply several changes and still return a single true.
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

            // burst calculation
            if (mDetectBursts != mOwner.ShowBursts)
            {
                mOwner.ShowBursts = mDetectBursts;
                changed = true;
            }

            return changed;
        }

        public override bool RendererTypeWriteable
        {
            // Frames stay fixed to the FrameState draw type passed to the base constructor, so the
            // renderer type is never offered for editing here.
            get { return false; }
        }
    }
}

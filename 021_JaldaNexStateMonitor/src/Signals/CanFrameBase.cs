/*
 * Abstract base for signals drawn as frame states. It keeps the configured event as its qualifier
 * and exposes it as the configured value object. It returns the stored display name as dynamic
 * text, whatever the graphics, font or width, and hands out a frame configuration presenter. New
 * and deserialized instances both end with the FrameState renderer and missing-update drawing
 * switched off, and ShowBursts defaults to true on creation. GetObjectData writes the state under
 * five keys, and the protected constructor reads it back under the same keys.
 */
using System;
using System.Runtime.Serialization;
using Vector.CAN;
using JaldaNex.BasicTypes.Adapter.ProjectObjects;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using Vector.COMdbLib;
using Vector.SymbolSelection;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Common base class for frame signals.
    /// </summary>
    internal abstract class CanFrameBase : MonitoredSignal, ISerializable
    {
        public override IConfiguredEvent ConfiguredValueObject
        {
            get { return mQualifier; }
        }

        protected IConfiguredEvent mQualifier { get; set; }

        public bool ShowBursts { get; set; }

        protected ValueDisplayModePresenter mValueDisplayMode;

        public override ValueDisplayModePresenter DisplayMode
        {
            get { return mValueDisplayMode; }
        }

        public override string GetDynamicDisplayText(System.Drawing.Graphics g, System.Drawing.Font f, int maxWdth)
        {
            return mDisplayName;
        }

        public override ObjectConfigurationPresenterBase GetConfigurationObject()
        {
            return new FrameConfigurationPresenter(this);
        }

        protected System.Drawing.Image mImage;

        public override System.Drawing.Image Symbol
        {
            get
            {
                return mImage;
            }
        }

        public CanFrameBase(IConfiguredEvent confEvent)
        {
            mQualifier = confEvent;
            mRendererType = DrawType.FrameState;
            mDrawMissingUpdate = false;
            ShowBursts = true;
        }

        /// <summary>
        /// Init all fields after deserialization.
        /// </summary>
        /// <param name="sm">The StateMonitor that is owner of this signal.</param>
        public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            // This flag is cleared before the base initialization runs, and the renderer type is
            // set after it. So whatever the base call does, the signal ends with missing-update
            // drawing off and the FrameState renderer.
            mDrawMissingUpdate = false;
            base.InitializeAfterDeserialization(sm, factory, layoutManager);
            mRendererType = DrawType.FrameState;
        }

        protected CanFrameBase(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Any exception while reading is swallowed. Fields read before the failing key
                // keep their values, and later ones keep their defaults; for example, with no
                // "mShowBursts" entry, ShowBursts stays false.
                mQualifier = (IConfiguredEvent)info.GetValue("mConfiguredObject", typeof(IConfiguredEvent));
                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mSimpleTrigger = (JaldaNex.StateMonitor.Trigger.SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(JaldaNex.StateMonitor.Trigger.SimpleTrigger));
                mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
                // Stored as an int: only 1 reads back as true, and any other value reads back as
                // false.
                ShowBursts = (((int)info.GetValue("mShowBursts", typeof(int))) == 1);
            }
            catch (Exception)
            {
            }            
        }


        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("mConfiguredObject", mQualifier);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
            // Written as 1 or 0 to match the int that the deserialization constructor reads.
            info.AddValue("mShowBursts", (ShowBursts ? 1 : 0));
        }



    }
}

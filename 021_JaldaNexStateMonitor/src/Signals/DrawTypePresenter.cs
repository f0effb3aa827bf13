/*
 * Wraps a DrawType value so it can be shown as text, for example in a list of renderer choices,
 * and still hands back the wrapped value through TypeFlag.
 */
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    internal class DrawTypePresenter
    {
        private DrawType mType;

        public DrawType TypeFlag
        {
            get
            { return mType; }
        }

        public DrawTypePresenter(DrawType t)
        {
            mType = t;
        }

        /// <summary>
        /// RectState gets its label from the string resources and FrameState returns a fixed
        /// "Frame". Any other value falls back to object.ToString, which gives the type name rather
        /// than the enum value.
        /// </summary>
        public override string ToString()
        {
            switch (mType)
            {
                case DrawType.RectState:
                    return JaldaNex.StateMonitor.Resources.Strings.STR_RENDERER_TYPE_RECTANGLE;
                case DrawType.FrameState:
                    return "Frame";
                default :
                    return base.ToString();
            }
        }
    }
}

/*
 * Exposes a settable send-on-tab-change flag, a read-only enabled flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertySendByTabChanging
    {
        bool SendByTabChanging { get; set; }
        bool SendByTabChangingEnabled { get; }
        string SendByTabChangingHint { get; }
    }

}

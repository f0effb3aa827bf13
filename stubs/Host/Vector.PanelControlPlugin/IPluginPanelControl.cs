// Stand-in for the host's panel control plugin SDK (namespace Vector.PanelControlPlugin): a third-party control that
// a panel hosts.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.PanelControlPlugin
{
    public interface IPluginPanelControl
    {
        Control ExternalControl { get; }

        bool Enabled { get; set; }

        bool SupportsPropertyBackColor { get; }

        bool SupportsPropertyForeColor { get; }

        Color ControlBackColor { get; set; }

        Color ControlForeColor { get; set; }

        List<string> SupportedProperties { get; }

        void Initialize(IExchangeSymbolValue exchangeSymbolValue);

        bool SerializeSupportedProperties(ref string value);

        bool DeserializeSupportedProperties(string value);
    }
}

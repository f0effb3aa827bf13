// Host stand-in for part 019: the host's symbol provider (its symbol explorer) over the variables the symbol service
// knows. Its dialog lists them; the pick is handed on through SymbolSelectionChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Panels.Common;
using Vector.PopupList.Data;
using SymbolTypes = JaldaNex.Panels.Common.SymbolTypes;

namespace HostStart.Panels019
{
    public class SymbolProviderService019 : ISymbolProviderService
    {
        private readonly SymbolService019 mSymbols;

        public SymbolProviderService019(SymbolService019 symbols)
        {
            mSymbols = symbols;
        }

        public event SymbolSelectionChangedHandler SymbolSelectionChanged;

        public event EventHandler SymbolChanged;

        /// <summary>
        /// The variable the user picks in the next dialog; null shows the dialog.
        /// </summary>
        public string NextPick { get; set; }

        /// <summary>
        /// The configuration of a known variable (Namespace::Name).
        /// </summary>
        public SymbolConfiguration CreateConfiguration(string qualifiedName)
        {
            SymbolDataTypes dataType;
            if (qualifiedName == null || !mSymbols.Variables.TryGetValue(qualifiedName, out dataType))
            {
                return null;
            }
            int separator = qualifiedName.LastIndexOf("::", StringComparison.Ordinal);
            return new SystemVariableConfiguration(qualifiedName.Substring(separator + 2), qualifiedName.Substring(0, Math.Max(separator, 0)), dataType, -1, "");
        }

        public void ShowDialog(string controlTypeName, string controlTypeWithPropertyName, SymbolTypes filter, SymbolConfiguration preSelection)
        {
            string pick = NextPick;
            NextPick = null;
            if (pick == null)
            {
                using (Form dialog = new Form())
                {
                    ListBox list = new ListBox();
                    list.Dock = DockStyle.Fill;
                    list.Items.AddRange(mSymbols.Variables.Keys.Cast<object>().ToArray());
                    list.DoubleClick += (sender, e) => dialog.DialogResult = DialogResult.OK;
                    dialog.Text = "Symbols";
                    dialog.Controls.Add(list);
                    pick = dialog.ShowDialog() == DialogResult.OK ? (string)list.SelectedItem : null;
                }
            }
            SymbolConfiguration configuration = CreateConfiguration(pick);
            if (configuration != null && SymbolSelectionChanged != null)
            {
                SymbolSelectionChanged(new List<SymbolConfiguration> { configuration });
            }
        }

        public IList<string> ShowNodeDialog()
        {
            return new List<string>();
        }

        public List<SymbolConfiguration> ExtractDragDropSymbols(IDataObject dataObject, ISymbolControl symbolControl)
        {
            return Extract(dataObject != null && dataObject.GetDataPresent(DataFormats.Text) ? (string)dataObject.GetData(DataFormats.Text) : null);
        }

        public List<SymbolConfiguration> ExtractClipboardSymbols()
        {
            return Extract(Clipboard.ContainsText() ? Clipboard.GetText() : null);
        }

        public void CopySymbolToClipboard(SymbolConfiguration symbolConfig)
        {
            string value;
            if (SerializationComponent.Serialize(symbolConfig, out value) && value != "")
            {
                Clipboard.SetText(value);
            }
        }

        public List<SymbolConfiguration> ExtractSignalConfigurations(MessageConfiguration msgConfig)
        {
            return new List<SymbolConfiguration>();
        }

        public void FireControlSymbolChanged(Control control)
        {
            SymbolChanged?.Invoke(control, EventArgs.Empty);
        }

        public DefaultDatabaseSettings GetDefaultDatabaseSettings(SymbolConfiguration symbolConfiguration)
        {
            return new DefaultDatabaseSettings();
        }

        public bool SymbolExists(SymbolConfiguration symbolConfiguration)
        {
            return symbolConfiguration != null && mSymbols.Variables.ContainsKey(symbolConfiguration.QualifiedName);
        }

        public bool SymbolHasDatatypeOfDatabase(SymbolConfiguration symbolConfiguration, out SymbolDataTypes dataType)
        {
            dataType = SymbolDataTypes.Unknown;
            return symbolConfiguration != null && mSymbols.Variables.TryGetValue(symbolConfiguration.QualifiedName, out dataType)
                && dataType == symbolConfiguration.SymbolDataType;
        }

        public bool IsValueFloatingPoint(SymbolConfiguration symbolConfiguration, bool rawValue)
        {
            SymbolDataTypes dataType;
            return !rawValue && symbolConfiguration != null && mSymbols.Variables.TryGetValue(symbolConfiguration.QualifiedName, out dataType) && dataType == SymbolDataTypes.Double;
        }

        public bool IsSystemVariableReadOnly(SymbolConfiguration symbolConfiguration)
        {
            return false;
        }

        public List<string> GetNetworks()
        {
            return new List<string>();
        }

        public void ContainConfigDiagnosticFunctionBus(out bool containDiagnostic, out bool containFunctionBus)
        {
            containDiagnostic = false;
            containFunctionBus = false;
        }

        public Image GetCustomImage(SymbolConfiguration symbolConfig)
        {
            return null;
        }

        public bool IsOneOrMoreSymbolTypeAvailable(SymbolTypes symbolType)
        {
            return (symbolType & SymbolTypes.SystemVariable) != 0;
        }

        public bool IsSymbolTypeAvailable(SymbolTypes symbolType)
        {
            return symbolType == SymbolTypes.SystemVariable;
        }

        public bool FillFunctionBusMethodParameterList(FunctionBusMethodConfiguration data)
        {
            return false;
        }

        public SymbolListDataProvider GetPopupListProvider(string controlTypeName, string controlTypeWithPropertyName)
        {
            SymbolListDataProvider provider = new SymbolListDataProvider();
            foreach (string name in mSymbols.Variables.Keys)
            {
                provider.Items.Add(new PopupListItem(name));
            }
            return provider;
        }

        public SymbolConfiguration GetSymbolConfigForPopupListItem(PopupListItem item)
        {
            return item == null ? null : CreateConfiguration(item.Text);
        }

        public SymbolConfiguration GetSymbolConfigForPopupListItem(string value, SymbolConfiguration symbolConfiguration)
        {
            return CreateConfiguration(value);
        }

        public void UpdateToArrayElement(PopupListItem item)
        {
        }

        public void FireSymbolChanged(IList<SymbolConfiguration> list)
        {
            SymbolChanged?.Invoke(list, EventArgs.Empty);
        }

        public void Dispose()
        {
        }

        private static List<SymbolConfiguration> Extract(string text)
        {
            List<SymbolConfiguration> result = new List<SymbolConfiguration>();
            SymbolConfiguration configuration;
            if (!string.IsNullOrEmpty(text) && SerializationComponent.Deserialize(text, out configuration) && configuration != null)
            {
                result.Add(configuration);
            }
            return result;
        }
    }
}

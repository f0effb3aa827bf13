// Host stand-in for part 019: the host's symbol service. It knows the variables it was given, creates the runtime
// symbol of each control bound to one, keeps the values in memory and passes a value sent by one control on to
// every control bound to the same variable.
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Panels.Common;

namespace HostStart.Panels019
{
    public class SymbolService019 : ISymbolService
    {
        private readonly Dictionary<string, SymbolDataTypes> mVariables = new Dictionary<string, SymbolDataTypes>();
        private readonly List<Tuple<IPanel, ISymbolControl, Symbol>> mRegistrations = new List<Tuple<IPanel, ISymbolControl, Symbol>>();

        public event EventHandler DatabaseDisconnect;

        public event EventHandler DatabaseReconnect;

        /// <summary>
        /// Makes a variable known (qualified name, e.g. Panel019::Speed).
        /// </summary>
        public void AddVariable(string qualifiedName, SymbolDataTypes dataType)
        {
            mVariables[qualifiedName] = dataType;
        }

        /// <summary>
        /// The known variables with their data types.
        /// </summary>
        public IDictionary<string, SymbolDataTypes> Variables
        {
            get { return mVariables; }
        }

        public void RegisterControl(IPanel panel, ISymbolControl symbolControl, string propertyName, SymbolConfiguration symbolConfiguration)
        {
            SymbolDataTypes dataType;
            if (!mVariables.TryGetValue(symbolConfiguration.QualifiedName, out dataType))
            {
                // Unknown symbols get no runtime symbol; the control reports the error.
                return;
            }
            Symbol symbol = new Symbol(symbolConfiguration);
            symbol.PhysValue.SymbolDataType = dataType;
            symbol.ValueNotSetIndicator = true;
            Symbol current = mRegistrations.Where(r => r.Item3.KeyName == symbol.KeyName).Select(r => r.Item3).FirstOrDefault();
            if (current != null)
            {
                CopyValue(current, symbol);
            }
            mRegistrations.Add(Tuple.Create(panel, symbolControl, symbol));
            symbolControl.AddRuntimeSymbol(symbolConfiguration, symbol);
        }

        public void UnregisterSymbolFromControl(IPanel panel, ISymbolControl symbolControl, SymbolConfiguration symbolConfiguration)
        {
            mRegistrations.RemoveAll(r => r.Item1 == panel && r.Item2 == symbolControl && symbolConfiguration != null && r.Item3.KeyName == new Symbol(symbolConfiguration).KeyName);
            symbolControl.RemoveRuntimeSymbol(symbolConfiguration);
        }

        public void UnregisterPanel(IPanel panel)
        {
            mRegistrations.RemoveAll(r => r.Item1 == panel);
        }

        /// <summary>
        /// Hands the symbols' new values to their controls.
        /// </summary>
        public void RxValuesChanged(ICollection<Symbol> symbols)
        {
            foreach (Symbol symbol in symbols)
            {
                foreach (Tuple<IPanel, ISymbolControl, Symbol> registration in mRegistrations.Where(r => r.Item3 == symbol).ToList())
                {
                    registration.Item2.OnRxValue(symbol);
                }
            }
        }

        /// <summary>
        /// A control sent a value: every other control bound to the variable receives it.
        /// </summary>
        public void TxValueChanged(ISymbolControl symbolControl, Symbol symbol, SymbolValueTypes valueType)
        {
            symbol.ValueNotSetIndicator = false;
            List<Symbol> receivers = new List<Symbol>();
            foreach (Tuple<IPanel, ISymbolControl, Symbol> registration in mRegistrations.Where(r => r.Item3.KeyName == symbol.KeyName))
            {
                CopyValue(symbol, registration.Item3);
                receivers.Add(registration.Item3);
            }
            RxValuesChanged(receivers);
        }

        /// <summary>
        /// The measurement writes a value to a variable (as the bus would).
        /// </summary>
        public void SetValue(string qualifiedName, double value)
        {
            List<Symbol> receivers = new List<Symbol>();
            foreach (Tuple<IPanel, ISymbolControl, Symbol> registration in mRegistrations.Where(r => r.Item2.SymbolConfigurations.Values.Any(c => c != null && c.QualifiedName == qualifiedName)))
            {
                registration.Item3.PhysValue.SymbolCurrentValue.DoubleValue = value;
                registration.Item3.PhysValue.SymbolCurrentValue.LongValue = (long)value;
                registration.Item3.PhysValue.SymbolCurrentValue.StringValue = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                registration.Item3.ValueNotSetIndicator = false;
                receivers.Add(registration.Item3);
            }
            RxValuesChanged(receivers);
        }

        public Symbol GetSubscribedSymbol(ISymbolControl symbolControl)
        {
            return mRegistrations.Where(r => r.Item2 == symbolControl).Select(r => r.Item3).FirstOrDefault();
        }

        public string GetDynamicToolTip(Symbol symbol)
        {
            return "";
        }

        /// <summary>
        /// The host loses (true) or regains its database.
        /// </summary>
        public void RaiseDatabaseChange(bool disconnect)
        {
            EventHandler handler = disconnect ? DatabaseDisconnect : DatabaseReconnect;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static void CopyValue(Symbol source, Symbol target)
        {
            SymbolCurrentValue from = source.PhysValue.SymbolCurrentValue;
            SymbolCurrentValue to = target.PhysValue.SymbolCurrentValue;
            to.DoubleValue = from.DoubleValue;
            to.LongValue = from.LongValue;
            to.StringValue = from.StringValue;
            target.ValueNotSetIndicator = source.ValueNotSetIndicator;
        }
    }
}

// Host stand-in for part 020: a configured signal of the database file.
using System;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex;
using DBChangeResult = JaldaNex.IConfiguredValueObject.DBChangeResult;
using NameDisplay = JaldaNex.IConfiguredValueObject.NameDisplay;
using JaldaNex.ValueObjects;
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    [Serializable]
    public class HostConfiguredDBSignal : HostConfiguredObject, IConfiguredDBSignal
    {
        public HostConfiguredDBSignal(SymbolSelectionItem symbol)
            : base(symbol)
        {
            // A symbol that carries only its full name (the symbol access's entries) takes the parts of the signal of that name.
            StartValuesApplication application = StartValuesApplication.Current;
            SymbolSelectionItem found = application == null || Symbol.DatabaseName != Symbol.FullName ? null
                : application.GetSymbols().FirstOrDefault(s => s.ItemType == SymbolItemType.Signal && s.FullName == Symbol.FullName);
            if (found != null)
            {
                Symbol.DatabaseName = found.DatabaseName;
                Symbol.NodeName = found.NodeName;
                Symbol.MessageName = found.MessageName;
                Symbol.SignalName = found.SignalName;
            }
        }

        protected HostConfiguredDBSignal(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ISignal DBSignal
        {
            get { return StartValuesApplication.Current == null ? null : Find(StartValuesApplication.Current); }
        }

        /// <summary>
        /// The qualified name: database::frame::signal.
        /// </summary>
        public string QualifiedName
        {
            get { return Symbol.DatabaseName + "::" + Symbol.MessageName + "::" + Symbol.SignalName; }
        }

        public override string GetNameForDisplay(NameDisplay display)
        {
            return QualifiedName;
        }

        protected override IValueObject Bind(StartValuesApplication application)
        {
            HostDbSignal signal = Find(application);
            if (signal == null)
            {
                return null;
            }
            Type rawType = signal.RawType;
            HostValueObject valueObject = new HostValueObject(ValueObjectType.Signal, typeof(double), rawType, Convert.ChangeType(0, rawType), signal);
            valueObject.HeuristicalFactor = signal.Definition.Factor;
            valueObject.HeuristicalOffset = signal.Definition.Offset;
            valueObject.RangeMin = signal.Definition.Minimum;
            valueObject.RangeMax = signal.Definition.Maximum;
            // the value object's values are physical: its data type's limits are the raw limits through factor and offset
            double rawMinPhys = signal.RawMin * signal.Definition.Factor + signal.Definition.Offset;
            double rawMaxPhys = signal.RawMax * signal.Definition.Factor + signal.Definition.Offset;
            valueObject.DataTypeMin = Math.Min(rawMinPhys, rawMaxPhys);
            valueObject.DataTypeMax = Math.Max(rawMinPhys, rawMaxPhys);
            valueObject.Unit = signal.Definition.Unit;
            return valueObject;
        }

        private HostDbSignal Find(StartValuesApplication application)
        {
            if (application.DatabaseFile == null || (!string.IsNullOrEmpty(Symbol.DatabaseName) && Symbol.DatabaseName != application.DatabaseFile.Name))
            {
                return null;
            }
            JaldaNex.DataAccessLayer.NET.DatabaseFrame frame = application.DatabaseFile.Frames.FirstOrDefault(f => f.Name == Symbol.MessageName);
            if (frame == null)
            {
                return null;
            }
            return new HostDbFrame(application.DatabaseFile.Name, frame).MappedSignals.Cast<HostDbSignal>().FirstOrDefault(s => s.Name == Symbol.SignalName);
        }

        public string NetworkName
        {
            get { return Symbol.NetworkName; }
        }
    }
}

/*
 * Works out which value representation applies to an end point or a PDU. Each public method casts
 * the read-only object to its Editing interface. If the cast succeeds, it reads the Effective
 * property stored there; otherwise it passes DoNotCare. Effective then returns the stored value,
 * or the declared property when the stored value is DoNotCare. The methods hold no state and only
 * read the objects they are given.
 */
using System.Linq;

namespace ZenraRo.FunctionBus.Utils
{
    /// <summary>
    /// Effective value representations of the functional end points: the one the model completion
    /// stored with the object, else the one the object declares.
    /// </summary>
    public static class FEPExtensions
    {
        /// <summary>
        /// Worked cases for (effective, declared): (Raw, DoNotCare) gives Raw, (DoNotCare, Raw)
        /// gives Raw, and (DoNotCare, DoNotCare) gives DoNotCare. So the result is DoNotCare only
        /// when neither value is set, and a set effective value always wins over the declared one.
        /// </summary>
        private static ValueRepresentation Effective(ValueRepresentation effective, ValueRepresentation declared)
        {
            return effective != ValueRepresentation.DoNotCare ? effective : declared;
        }

        public static ValueRepresentation EffectiveInParamsValueRepresentation(this IFunctionFEP fep)
        {
            // An object that does not implement the Editing interface yields null here and
            // contributes DoNotCare, so only its declared value counts. A null fep also yields
            // null here, and the following read of fep's declared property then throws
            // NullReferenceException.
            var twin = fep as Editing.IFunctionFEP;
            return Effective(twin != null ? twin.EffectiveInParamsValueRepresentation : ValueRepresentation.DoNotCare, fep.InParamsValueRepresentation);
        }

        public static ValueRepresentation EffectiveOutParamsValueRepresentation(this IFunctionFEP fep)
        {
            var twin = fep as Editing.IFunctionFEP;
            return Effective(twin != null ? twin.EffectiveOutParamsValueRepresentation : ValueRepresentation.DoNotCare, fep.OutParamsValueRepresentation);
        }

        public static ValueRepresentation EffectiveDefaultParamsValueRepresentation(this IFunctionFEP fep)
        {
            var twin = fep as Editing.IFunctionFEP;
            return Effective(twin != null ? twin.EffectiveDefaultParamsValueRepresentation : ValueRepresentation.DoNotCare, fep.DefaultParamsValueRepresentation);
        }

        /// <summary>
        /// The field overloads share their names with the function overloads. The compiler picks
        /// one from the static type of the argument, IFieldFEP or IFunctionFEP.
        /// </summary>
        public static ValueRepresentation EffectiveInParamsValueRepresentation(this IFieldFEP fep)
        {
            var twin = fep as Editing.IFieldFEP;
            return Effective(twin != null ? twin.EffectiveInParamsValueRepresentation : ValueRepresentation.DoNotCare, fep.InParamsValueRepresentation);
        }

        public static ValueRepresentation EffectiveOutParamsValueRepresentation(this IFieldFEP fep)
        {
            var twin = fep as Editing.IFieldFEP;
            return Effective(twin != null ? twin.EffectiveOutParamsValueRepresentation : ValueRepresentation.DoNotCare, fep.OutParamsValueRepresentation);
        }

        public static ValueRepresentation EffectiveDefaultParamsValueRepresentation(this IFieldFEP fep)
        {
            var twin = fep as Editing.IFieldFEP;
            return Effective(twin != null ? twin.EffectiveDefaultParamsValueRepresentation : ValueRepresentation.DoNotCare, fep.DefaultParamsValueRepresentation);
        }

        /// <summary>
        /// Field end points carry a Tx pair as well as the three parameter pairs, so four of these
        /// methods accept an IFieldFEP.
        /// </summary>
        public static ValueRepresentation EffectiveTxValueRepresentation(this IFieldFEP fep)
        {
            var twin = fep as Editing.IFieldFEP;
            return Effective(twin != null ? twin.EffectiveTxValueRepresentation : ValueRepresentation.DoNotCare, fep.TxValueRepresentation);
        }

        public static ValueRepresentation EffectiveTxValueRepresentation(this ISignalFEP fep)
        {
            var twin = fep as Editing.ISignalFEP;
            return Effective(twin != null ? twin.EffectiveTxValueRepresentation : ValueRepresentation.DoNotCare, fep.TxValueRepresentation);
        }

        /// <summary>
        /// This overload reads a PDU end point. The next one reads the PDU communication object,
        /// which stores its own declared and effective pair, so the two can resolve to different
        /// values.
        /// </summary>
        public static ValueRepresentation EffectiveSignalTxValueRepresentation(this IPDUFEP fep)
        {
            var twin = fep as Editing.IPDUFEP;
            return Effective(twin != null ? twin.EffectiveSignalTxValueRepresentation : ValueRepresentation.DoNotCare, fep.SignalTxValueRepresentation);
        }

        public static ValueRepresentation EffectiveSignalTxValueRepresentation(this IPDU pdu)
        {
            var twin = pdu as Editing.IPDU;
            return Effective(twin != null ? twin.EffectiveSignalTxValueRepresentation : ValueRepresentation.DoNotCare, pdu.SignalTxValueRepresentation);
        }
    }
}

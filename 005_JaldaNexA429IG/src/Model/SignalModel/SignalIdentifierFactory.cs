/*
 * Builds a signal identifier by joining the database name, node name, frame name and signal name
 * with "::" and pairing the result with the frame's channel. For example, database D, node N,
 * frame F and signal S give "D::N::F::S".
 */
using System.Linq;
using System.Text;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Model.SignalModel
{
    static class SignalIdentifierFactory
    {
        internal static ISignalIdentifier CreateSignalIdentifier(ARINC429Word frame, FrameSignalBase signal)
        {
            StringBuilder builder = new StringBuilder(frame.FrameDBEntry.NameOfDatabase);

            builder.Append("::");
            builder.Append(frame.FrameDBEntry.DatabaseID.NodeName);
            builder.Append("::");
            builder.Append(frame.FrameDBEntry.Name);
            builder.Append("::");
            builder.Append(signal.Name);

            return new SignalIdentifier(builder.ToString(), frame.Channel);
        }
    }
}

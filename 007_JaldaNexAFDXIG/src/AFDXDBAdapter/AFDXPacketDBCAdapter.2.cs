using JaldaNex.AFDX.IG.Persistors;
using Vector.COMdbLib;

namespace JaldaNex.AFDX.IG.AFDXDBAdapter
{
}

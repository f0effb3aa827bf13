/*
 * Record contract: a read-only CanCheck flag and a readable, settable CheckState.
 */
using System.Windows.Forms;

namespace Vector.Common.DevExpress
{
	public interface ICheckStateDataRecord
	{
		bool CanCheck { get; }
		CheckState CheckState { get; set; }
	}
}

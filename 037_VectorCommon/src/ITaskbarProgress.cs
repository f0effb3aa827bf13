/*
 * Write-only progress value; callers cannot read it back.
 */
namespace Vector.Common
{
	public interface ITaskbarProgress
	{
		int ProgressValue { set; }
	}
}

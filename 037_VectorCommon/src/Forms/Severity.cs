/*
 * Three severity levels: Info = 0, Warning = 1, Error = 2.
 */
namespace Vector.Common.Forms
{
	public enum Severity
	{
		Info,
		Warning,
		Error
	}
}

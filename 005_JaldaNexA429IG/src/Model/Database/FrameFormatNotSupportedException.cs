/*
 * An InvalidOperationException subtype that adds no message, data or members of its own.
 */
namespace JaldaNex.A429.IG.Model.Database
{
	public class FrameFormatNotSupportedException : System.InvalidOperationException
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public FrameFormatNotSupportedException()
		{
		}
	}
}

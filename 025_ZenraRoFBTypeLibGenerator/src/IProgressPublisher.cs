/*
 * Receives progress units and a status text, which may be null, from the generators.
 */
namespace ZenraRo.FBTypeLibGenerator
{
	public interface IProgressPublisher
	{
		void PublishProgress(int progress, string status);
	}
}

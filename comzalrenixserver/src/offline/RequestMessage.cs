/*
 * Carries the type of a request as a single byte that can be read and set.
 */
namespace com.zalrenix.server.offline
{
	public class RequestMessage
	{
		public virtual byte RequestType { get; set; }
	}
}

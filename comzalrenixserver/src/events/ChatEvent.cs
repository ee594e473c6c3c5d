/*
 * Holds a chat message's text, fixed at construction.
 */
namespace com.zalrenix.server.events
{
	public class ChatEvent
	{
		private string message;

		public ChatEvent(string message)
		{
			this.message = message;
		}

		public string getMessage()
		{
			return message;
		}
	}
}

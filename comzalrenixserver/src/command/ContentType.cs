/// <summary>
/// Command for Network
/// </summary>
namespace com.zalrenix.server.command
{
    /// <summary>
    /// Message Types classify the content for understanding
    /// </summary>
    public static class MsgType
    {
        /// <summary>
        /// An unset byte reads as 0, which here means REQUEST.
        /// </summary>
        public const byte REQUEST =  0; // outgoing from client
        public const byte RESPONSE = 1; // incoming at client
        public const byte UPDATE = 2;   // incoming at client
    }

    /// <summary>
    /// Content Types classify the content for proper parsing
    /// </summary>
    public static class ContentType
    {
        /// <summary>
        /// Also 0, so a byte alone cannot tell MsgType from ContentType.
        /// </summary>
        public const byte FLAT_STRING = 0;  // Only plain string without any content
        public const byte BINARY = 1;       // { Any }
        public const byte JSON = 2;         // {JSON}
    }
}

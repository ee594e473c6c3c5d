/*
 * Turns message keys into display text; the key-only overload wraps the key in exclamation marks.
 */
namespace com.zalrenix.server.offline.meerkat
{
    public class Messages
    {
        public static string getString(string patternKey, object[] messageArguments)
        {
            return "TODO";
        }

        public static string getString(string key)
        {
            return "!" + key + "!";
        }
    }
}

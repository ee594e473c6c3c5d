/*
 * Holds a bot's name, the name of its class and a no-limit flag, all set once by the constructor
 * and afterwards only readable through properties.
 */
namespace com.zalrenix.server.offline
{
public class BotMetaData {
    private string botName;
    private string botClassName;
    private bool noLimit;

    public BotMetaData(string botName, string botClassName, bool noLimit) {
        this.botName = botName;
        this.botClassName = botClassName;
        this.noLimit = noLimit;
    }

    public virtual string BotName {
        get {
            return botName;
        }
    }

    public virtual string BotClassName {
        get {
            return botClassName;
        }
    }

    public virtual bool NoLimit {
        get {
            return noLimit;
        }
    }
}
}

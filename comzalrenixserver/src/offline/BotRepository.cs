/*
 * Keeps one shared registry that maps a bot name to its metadata, seeded with a single demo entry,
 * and lets callers look bots up or register more.
 */
namespace com.zalrenix.server.offline
{
using System.Collections.Generic;

public class BotRepository {

    public static readonly BotRepository INSTANCE = new BotRepository();

    private IDictionary<string, BotMetaData> botNameToBots;

    private void  InitializeInstanceFields() {
        
    }

    private BotRepository() {
        this.InitializeInstanceFields();
        this.botNameToBots = new Dictionary<string, BotMetaData>();
        this.botNameToBots["DemoBot/SimpleBot"] = new BotMetaData("DemoBot/SimpleBot", "com.zalrenix.server.offline.SimpleBot", true);
    }

    public virtual BotMetaData getBotMetaData(string botName) {
        // The dictionary indexer throws KeyNotFoundException for a name that was never added.
        return botNameToBots[botName];
    }
    public virtual void addBot(BotMetaData botMetaData) {
        // Entries are keyed by BotName, so adding a bot under an existing name replaces the
        // earlier entry.
        botNameToBots[botMetaData.BotName] = botMetaData;
    }
}
}

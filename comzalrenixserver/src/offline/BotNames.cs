/*
 * Picks a random bot name from one of two fixed lists, chosen by a gender code, drawing every
 * index from one shared random generator.
 */
namespace com.zalrenix.server.offline
{
public abstract class BotNames {
    private static System.Random random = new System.Random();
    private static System.String[] male_bots = new System.String[] { "Aalam", "Aban", "Ahzab", "Anis", "Arham", "Atif", "Bao",
                "Charlie", "Creg", "Dick", "Hammad", "Harry", "Michael", "Ryan", "Tim", "Tom" };
    private static System.String[] female_bots = new System.String[] { "Aletta", "Chen", "Cindy", "Elisha", "Eve", "Jeniffer",
                "Jia", "Lisa", "Megh", "Mei", "Michelle", "Nichole", "Rosa", "Roxan", "Sally", "Tai", "Tori", "Ziyana" };

    /// <summary>
    /// A bot_gender of 0 selects the male list; any other value, negative ones included, selects
    /// the female list. The index is drawn below that list's own length, so it is always in range.
    /// </summary>
    public static string getRandomName(int bot_gender) {
        int number = random.Next(bot_gender == 0 ? BotNames.male_bots.Length
                : BotNames.female_bots.Length);
        return bot_gender == 0 ? BotNames.male_bots[number]
                : BotNames.female_bots[number];
    }
}
}

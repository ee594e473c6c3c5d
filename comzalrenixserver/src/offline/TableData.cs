/*
 * Supplies a table color string drawn at random from a fixed list of ten.
 */
namespace com.zalrenix.server.offline
{
public abstract class TableData {
    private static System.Random random = new System.Random();
    private static System.String[] table_colors = new System.String[] { "5BFF6F", "1AC0E3", "00FFF1", "00FF77", "1CFF22",
                "76A4FF", "004BFF", "60BE10", "00FF01", "0090FF" };

    public static string RandomTableColor {
        get {
            // Each read of RandomTableColor draws again, so two reads may differ.
            int number = random.Next(TableData.table_colors.Length);
            return TableData.table_colors[number];
        }
    }
}
}

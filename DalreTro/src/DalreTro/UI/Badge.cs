/*
 * Orders four badge levels as 0 to 3, AMATEURE first and EXPERT last.
 */
namespace DalreTro.UI
{
    public enum Badge
    {
        AMATEURE,
        SEMI_PRO,
        PRO,
        EXPERT
    }
}

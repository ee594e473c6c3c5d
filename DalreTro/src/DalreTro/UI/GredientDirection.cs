/*
 * Offers two direction choices, Horizontal as 0 and vertical as 1.
 */
namespace DalreTro.UI
{
    public enum GredientDirection
    {
        Horizontal, vertical
    }
}

/*
 * Extends UIComponent with a read-only flag that reports whether the dialog is visible.
 */
namespace DalreTro.UI
{
    public interface DialogComponent : UIComponent
    {
        bool IsVisible
        {
            get;
        }
    }
}

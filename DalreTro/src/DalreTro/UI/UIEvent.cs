/*
 * Carries only a read-only string Id, which identifies events passed to
 * UIRoot.invokeEventListener.
 */
namespace DalreTro.UI
{
    public interface UIEvent
    {
        string Id
        {
            get;
        }
    }
}

/*
 * Receives events for listener dispatch, and updates, shows or hides zero or more UIInfo items per
 * call.
 */
namespace DalreTro.UI
{
    public interface UIRoot
    {
        void invokeEventListener(UIEvent uiEvent);

        void updateUI(params UIInfo[] uiInfo);

        void showUI(params UIInfo[] uiInfo);

        void hideUI(params UIInfo[] uiInfo);
    }
}

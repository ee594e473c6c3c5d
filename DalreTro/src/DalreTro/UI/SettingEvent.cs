/*
 * Names which settings-screen control was used through whichBtn; Id is always SettingManager.ID,
 * so listeners must switch on whichBtn.
 */
namespace DalreTro.UI
{
    public struct SettingEvent : UIEvent
    {
        public BUTTON_CLICK_EVENT whichBtn;

        public SettingEvent(BUTTON_CLICK_EVENT whichBtn)
        {
            this.whichBtn = whichBtn;
        }
        public string Id
        {
            get
            {
                return SettingManager.ID;
            }
        }
    }
}

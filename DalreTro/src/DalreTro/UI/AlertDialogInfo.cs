namespace DalreTro.UI
{
    /// <summary>
    /// Contents of an AlertDialog. The id names the alert itself, so each alert is its own UI
    /// target. A waiting alert (isWaiting false) shows the waiting panel; detail starts empty.
    /// </summary>
    public struct AlertDialogInfo : UIInfo
    {
        public string id;
        public string message;
        public string title;
        public string detail;
        public bool isWaiting;
        public DialogType type;
        public float delay;

        public AlertDialogInfo(string id, string message, string title, DialogType type, float delay)
        {
            this.id = id;
            this.message = message;
            this.title = title;
            this.type = type;
            this.delay = delay;
            detail = string.Empty;
            isWaiting = false;
        }

        public string Id { get { return id; } }
    }
}

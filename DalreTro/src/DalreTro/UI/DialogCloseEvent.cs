/*
 * An event raised when a dialog closes; its Id is the closed dialog's id, not a fixed event name.
 */
namespace DalreTro.UI{



	public struct DialogCloseEvent : UIEvent {


		private string mId;

		public DialogCloseEvent(string id){
			mId = id;
		}

		public string Id {
			get {
				return mId;
			}
		}


	}

}

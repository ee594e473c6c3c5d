/*
 * Carries which button a user pressed on the private-table creation popup, as a UIEvent whose Id
 * is one of the constant strings below, plus an optional room ID for listeners that need it.
 */
using UnityEngine;
using com.zalrenix.dalretro.fb;
using UnityEngine.UI;

namespace DalreTro.UI
{
   public struct CreatePrivateTablePopupEvent : UIEvent
   {
      public const string ON_CLICK_SHARE_ROOM_ID = "create private table on click share room id";
      public const string ON_CLICK_INVITE_VIA_FB = "create private table on click invite via fb";
      public const string ON_CLICK_INVITE_IN_GAME_FRIENDS = "create private table on click invite in game friends";
      public const string ON_CLICK_PLAY = "create private table on click play";
      public const string ON_CLICK_PLAY_AFTER_CONFIRMATION = "create private table on click play after confirmation";
      public const string ON_CLICK_DONE = "create private table on click_done";

      /// <summary>
      /// Event key returned by Id; listeners compare it with the constants above.
      /// </summary>
      private string id;
      public string roomID;

      public CreatePrivateTablePopupEvent(string id)
      {
         this.id = id;
         // With no room given, roomID is set to an empty string, not null.
         this.roomID = string.Empty;
      }

	  public CreatePrivateTablePopupEvent(string id, string roomID)
	  {
        this.id = id;
        this.roomID = roomID;
	  }


      public string Id
      {
         get
         {
            return id;
         }
      }
   }
}

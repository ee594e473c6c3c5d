/*
 * Fills one friend row from a FriendInfo: name, level, online text and toggle, and an avatar
 * loaded through the Facebook Graph API. Changes to the row's checkbox are passed, together with
 * the row's FriendInfo, to a callback set by SetFriendSelectionStateListner, which must be set
 * before the user toggles. A static counter tallies online friends across all rows.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using com.zalrenix.dalretro.fb;
using UnityEngine.Events;

namespace DalreTro.UI
{
   public class FriendProfile : MonoBehaviour
   {
      public Image dp;
      public Text nameTxt;
      public Text levelTxt;
      public Text onlineStatusTxt;
      public Toggle selectCheckBox;
      public Toggle onlineStateChkBox;

      private FriendInfo info;
      /// <summary>
      /// Shared by all rows and only ever increased in this class; each setUI call for an online
      /// friend adds one, so calling setUI twice on one row counts that friend twice.
      /// </summary>
      public static int numOfOnlineFrnds;
      private UnityAction<FriendInfo, bool> selectedFriendCallback;

      public void setUI(FriendInfo info)
      {
         // Each call adds a listener and none is removed here, so repeated setUI calls on one row
         // make OnToggleChange run once per added listener.
         selectCheckBox.onValueChanged.AddListener(OnToggleChange);
         this.info = info;
         onlineStateChkBox.isOn = info.isOnline;
         if (info.isOnline)
         {
            numOfOnlineFrnds ++;
            onlineStatusTxt.text = "online";
         }
         else
         {
            onlineStatusTxt.text = "offline";
         }
         nameTxt.text = info.name;
         levelTxt.text = info.levelName;

         FetchImage(info.imgURL);
      }

      public void SetFriendSelectionStateListner(UnityAction<FriendInfo, bool> selectedFriendCallback)
      {
         this.selectedFriendCallback = selectedFriendCallback;
      }

      private void FetchImage (string imageURL)
      {
         // The image URL is used as a Graph API path, and the result arrives asynchronously
         // through this callback.
         FB.API (imageURL, HttpMethod.GET, delegate(IGraphResult result) 
            {
               if (result.Error != null)
               {
                  // On error the avatar keeps whatever sprite it already had.
                  Debug.LogError (result.Error);
               }
               else
               {
                  // dp is checked because the row's Image may have been destroyed before the
                  // response arrives.
                  if(result.Texture != null && dp != null)
                  {
                     Sprite si = FbUtil.Instance.GetSpriteFromTexture(result.Texture);
                     dp.overrideSprite = si;
                  }
               }
            }); 
      }

      public void OnToggleChange (bool isOn)
      {
         // selectedFriendCallback stays null until SetFriendSelectionStateListner is called, so a
         // toggle change before that throws.
         selectedFriendCallback.Invoke(info, isOn);
      }
   }   

   /// <summary>
   /// Plain data for one friend; playerID and fcmToken are stored here but not read by
   /// FriendProfile.
   /// </summary>
   public struct FriendInfo
   {
      public string playerID;
      public bool isOnline;
      public string imgURL;
      public string name;
      public string levelName;
      public string fcmToken;

      public FriendInfo(string playerID, string name, string levelName, string imgURL, bool isOnline, string fcmToken)
      {
         this.playerID = playerID;
         this.name = name;
         this.levelName = levelName;
         this.imgURL = imgURL;
         this.isOnline = isOnline;
         this.fcmToken = fcmToken;
      }
   }
}

/*
 * The info type carries the reward for inviting friends to the invite dialog, and the event type
 * signals an invite through Facebook.
 */
using UnityEngine;
using DalreTro.UI;
using com.zalrenix.dalretro;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public struct InviteFriendsInfo : UIInfo
	{
      public int reward;
      public InviteFriendsInfo (int reward)
      {
         this.reward = reward;
      }

      public string Id
		{
			get
			{
				return ID;
			}
		}

		const string ID = "invite friends";
	}

	/// <summary>
	/// It has no fields, so every instance reports the same INVITE Id.
	/// </summary>
	public struct InviteFreindsEvent : UIEvent
	{
		public const string INVITE = "invite friends via facebook";

		
		public string Id
		{
			get
			{
				return INVITE;
			}
		}
	}
}

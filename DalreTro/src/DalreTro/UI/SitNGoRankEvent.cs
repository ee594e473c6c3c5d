/*
 * Event raised from the sit n go rank popup, identified by whatever id string it is given.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public struct SitNGoRankEvent:UIEvent
	{
		public const string SIT_N_GO_PLAY_AGAIN_EVENT = "sit n go play again event";

		public string id;

		public SitNGoRankEvent(string id)
		{
			this.id = id;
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

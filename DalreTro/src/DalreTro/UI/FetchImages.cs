/*
 * Caches profile sprites by player id and loads missing ones through a Facebook Graph API request.
 * FetchImage returns a cached sprite at once. Otherwise it returns a new empty sprite. When the
 * texture arrives, the callback puts the built sprite on every tab under container whose fbid
 * matches and stores it in the cache. remove drops an entry, so the next FetchImage for that id
 * requests it again.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using com.zalrenix.dalretro.fb;

namespace DalreTro.UI{
	public class FetchImages : MonoBehaviour {

		public RectTransform container;
		public Dictionary<string, Sprite> imgCache = new Dictionary<string, Sprite>();

		public Sprite FetchImage(string playerId, string imageURL){
			if(imgCache.ContainsKey(playerId)){
				return imgCache[playerId];
			}
			
			return StartFetchingImage(imageURL, playerId);
		}

		public Sprite StartFetchingImage(string imageURL, string playerId) {
			Sprite icon = new Sprite();

				FB.API(imageURL,HttpMethod.GET, result =>
				      {
						if (result.Error != null){
						       Debug.LogError(result.Error);
						      return;
						    }
					    if (result.Texture != null){
									icon = FbUtil.Instance.GetSpriteFromTexture(result.Texture);

						           	SetImages(playerId, icon);
									imgCache.Add(playerId, icon);
					     }
					});
					return icon;
		}

		public void SetImages(string id, Sprite dp){
			// Tabs are matched on info.fbid, so the id given must be that same Facebook id.
			foreach (RectTransform tab in container) {
				Tab item = tab.GetComponent<Tab>();
				if(id == item.info.fbid){
					item.dp.overrideSprite = dp;
				}
			}
		}

		public void remove(string playerID){
			imgCache.Remove(playerID);
		}
	}
}

/*
 * Drives the avatar editing screen's item lists. updateUI takes an EditAvatarScreenInfo and writes
 * the bankroll text, then, for the gender in genderBit, matches each supplied Article against the
 * TabProperty.articleID of container children to set each entry's toggle, bought flag and price
 * and buy labels. Skins are selected by calling SkinToggler.onClickSkin on the matching entry,
 * which also notifies the screen manager. The public lookups convert between article IDs,
 * three-value ERM codes and categories by scanning the container children on every call, with
 * nothing cached. OnEnable reorders entries from the IS_BAUGHT flags left by the latest updateUI,
 * so ordering follows the last update before the screen was shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	/// <summary>
	/// Every child of the four item containers is expected to carry TabProperty, Toggle and
	/// DressToggler, and every child of the two skin containers a child named "Background" with
	/// TabProperty and SkinToggler; the methods fetch these with GetComponent or FindChild on each
	/// use, so that layout has to be in place before any call.
	/// </summary>
	public class EditAvatarScreenZone : MonoBehaviour
	{
		private bool isAwake;
		
		/// <summary>
		/// Male hats and glasses share maleAccessoriesContainer, and female long and short hairs
		/// share femaleHairsContainer; methods serving one of a pair pick it out by the type value
		/// on each child's TabProperty or by which article list they are given.
		/// </summary>
		public GameObject maleClothsContainer;
		public GameObject femaleDressContainer;
		
		public GameObject maleAccessoriesContainer;
		public GameObject femaleHairsContainer;
		
		public GameObject maleSkinContainer;
		public GameObject femaleSkinContainer;
		
		public Text bankroll;

		/// <summary>
		/// Categories returned by getTypeFromID; NONE means no container holds the ID.
		/// </summary>
		public enum ArticleType
		{
			MALE_DRESS,
			FEMALE_DRESS,
			MALE_SKIN,
			FEMALE_SKIN,
			MALE_HAT,
			FEMALE_LONG_HAIRS,
			MALE_GLASSES,
			FEMALE_SHORT_HAIRS,
			NONE
		}
		
		void Awake()
		{
			isAwake = true;
		}
		
		/// <summary>
		/// Runs each time the object becomes active, so bought entries move forward by the
		/// IS_BAUGHT flags the latest updateUI wrote; the skin containers are not reordered.
		/// </summary>
		void OnEnable()
		{
			Sort();
		}
		
		/// <summary>
		/// Any genderBit other than 0 or 1 changes only the bankroll text and leaves every item
		/// list as it was.
		/// </summary>
		public void updateUI(EditAvatarScreenInfo info)
		{
			// Up to and including 100,000,000 the full formatted number is shown; for example
			// 100000000 takes this branch, while 100000001 goes to toMillionFormat.
			if (info.bankroll <= 100000000)
			{
				bankroll.text = Utils.GetFormatedNumber(info.bankroll); 
			}
			else
			{
				bankroll.text = MoneyFormat.toMillionFormat(info.bankroll); 
			}
			
			// The capOrHairLong and glassOrHairShort lists hold hat and glasses articles for the
			// male branch but long and short hair articles for the female one, so the same info
			// fields feed different containers.
			if (info.genderBit == 0)
			{
				updateMaleDress(info.maleDress.clotheID, info.dress); 
				updateMaleHat(info.maleDress.hatID, info.capOrHairLong); 
				updateMaleGlass(info.maleDress.glassID, info.glassOrHairShort); 
				// Unlike the other updates this goes through SkinToggler.onClickSkin, so choosing
				// the skin here also calls EditAvatarScreenManager.onClickArticle and
				// SetActualDressCode.
				updateMaleSkin(info.maleDress.skinID); 
			}else if(info.genderBit == 1) 
			{
				updateFemaleDress(info.femaleDress.dressID, info.dress); 
				// Both hair lists target one container; each call touches only children whose ID
				// is in its own list, so the short-hair pass leaves the long-hair entries set by
				// this call alone unless an ID appears in both lists.
				updatefemaleHairs(info.femaleDress.longHairsID, info.capOrHairLong); 
				updatefemaleHairs(info.femaleDress.shortHairsID, info.glassOrHairShort); 
				updatefemaleSkin(info.femaleDress.skinID); 
			}
		}
		
		
		/// <summary>
		/// Moves each child flagged IS_BAUGHT to the first sibling slot so bought entries show
		/// ahead of the rest.
		/// </summary>
		private void Sort()
		{
			foreach(Transform child in maleClothsContainer.transform)
			{
				if (child.GetComponent<TabProperty>().IS_BAUGHT)
				{
					child.SetAsFirstSibling(); 
				}
			}
			
			foreach(Transform child in femaleDressContainer.transform)
			{
				if (child.GetComponent<TabProperty>().IS_BAUGHT)
				{
					child.SetAsFirstSibling(); 
				}
			}
			
			foreach(Transform child in maleAccessoriesContainer.transform)
			{
				if (child.GetComponent<TabProperty>().IS_BAUGHT)
				{
					child.SetAsFirstSibling(); 
				}
			}
			
			foreach(Transform child in femaleHairsContainer.transform)
			{
				if (child.GetComponent<TabProperty>().IS_BAUGHT)
				{
					child.SetAsFirstSibling(); 
				}
			}
		}
		
		/// <summary>
		/// Switches off every Toggle in the four item containers; the skin containers are not
		/// touched.
		/// </summary>
		public void disableToggles()
		{
			foreach (Transform child in maleClothsContainer.transform)
			{
				child.GetComponent<Toggle>().isOn = false; 
			}
			
			foreach (Transform child in maleAccessoriesContainer.transform)
			{
				child.GetComponent<Toggle>().isOn = false; 
			}
			
			foreach (Transform child in femaleDressContainer.transform)
			{
				child.GetComponent<Toggle>().isOn = false; 
			}
			
			foreach (Transform child in femaleHairsContainer.transform)
			{
				child.GetComponent<Toggle>().isOn = false; 
			}
		}
		
		/// <summary>
		/// For each article, finds the child with the same articleID and sets its toggle, IS_BAUGHT
		/// flag and DressToggler labels. Owned gives PURCHASED with USING or USE, unowned at price
		/// 0 gives FREE with USING or USE, and any other unowned price gives the formatted price
		/// with BUY. Children with no matching article keep their old state, and articles with no
		/// matching child are skipped.
		/// </summary>
		private void updateMaleDress(int defaultDressID , Article[] articles)
		{
			for(int i = 0; i < articles.Length; i++)
			{
				foreach(Transform child in maleClothsContainer.transform)
				{
					if (articles[i].articleID == child.GetComponent<TabProperty>().articleID)
					{
						// Only the child whose ID equals defaultDressID is switched on; with
						// defaultDressID 12, the matched child with ID 12 is on and every other
						// matched child is off.
						child.GetComponent<Toggle>().isOn = (defaultDressID == child.GetComponent<TabProperty>().articleID); 
						if (articles[i].isOwned)
						{
							// Sort reads this flag on the next OnEnable to bring the entry
							// forward.
							child.GetComponent<TabProperty>().IS_BAUGHT = true; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							button.price.text = "PURCHASED"; 
							if (defaultDressID == child.GetComponent<TabProperty>().articleID)
							{
								button.buy.text = "USING"; 
							}
							else
							{
								button.buy.text = "USE"; 
							}
						}
						else
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = false; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							// A free unowned article gets a USE or USING button like an owned one,
							// but its IS_BAUGHT stays false, so Sort does not move it forward.
							if (articles[i].price == 0)
							{
								button.price.text = "FREE"; 
								if (defaultDressID == child.GetComponent<TabProperty>().articleID)
								{
									button.buy.text = "USING"; 
								}
								else
								{
									button.buy.text = "USE"; 
								}
							}
							else
							{
								button.price.text = Utils.GetFormatedNumber(articles[i].price); 
								button.buy.text = "BUY"; 
							}
						}
						
						// Stops at the first matching child, so if two siblings share an ID only
						// the earlier one is updated.
						break; 
					}
				}
			}
		}
		
		/// <summary>
		/// Same rules as updateMaleDress, applied to femaleDressContainer.
		/// </summary>
		private void updateFemaleDress(int defaultDressID , Article[] articles)
		{
			for(int i = 0; i < articles.Length; i++)
			{
				foreach(Transform child in femaleDressContainer.transform)
				{
					if (articles[i].articleID == child.GetComponent<TabProperty>().articleID)
					{
						child.GetComponent<Toggle>().isOn = (defaultDressID == child.GetComponent<TabProperty>().articleID); 
						if (articles[i].isOwned)
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = true; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							button.price.text = "PURCHASED"; 
							if (defaultDressID == child.GetComponent<TabProperty>().articleID)
							{
								button.buy.text = "USING";
							}
							else
							{
								button.buy.text = "USE"; 
							}
						}
						else
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = false; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							if (articles[i].price == 0)
							{
								button.price.text = "FREE"; 
								if (defaultDressID == child.GetComponent<TabProperty>().articleID)
								{
									button.buy.text = "USING"; 
								}
								else
								{
									button.buy.text = "USE"; 
								}
							}
							else
							{
								button.price.text = Utils.GetFormatedNumber(articles[i].price); 
								button.buy.text = "BUY"; 
							}
						}
						
						break; 
					}
				}
			}
		}
		
		/// <summary>
		/// Matches and labels as updateMaleDress does, except that an owned hat that is the current
		/// one shows REMOVE instead of USING; an unowned free current hat still shows USING.
		/// </summary>
		private void updateMaleHat(int defaultHatID, Article[] articles)
		{
			for(int i = 0; i < articles.Length; i++)
			{
				foreach(Transform child in maleAccessoriesContainer.transform)
				{
					if (articles[i].articleID == child.GetComponent<TabProperty>().articleID)
					{
						child.GetComponent<Toggle>().isOn = (defaultHatID == child.GetComponent<TabProperty>().articleID); 
						if (articles[i].isOwned)
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = true; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							button.price.text = "PURCHASED"; 
							if (defaultHatID == child.GetComponent<TabProperty>().articleID)
							{
								button.buy.text = "REMOVE"; 
							}
							else
							{
								button.buy.text = "USE";
							}
						}
						else
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = false; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							if (articles[i].price == 0)
							{
								button.price.text = "FREE"; 
								if (defaultHatID == child.GetComponent<TabProperty>().articleID)
								{
									button.buy.text = "USING"; 
								}
								else
								{
									button.buy.text = "USE"; 
								}
							}
							else
							{
								button.price.text = Utils.GetFormatedNumber(articles[i].price); 
								button.buy.text = "BUY"; 
							}
						}
						
						break; 
					}
				}
			}
		}
		
		/// <summary>
		/// Walks the same accessories container as updateMaleHat but with the glasses list, so only
		/// children matched by a glasses article change here; the owned current item also shows
		/// REMOVE.
		/// </summary>
		private void updateMaleGlass(int defaultGlassID , Article[] articles)
		{
			for(int i = 0; i < articles.Length; i++)
			{
				foreach(Transform child in maleAccessoriesContainer.transform)
				{
					if (articles[i].articleID == child.GetComponent<TabProperty>().articleID)
					{
						child.GetComponent<Toggle>().isOn = (defaultGlassID == child.GetComponent<TabProperty>().articleID); 
						if (articles[i].isOwned)
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = true; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							button.price.text = "PURCHASED"; 
							if (defaultGlassID == child.GetComponent<TabProperty>().articleID)
							{
								button.buy.text = "REMOVE"; 
							}
							else
							{
								button.buy.text = "USE";
							}
						}
						else
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = false; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							if (articles[i].price == 0)
							{
								button.price.text = "FREE"; 
								if (defaultGlassID == child.GetComponent<TabProperty>().articleID)
								{
									button.buy.text = "USING"; 
								}
								else
								{
									button.buy.text = "USE"; 
								}
							}
							else
							{
								button.price.text = Utils.GetFormatedNumber(articles[i].price); 
								button.buy.text = "BUY"; 
							}
						}
						
						break; 
					}
				}
			}
		}
		
		/// <summary>
		/// Called once for long and once for short hairs over the shared hair container; labels
		/// follow updateMaleDress, with USING for the owned current item.
		/// </summary>
		private void updatefemaleHairs(int defaultHairsID , Article[] articles)
		{
			for(int i = 0; i < articles.Length; i++)
			{
				foreach(Transform child in femaleHairsContainer.transform)
				{
					if (articles[i].articleID == child.GetComponent<TabProperty>().articleID)
					{
						child.GetComponent<Toggle>().isOn = (defaultHairsID == child.GetComponent<TabProperty>().articleID); 
						if (articles[i].isOwned)
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = true; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							button.price.text = "PURCHASED"; 
							if (defaultHairsID == child.GetComponent<TabProperty>().articleID)
							{
								button.buy.text = "USING"; 
							}
							else
							{
								button.buy.text = "USE"; 
							}
						}
						else
						{
							child.GetComponent<TabProperty>().IS_BAUGHT = false; 
							DressToggler button = child.GetComponent<DressToggler>(); 
							if (articles[i].price == 0)
							{
								button.price.text = "FREE"; 
								if (defaultHairsID == child.GetComponent<TabProperty>().articleID)
								{
									button.buy.text = "USING"; 
								}
								else
								{
									button.buy.text = "USE"; 
								}
							}
							else
							{
								button.price.text = Utils.GetFormatedNumber(articles[i].price); 
								button.buy.text = "BUY"; 
							}
						}
						
						break; 
					}
				}
			}
		}
		
		/// <summary>
		/// Checks the Background child of each skin entry and lets SkinToggler select the first
		/// whose ID equals defaultSkinID; if none matches, nothing changes.
		/// </summary>
		private void updateMaleSkin(int defaultSkinID)
		{
			foreach(Transform child in maleSkinContainer.transform)
			{
				if (defaultSkinID == child.FindChild("Background").GetComponent<TabProperty>().articleID)
				{
					child.FindChild("Background").GetComponent<SkinToggler>().onClickSkin(); 
					break; 
				}
			}
		}
		
		/// <summary>
		/// Female counterpart of updateMaleSkin over femaleSkinContainer.
		/// </summary>
		private void updatefemaleSkin(int defaultSkinID)
		{
			foreach(Transform child in femaleSkinContainer.transform)
			{
				if (defaultSkinID == child.FindChild("Background").GetComponent<TabProperty>().articleID)
				{
					child.FindChild("Background").GetComponent<SkinToggler>().onClickSkin(); 
					break; 
				}
			}
		}
		
		/// <summary>
		/// Returns the articleID of a child with ARTICLE_TYPE 1000 whose e, r and m equal ERM[0],
		/// ERM[1] and ERM[2]. The loop does not stop at a match, so the last matching sibling wins,
		/// and 0 comes back when none matches. ERM is read by index for children of the right type,
		/// so an array shorter than three can throw IndexOutOfRangeException.
		/// </summary>
		public int getMaleDressIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in maleClothsContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1000) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 
		}
		
		/// <summary>
		/// Same search over the skin entries' Background children, keeping only type 1003.
		/// </summary>
		public int getMaleSkinIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in maleSkinContainer.transform)
			{
				TabProperty tabProperty = child.FindChild("Background").GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1003) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 	
		}
		
		/// <summary>
		/// Hats and glasses share one container, so the type check (1005 here, 1007 for glasses) is
		/// what keeps an entry of the other kind with equal e, r and m from being returned.
		/// </summary>
		public int getMaleHatIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in maleAccessoriesContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1005) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 
		}
		
		public int getMaleGlassIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in maleAccessoriesContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1007) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 
		}
		
		
		/// <summary>
		/// Same search as getMaleDressIDFromERM over femaleDressContainer, keeping type 1001.
		/// </summary>
		public int getfemaleDressIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in femaleDressContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1001) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 
			
		}
		
		/// <summary>
		/// Searches the female skin Background children, keeping type 1004.
		/// </summary>
		public int getfemaleSkinIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in femaleSkinContainer.transform)
			{
				TabProperty tabProperty = child.FindChild("Background").GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1004) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 
		}
		
		/// <summary>
		/// Long and short hairs share a container, so type 1006 here and 1008 below separate them.
		/// </summary>
		public int getfemaleLongHairsIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in femaleHairsContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1006) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 
		}
		
		public int getfemaleShortHairsIDFromERM(int[] ERM)
		{
			int id = 0; 
			foreach(Transform child in femaleHairsContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (tabProperty.ARTICLE_TYPE != 1008) continue; 
				if (ERM[0] != tabProperty.e)continue;
				if (ERM[1] != tabProperty.r)continue;
				if (ERM[2] != tabProperty.m)continue;
				id = tabProperty.articleID;
			}
			
			return id; 
		}
		
		/// <summary>
		/// Returns the ERM of the child with this articleID, the last one if several share it. An
		/// id of 0, or one that no child has, yields the one-element array {0}, so reading index 1
		/// or 2 of the result then throws.
		/// </summary>
		public int[] getMaleDressERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id == 0) return ERM; 
			foreach(Transform child in maleClothsContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID)
				{
					ERM = tabProperty.ERM; 
				}
			}
			
			return ERM; 
		}
		
		/// <summary>
		/// Same as getMaleDressERMFromID over the skin entries' Background children.
		/// </summary>
		public int[] getMaleSkinERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id != 0)
			{
				foreach(Transform child in maleSkinContainer.transform)
				{
					TabProperty tabProperty = child.FindChild("Background").GetComponent<TabProperty>(); 
					if (id == tabProperty.articleID)
					{
						ERM = tabProperty.ERM; 
					}
				}
			}
			
			return ERM; 
		}
		
		/// <summary>
		/// Matches on articleID alone, with no type check, so any accessory with this ID gives its
		/// ERM; getMaleGlassERMFromID runs the identical search.
		/// </summary>
		public int[] getMaleHatERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id != 0)
			{	
				foreach(Transform child in maleAccessoriesContainer.transform)
				{
					TabProperty tabProperty = child.GetComponent<TabProperty>(); 
					if (id == tabProperty.articleID)
					{
						ERM = tabProperty.ERM; 
					}
				}
			}	
			
			return ERM; 
		}
		
		public int[] getMaleGlassERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id != 0)
			{	
				foreach(Transform child in maleAccessoriesContainer.transform)
				{
					TabProperty tabProperty = child.GetComponent<TabProperty>(); 
					if (id == tabProperty.articleID)
					{
						ERM = tabProperty.ERM; 
					}
				}
			}	
			
			return ERM; 
		}
		
		/// <summary>
		/// Same lookup over femaleDressContainer.
		/// </summary>
		public int[] getfemaleDressERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id != 0)
			{
				foreach(Transform child in femaleDressContainer.transform)
				{
					TabProperty tabProperty = child.GetComponent<TabProperty>(); 
					if (id == tabProperty.articleID)
					{
						ERM = tabProperty.ERM; 
					}
				}
			}	
			return ERM; 
		}
		
		/// <summary>
		/// Same lookup over the female skin Background children.
		/// </summary>
		public int[] getfemaleSkinERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id != 0)
			{
				foreach(Transform child in femaleSkinContainer.transform)
				{
					TabProperty tabProperty = child.FindChild("Background").GetComponent<TabProperty>(); 
					if (id == tabProperty.articleID)
					{
						ERM = tabProperty.ERM; 
					}
				}
			}	
			return ERM; 
		}
		
		/// <summary>
		/// Matches on ID alone across the shared hair container, like getfemaleShortHairsERMFromID.
		/// </summary>
		public int[] getfemaleLongHairsERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id != 0)
			{	
				foreach(Transform child in femaleHairsContainer.transform)
				{
					TabProperty tabProperty = child.GetComponent<TabProperty>(); 
					if (id == tabProperty.articleID)
					{
						ERM = tabProperty.ERM; 
					}
				}
			}	
			return ERM; 
		}
		
		public int[] getfemaleShortHairsERMFromID(int id)
		{
			int[] ERM = {0}; 
			if (id != 0)
			{	
				foreach(Transform child in femaleHairsContainer.transform)
				{
					TabProperty tabProperty = child.GetComponent<TabProperty>(); 
					if (id == tabProperty.articleID)
					{
						ERM = tabProperty.ERM; 
					}
				}
			}	
			return ERM; 
		}
		
		/// <summary>
		/// Tries the categories in this fixed order and returns the first that claims the ID, so an
		/// ID in both maleClothsContainer and femaleDressContainer reports MALE_DRESS.
		/// </summary>
		public ArticleType getTypeFromID(int id)
		{
			if (isMaleDressID(id)) return ArticleType.MALE_DRESS; 
			if (isMaleHatID(id)) 	return ArticleType.MALE_HAT; 
			if (isMaleGlassID(id)) return ArticleType.MALE_GLASSES; 
			if (isMaleSkinID(id)) return ArticleType.MALE_SKIN; 
			if (isFemaleDressID(id)) return ArticleType.FEMALE_DRESS; 
			if (isFemaleSkinID(id)) return ArticleType.FEMALE_SKIN; 
			if (isFemaleLongHairsID(id)) return ArticleType.FEMALE_LONG_HAIRS; 
			if (isFemaleShortHairsID(id)) return ArticleType.FEMALE_SHORT_HAIRS; 
			
			return ArticleType.NONE; 
		}
		
		/// <summary>
		/// True when any dress child has this articleID; no type value is checked.
		/// </summary>
		public bool isMaleDressID(int id)
		{
			foreach(Transform child in maleClothsContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID)
				{
					return true; 
				}
			}
			return false; 
		}
		
		public bool isMaleSkinID(int id)
		{
			foreach(Transform child in maleSkinContainer.transform)
			{
				TabProperty tabProperty = child.FindChild("Background").GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID)
				{
					return true; 
				}
			}
			return false; 
		}
		
		/// <summary>
		/// Also requires articleType 1005, so in the shared container a glasses entry with the same
		/// ID does not count as a hat.
		/// </summary>
		public bool isMaleHatID(int id)
		{
			foreach(Transform child in maleAccessoriesContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID && tabProperty.articleType == 1005)
				{
					return true; 
				}
			}
			return false; 
		}
		
		/// <summary>
		/// Also requires articleType 1007 to tell glasses from hats in the shared container.
		/// </summary>
		public bool isMaleGlassID(int id)
		{
			foreach(Transform child in maleAccessoriesContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID && tabProperty.articleType == 1007)
				{
					return true; 
				}
			}
			return false; 
		}
		
		public bool isFemaleDressID(int id)
		{
			foreach(Transform child in femaleDressContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID)
				{
					return true; 
				}
			}
			return false; 
		}
		
		public bool isFemaleSkinID(int id)
		{
			foreach(Transform child in femaleSkinContainer.transform)
			{
				TabProperty tabProperty = child.FindChild("Background").GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID)
				{
					return true; 
				}
			}
			return false; 
		}
		
		/// <summary>
		/// Requires articleType 1006 to tell long hairs from short ones in the shared container.
		/// </summary>
		public bool isFemaleLongHairsID(int id)
		{
			foreach(Transform child in femaleHairsContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID && tabProperty.articleType == 1006)
				{
					return true; 
				}
			}
			return false;
		}
		
		/// <summary>
		/// Requires articleType 1008 to tell short hairs from long ones.
		/// </summary>
		public bool isFemaleShortHairsID(int id)
		{
			foreach(Transform child in femaleHairsContainer.transform)
			{
				TabProperty tabProperty = child.GetComponent<TabProperty>(); 
				if (id == tabProperty.articleID && tabProperty.articleType == 1008)
				{
					return true; 
				}
			}
			return false; 
		}
	}
}

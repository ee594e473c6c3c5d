/*
 * Handles requests from the offline game client. It parses each JSON message, dispatches on its
 * request_type and wraps the JSON reply through the zone's getClientResponse. Avatar, user-data
 * and info replies are built here from the shared PlayerData.Instance, while purchases, free-spin
 * and ad rewards and progress saving are handed to AvatarUtils and MessageFeed. Room creation
 * requests fill a PokerInfo from the room's properties and attach a poker manager as the room's
 * adaptor. The listener given to ResgisterCleintListner is passed to each manager when its room is
 * created, so it has to be registered before rooms are made.
 */
namespace com.zalrenix.server.offline
{
	using System;
	using System.Collections.Generic;
	using simplejson;
	using com.zalrenix.server.util;
	using GameClientOffline = com.zalrenix.server.client.GameClientOffline;

	public class CasinoZoneAdapterOffline : BaseZoneAdaptor
	{
		/// <summary>constants </summary>
		private const int WHAT_IS_TABLE_STAKES = 0;
		private const int WHAT_IS_COLLECTABLES = 1;
		private const int WHAT_IS_MILESTONE = 2;
		private const string MAX_USERS = "maxUsers";
		private const string SMALL_BLIND = "small_blind";
		private const string BIG_BLIND = "big_blind";
		private const int MAX_ALLOWED_ROOM_BUFFER = 1000;
		private const int MAX_TABLES_IN_HALL = 3;
		private Zone zone;
		/// <summary>
		/// Callback passed to the manager built in either branch of InitPokerHoldemRoom; it stays
		/// null until ResgisterCleintListner is called.
		/// </summary>
		private GameClientOffline.RecieveServerResponse clientListner;
		///fOR GENERATING RANDODMS.
		private System.Random random = new System.Random();

		/// <summary>
		/// default constructor that initializes the current zone adapter to a requisite zone.
		/// </summary>
		/// <param name="zone"> the current zone </param>
		public CasinoZoneAdapterOffline(IZone zone) : base()
		{
			// The cast requires the concrete Zone type; any other IZone implementation throws
			// InvalidCastException here.
			this.zone = (Zone)zone;
		}

		/// <summary>
		/// This method handles the RequestMessage for watPokerRoom.
		/// 
		/// </summary>
		/// <param name="user"> the requesting user.
		/// </param>
		/// <param name="message"> the request message. </param>
		/// <returns> response to the request. </returns>
		public override ResponseMessage onOfflineClientRequest( IUser user, string message)
		{
			try{
				simplejson.JSONNode req = JSON.Parse(message);

				HandlingResult result = new HandlingResult();
				string requestType = req["request_type"];
					// Each recognised request_type returns from inside its case. An unknown or
					// absent type falls out of the switch to the code 4 reply at the end.
					switch (requestType) {

					case "avatar_buy_articles":
					JSONArray temp = new JSONArray();
					temp = req["articles_to_buy"].AsArray;
					int size = temp.Count;
					// Copies the JSON array into a plain int array of the same length, so an empty
					// array yields an empty purchase list.
					int[] articlesToBuy = new int[size];
					for (int i = 0; i < size; i++)
					{
						articlesToBuy[i]=temp[i].AsInt;
					}
					return zone.getClientResponse(user, result.code, AvatarUtils.handleBuyArticles(user, result, articlesToBuy));

					//getting free spin related to time
				case "claim_spin_reward_by_time":
					return zone.getClientResponse(user, result.code, MessageFeed.HandleFreeSpinRewardClaimingTime(user, result));

					//here freespin id is claimed
				case "claim_spin_reward":
					int rewardID = req["reward_id"].AsInt;
					return zone.getClientResponse(user, result.code, MessageFeed.HandleFreeSpinRewardClaiming(user, result, rewardID));

					//ad freespin id is claimed
				case "claim_spin_reward_video":
					return zone.getClientResponse(user, result.code, MessageFeed.HandleFreeSpinRewardClaimingWithVideo(user, result, req["reward_id"].AsInt));

				case "set_user_data":
					return zone.getClientResponse(user, result.code, SetUserData(req, user, result).ToString());
				case "avatar_owned_articles":
					return zone.getClientResponse(user, result.code, buildArticlesOwnedList(result,user.Name).ToString());
				case "avatar_available_articles":
					int avatarType = req["avatar_type"].AsInt;
					int articleType = req["article_type_code"].AsInt;
					return zone.getClientResponse(user, result.code, buildArticleCatalog(result,avatarType,articleType).ToString());
				case "get_user_data":
					return zone.getClientResponse(user, result.code, GetUserData(req,user,result).ToString());
				case "spin_rewards":
					return zone.getClientResponse(user, result.code, buildSpinRewards(result).ToString());
				case "all_claims":
					return zone.getClientResponse(user, result.code, MessageFeed.handleAllClaims(user));
					case "my_info":
								// The info is built on its own line first, so the code
								// buildPlayerInfo writes into result (2 for no player data, 4 on
								// failure) is already set when result.code is read for the reply.
								string myInfo = buildPlayerInfo(UtilPS.getPlayerData(user), result).ToString();
								return zone.getClientResponse(user, result.code, myInfo);
					case "what_is":
						// The kind of description is chosen by a substring search of the raw
						// message text, not of the parsed fields, checked in this order. A message
						// naming both table_stakes and milestone_codes gets table stakes. If none
						// appears, whatisType stays -1 and GetDescription adds nothing beyond
						// response_type and status_code.
						int whatisType = -1;
						if (message.Contains("table_stakes"))	{
							whatisType = WHAT_IS_TABLE_STAKES;
						} else if (message.Contains("collectable_codes")) {
							whatisType = WHAT_IS_COLLECTABLES;
						} else if (message.Contains("milestone_codes")) {
							whatisType = WHAT_IS_MILESTONE;
						}
						return zone.getClientResponse(user, result.code, GetDescription(user.Name, req, result, whatisType));
						
						case "ad_reward" :
				            return zone.getClientResponse(user, result.code, MessageFeed.HandleADRewardClaiming(user, result, 6, req["reward_type"]));
                        
                        case "save_progress":
                            
                            // The bankroll is read as a double from the request and passed to
                            // MessageFeed with no range check here.
                            return zone.getClientResponse(user, result.code, MessageFeed.HandleSaveProgress(user,result, req["bankroll"].AsDouble));
                   }
			}
			catch (Exception e)
			{
				Util.logError(e.StackTrace.ToString());
			} 
			// Reached after a logged exception or an unrecognised request_type, and answers with
			// status 4 and an empty body.
			return zone.getClientResponse(user, (byte) 4, "");

			
		}


		/// <summary>
		/// Returns the available table and player stakes in response to the respective request made by
		/// the client.
		/// </summary>
		/// <param name="id"> </param>
		/// <param name="req">
		/// @return </param>
		private string GetDescription(string id, simplejson.JSONNode req, HandlingResult result, int whatisType)
		{

			// status_code is always 0 here, whatever whatisType is. For milestones, two objects
			// are built from the same code list, one of descriptions and one of names, each keyed
			// by the code as sent. Codes MileStones does not define map to "undefined milestone";
			// for example, codes [1, 99] give milestones_name {1: "Play 10,000 hands", 99:
			// "undefined milestone"}.
			simplejson.JSONClass jsonClass = new simplejson.JSONClass();
			jsonClass.Add("response_type", "what_is");
			jsonClass.Add("status_code", ""+(byte)0);
			switch (whatisType)
			{
				case WHAT_IS_TABLE_STAKES:
					jsonClass.Add("table_stakes", TableStakes.buildTableStakesArray());
					break;
				case WHAT_IS_MILESTONE: {
					simplejson.JSONClass tempMilestones = new simplejson.JSONClass();
					simplejson.JSONNode milestoneCodes = req["milestone_codes"];
					JSONArray temp = milestoneCodes.AsArray;
					int size = temp.Count;
					for (int i = 0; i < size; i++) {
						int milestoneCode = temp[i].AsInt;
						tempMilestones.Add(temp[i], MileStones.getDefinedMilestone(milestoneCode));
					}
					jsonClass.Add("milestones_description", tempMilestones);

					tempMilestones = new simplejson.JSONClass();
					for (int i = 0; i < size; i++) {
						int milestoneCode = temp[i].AsInt;
						tempMilestones.Add(temp[i], MileStones.getDefinedMilestoneName(milestoneCode));
					}
					jsonClass.Add("milestones_name", tempMilestones);

					break;
				}
				case WHAT_IS_COLLECTABLES:
				{
					simplejson.JSONClass tempCollectables = new simplejson.JSONClass();
					simplejson.JSONNode collectableCodes = req["collectable_codes"];
					JSONArray temp = collectableCodes.AsArray;
					int size = temp.Count;
					for (int i = 0; i < size; i++) {
						int collectableCode = temp[i].AsInt;
						tempCollectables.Add(temp[i], Collectables.getDefinedCollectables(collectableCode));
					}
					jsonClass.Add("collectable_description", tempCollectables);
					break;
				}
				default:
					break;
			}
			return jsonClass.ToString();
		}

		/// <summary>
		/// Builds and send a response to the requesting session with information about the requesting user.
		/// </summary>
		/// <param name="playerData"> the instance of PlayerData for the underlying player. </param>
		/// <param name="result"> the handling status.
		/// @return </param>
		private simplejson.JSONNode buildPlayerInfo(PlayerData playerData, HandlingResult result)
		{
			// With no player data the reply is an empty object and result.code becomes 2. If
			// buildMyInfoReponse throws, the error is logged, the code becomes 4 and status_code
			// is not added. Only on success is status_code 0 added after the player fields.
			simplejson.JSONClass welcome_obj = new simplejson.JSONClass();
			if (playerData == null)
			{
				result.code = 2;
			}
			else
			{
				try
				{
					welcome_obj = playerData.buildMyInfoReponse(welcome_obj);
					welcome_obj.Add("status_code", ""+(byte)0);
				}
				catch (Exception e)
				{
					Util.logError(e.StackTrace);
					result.code = 4;
				}
			}
			return welcome_obj;
		}


		private simplejson.JSONNode buildSpinRewards(HandlingResult result)
		{
			// Lists reward ids 1 through NUM_REWARDS with their FreeSpinData amounts and the
			// shared description, all as strings. For example, with NUM_REWARDS of 3 the array
			// holds ids "1", "2", "3" in that order.
			simplejson.JSONClass response = new simplejson.JSONClass();
			simplejson.JSONArray reward_details = new simplejson.JSONArray();
			// Reward ids 1 to FreeSpinData.NUM_REWARDS inclusive.
			for (int i = 1; i <= FreeSpinData.NUM_REWARDS; i++)
			{
				simplejson.JSONClass reward = new simplejson.JSONClass();
				reward.Add("reward_id", ""+i);
				reward.Add("reward_amount", ""+FreeSpinData.getAmountForID(i));
				reward.Add("desc", FreeSpinData.REWARD_DESC);
				reward_details.Add(reward);
			}
			response.Add("reward_details", reward_details);
			response.Add("response_type", "spin_rewards");
			response.Add("status_code", ""+(byte)0);
			return response;

		}

		private simplejson.JSONNode GetUserData(simplejson.JSONNode req, IUser user, HandlingResult result)
		{
			// Reads the avatar fields from the shared PlayerData.Instance rather than from user,
			// and echoes player_id straight back from the request. A null or empty AvatarInfo is
			// sent as an empty string.
			simplejson.JSONClass welcome_obj = new simplejson.JSONClass();
			PlayerData playerData = PlayerData.Instance;
			string avatar_info = playerData.AvatarInfo;

			avatar_info = string.IsNullOrEmpty(PlayerData.Instance.AvatarInfo) ? "" : avatar_info;
			simplejson.JSONClass object_user_data = new simplejson.JSONClass();
			object_user_data.Add("avatar_info", avatar_info);
			object_user_data.Add("avatar_type", ""+playerData.AvatarType);
			welcome_obj.Add("user_data", object_user_data);
			welcome_obj.Add("player_id", req["player_id"]);
			welcome_obj.Add("response_type", "get_user_data");
			welcome_obj.Add("status_code", ""+(byte)0);
			return welcome_obj;
		}

		private simplejson.JSONNode buildArticleCatalog(HandlingResult result, int gender, int articleType)
		{
			simplejson.JSONClass welcome_obj = new simplejson.JSONClass();
			// The catalog lookup takes the article type first and the avatar type second, the
			// reverse of this method's parameter order.
			welcome_obj.Add("articles", AvatarAvailableArticles.getAvatarAvaialableArticles(articleType, gender));
			welcome_obj.Add("avatar_type", ""+gender);
			welcome_obj.Add("article_type_code", ""+articleType);
			welcome_obj.Add("response_type", "avatar_available_articles");
			welcome_obj.Add("status_code", ""+(byte)0);
			return welcome_obj;
		}

		private simplejson.JSONNode buildArticlesOwnedList(HandlingResult result, string globalID)
		{
			// Owned article ids come from PlayerData.Instance and are sent as strings in list
			// order; an empty list gives an empty articles_owned array.
			simplejson.JSONClass welcome_obj = new simplejson.JSONClass();
			simplejson.JSONArray temp = new simplejson.JSONArray();
	        List<int> allAvatarArticles = PlayerData.Instance.AvatarArticlesOwned;
	        int globalArticlesSize = allAvatarArticles.Count;
	        for (int i = 0; i < globalArticlesSize; i++) {
	            temp.Add("" + allAvatarArticles[i]);
	        }
	        welcome_obj.Add("articles_owned", temp);
	        welcome_obj.Add("response_type", "avatar_owned_articles");
	        welcome_obj.Add("status_code", ""+(byte)0);
			return welcome_obj;
		}

		private simplejson.JSONNode SetUserData(simplejson.JSONNode req, IUser user, HandlingResult result)
		{
			// Writes avatar_info and avatar_type from the request into the shared PlayerData and
			// calls SaveData before building the reply. A later get_user_data reads these same
			// values back.
			PlayerData playerData = PlayerData.Instance;
			simplejson.JSONNode userData = req["user_data"].AsObject;
			playerData.AvatarInfo = (userData["avatar_info"]);
			playerData.AvatarType  =(userData["avatar_type"].AsInt);

			playerData.SaveData();
			
			simplejson.JSONClass welcome_obj = new simplejson.JSONClass();
			welcome_obj.Add("player_id", user.Name);
			welcome_obj.Add("response_type", "set_user_data");
			welcome_obj.Add("status_code", ""+(byte)0);
			
			return welcome_obj;
		}

		public override void handleCreateRoomRequest(IUser user, IRoom room, HandlingResult result)
		{
			
			// The type value selects the manager in InitPokerHoldemRoom; 27 gives a PokerManager.
			InitPokerHoldemRoom(user, room, result, 27);
		}
		
		public override void handleCreateBounceRoomRequest(IUser user, IRoom room, HandlingResult result)
		{
			// Any type other than 27 makes InitPokerHoldemRoom attach a BouncePokerManager.
			InitPokerHoldemRoom(user, room, result, 96);
		}
		
		private void InitPokerHoldemRoom(IUser user, IRoom room, HandlingResult result, int type)
        {
			// Seats come from the room's maximum users and the game id from the room id. Blinds
			// are read from the room properties when present and otherwise default to 100 and 200.
			// The table limit is ten big blinds, so a big blind of 200 gives 2000.
			Dictionary<string, object> temp_data = room.getProperties();
			PokerInfo info = new PokerInfo(room);
			info.NumSeats = room.getMaxUsers();
			info.GameID = (room.Id);
			info.TurnTime =  8000;
			// A property value that is not a JSONData makes its cast throw. The error is logged
			// and setBlinds and TableLimit are skipped.
			try
			{
			    double smallBlind = temp_data.ContainsKey(SMALL_BLIND) ? ((JSONData)temp_data[SMALL_BLIND]).AsDouble : 100;
			    double bigBlind = temp_data.ContainsKey(BIG_BLIND) ? ((JSONData)temp_data[BIG_BLIND]).AsDouble : 200;
				info.setBlinds(smallBlind, bigBlind);
				info.TableLimit = (bigBlind * 10);
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogError(e);
			}
			
			info.Limit = (2);
			
			if (type == 27)
			{
				// The manager receives clientListner as it is at this moment, so a listener
				// registered later does not reach rooms already created.
				room.setAdaptor(new PokerManager(zone, room, info, 1, clientListner));
			}
			else
			{
				room.setAdaptor(new com.zalrenix.server.offline.bouncePoker.BouncePokerManager(zone, room, info, 1, clientListner));
			}
		}

		public void ResgisterCleintListner(GameClientOffline.RecieveServerResponse listner)
		{
			clientListner = listner;
		}

		public void SendMyInfo(IUser user) {
			// Sends the info through zone.SendClientResponse instead of returning a
			// ResponseMessage. The string is built before result.code is read, so a 2 or 4 status
			// from buildPlayerInfo is the one sent.
			HandlingResult result = new HandlingResult();
	        string info = buildPlayerInfo(UtilPS.getPlayerData(user), result).ToString();
	        zone.SendClientResponse(user, result.code, info);
		}
	}

}

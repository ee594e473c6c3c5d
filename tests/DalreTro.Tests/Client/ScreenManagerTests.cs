using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.poker;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.ui;
using com.zalrenix.dalretro.util;
using com.zalrenix.server.client;
using com.zalrenix.server.offline;
using DalreTro.UI;
using UnityEngine;
using Xunit;
using ServerPlayer = com.zalrenix.server.offline.PokerPlayer;
using ServerCollectables = com.zalrenix.server.offline.Collectables;

namespace DalreTro.Tests.Client
{
	// Stands in for the screens of the scene: every info shown or updated to it is kept.
	public class ScreenRecorder : MonoBehaviour, UIComponent
	{
		public readonly List<UIInfo> shown = new List<UIInfo>();
		public readonly List<UIInfo> updated = new List<UIInfo>();

		public string Id { get { return "recorder"; } }
		public void updateUI(UIInfo uiInfo) { updated.Add(uiInfo); }
		public void showUI(UIInfo uiInfo) { shown.Add(uiInfo); }
		public void hideUI(UIInfo uiInfo) {}
		public void onWindowFocusGain(bool focus) {}
	}

	// The screen-level jobs, each raised as its screen raises it, through UIManager.eventListener,
	// to ScreenManager and on to the offline server.
	public class ScreenManagerTests : IDisposable
	{
		readonly ScreenRecorder screens;
		readonly ScreenManager screenManager;
		readonly string dataPath = Path.Combine(Path.GetTempPath(), "dalretro-ui-" + Guid.NewGuid().ToString("N"));

		public ScreenManagerTests()
		{
			FrameLoop.Reset();
			Application.persistentDataPath = dataPath;
			PlayerData.Load();
			C.isSound = false;
			CasinoData.Instance.gameMode = 0;

			GameObject ui = new GameObject("ui");
			screens = ui.AddComponent<ScreenRecorder>();
			UIManager uiManager = ui.AddComponent<UIManager>();
			uiManager.eventListener = new UIEventListener();
			foreach (string id in new[] { LaunchScreen.ID, MainScreen.ID, SplashScreen.ID, LoadingScreen.ID, HudZone.ID, StakesScreen.ID, RejoinScreen.ID, DropDown.ID })
				uiManager.registerUIComponent(id, screens);

			GameObject managers = new GameObject("casino_managers");
			managers.AddComponent<GCDispatcher>();
			managers.AddComponent<AuthManager>();
			managers.AddComponent<GameInitManagerOffline>();
			screenManager = managers.AddComponent<ScreenManager>();
			FrameLoop.Step();
		}

		public void Dispose()
		{
			FrameLoop.Reset();
			Directory.Delete(dataPath, true);
		}

		// Runs in the frame loop's context, as the screens' clicks do in the player.
		void Raise(UIEvent uiEvent)
		{
			FrameLoop.Install();
			UIManager.Instance.invokeEventListener(uiEvent);
		}

		void RunUntil(Func<bool> done, float seconds = 20f)
		{
			Assert.True(FrameLoop.RunUntil(done, seconds));
		}

		int MainScreensShown
		{
			get { return screens.shown.OfType<MainScreen.MainScreenInfo>().Count(); }
		}

		void PlayOffline()
		{
			PlayerPrefs.SetInt(C.Key_Is_Gender_Selected, 0);
			Raise(new LaunchScreen.LaunchScreenEvent(LaunchScreen.LaunchScreenEvent.PLAY_OFFLINE));
			RunUntil(() => MainScreensShown == 1);
		}

		void JoinTable()
		{
			PlayOffline();
			UserInfo.Instance.isJoinRoomDone = false;
			UserInfo.Instance.gameType = string.Empty;
			ChipsStakes stakes = ScreenInfo.PokerStakesInfo.getStakes(0);
			Raise(new StakesSelectionEvent(stakes.buyInMin, stakes, false, false, MODE_TYPE.normal_holdem, string.Empty));
			// The walk into the casino is the scene's animation; at its end VisitCasino calls back.
			new GameObject("spider_camera").tag = "spider_camera";
			screenManager.onVisitCasinoCompleted();
			RunUntil(() => UserInfo.Instance.isJoinRoomDone);
		}

		[Fact]
		public void OfflinePlayOnTheLaunchScreenRunsTheOfflineChain()
		{
			PlayOffline();

			Assert.Equal(CasinoData.GAME_MODE_OFFLINE, CasinoData.Instance.gameMode);
			Assert.True(UserInfo.Instance.playerInfo.bankRoll > 0);
		}

		[Fact]
		public void AStakesChoiceJoinsATable()
		{
			JoinTable();

			Assert.Equal(ScreenInfo.PokerStakesInfo.getStakes(0).buyInMin, UserInfo.Instance.selectedBuyIn);
			Assert.False(string.IsNullOrEmpty(UserInfo.Instance.playerInfo.roomId));
		}

		[Fact]
		public void AHudActionIsPlayedAtTheTable()
		{
			JoinTable();
			// The offline dealer deals, then lets the bots seated before the player act, in real time.
			PlayerInfo me = null;
			RunUntil(() => RefreshTableInfo.Instance.playersInfo.TryGetValue(RefreshTableInfo.Instance.targetPlayerIndex, out me)
				&& me.playerId == UserInfo.Instance.playerInfo.playerId && me.actions.ContainsKey("fold"), 60f);

			Raise(new PlayerActionEvent(new PlayerAction("FOLD", 0)));

			RunUntil(() => me.action == "fold");
		}

		[Fact]
		public void ACollectableWonInAHandShowsItsOwnDescription()
		{
			JoinTable();
			// A pair's collectable, as the table notifies it: its code is also a milestone's.
			int code = ServerCollectables.HAND_WIN_ONE_PAIR;

			GCHandler.HandleResponse(GCListener.NOTIFY, "{\"response_type\":\"hand_over_result\",\"status_code\":\"0\",\"room_name\":\"cash_games\",\"room_id\":\""
				+ UserInfo.Instance.playerInfo.roomId + "\",\"milestones_achieved\":{},\"collectables_achieved\":[\"" + code + "\"]}");

			Assert.Equal(ServerCollectables.getDefinedCollectables(code), screens.shown.OfType<DropDown.DropDownInfo>().Single().message);
		}

		// The player's seat at the offline server's table: the room of the offline client's user.
		static ServerPlayer ServerSeat()
		{
			const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
			User user = (User)typeof(GameClientOffline).GetField("user", hidden).GetValue(GameClientOffline.Instance);
			PokerInfo table = (PokerInfo)user.Location.Adaptor.GetType().GetField("gi", hidden).GetValue(user.Location.Adaptor);
			return table.getPlayer(user.Name);
		}

		[Fact]
		public void APlayerWhoGoesBrokeRejoinsTheTable()
		{
			JoinTable();
			// No hand is dealt yet (the dealer seats the bots, a second each, then pauses 5 s), so
			// an empty stack now sits the first hand out and is knocked out at its end.
			ServerPlayer seat = ServerSeat();
			seat.Money = 0;
			// The four bots play that hand in real time, 4 s an action: 30 to 130 s seen, under 4 min
			// at most (three raises a street).
			RunUntil(() => screens.shown.OfType<RejoinScreenInfo>().Any(), 300f);

			// The dialog's Play, at its default buy-in.
			long buyIn = 20 * screens.shown.OfType<RejoinScreenInfo>().Single().minStakes;
			Raise(new RejoinScreenEvent(buyIn));

			RunUntil(() => screens.updated.OfType<RejoinScreenVisibilityInfo>().Any(info => !info.isVisible));
			PlayerInfo me = UserInfo.Instance.playerInfo;
			Assert.True(seat.InGame && !seat.WaitToRejoin);
			Assert.Equal(buyIn, seat.BankRoll);
			Assert.Contains(me, RefreshTableInfo.Instance.playersInfo.Values);
			Assert.Equal(buyIn, me.playingMoney);
		}

		[Fact]
		public void LeavingTheTableReturnsToTheMainScreen()
		{
			JoinTable();

			Raise(new ExitPopupEvent(ExitHudPopupEvent.YES));

			RunUntil(() => MainScreensShown == 2);
		}

		[Fact]
		public void AFreeSpinClaimPaysTheReward()
		{
			PlayOffline();
			double bankroll = UserInfo.Instance.playerInfo.bankRoll;
			int reward = RewardSpin.rewardSpinInfos[0].rewardAmount;

			Raise(new FreeSpinEvent(FreeSpinEvent.SPIN_REWARD_EVENT, reward));

			RunUntil(() => UserInfo.Instance.playerInfo.bankRoll == bankroll + reward);
		}

		[Fact]
		public void AnAvatarPurchaseBuysTheArticle()
		{
			PlayOffline();
			PlayerInfo me = UserInfo.Instance.playerInfo;
			AvatarArticles articles = AvatarArticles.Instance;
			Article article = articles.avatarCharacters[me.avatarInfo.typeIndex].avatarDress
				.First(a => !articles.IsArticleAlreadyPurchased(a.articleID) && a.price > 0 && a.price <= me.bankRoll);
			double bankroll = me.bankRoll;

			Raise(new ActualDressPurchaseOrUseEvent(string.Concat(article.element, article.render, article.material), article.articleID, true));

			RunUntil(() => articles.IsArticleAlreadyPurchased(article.articleID));
			Assert.Equal(bankroll - article.price, me.bankRoll);
		}
	}
}

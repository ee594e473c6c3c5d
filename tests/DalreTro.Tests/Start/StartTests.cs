using System;
using System.IO;
using com.zalrenix.dalretro.casino;
using com.zalrenix.server.offline;
using DalreTro.Start;
using DalreTro.UI;
using UnityEngine;
using Xunit;

namespace DalreTro.Tests.Start
{
	// The start as its user runs it: the scene it builds, and typed commands through to the table.
	public class StartTests : IDisposable
	{
		readonly string dataPath = Path.Combine (Path.GetTempPath (), "dalretro-start-" + Guid.NewGuid ().ToString ("N"));
		readonly TextWriter console = Console.Out;
		readonly StringWriter output = new StringWriter ();

		public StartTests ()
		{
			FrameLoop.Reset ();
			Application.persistentDataPath = dataPath;
			PlayerData.Load ();
			FrameLoop.Install ();
			Console.SetOut (TextWriter.Synchronized (output));
		}

		public void Dispose ()
		{
			Console.SetOut (console);
			FrameLoop.Reset ();
			Directory.Delete (dataPath, true);
		}

		void Type (string command, string shows, float seconds = 20f)
		{
			Commands.Run (command);
			Assert.True (FrameLoop.RunUntil (() => output.ToString ().Contains (shows), seconds), command + " did not show " + shows + ":\n" + output);
		}

		[Fact]
		public void OfflineFirstRunReachesTheLobbyAndATable ()
		{
			Program.BuildScene ();
			FrameLoop.Step ();

			Type ("offline", "[select your avatar screen] show");
			Type ("female", "[main_screen] show");
			Assert.Equal (PlayerData.Instance.Bankroll, UserInfo.Instance.playerInfo.bankRoll);
			// The new player's default dress is saved with the chosen type.
			Assert.True (FrameLoop.RunUntil (() => !string.IsNullOrEmpty (PlayerData.Instance.AvatarInfo), 20f));
			Assert.Equal (1, PlayerData.Instance.AvatarType);
			Type ("poker", "[stakes screen] show");
			Type ("poker 0", "[table] start_game");
			Type ("leave", "[table] leave_room");
		}

		[Fact]
		public void TheSoundSettingIsKeptForTheNextStart ()
		{
			Program.BuildScene ();
			FrameLoop.Step ();
			Type ("settings", "show Settings");
			bool sound = com.zalrenix.dalretro.util.C.isSound;

			Commands.Run ("sound");
			FrameLoop.Reset ();

			Assert.Equal (!sound, com.zalrenix.dalretro.util.C.isSound);
		}
	}
}

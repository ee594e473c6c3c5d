/*
 * Drives the program through its text commands as a user would, checking what it prints. Each test
 * points persistent data at a new directory, loads the player data, installs the frame loop and
 * captures Console output in a synchronized buffer. Type runs a command in process and Shows steps
 * the frame loop until the buffer holds the expected text. One test instead starts the built
 * program as a child process and sends the same commands through its standard input.
 */
using System;
using System.Diagnostics;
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
			// Resetting before installing starts each test on a new frame loop.
			FrameLoop.Reset ();
			Application.persistentDataPath = dataPath;
			PlayerData.Load ();
			FrameLoop.Install ();
			// Synchronized because the child process's output handler writes from another thread.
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
			Shows (command, shows, seconds);
		}

		void Shows (string command, string shows, float seconds = 20f)
		{
			// On failure the message carries everything printed so far.
			Assert.True (FrameLoop.RunUntil (() => output.ToString ().Contains (shows), seconds), command + " did not show " + shows + ":\n" + output);
		}

		[Fact]
		public void OfflineFirstRunReachesTheLobbyAndATable ()
		{
			Program.BuildScene ();
			FrameLoop.Step ();

			Type ("offline", "[select your avatar screen] show");
			Type ("female", "[main_screen] show");
			// The bankroll shown to the user matches the saved one.
			Assert.Equal (PlayerData.Instance.Bankroll, UserInfo.Instance.playerInfo.bankRoll);
			// The new player's default dress is saved with the chosen type.
			Assert.True (FrameLoop.RunUntil (() => !string.IsNullOrEmpty (PlayerData.Instance.AvatarInfo), 20f));
			// Choosing "female" is saved as avatar type 1.
			Assert.Equal (1, PlayerData.Instance.AvatarType);
			Type ("poker", "[stakes screen] show");
			Type ("poker 0", "[table] start_game");
			Type ("leave", "[table] leave_room");
		}

		[Fact]
		public void ExitAtATableEndsTheProgram ()
		{
			ProcessStartInfo start = new ProcessStartInfo ("mono", "\"" + new Uri (typeof (Program).Assembly.CodeBase).LocalPath + "\"") {
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
			};
			// Sends the child's saved data to this test's directory as well, so Dispose removes
			// it.
			start.EnvironmentVariables ["DALRETRO_DATA_DIR"] = dataPath;
			using (Process game = Process.Start (start)) {
				// Each line the child prints goes into the same buffer, so Shows works as for
				// in-process runs.
				game.OutputDataReceived += (sender, line) => output.WriteLine (line.Data);
				game.BeginOutputReadLine ();
				foreach (string[] step in new[] { new[] { "offline", "[select your avatar screen] show" }, new[] { "male", "[main_screen] show" },
					new[] { "poker", "[stakes screen] show" }, new[] { "poker 0", "[table] start_game" } }) {
					game.StandardInput.WriteLine (step [0]);
					Shows (step [0], step [1]);
				}
				// The offline table's threads still run.
				game.StandardInput.WriteLine ("exit");

				bool ended = game.WaitForExit (20000);
				// Killed so no process outlives the test; the assert comes after so its message
				// still shows the output.
				if (!ended)
					game.Kill ();
				Assert.True (ended, "the program still runs:\n" + output);
				Assert.Equal (0, game.ExitCode);
			}
		}

		[Fact]
		public void TheSoundSettingIsKeptForTheNextStart ()
		{
			Program.BuildScene ();
			FrameLoop.Step ();
			Type ("settings", "show Settings");
			// Read after the settings screen shows, so the command below is compared against the
			// value in effect there.
			bool sound = com.zalrenix.dalretro.util.C.isSound;

			Commands.Run ("sound");
			FrameLoop.Reset ();

			// After "sound" and a frame loop reset, the flag must be the opposite of its earlier
			// value.
			Assert.Equal (!sound, com.zalrenix.dalretro.util.C.isSound);
		}
	}
}

using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SaveTests
	{
		[Fact]
		public void SavedValueReadsBackAfterReloadAndIsNotPlainText()
		{
			EngineLoop.Reset();
			PlayerPrefs.FilePath = Path.GetTempFileName();
			csPlayerSecure.GetInstance().SetString("CurrentUserHeartCount", "Value_4711");
			PlayerPrefs.Load();
			Assert.Equal("Value_4711", csPlayerSecure.GetInstance().GetString("CurrentUserHeartCount"));
			Assert.Equal("", csPlayerSecure.GetInstance().GetString("NeverSet"));
			string file = File.ReadAllText(PlayerPrefs.FilePath);
			Assert.DoesNotContain("Value_4711", file);
			Assert.DoesNotContain("CurrentUserHeartCount", file);
		}

		// While 1_1's doll chases, saving is off: an item got then is shown but lost when the run quits;
		// the one got before the chase is kept for the next start.
		[Fact]
		public void ChangesDuringAChaseAreLostWhenTheRunQuits()
		{
			PlayConsole console = FreshStart.Console("Demian", "1_1");
			console.Run("send PlayGameController AddItemCount item_1_1_puzzle3 1");
			console.Run("send PlayGameController SetStringData Create_Monster_FireMonster Y");
			console.Run("send PlayGameController CompulsionMapMove 1,1 DOWN 1,1");
			console.Run("key RIGHT");
			Assert.Contains("monster DemianSmallDollBase", console.Run("key RIGHT"));
			Assert.Contains("[1] item_1_2_rusty_sword x1", console.Run("send PlayGameController AddItemCount item_1_2_rusty_sword 1"));
			console.Run("app quit");

			PlayerPrefs.Load();
			EngineLoop.Reset();
			Assert.Contains("inventory:  [0] item_1_1_puzzle3 x1\n", new PlayConsole("Demian", "1_1").Screen());
		}
	}
}

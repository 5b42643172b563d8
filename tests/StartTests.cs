using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		// The start's own scene: Demian in 1_1 walks to the locked door, gets its text, then his reply.
		[Fact]
		public void DemianAtTheLockedDoorOf1_1GetsItsTextThenHisReply()
		{
			PlayConsole console = FreshStart.Console("Demian", "1_1");
			Assert.StartsWith("room 1_1  player (1,1) facing DOWN  keypad on", console.Screen());

			string screen = console.Run("act csTileEvent_1_1_Door");
			Assert.Contains("sounds: sound_0_19_door_lock_already", screen);
			Assert.Contains("popup: text_1_1_1\n  [0] OK", screen);
			Assert.Contains("keypad off", screen);

			screen = console.Run("click 0");
			Assert.Contains("popup: text_1_3_9  (ui_gameplay_demian1_upset)", screen);

			screen = console.Run("click 0");
			Assert.DoesNotContain("popup:", screen);
			Assert.Contains("keypad on", screen);
		}

		// 6_5 fades in as it starts: the first screen comes after the fade, so the first touch is taken.
		[Fact]
		public void TheFirstCommandIn6_5IsTakenAfterItsFadeIn()
		{
			PlayConsole console = FreshStart.Console("Sue", "6_5");
			Assert.Contains("keypad on", console.Screen());
			Assert.Contains("popup: text_6_5_1", console.Run("act csTileEvent_6_5_Pick"));
		}
	}
}

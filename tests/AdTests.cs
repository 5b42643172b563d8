using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Tests
{
	public class AdTests
	{
		public AdTests()
		{
			EngineLoop.Reset();
			PlayerPrefs.FilePath = Path.GetTempFileName();
			Environment.SetEnvironmentVariable("http_proxy", StubServer.Start());
		}

		static csUnityAdsObjCtrl AdButton(string _name, csUnityAdsController.ADTYPE _type)
		{
			csUnityAdsObjCtrl ctrl = new GameObject(_name).AddComponent<csUnityAdsObjCtrl>();
			ctrl.rewardItemName = "CURRENT_PLAYER_ZEM";
			ctrl.rewardItemCnt = "2";
			ctrl.adType = _type;
			return ctrl;
		}

		static string Zem() { return csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM"); }

		// A rewarded video pays only when finished, a plain video only when skipped.
		[Fact]
		public void RewardPaidOnlyForTheResultTheAdTypeNeeds()
		{
			csUnityAdsObjCtrl rewarded = AdButton("RewardButton", csUnityAdsController.ADTYPE.ADTYPE_REWARDEDVIDEO);
			csUnityAdsObjCtrl plain = AdButton("VideoButton", csUnityAdsController.ADTYPE.ADTYPE_VIDEO);
			Advertisement.NextResult = ShowResult.Skipped;
			rewarded.ShowAds();
			Assert.Equal("0", Zem());
			plain.ShowAds();
			Assert.Equal("2", Zem());
			Advertisement.NextResult = ShowResult.Finished;
			plain.ShowAds();
			Assert.Equal("2", Zem());
			rewarded.ShowAds();
			Assert.Equal("4", Zem());
		}

		// The button is out of use for 10, 15, 30, 60, 30, 120 s on calls 1-6, then 10 s again.
		[Fact]
		public void CooldownFollowsCallCount()
		{
			csUnityAdsObjCtrl button = AdButton("RewardButton", csUnityAdsController.ADTYPE.ADTYPE_REWARDEDVIDEO);
			Advertisement.NextResult = ShowResult.Finished;
			foreach (int seconds in new[] { 10, 15, 30, 60, 30, 120, 10 })
			{
				button.ShowAds();
				EngineLoop.Run(seconds - 0.5f);
				Assert.False(button.enabled);
				EngineLoop.Run(1f);
				Assert.True(button.enabled);
			}
		}

		// The full-screen ad reports its view, loads its image, and opens the store link only after
		// the ad server answered the click report.
		[Fact]
		public void ClickReportRunsCallbackAfterServerAnswers()
		{
			csPopupFullADController popup = new GameObject("FullAd").AddComponent<csPopupFullADController>();
			GameObject image = new GameObject("Image");
			Renderer renderer = image.AddComponent<Renderer>();
			popup.mTitleImage = image.AddComponent<csSolrofenWebImageLoader>();
			string pid = "pid" + Guid.NewGuid().ToString("N");
			popup.SettingData(new Dictionary<string, string> { { "pid", pid }, { "link_path", "market://details?id=" + pid },
				{ "port_full_ad_path", "http://ad-server.example/img/port.png" }, { "land_full_ad_path", "http://ad-server.example/img/land.png" } });
			popup.ButtonActionMove();
			Assert.DoesNotContain("market://details?id=" + pid, Application.OpenedURLs);
			EngineLoop.Run(1f);
			lock (StubServer.Reports)
			{
				Assert.Contains("call " + pid + " cpm", StubServer.Reports);
				Assert.Contains("click " + pid + " cpm", StubServer.Reports);
			}
			Assert.Contains("market://details?id=" + pid, Application.OpenedURLs);
			Assert.NotNull(renderer.material.mainTexture);
			Assert.True(popup == null);
		}

		// 1_3's shop from the start: each charge button gives its own answer; a purchase pays gems only
		// when the billing answers paid.
		[Fact]
		public void TheShopsChargeButtonsBuyAndOpenTheOfferWall()
		{
			PlayConsole console = new PlayConsole("Demian", "1_3");
			console.Run("click 0");
			Assert.Contains("[3] INAPP_2000", console.Run("click 0"));
			string screen = console.Run("click 3");
			Assert.Contains("outside: purchase item_type_2000 unpaid", screen);
			Assert.Contains("gems 0", screen);
			Assert.Contains("outside: offer wall", console.Run("click 1"));
			Billing.NextPaid = true;
			Assert.Contains("gems 50", console.Run("click 4"));
		}

		// The settings buttons show the options saved in an earlier run.
		[Fact]
		public void SettingsButtonsShowTheOptionsSavedBefore()
		{
			new PlayConsole("Demian", "1_1").Run("option BGM_AudioOption N");
			EngineLoop.Reset();
			Assert.Contains("settings:  BGM off  Effect on  Vibration on", new PlayConsole("Demian", "1_1").Screen());
		}
	}
}

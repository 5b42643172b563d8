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

		[Fact]
		public void PurchaseGrantsGemsOnlyWhenPaid()
		{
			csChargeBaseController shop = new GameObject("Shop").AddComponent<csChargeBaseController>();
			var info = new Dictionary<string, string> { { "RESULT", "INAPP_2000" } };
			shop.Listener("ButtonActionListener", info);
			Assert.Equal("0", Zem());
			Billing.NextPaid = true;
			shop.Listener("ButtonActionListener", info);
			Assert.Equal("20", Zem());
		}

		[Fact]
		public void SettingsButtonsFollowSavedOptions()
		{
			csMainMessageSet settings = new GameObject("Settings").AddComponent<csMainMessageSet>();
			var animators = new List<Animator>();
			for (int i = 0; i < 3; i++)
			{
				GameObject button = new GameObject("Option" + i);
				animators.Add(button.AddComponent<Animator>());
				settings.mButtonObject.Add(button);
			}
			csPlayerSecure.GetInstance().SetString("BGM_AudioOption", "N");
			csPlayerSecure.GetInstance().SetString("Effect_AudioOption", "Y");
			settings.Setting();
			Assert.Equal(new[] { "OffDefault" }, animators[0].Triggers);
			Assert.Empty(animators[1].Triggers);
			Assert.Empty(animators[2].Triggers);
		}
	}
}

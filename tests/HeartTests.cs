/*
 * Tests the heart manager: a new save starts at 5 hearts, a loss never goes below 0, one heart
 * comes back per 600 s of game time while below full, and a server time refresh adds the hearts
 * earned since the stored server time. The constructor resets the engine, gives PlayerPrefs a
 * fresh temporary file, starts the stub server with its clock pinned to Now, and routes http_proxy
 * to it. That pinned clock fixes how much time has passed since any stored value. Dispose points
 * http_proxy back at the stub server, because one test swaps it for a closed port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HeartTests : IDisposable
	{
		/// <summary>
		/// The stub server's fixed time in seconds; the tests store server times relative to it, so
		/// 1,500 s ago is Now - 1500.
		/// </summary>
		const long Now = 1000000;

		public HeartTests()
		{
			EngineLoop.Reset();
			PlayerPrefs.FilePath = Path.GetTempFileName();
			StubServer.Start();
			// The server's answer is always Now, so the elapsed time a refresh sees is Now minus
			// the stored value.
			StubServer.Clock = () => Now;
			Environment.SetEnvironmentVariable("http_proxy", StubServer.Address);
		}

		// Other tests reach the stub server through http_proxy too.
		public void Dispose() { Environment.SetEnvironmentVariable("http_proxy", StubServer.Address); }

		static string Hearts() { return csHeartInfoManager.GetInstance().GetHeartCount(); }

		[Fact]
		public void StartsFullSubStopsAtZero()
		{
			Assert.Equal("5", Hearts());
			csHeartInfoManager.GetInstance().SubHeartCount("7");
			Assert.Equal("0", Hearts());
		}

		[Fact]
		public void OneHeartComesBackEvery600SecondsOnlyBelowFull()
		{
			csHeartInfoManager hearts = csHeartInfoManager.GetInstance();
			// At full hearts, 700 s brings nothing. After losing 2, 590 s is short of 600 and the
			// count stays 3. Another 12 s makes 602, which passes 600 and gives 4.
			EngineLoop.Run(700);
			Assert.Equal("5", Hearts());
			hearts.SubHeartCount("2");
			EngineLoop.Run(590);
			Assert.Equal("3", Hearts());
			EngineLoop.Run(12);
			Assert.Equal("4", Hearts());
		}

		// Stored server time 1,500 s ago and 2 hearts: 2 hearts come, the next in 300 s.
		[Fact]
		public void ServerRefreshAddsEarnedHearts()
		{
			csHeartInfoManager hearts = csHeartInfoManager.GetInstance();
			hearts.SubHeartCount("3");
			// 1,500 s elapsed at 600 s per heart gives 2 hearts (1,200 s), so 2 becomes 4. The
			// leftover 300 s leaves 300 s until the next heart. The stored time moves forward to
			// Now - 300, so only the unused 300 s still count.
			csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", (Now - 1500).ToString());
			hearts.ServerTimeRefresh();
			// WWW finishes inside its constructor, so one short step lets the waiting refresh
			// coroutine resume and apply the reply.
			EngineLoop.Step(0.1f);
			Assert.Equal("4", Hearts());
			Assert.Equal("300", hearts.GetChargeCount());
			Assert.Equal((Now - 300).ToString(), csPlayerSecure.GetInstance().GetString("CurrentTimerFromServer"));
		}

		// The hearts run of the README: a focus with no countdown saved before keeps the one that runs.
		[Fact]
		public void FocusWithNothingSavedKeepsTheCountdown()
		{
			PlayConsole console = FreshStart.Console("Demian", "1_1");
			console.Run("send HeartInfoManager SubHeartCount 2");
			Assert.Contains("hearts 3  next in 499 s", console.Run("wait 100"));
			Assert.Contains("hearts 3  next in 499 s", console.Run("app focus"));
		}

		[Fact]
		public void ServerRefreshWhenFullStoresServerTime()
		{
			// At full hearts the refresh adds nothing and only replaces the stored time with the
			// server's Now.
			csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", "12345");
			csHeartInfoManager.GetInstance().ServerTimeRefresh();
			EngineLoop.Step(0.1f);
			Assert.Equal("5", Hearts());
			Assert.Equal(Now.ToString(), csPlayerSecure.GetInstance().GetString("CurrentTimerFromServer"));
		}

		[Fact]
		public void EmptyReplyChangesNothing()
		{
			// Starting and stopping a listener gives a loopback port with nothing behind it. The
			// request fails and WWW leaves its text empty, so the refresh must keep the hearts,
			// the countdown and the stored time unchanged.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/");
			closed.Stop();
			csHeartInfoManager hearts = csHeartInfoManager.GetInstance();
			hearts.SubHeartCount("3");
			csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", (Now - 1500).ToString());
			hearts.ServerTimeRefresh();
			EngineLoop.Step(0.1f);
			Assert.Equal("2", Hearts());
			Assert.Equal("599", hearts.GetChargeCount());
			Assert.Equal((Now - 1500).ToString(), csPlayerSecure.GetInstance().GetString("CurrentTimerFromServer"));
		}
	}
}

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
	}
}

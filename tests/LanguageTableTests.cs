using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LanguageTableTests
	{
		// Every "text_..." / "sys_..." literal in src/ (LO calls and text-key fields) must come back from
		// its table through LO, for each character type, without and with the translation items.
		[Fact]
		public void EveryLiteralKeyInSrcIsFoundInItsTable()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "src", "LO.cs"))) dir = Path.GetDirectoryName(dir);
			var keys = Directory.GetFiles(Path.Combine(dir, "src"), "*.cs")
				.SelectMany(f => Regex.Matches(File.ReadAllText(f), "\"((text|sys)_\\w+)\"").Select(m => m.Groups[1].Value))
				.Distinct().ToList();
			Assert.NotEmpty(keys);

			EngineLoop.Reset();
			PlayerPrefs.FilePath = Path.GetTempFileName();
			LO.InitData(0);
			for (int pass = 0; pass < 2; pass++)
			{
				foreach (string type in new[] { "Demian", "Priscilla", "Sue" })
				{
					csPlayerSecure.GetInstance().SetString("CharacterType", type);
					foreach (string key in keys)
						Assert.Equal(key, key.StartsWith("sys_") ? LO.SysString(key) : LO.String(key));
				}
				csCashItemInfoManager.GetInstance().AddItemCount("Common_Item_Ancient_Translate", "1");
				csCashItemInfoManager.GetInstance().AddItemCount("Common_Item_Devil_Translate", "1");
			}
		}
	}
}

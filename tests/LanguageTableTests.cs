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

		// LO picks a table column by character type and the translation item owned, turns "\n" into a
		// line break, gives "" for an unknown key, and loads anew for another language type (tables made
		// here, put back afterwards).
		[Fact]
		public void LoChoosesTheColumnByCharacterAndTranslationItem()
		{
			string xml = Path.Combine(AppContext.BaseDirectory, "Resources", "XML");
			string main = Path.Combine(xml, "language_table_0_has2.xml"), sys = Path.Combine(xml, "language_table_sys_has2.xml");
			string keepMain = File.ReadAllText(main), keepSys = File.ReadAllText(sys);
			try
			{
				File.WriteAllText(main, "<t><r><c>k</c><c/><c/><c>ak\\n</c><c>go</c><c>de</c><c>pr</c></r></t>");
				File.WriteAllText(sys, "<t><r><c>s</c><c/><c/><c/><c>sys</c></r></t>");
				EngineLoop.Reset();
				PlayerPrefs.FilePath = Path.GetTempFileName();
				LO.InitData(0);
				(string type, string item, string plain)[] cases = { ("Demian", "Common_Item_Ancient_Translate", "de"),
					("Priscilla", "Common_Item_Devil_Translate", "ak\n"), ("Sue", "Common_Item_Ancient_Translate", "go") };
				foreach (var c in cases)
				{
					PlayerPrefs.FilePath = Path.GetTempFileName();
					csPlayerSecure.GetInstance().SetString("CharacterType", c.type);
					Assert.Equal(c.plain, LO.String("k"));
					Assert.Equal("sys", LO.SysString("s"));
					csCashItemInfoManager.GetInstance().AddItemCount(c.item, "1");
					Assert.Equal("pr", LO.String("k"));
				}
				Assert.Equal("", LO.String("no_such_key"));
				LO.InitData(1);
				Assert.Equal("pr", LO.String("k"));
			}
			finally
			{
				File.WriteAllText(main, keepMain);
				File.WriteAllText(sys, keepSys);
			}
		}
	}
}

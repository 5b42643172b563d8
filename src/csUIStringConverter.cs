/*
 * Holds display text as public static string fields grouped by region: English item, shop and
 * character text, then Korean menu labels. Nothing is computed and callers read the fields
 * directly. None of them is readonly or const, so any code can overwrite one at runtime and every
 * later reader sees the new value.
 */
using UnityEngine;

/// <summary>
/// Plain class rather than a component, so it needs no GameObject; every member is static.
/// </summary>
public class csUIStringConverter
{
	#region Desc: Story1 한글.


	/// <summary>
	/// Field names are only numbered, so the region header is the sole hint of where a string is
	/// used.
	/// </summary>
	public static string StringKeyMessage 					= "Candle";
	/// <summary>
	/// Bracketed six-digit hex tokens such as [FFE400] open a span that [-] closes, and \n breaks
	/// the line; every span in this string closes inside it.
	/// </summary>
	public static string StringKeyMessage1 					= "Effective radius : 1 Meter\n[FFE400][After upgrade : Old lantern][-]\nEffective radius : [1DDB16]3 Meter[-]\nEffect : Probability of finding necromancy box [1DDB16]20%[-]is increased\nCost : 30 necromancy dolls";
	public static string StringKeyMessage2 					= "Old lamp";
	/// <summary>
	/// Shows the current tier's stats first, then the next tier's values in colored spans, in the
	/// same layout as StringKeyMessage1.
	/// </summary>
	public static string StringKeyMessage3 					= "Effective radius : 3 Meter\nEffect : Probability of finding necromancy box is increased as 20%\n[FFE400][After upgrade : Old lantern][-]\nEffective radius : [1DDB16]5 Meter[-]\nEffect : Probability of finding necromancy box [1DDB16]40%[-]is increased\nCost : 60 necromancy dolls";
	public static string StringKeyMessage4 					= "Gas lamp";
	public static string StringKeyMessage5 					= "Effective radius : 5 Meter\nEffect : Possibility of finding necromancy box is increased as 40%\n[FFE400][After upgrade : Old lantern][-]\nEffective radius : [1DDB16]Whole map[-]\nEffect : Possibility of finding necromancy box [1DDB16]60%[-]is increased\nCost : 90 necromancy dolls";
	public static string StringKeyMessage6 					= "Halogen lamp";
	/// <summary>
	/// Last entry of the lamp sequence: it has stats and an upgrade header but no cost line.
	/// </summary>
	public static string StringKeyMessage7 					= "Effective radius : Whole map \nEffect : Possibility of finding necromancy box is increased as 60%\n[FFE400][After upgrade : Old lantern][-]";
	#endregion
	
	#region Desc: Story2 한글.
	public static string StringKeyMessage8 					= "There is lack of necromancy doll. Please charge it.";
	#endregion

	#region Desc: Story3 한글.
	/// <summary>
	/// Each story region pairs a name field with a description field in the field that follows it.
	/// </summary>
	public static string StringKeyMessage9 					= "Aqua Malina of Anger";
	public static string StringKeyMessage10 				= "Unextinguished anger and blue flame loat around.";
	#endregion
	#region Desc: Story4 한글.
	public static string StringKeyMessage11 				= "Darkness of greed";
	public static string StringKeyMessage12 				= "Dark Aurora of greed covers the body strongly.";
	#endregion
	#region Desc: Story5 한글.
	public static string StringKeyMessage13 				= "Dependents of arrogance";
	public static string StringKeyMessage14 				= "Black bats which is familiar of arrogance follow player.";
	#endregion
	#region Desc: Story6 한글.
	public static string StringKeyMessage15 				= "Fog of indolence";
	public static string StringKeyMessage16 				= "Lethargy is encroached by Ice fog of indolence.";
	#endregion

	#region [Panel._Medicine]
	/// <summary>
	/// The whole word sits inside one closed color span.
	/// </summary>
	public static string StringKeyMessage17 				= "[1DDB16]-Possessing-[-]";
	/// <summary>
	/// Starts with [-] and opens nothing, so it closes whatever span the text before it left open,
	/// such as the one ending StringKeyMessage41.
	/// </summary>
	public static string StringKeyMessage18 				= "[-] pieces";
	public static string StringKeyMessage19 				= "Wearing";
	public static string StringKeyMessage20 				= "Possessing";
	#endregion
	#region [Panel._Lantern]
	public static string StringKeyMessage21 				= "Purchase";
	#endregion
	#region [Panel._Necromancybox]
	/// <summary>
	/// Each panel region pairs an item name with its description in the next field.
	/// </summary>
	public static string StringKeyMessage22 				= "Necromancy box bundle of key";
	public static string StringKeyMessage23 				= "You can get special item with opening necromancy box which can be found everywhere within map. Meet various items from necromancy box, right now!";
	#endregion
	#region [Panel._Totem]
	public static string StringKeyMessage24 				= "Ward totem";
	public static string StringKeyMessage25 				= "Possibility of finding necromancy box is increased as 300%. You can solve the secret of necromancy box as fast as anyone.";
	#endregion
	#region [Panel._Shoes]
	public static string StringKeyMessage26 				= "Venus shoes";
	public static string StringKeyMessage27 				= "Moving speed is increased as 60%\n available to move fast.";
	#endregion
	#region [Panel._Fluidic]
	public static string StringKeyMessage28 				= "Translator for ancient language";
	public static string StringKeyMessage29 				= "It helps player to understand with translating for messages as ancient language.";
	#endregion
	#region [Panel._Big Fluidic]
	public static string StringKeyMessage30 				= "Translator for Devil language";
	public static string StringKeyMessage31 				= "It helps player to understand with translating for messages as satan language.";
	#endregion
	#region [Panel._Detector]
	public static string StringKeyMessage32 				= "Detector for demon";
	public static string StringKeyMessage33 				= "Detector for demon present on play screen in case of purchasing, it notice if there is any demon around. Through detecor, you can hear the sound of demon.";
	#endregion
	#region [Panel._Characters]
	public static string StringKeyMessage34 				= "Demian";
	public static string StringKeyMessage35 				= "Priscilla";
	public static string StringKeyMessage36 				= "Sue";
	#endregion
	/// <summary>
	/// Fields from here through StringKeyMessage51 sit outside any region.
	/// </summary>
	public static string StringKeyMessage37 				= "Key is produced. Check it on the inventory.";
	public static string StringKeyMessage38 				= "There is lack of ingredient. You can get it through necromancy box which is everywhere within map.";
	public static string StringKeyMessage39 				= "Secret room A bunch of keys";
	/// <summary>
	/// Ends with a newline after the ingredient header, so anything appended starts on its own
	/// line.
	/// </summary>
	public static string StringKeyMessage40 				= "Bundle of keys which can open hidden door\n[5CD1E5][Ingredient][-]\n";
	/// <summary>
	/// Ends inside an open [1DDB16] span, so appended text stays colored until a [-] appears, for
	/// example the one that starts StringKeyMessage18.
	/// </summary>
	public static string StringKeyMessage41 				= "Gold pieces([1DDB16]";
	/// <summary>
	/// Same open-span ending as StringKeyMessage41.
	/// </summary>
	public static string StringKeyMessage42 				= "Secret room Key cast([1DDB16]";
	public static string StringKeyMessage43 				= "Secret room blueprint of key([1DDB16]";
	/// <summary>
	/// Unlike the ingredient names around it, this span closes within the string; the 60 is literal
	/// text.
	/// </summary>
	public static string StringKeyMessage44 				= "Necromancy doll [1DDB16]60[-](Piece)";
	public static string StringKeyMessage45 				= "Treasure box bundle of keys";
	/// <summary>
	/// Same trailing-newline layout as StringKeyMessage40.
	/// </summary>
	public static string StringKeyMessage46 				= "Bundle of keys that can open the treasure box \n[5CD1E5][Ingredient][-]\n";
	public static string StringKeyMessage47 				= "Silver pieces([1DDB16]";
	public static string StringKeyMessage48 				= "Treasure box key cast([1DDB16]";
	public static string StringKeyMessage49 				= "Blueprint for Treasure box key([1DDB16]";
	/// <summary>
	/// Pairs with StringKeyMessage51: one color for enough ingredients, another for too few, and
	/// both spans close.
	/// </summary>
	public static string StringKeyMessage50 				= "[1DDB16](Available to produce)[-]";
	public static string StringKeyMessage51 				= "[FF0000](Lack of ingredient)[-]";
	#region [CharmSelect]
	public static string StringKeyMessage52 				= "No selected item";
	public static string StringKeyMessage53 				= "Designate selected item";
	#endregion
	#region [CharProfile]
	public static string StringKeyMessage54 				= "Ai";
	public static string StringKeyMessage55 				= "Gwyn";
	public static string StringKeyMessage56 				= "Theophilus";
	public static string StringKeyMessage57 				= "Priest";
	public static string StringKeyMessage58 				= "Georg";
	public static string StringKeyMessage59 				= "Maria";
	public static string StringKeyMessage60 				= "Father";
	#endregion

	public static string StringKeyMessage61 				= "It didn't combine, as there is lack of necromancy doll.";
	/// <summary>
	/// \n splits the text into four lines; the spaces after some breaks are part of the text.
	/// </summary>
	public static string StringKeyMessage62					= "Do you enjoy your\n playing game?\n If you write down review,\n It will support us.";
	/// <summary>
	/// Same form as StringKeyMessage44, with 90 in place of 60.
	/// </summary>
	public static string StringKeyMessage63 				= "Necromancy doll [1DDB16]90[-](Piece)";

	#region Desc: 메세지박스 메세지박스.

	/// <summary>
	/// Korean UI labels follow; numbering restarts, and the first field has no number suffix.
	/// </summary>
	public static string StringKeyUIMessage = "다음에";
	public static string StringKeyUIMessage1 = "참여하기";

	public static string StringKeyUIMessage2 = "시\u3000작";

	public static string StringKeyUIMessage3 = "데미안";
	public static string StringKeyUIMessage4 = "수";
	public static string StringKeyUIMessage5 = "프리셀라";

	/// <summary>
	/// Matches StringKeyUIMessage22 except for the trailing period; they are separate fields, so
	/// editing one leaves the other unchanged.
	/// </summary>
	public static string StringKeyUIMessage6 = "불러올 파일을 선택하세요.";

	public static string StringKeyUIMessage7 = "번호를 순서대로 입력하세요.";

	public static string StringKeyUIMessage8 = "닫기";
	public static string StringKeyUIMessage9 = "취소";
	public static string StringKeyUIMessage10 = "확인";

	public static string StringKeyUIMessage11 = "무료충전소1";
	public static string StringKeyUIMessage12 = "무료충전소2";
	public static string StringKeyUIMessage13 = "(원)";

	/// <summary>
	/// Uses the same color tags as the English strings, with only the count inside the span.
	/// </summary>
	public static string StringKeyUIMessage14 = "주술인형 [1DDB16]300[-] (개)";
	/// <summary>
	/// \n puts the second line under the count; the double space in it is literal.
	/// </summary>
	public static string StringKeyUIMessage15 = "주술인형 [1DDB16]750[-] (개)\n*모든광고  없애기";

	/// <summary>
	/// Lowercase hex in [ff0000]; otherwise the tag has the same form as [FF0000].
	/// </summary>
	public static string StringKeyUIMessage16 = "지금 바로 [ff0000]무료[-]로 보석을 손쉽게 충전하세요.";

	public static string StringKeyUIMessage17 = "인벤토리";
	public static string StringKeyUIMessage18 = "열쇠제작";
	public static string StringKeyUIMessage19 = "제작하기";
	public static string StringKeyUIMessage20 = "상태창";
	public static string StringKeyUIMessage21 = "플레이타임";

	public static string StringKeyUIMessage22 = "불러올 파일을 선택하세요";

	#endregion
}

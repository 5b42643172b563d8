/*
 * At start, sets this object's UILabel to Korean text when the stored language is exactly "kr",
 * and to "Install" for any other value.
 */
using UnityEngine;

public class csInstallBtnLabelControl : MonoBehaviour {


	void Start ()
	{
		//현재 언어 체크
		string currentLanguage = csPlayerSecure.GetInstance().GetString("CURRENT_LOCAL_LANGUAGE");
		
		if(currentLanguage == "kr") GetComponent<UILabel>().text = "구경가기";
		else GetComponent<UILabel>().text = "Install";
	}
	

}

/*
 * Loads localized text tables from XML into per-key dictionaries and returns the variant that
 * suits the player's current character. Each row's first child is the key and later children hold
 * variants, so column order in the table decides which text each variant name gets. GetInstance
 * creates the singleton and runs CustomInit, which loads the main table through InitData and then
 * the system table. String and SysString read "CharacterType" from csPlayerSecure and remap it
 * using translate item counts from csCashItemInfoManager before picking a variant.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class LO : MonoBehaviour
{

    public static LO _instance;

    public Dictionary<string, string> mSysContainer = new Dictionary<string, string>();
	/// <summary>
	/// System table, filled by CustomInit: key to variants "Demian", "Priscilla" and "Sue".
	/// </summary>
	public Dictionary<string, Dictionary<string, string>> mSysContainer_Temp = new Dictionary<string, Dictionary<string, string>>();

    public Dictionary<string, string> mContainer = new Dictionary<string, string>();
    /// <summary>
    /// Main table: key to variants "Demian", "Priscilla", "Ak" and "Go", rebuilt by InitData
    /// whenever a new type is requested.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> mContainer_Temp = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Type last loaded by InitData; -1 means nothing has been loaded yet.
    /// </summary>
    public int mAgo_Type = -1;
    public int mAgo_Count = -1;
    /// <summary>
    /// Type passed to the last InitData call, stored even when that call loads nothing; CustomInit
    /// passes it on.
    /// </summary>
    public static int mType = -1;

    public static LO GetInstance()
    {
        if (_instance == null)
        {
            GameObject instance = new GameObject("LO");
            instance.AddComponent<LO>();
            // _instance is set before CustomInit so that InitData, which checks _instance, does
            // not call GetInstance again and build a second object.
            _instance = instance.GetComponent<LO>();
            _instance.CustomInit();
        }
        return _instance;
    }


    public void CustomInit()
    {

        // On plain first creation mType is -1 and nothing loads. When InitData itself created the
        // singleton, mType already holds its type, so the table loads here and the outer InitData
        // call then returns early.
        InitData(mType);

        _instance.mSysContainer.Clear();

        XmlDocument ObjDoc = csXMLParserManager.GetInstance().GetXmlDocumentFileName("language_table_sys_has2");

        XmlNode ObjRootNode = ObjDoc.DocumentElement;


        if (ObjRootNode.HasChildNodes == true)
        {
            XmlNodeList ObjNodeList = ObjRootNode.ChildNodes;

            for (int index = 0; index < ObjNodeList.Count; index++)
            {
                XmlNode ObjNode = ObjNodeList[index];

                string ObjKey = ObjNode.ChildNodes[0].InnerXml;

				string ObjDataDemian = ObjNode.ChildNodes[4].InnerXml;
				string ObjDataPriscilla = ObjNode.ChildNodes[4].InnerXml;
				string ObjDataSue = ObjNode.ChildNodes[4].InnerXml;
				
				// Turns the two-character sequences backslash-n and backslash-t stored in the XML
				// into real newline and tab characters.
				ObjDataDemian 	 = ObjDataDemian.Replace("\\n", "\n");
				ObjDataDemian    = ObjDataDemian.Replace("\\t", "\t");
				ObjDataPriscilla = ObjDataPriscilla.Replace("\\n", "\n");
				ObjDataPriscilla = ObjDataPriscilla.Replace("\\t", "\t");
				ObjDataSue 	   = ObjDataSue.Replace("\\n", "\n");
				ObjDataSue   = ObjDataSue.Replace("\\t", "\t");							

				Dictionary<string, string> tempDic =  new Dictionary<string, string>();
				tempDic.Add("Demian",ObjDataDemian);
				tempDic.Add("Priscilla",ObjDataPriscilla);
				tempDic.Add("Sue", ObjDataSue);
				// Dictionary.Add throws if the same key appears twice.
				_instance.mSysContainer_Temp.Add(ObjKey,tempDic );
				
            }

        }
    }

    /// <summary>
    /// Loads the main table once per _type. The same type again returns early, and a different type
    /// loads it anew.
    /// </summary>
    public static void InitData(int _type)
    {
        mType = _type;

        if (_instance == null)
        {
            _instance = LO.GetInstance();
        }
        // -1 means no language chosen: the type is recorded and nothing loads.
        if (_type == -1)
        {
            return ;
        }

        if (_instance.mAgo_Type == _type)
        {
            // 다국어를 이미 로드 했다면.
            return ;
        }

        _instance.mAgo_Type = _type;

        // Only the main table is cleared; the new rows replace every previous variant.
        _instance.mContainer_Temp.Clear();

        string describe_filename = "language_table_0_has2";

        XmlDocument ObjDoc = csXMLParserManager.GetInstance().GetXmlDocumentFileName(describe_filename);

        XmlNode ObjRootNode = ObjDoc.DocumentElement;
        
        
        if(ObjRootNode.HasChildNodes == true)
        {
            XmlNodeList ObjNodeList = ObjRootNode.ChildNodes;
            
            for (int index = 0; index < ObjNodeList.Count; index ++)
            {
                XmlNode ObjNode = ObjNodeList[index];
                    
                string ObjKey = ObjNode.ChildNodes[0].InnerXml;
                
                // Column map: child 3 is "Ak", 4 "Go", 5 "Demian", 6 "Priscilla". _type does not
                // select a column; a changed value only triggers the reload.
                string ObjDataDemian = ObjNode.ChildNodes[5].InnerXml;
                string ObjDataPriscilla = ObjNode.ChildNodes[6].InnerXml;
                string ObjDataAk = ObjNode.ChildNodes[3].InnerXml;
                string ObjDataGo = ObjNode.ChildNodes[4].InnerXml;
                        
                ObjDataDemian = ObjDataDemian.Replace("\\n","\n");
                ObjDataDemian = ObjDataDemian.Replace("\\t","\t");
                ObjDataPriscilla = ObjDataPriscilla.Replace("\\n","\n");
                ObjDataPriscilla = ObjDataPriscilla.Replace("\\t","\t");
                ObjDataAk = ObjDataAk.Replace("\\n","\n");
                ObjDataAk = ObjDataAk.Replace("\\t","\t");
                ObjDataGo = ObjDataGo.Replace("\\n","\n");
                ObjDataGo = ObjDataGo.Replace("\\t","\t");


                // Only this key gets "&lt;" turned back into "<"; InnerXml keeps markup escaped,
                // so other rows keep the entity text.
                if (ObjKey.Equals("text_3_2_8") == true)
                {
                    ObjDataDemian = ObjDataDemian.Replace("&lt;", "<");

                    ObjDataPriscilla = ObjDataPriscilla.Replace("&lt;", "<");

                    ObjDataAk = ObjDataAk.Replace("&lt;", "<");

                    ObjDataGo = ObjDataGo.Replace("&lt;", "<");
                }
                      
                Dictionary<string, string>  tempDic =  new Dictionary<string, string>();
                tempDic.Add("Demian",ObjDataDemian);
                tempDic.Add("Priscilla",ObjDataPriscilla);
                tempDic.Add("Ak", ObjDataAk);
                tempDic.Add("Go", ObjDataGo);

                _instance.mContainer_Temp.Add(ObjKey,tempDic );                    
            }
        }
    }

    void Update()
    {
   
    }

    public static string String(string _key)
    {
        if (_instance == null)
        {
            _instance = GetInstance();
        }
        // Unknown keys return an empty string instead of throwing.
        if (_instance.mContainer_Temp.ContainsKey(_key))
        {
            string tempType = csPlayerSecure.GetInstance().GetString("CharacterType");
			// Example: "Sue" with a "Common_Item_Ancient_Translate" count of "0" maps to "Go", so
			// the text comes from child 4.
			tempType = _instance.TypeCheck( tempType );
            
            // A mapped type outside the four stored variant names throws KeyNotFoundException.
            return _instance.mContainer_Temp[_key][tempType];
        }
         return string.Empty;
    
    }

    public static string SysString(string _key)
    {
        if (_instance == null)
        {
            _instance = GetInstance();
        }
        if (_instance.mSysContainer_Temp.ContainsKey(_key))
        {

            string temptype = csPlayerSecure.GetInstance().GetString("CharacterType");
			// Owning the matching translate item switches to "Demian" here; "Demian", and "Sue" or
			// "Priscilla" without the item, look up their own name.
			if(temptype == "Sue")
			{
				string strTranslateItemCount = csCashItemInfoManager.GetInstance().GetItemCount("Common_Item_Ancient_Translate");
				if( int.Parse(strTranslateItemCount) > 0)
				{
					temptype = "Demian";
				}
			}
			if(temptype == "Priscilla")
			{
				string strTranslateItemCount = csCashItemInfoManager.GetInstance().GetItemCount("Common_Item_Devil_Translate");
				if( int.Parse(strTranslateItemCount) > 0)
				{
					temptype = "Demian";
				}
			}
			// Only "Demian", "Priscilla" and "Sue" exist in this table, so any other CharacterType
			// throws KeyNotFoundException.
			return _instance.mSysContainer_Temp[_key][temptype];
        }
         return string.Empty;
    
    }
	/// <summary>
	/// Maps a character type to a main-table variant: "Sue" gives "Priscilla" with an ancient
	/// translate item and "Go" without; "Priscilla" stays with a devil translate item and becomes
	/// "Ak" without; "Demian" becomes "Priscilla" only with an ancient translate item; anything
	/// else passes through. int.Parse throws if a count string is not numeric.
	/// </summary>
	public string TypeCheck(string _type)
	{
		if(_type == "Sue")
		{
			string strTranslateItemCount = csCashItemInfoManager.GetInstance().GetItemCount("Common_Item_Ancient_Translate");
			if( int.Parse(strTranslateItemCount) > 0)
			{
				_type = "Priscilla"; //고대어 해독제
			}
			else
			{
				_type = "Go"; //일반 수어
			}
		}
		else if (_type == "Priscilla")
		{
			string strTranslateItemCount = csCashItemInfoManager.GetInstance().GetItemCount("Common_Item_Devil_Translate");
			if( int.Parse(strTranslateItemCount) > 0)
			{
				_type = "Priscilla"; //차녀 해독제
			}
			else
			{
				_type = "Ak"; // 악마어
			}
		}
		else if (_type == "Demian")
		{
			string strTranslateItemCount = csCashItemInfoManager.GetInstance().GetItemCount("Common_Item_Ancient_Translate");

			if( int.Parse(strTranslateItemCount) > 0)
			{
				_type = "Priscilla";
			}
		}
		return _type;
	}
    
}

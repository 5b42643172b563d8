/*
 * Singleton loader that reads XML text assets from Resources under a path prefix and parses them
 * into XmlDocument objects. GetInstance builds the default instance with the prefix "XML/", so the
 * name "Stage" loads Resources/XML/Stage.
 */
using UnityEngine;
using System.Xml;

public class csXMLParserManager 
{
    public static csXMLParserManager _instance;

    string mDefaultPath = string.Empty;

    public csXMLParserManager(string _defaultXMLPath)
    {
        mDefaultPath = _defaultXMLPath;
    }

    public static csXMLParserManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new csXMLParserManager("XML/");
        }

        return _instance;
    }

    public XmlDocument GetXmlDocumentFileName(string _fileName)
    {
        TextAsset tAsset = Resources.Load(mDefaultPath + _fileName, typeof(TextAsset)) as TextAsset;

        if (tAsset != null)
        {
            XmlDocument retDocument = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities.
            retDocument.XmlResolver = null;
            retDocument.LoadXml(tAsset.ToString());

            return retDocument;
        }

        // Returns null when no TextAsset exists at the path, so callers must check the result.
        return null;
    }
}

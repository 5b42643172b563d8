/*
 * Applies stored sound and vibration settings to the option buttons: Setting reads three
 * csPlayerSecure options and fires "OffDefault" on the matching button's Animator for each one
 * stored as "N". Buttons 0, 1 and 2 are BGM, effect and vibration; any other stored value,
 * including empty, leaves a button as it is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class csMainMessageSet : MonoBehaviour
{
    public List<GameObject> mButtonObject = new List<GameObject>();

    void Start()
    {
     
    }
    void Update()
    {

    }

    public void Setting()
    {
        string BGMOption = csPlayerSecure.GetInstance().GetString("BGM_AudioOption");   //BGM
        string EffectOption = csPlayerSecure.GetInstance().GetString("Effect_AudioOption");  //Effect
        string VibrationOption = csPlayerSecure.GetInstance().GetString("VibrationOption");  //Vibration
        
        if(BGMOption == "N")
        {
            Animator animObj = mButtonObject[0].GetComponent<Animator>();
            animObj.SetTrigger("OffDefault");
            
        }
        if(EffectOption == "N")
        {
            Animator animObj = mButtonObject[1].GetComponent<Animator>();
            animObj.SetTrigger("OffDefault");
            
        }
        if(VibrationOption == "N")
        {
            Animator animObj = mButtonObject[2].GetComponent<Animator>();
            animObj.SetTrigger("OffDefault");
            
        }
    }
}

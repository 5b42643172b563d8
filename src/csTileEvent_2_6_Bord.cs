/*
 * Plays a wood sound on ACTION, then shows Demian a four-page story popup or Priscilla a single
 * message.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_6_Bord : csEventObjectBase
{

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            csBGMManager.PlayEffect("sound_1_21_wood_chop_03");

            if (mCharType == "Demian")
            {
                StoryPopup();
            }
            else if (mCharType == "Priscilla")
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_6_14"), this, "Not");
            }
        }
    }

    private void StoryPopup()
    {
        // The four pages share one image and atlas and differ only in their text key, text_2_6_1
        // through text_2_6_4.
        List<StoryData> storyDatas = new List<StoryData>();
        StoryData manuscriptStory1 = new StoryData();
        manuscriptStory1.mImageFileName = "ui_play_im3";
        manuscriptStory1.mAtlasFileName = "Atlas_UI_Image_4";
        // Each page adds exactly one localized string to its mMessageContainer.
        manuscriptStory1.mMessageContainer.Add(LO.String("text_2_6_1"));

        StoryData manuscriptStory2 = new StoryData();
        manuscriptStory2.mImageFileName = "ui_play_im3";
        manuscriptStory2.mAtlasFileName = "Atlas_UI_Image_4";
        manuscriptStory2.mMessageContainer.Add(LO.String("text_2_6_2"));

        StoryData manuscriptStory3 = new StoryData();
        manuscriptStory3.mImageFileName = "ui_play_im3";
        manuscriptStory3.mAtlasFileName = "Atlas_UI_Image_4";
        manuscriptStory3.mMessageContainer.Add(LO.String("text_2_6_3"));

        StoryData manuscriptStory4 = new StoryData();
        manuscriptStory4.mImageFileName = "ui_play_im3";
        manuscriptStory4.mAtlasFileName = "Atlas_UI_Image_4";
        manuscriptStory4.mMessageContainer.Add(LO.String("text_2_6_4"));

        // Pages go into the list in key order, 1 to 4, and that list is passed whole to
        // ShowStoryPopup.
        storyDatas.Add(manuscriptStory1);
        storyDatas.Add(manuscriptStory2);
        storyDatas.Add(manuscriptStory3);
        storyDatas.Add(manuscriptStory4);


        // 스토리 팝업 on
        mPlayController.ShowStoryPopup(storyDatas, this, "Not");
    }
}

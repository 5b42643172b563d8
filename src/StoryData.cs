/*
 * Holds one story entry: an atlas file name, an image file name and a list of message strings.
 */
using System.Collections.Generic;

public class StoryData {
	public string mAtlasFileName = string.Empty;
	public string mImageFileName = null;
	public List<string> mMessageContainer = new List<string>();
	
	public static StoryData CreateStoryData(string _atlasName, string _imageName, string[] _container)
	{
		StoryData newStory = new StoryData();
		newStory.mAtlasFileName = _atlasName;
		newStory.mImageFileName = _imageName;
			
		List<string> newContainer = new List<string>();
		// The strings are copied into a new list, so later changes to the array leave the story
		// unchanged; a null _container throws.
		for(int i=0; i<_container.Length; ++i)
		{
			newContainer.Add( _container[i] );	
		}
		newStory.mMessageContainer = newContainer;
			
		return newStory;
	}
}

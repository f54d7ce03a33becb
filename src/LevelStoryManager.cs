using System.Collections.Generic;

/// <summary>
/// The story dialogs told before some levels (Resources/CSV/LevelStory), and whether each was played.
/// </summary>
public class LevelStoryManager
{
    private readonly IDictionary<int, LevelStory> storyMap = new Dictionary<int, LevelStory>();

    private LevelStoryManager()
    {
        foreach (StoryLine line in CSVTools.LoadAndAnalyse<StoryLine>("CSV/LevelStory"))
        {
            if (!storyMap.ContainsKey(line.LevelId))
            {
                storyMap[line.LevelId] = new LevelStory(line.LevelId);
            }
            storyMap[line.LevelId].Dialogs.Add(line.Dialog);
        }
    }

    /// <summary>
    /// Takes the level's index (its id less one).
    /// </summary>
    public bool ContainStory(int _levelIndex)
    {
        return storyMap.ContainsKey(_levelIndex + 1);
    }

    public bool IsLevelPlayed(int _levelId)
    {
        return LocalInfoLogic.m_pIns.GetInt(PlayedKey(_levelId), 0) == 1;
    }

    public LevelStory GetCurLevelStory(int _levelId)
    {
        return storyMap.GetValueByKey(_levelId);
    }

    public static string PlayedKey(int _levelId)
    {
        return "LevelStoryPlayed" + _levelId;
    }

    private class StoryLine
    {
        public int LevelId;
        public string Dialog;
    }
}

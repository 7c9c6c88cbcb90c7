/*
 * Returns the scene index for a name. The last matching scene wins, and an unknown name falls back
 * to the first scene's index.
 */
using TypeSafe;
[System.Serializable]
public class SceneReference
{
    public string Name;

    public static int SceneIndexFromName(string sceneName)
    {
        int activeIndex = SRScenes.All[0].index;

        foreach (Scene scene in SRScenes.All)
        {
            if (scene.name == sceneName)
            {
                activeIndex = scene.index;
            }
        }

        return activeIndex;
    }
}

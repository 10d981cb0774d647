// Stand-in for NGUI's widgets: a small replacement written from the game's calls. Nothing is drawn;
// the start's `show` prints what each widget holds.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UIToggle : MonoBehaviour
{
    public bool value;

    void OnClick ()
    {
        value = !value;
    }
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UILocalize : MonoBehaviour
{
    public string key;
}

public static class Localization
{
    public static string language = "English";

    /// <summary>The project has no dictionary, so every label keeps its key, which is its text.</summary>
    public static void LoadAndSelect (string value)
    {
        language = value;
    }
}

public class TypewriterEffect : MonoBehaviour
{
    /// <summary>The text shows whole, with no typing animation.</summary>
    public void ResetToBeginning ()
    {
    }
}

public static class NGUITools
{
    /// <summary>Both ends included.</summary>
    public static int RandomRange (int min, int max)
    {
        return Random.Range(min, max + 1);
    }
}

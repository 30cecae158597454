// Stand-in for the NGUI plugin: the sprite, sliced sprite and slider components and
// NGUITools.SetActive, with the members the game's scripts call.
using UnityEngine;

public class UISprite : MonoBehaviour { }

public class UISlicedSprite : UISprite
{
    public enum Type { Simple, Sliced, Tiled, Filled }

    public virtual Type type { get { return Type.Sliced; } }
}

public class UISlider : MonoBehaviour
{
    public System.Action<float> onValueChange;
    float current = 1f;

    /// <summary>0..1; a change calls onValueChange.</summary>
    public float sliderValue
    {
        get { return current; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == current) return;
            current = v;
            if (onValueChange != null) onValueChange(v);
        }
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

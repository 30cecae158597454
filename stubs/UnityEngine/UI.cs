// Stand-in for Unity's uGUI (UnityEngine.UI, UnityEngine.EventSystems) and the UnityEngine.Audio
// namespace: plain fields, no drawing.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public int resizeTextMaxSize = 40;
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        public float minValue = 0f;
        public float maxValue = 1f;
        /// <summary>
        /// value is a plain field here, so setting it neither clamps to minValue..maxValue nor
        /// raises onValueChanged, unlike Unity's Slider.
        /// </summary>
        public float value;

        public float normalizedValue
        {
            // Unity returns 0 when minValue equals maxValue and clamps the result to 0..1; this
            // getter does neither.
            get { return (value - minValue) / (maxValue - minValue); }
            set { this.value = minValue + Mathf.Clamp01(value) * (maxValue - minValue); }
        }
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 spacing;
        public Vector2 cellSize = new Vector2(100, 100);
        public int constraintCount = 2;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() { current = this; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine.Audio { }

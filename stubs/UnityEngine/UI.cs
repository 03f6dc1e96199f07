// Stand-in for the Unity engine, written from the scripts' calls: the UI parts that the scripts read and set.
namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public Sprite sprite;
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        public void SetNativeSize() { }
    }

    // Its value is kept between 0 and maxValue.
    public class Slider : Behaviour {
        public float maxValue = 1;
        float current;
        public float value {
            get => current;
            set => current = System.Math.Clamp(value, 0, maxValue);
        }
    }
}

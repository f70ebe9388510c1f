// Stand-in for UnityEngine.UI: the components with the plain state that the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>The calls that the scene gives the button; the host invokes them when the player presses it.</summary>
        public class ButtonClickedEvent
        {
            System.Action calls;

            public void AddListener(System.Action call) { calls += call; }

            public void Invoke() { if (calls != null) calls(); }
        }
    }

    public class ScrollRect : Behaviour { }
}

// Stand-in for Unity's UI package: the Text, Image and Slider state that the game's scripts set or read.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

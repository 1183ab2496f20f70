// Stand-in for Unity's UI package (UnityEngine.UI): not Unity; a Text and a Slider that hold their values.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public float alpha = 1;

        /// <summary>Nothing is drawn, so the fade sets the alpha at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            this.alpha = alpha;
        }
    }

    public class Slider : Component
    {
        public float value;
    }
}

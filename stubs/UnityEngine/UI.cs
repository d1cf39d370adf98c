// Stand-in for the Unity engine: not the engine. The UI slider, its value kept within 0..1.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        float current;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, 0, 1);
        }
    }
}

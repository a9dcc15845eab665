// Stand-in for Unity's UI package (namespace UnityEngine.UI): the widgets' state that src/ reads and writes.
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public Sprite sprite; public float fillAmount = 1f; }
	public class Slider : Behaviour { public float value; }
	public class Button : Behaviour { public bool interactable = true; }
	public class Scrollbar : Behaviour { public float value; }
}

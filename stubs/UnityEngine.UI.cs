// Stand-in for the Unity engine's UI components (namespace UnityEngine.UI): plain values, no renderer.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

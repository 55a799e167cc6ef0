// Stand-in for Unity's UI (UnityEngine.UI): the two widgets the game reads and writes.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float value;
	}
}

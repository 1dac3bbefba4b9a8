// Stand-in for Unity's UI module: plain components holding the fields that the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new(1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text;
		public int fontSize = 14;
	}

	public class Button : Behaviour { }

	public class Slider : Behaviour
	{
		public float value;
	}
}

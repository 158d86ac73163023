// Stand-in for Unity's UI package (UnityEngine.UI): no part of the game. A Text holds its text,
// an Image its fill; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount;
	}
}

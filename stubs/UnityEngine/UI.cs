// Stand-in for Unity's UI (UnityEngine.UI): a Text holds its string and an Image its colour; nothing is
// drawn.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Color color;
	}
}

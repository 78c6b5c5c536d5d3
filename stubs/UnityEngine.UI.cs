// Stand-in for Unity's UnityEngine.UI: the Text the scripts write to.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

// Stand-in for TextMesh Pro (TMPro): the text graphic; it holds its text, nothing is rendered.
using UnityEngine.UI;

namespace TMPro {

	public class TMP_Text : MaskableGraphic {
		string m_text = string.Empty;

		public virtual string text {
			get { return m_text; }
			set { m_text = value ?? string.Empty; }
		}
	}
}

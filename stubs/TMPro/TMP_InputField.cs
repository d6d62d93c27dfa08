// Stand-in for TextMesh Pro (TMPro): the input field. It edits text exactly as the uGUI
// InputField of the Unity stand-in does (text, caret, character limit, content type, events),
// so it is built on that class; TMP_InputField.ContentType is InputField's enum.
using UnityEngine.UI;

namespace TMPro {

	public class TMP_InputField : InputField {
	}
}

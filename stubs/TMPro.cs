// Stand-in for TextMeshPro: a text with no renderer; its bounds are worked out from the text and font size.
using UnityEngine;

namespace TMPro
{
	public class TextMeshProUGUI : Component
	{
		public string	text;
		public float	fontSize			= 36;
		public bool		enableWordWrapping;
		public Bounds	bounds;

		public RectTransform rectTransform => (RectTransform)transform;

		public void ForceMeshUpdate() => bounds.size = new Vector3((text ?? "").Length * fontSize * 0.5f, fontSize, 0);
	}
}

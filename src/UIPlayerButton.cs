using TMPro;
using UnityEngine;

public class UIPlayerButton : MonoBehaviour
{
	public TextMeshProUGUI	Stars;

	public void Show()
	{
		Stars.text	= Profile.Stars.ToString();
	}
}

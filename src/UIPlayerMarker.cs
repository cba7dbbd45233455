using UnityEngine;

public class UIPlayerMarker : MonoBehaviour
{
	public void Show()
	{
		transform.position	= LobbyDialog.Instance.LevelButtons[Profile.Data.Level].transform.position;
	}
}

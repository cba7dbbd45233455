using UnityEngine;

public class UIFortuneButton : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}
}

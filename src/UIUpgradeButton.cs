using UnityEngine;

public class UIUpgradeButton : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}
}

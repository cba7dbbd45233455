using UnityEngine;

public class UIBonusButton : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}
}

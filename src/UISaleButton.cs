using UnityEngine;

public class UISaleButton : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(Profile.SaleData.Active);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}

using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIDailyRewardItem : MonoBehaviour
{
	public TextMeshProUGUI	Amount;
	public Image			Background;

	public void Setup(float angle, float radius, FortuneItemConfig item, Color color)
	{
		transform.localPosition	= new Vector3(radius * Mathf.Cos(angle * Mathf.Deg2Rad), radius * Mathf.Sin(angle * Mathf.Deg2Rad), 0);

		Setup(item, color);
	}

	public void Setup(FortuneItemConfig item, Color color)
	{
		Amount.text				= item.Amount.ToString();
		Background.color		= color;
	}
}

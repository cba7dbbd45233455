using TMPro;
using UnityEngine;

public class UIVipPanel : MonoBehaviour
{
	public TextMeshProUGUI	Timer;

	public void UpdateTimer()
	{
		Timer.text	= System.TimeSpan.FromSeconds(Profile.Data.TimeToVipCase).ToString();
	}
}

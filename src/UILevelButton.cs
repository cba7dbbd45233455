using TMPro;
using UnityEngine;

public class UILevelButton : MonoBehaviour
{
	public TextMeshProUGUI	Number;
	public GameObject[]		Stars;
	public GameObject		Lock;

	public void Show(int index)
	{
		Number.text		= (index + 1).ToString();

		int stars		= Profile.Data.Levels[index].Stars;
		for(int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(stars > i);
		}

		Lock.SetActive(index > Profile.Data.Level);
	}
}

using TMPro;
using UnityEngine;

/// <summary>
/// Booster toggle of the level panel. Its booster is its position in LevelDialog.Buttons:
/// 0 resistor, 1 max multiplier, 2 start multiplier.
/// </summary>
public class UIBoosterButton : MonoBehaviour
{
	public TextMeshProUGUI	Count;
	public GameObject		Selected;

	private int Booster
	{
		get
		{
			return System.Array.IndexOf(LevelDialog.Instance.Buttons, this);
		}
	}

	private int Amount
	{
		get
		{
			return Booster == 0 ? Profile.Resistor : Booster == 1 ? Profile.MaxMultiplier : Profile.StartMultiplier;
		}
	}

	public void Show()
	{
		Count.text	= Amount.ToString();
		Selected.SetActive(GameOptions.UsedBoosters[Booster]);
	}

	public void OnClick()
	{
		Sound.Play(SoundName.Click);

		if(Amount > 0)
		{
			GameOptions.UsedBoosters[Booster]	= !GameOptions.UsedBoosters[Booster];
		}

		Show();
	}
}

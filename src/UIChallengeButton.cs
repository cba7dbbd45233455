using UnityEngine;

public class UIChallengeButton : MonoBehaviour
{
	public GameObject	Lock;
	public GameObject	Reward;

	public void Show(int index)
	{
		Lock	.SetActive(Profile.Stars < DataBase.MetagameConfig.Challenges[index].StarsToUnlock);
		Reward	.SetActive(Profile.Data.Challenges[index].State == ChallengeState.GiveReward);
	}
}

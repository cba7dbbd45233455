public enum ChallengeState
{
	None,
	GiveReward,
}

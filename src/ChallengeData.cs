public class ChallengeData
{
	public ChallengeState	State;
}

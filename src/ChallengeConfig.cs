public class ChallengeConfig
{
	public int	StarsToUnlock;
}

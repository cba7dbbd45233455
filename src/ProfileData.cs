using System.Collections.Generic;

public class ProfileData
{
	public int					Level;
	public List<LevelData>		Levels			= new List<LevelData>();
	public List<ChallengeData>	Challenges		= new List<ChallengeData>();
	public bool					TutorialSafe;
	public bool					Rated;
	public TutorialName			Tutorial;
	public bool					VipSubscription;
	public int					TimeToVipCase;
	public int					Lives			= 5;
	public int					LivesOnDeposite;
	public int					Resistor;
	public int					MaxMultiplier;
	public int					StartMultiplier;

	public ProfileData()
	{
		for(int i = 0; i < 10; i++)
		{
			Levels.Add(new LevelData());
		}
		for(int i = 0; i < DataBase.MetagameConfig.Challenges.Length; i++)
		{
			Challenges.Add(new ChallengeData());
		}
	}
}

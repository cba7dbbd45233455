public class MetagameConfig
{
	public ChallengeConfig[]	Challenges	=
	{
		new ChallengeConfig { StarsToUnlock = 3 },
		new ChallengeConfig { StarsToUnlock = 9 },
		new ChallengeConfig { StarsToUnlock = 18 },
	};

	private FortuneItemConfig[]	_Fortune	=
	{
		new FortuneItemConfig("Coins", 100),
		new FortuneItemConfig("Lives", 1),
		new FortuneItemConfig("Resistor", 1),
		new FortuneItemConfig("Coins", 250),
		new FortuneItemConfig("MaxMultiplier", 1),
		new FortuneItemConfig("Coins", 50),
		new FortuneItemConfig("StartMultiplier", 1),
		new FortuneItemConfig("Coins", 500),
		new FortuneItemConfig("Lives", 3),
		new FortuneItemConfig("Coins", 1000),
	};

	public FortuneItemConfig GetFortuneConfigItem(int index)
	{
		return _Fortune[index];
	}
}

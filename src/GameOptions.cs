/// <summary>
/// The level to play with the boosters chosen for it (0 resistor, 1 max multiplier, 2 start multiplier).
/// </summary>
public static class GameOptions
{
	public static bool		ShowRateDialog;
	public static int		Level;
	public static bool[]	UsedBoosters	= new bool[3];

	public static void ResetUsedResources()
	{
		UsedBoosters	= new bool[3];
	}

	public static void SetupLevel(int level)
	{
		Level			= level;
	}
}

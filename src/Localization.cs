public static class Localization
{
	private static readonly string[]	_Texts	=
	{
		"Enjoying the game?",
		"Rate",
		"Please rate us in the store!",
		"Exit",
		"Do you really want to quit?",
		"Yes",
		"Level {0}",
		"Play",
		"Select boosters",
		"Spin for free",
		"No video",
		"OK",
		"No video right now. Try again later.",
	};

	public static string Get(StringName name)
	{
		return _Texts[(int)name];
	}
}

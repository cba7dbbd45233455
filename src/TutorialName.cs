public enum TutorialName
{
	None,
	Booster,
	Upgrade,
	Completed,
}

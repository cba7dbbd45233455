public enum SoundName
{
	Click,
}

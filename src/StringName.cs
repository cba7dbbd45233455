/// <summary>
/// Names of the localized strings; Localization holds their texts in this order.
/// </summary>
public enum StringName
{
	RateTitle,
	RateOK,
	RateMessage,
	ExitDialogueTitle,
	ExitDialogueDescription,
	Yes,
	Level,
	PlayLocation,
	SelectBoosters,
	FortuneWheelSpinForFree,
	VideoCaption,
	VideoButton,
	VideoMessage,
}

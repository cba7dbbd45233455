public enum AchievementType
{
}

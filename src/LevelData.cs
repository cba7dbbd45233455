public class LevelData
{
	public int	Stars;
}

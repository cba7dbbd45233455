public class FortuneItemConfig
{
	public string	Name;
	public int		Amount;

	public FortuneItemConfig(string name, int amount)
	{
		Name	= name;
		Amount	= amount;
	}
}

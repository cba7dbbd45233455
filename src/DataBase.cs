public static class DataBase
{
	public static readonly MetagameConfig	MetagameConfig	= new MetagameConfig();
}

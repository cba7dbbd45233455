public static class Globals
{
	public static float	ScreenAspect	= 16f / 9f;
}

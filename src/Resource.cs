public struct Resource
{
	public int cash;
	public int gold;
}

/// <summary>
/// An amount of the two currencies, as one purchase gives it.
/// </summary>
public struct Resource
{
	public int cash;
	public int gold;
}

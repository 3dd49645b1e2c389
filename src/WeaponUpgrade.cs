/// <summary>
/// Upgrade with all three type parameters set to int, adding no members of its own.
/// </summary>
public class WeaponUpgrade : Upgrade<int, int, int>
{
	public WeaponUpgrade()
	{
	}
}

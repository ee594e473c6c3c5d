using com.zalrenix.dalretro.util;

/// <summary>
/// Short money text for large amounts, as C.GetMoneyFormat writes it: 150000000 gives "150M".
/// </summary>
public static class MoneyFormat
{
	public static string toMillionFormat(double money)
	{
		return C.GetMoneyFormat(money);
	}
}

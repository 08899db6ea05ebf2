// The redeem-code key check (CheckExchangeCode) is not in the files: the scheme that tells a
// valid code, and a code's type, is unknown here. So it refuses every code, and no key or valid
// code is made for it. Only the used-code check is real.

/// <summary>
/// Checks for the redeem-code box (KeyConversionBox).
/// </summary>
public static class ExchangeCodeTool
{
	/// <summary>
	/// Whether the code is a valid redeem code. Always false: the scheme is not in the files.
	/// </summary>
	public static bool CheckExchangeCode(string code)
	{
		return false;
	}

	/// <summary>
	/// Whether the player already redeemed this code (the codes used are saved in PlayerData).
	/// </summary>
	public static bool CheckPlayerHasGetOneTypeCode(string code)
	{
		return SingletonBase<PlayerData>.Instance.GetExchangeCodes().Contains(code);
	}
}

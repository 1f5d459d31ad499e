namespace meldetec
{
	/// <summary>
	/// STAND-IN: the code's hidden strings are not decoded here. asDecrypt decodes nothing and
	/// always returns an empty string, so the licence check stays unlicensed, as the code is
	/// shipped, and the unlicensed content replacement is empty.
	/// </summary>
	internal static class crypto
	{
		internal static string asDecrypt(string text, int key, TStringEncoding encoding)
		{
			return "";
		}
	}
}

namespace SyteVia.API.Common
{
	/// <summary>
	/// Gives a fallback where a value is missing.
	/// </summary>
	public static class SafeValue
	{
		/// <summary>
		/// The value, or the fallback when the value is null or empty.
		/// </summary>
		public static string String(string value, string fallback)
		{
			return string.IsNullOrEmpty(value) ? fallback : value;
		}
	}
}

namespace SyteVia.API.Common
{
	/// <summary>
	/// Values shared by every part of the API.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// The XML namespace of the API types and of the request messages.
		/// </summary>
		public const string DefaultNamespace = "http://api.sytevia.types/2010/9";
	}
}

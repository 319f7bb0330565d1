namespace SyteVia.API.Common
{
	using System.Xml.Serialization;

	/// <summary>
	/// The operating systems a machine, a driver or a software package is for.
	/// </summary>
	[XmlType(Namespace = Constants.DefaultNamespace)]
	public enum OperatingSystems
	{
		Unknown,
		WindowsXP,
		WindowsVista,
		Windows7,
	}
}

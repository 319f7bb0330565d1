// Stand-in for WUApiLib, the COM interop of the Windows Update Agent, which exists only on
// Windows. It holds the members Device reads from a Windows Update driver update, and one plain
// class, WindowsDriverUpdate, standing for the update object Windows Update hands out.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace WUApiLib
{
	/// <summary>
	/// Whether installing an update asks for a reboot.
	/// </summary>
	public enum InstallationRebootBehavior
	{
		irbNeverReboots,
		irbAlwaysRequiresReboot,
		irbCanRequestReboot,
	}

	public class InstallationBehavior
	{
		public InstallationRebootBehavior RebootBehavior { get; set; }
	}

	public class UpdateIdentity
	{
		public string UpdateID { get; set; }
	}

	public class UpdateDownloadContent
	{
		public string DownloadUrl { get; set; }
	}

	/// <summary>
	/// A driver update found through Windows Update.
	/// </summary>
	public interface IWindowsDriverUpdate
	{
		string Title { get; }
		string Description { get; }
		string DriverProvider { get; }
		string DriverManufacturer { get; }
		string DriverModel { get; }
		string DriverHardwareID { get; }
		DateTime DriverVerDate { get; }
		string MsrcSeverity { get; }
		StringCollection KBArticleIDs { get; }
		StringCollection MoreInfoUrls { get; }
		InstallationBehavior InstallationBehavior { get; }
		UpdateIdentity Identity { get; }
		List<UpdateDownloadContent> DownloadContents { get; }
	}

	/// <summary>
	/// The update object Windows Update hands out.
	/// </summary>
	public class WindowsDriverUpdate : IWindowsDriverUpdate
	{
		public string Title { get; set; }
		public string Description { get; set; }
		public string DriverProvider { get; set; }
		public string DriverManufacturer { get; set; }
		public string DriverModel { get; set; }
		public string DriverHardwareID { get; set; }
		public DateTime DriverVerDate { get; set; }
		public string MsrcSeverity { get; set; }
		public StringCollection KBArticleIDs { get; } = new StringCollection();
		public StringCollection MoreInfoUrls { get; } = new StringCollection();
		public InstallationBehavior InstallationBehavior { get; } = new InstallationBehavior();
		public UpdateIdentity Identity { get; } = new UpdateIdentity();
		public List<UpdateDownloadContent> DownloadContents { get; } = new List<UpdateDownloadContent>();
	}
}

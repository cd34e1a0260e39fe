namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// The browser that the toolbar's rendering supports.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>Chosen from the requesting browser.</summary>
		Auto,
		/// <summary>HTML with the client script.</summary>
		UpLevel,
		/// <summary>Plain HTML whose clicks post back.</summary>
		DownLevel
	}

	/// <summary>
	/// Whether posted client state is being applied, or has changed an item.
	/// </summary>
	public enum PostChange
	{
		/// <summary>No.</summary>
		Off,
		/// <summary>Yes.</summary>
		On
	}
}

using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Names of the page's JavaScript functions that handle the toolbar's client-side events.
	/// </summary>
	public class ClientSideEvents
	{
		/// <summary>
		/// Gets or sets the function called with the toolbar once it is ready.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string InitializeToolbar { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the function called with the toolbar, the button and an event whose cancel stops the click.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Click { get; set; } = string.Empty;
	}
}

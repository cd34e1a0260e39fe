// Stand-ins for the designer interfaces and editors of the outside assembly Infragistics.WebUI.Design.
// FilePathUIEditor opens no file picker here: the URL is typed in the property grid.
using System.Drawing.Design;
using System.IO;
using System.Web.UI;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Gives the HTML a designer shows for a control.
	/// </summary>
	public interface IProvideDesignTimeHtml
	{
		/// <summary>
		/// The control's design-time HTML.
		/// </summary>
		string GetDesignTimeHtml();
	}

	/// <summary>
	/// Gives a designer the control's client-side events.
	/// </summary>
	public interface IGetClientSideEvents
	{
		/// <summary>
		/// The control's name on the client.
		/// </summary>
		string GetClientSideControlName();

		/// <summary>
		/// The object that holds the client-side event handlers.
		/// </summary>
		object GetClientSideEvents();
	}

	/// <summary>
	/// Editor for a property that holds a URL.
	/// </summary>
	public class FilePathUIEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Gives a control's design-time HTML by rendering the control.
	/// </summary>
	public class DesignTimeHtmlProvider : IProvideDesignTimeHtml
	{
		private Control control;

		/// <summary>
		/// Creates the provider for a control.
		/// </summary>
		public DesignTimeHtmlProvider(Control control)
		{
			this.control = control;
		}

		/// <summary>
		/// Renders the control and returns its HTML.
		/// </summary>
		public string GetDesignTimeHtml()
		{
			StringWriter writer = new StringWriter();
			this.control.RenderControl(new HtmlTextWriter(writer));
			return writer.ToString();
		}
	}
}

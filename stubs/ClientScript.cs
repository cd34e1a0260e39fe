// Stand-in for Infragistics.WebUI.Shared.Util.ClientScript of the outside assembly Infragistics.WebUI.Shared:
// registers the client script includes a control asks for.
using System.Web.UI;

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Registers client script includes on a page.
	/// </summary>
	public static class ClientScript
	{
		/// <summary>
		/// Registers the common script (ig_csom.js) at its URL, once per page.
		/// </summary>
		public static void RegisterCommonScriptResource(Page page, string url)
		{
			page.ClientScript.RegisterClientScriptInclude(typeof(ClientScript), "ig_csom", page.ResolveClientUrl(url));
		}

		/// <summary>
		/// Registers a control's script once per key: at its URL, at the default URL when none is set,
		/// or in the URL's folder when the URL ends with '/'.
		/// </summary>
		public static void ResolveAndRegisterClientScriptInclude(string defaultUrl, string resourceName, string url, string fileName, Control control, string key)
		{
			if (url == null || url.Length == 0)
				url = defaultUrl;
			else if (url.EndsWith("/"))
				url += fileName;
			control.Page.ClientScript.RegisterClientScriptInclude(typeof(ClientScript), key, control.ResolveClientUrl(url));
		}
	}
}

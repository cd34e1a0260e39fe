using System.Web.UI;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Renders the toolbar as plain HTML for any browser: a click on an enabled button posts back.
	/// </summary>
	internal class RenderDownLevelToolbar : ToolBarRendererBase
	{
		internal RenderDownLevelToolbar(RenderProps rp) : base(rp)
		{
		}

		/// <summary>
		/// None: the down-level toolbar has no client block.
		/// </summary>
		internal override string RenderSpecificJavaScript()
		{
			return string.Empty;
		}

		protected override void AddButtonAttributes(HtmlTextWriter writer, TBarButton button, string arg)
		{
			if (button.Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "__doPostBack('" + this.rp.toolbar.UniqueID + "','" + arg + "')");
		}
	}
}

using System.Web.UI;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Renders the toolbar for IE, Netscape 5+ and the designer, driven by the client script ig_webtoolbar2_2.js:
	/// hover, client-side toggles and groups, the state in the hidden field, and the move handle.
	/// </summary>
	internal class RenderUpLevelToolBar : ToolBarRendererBase
	{
		internal RenderUpLevelToolBar(RenderProps rp) : base(rp)
		{
		}

		/// <summary>
		/// The block that hands the toolbar's settings to the client script.
		/// </summary>
		internal override string RenderSpecificJavaScript()
		{
			UltraWebToolbar toolbar = this.rp.toolbar;
			return string.Format("<script type=\"text/javascript\">igtbar_init({{id:'{0}',uid:'{1}',def:'{2}',hov:'{3}',sel:'{4}',pbB:{5},pbG:{6},init:'{7}',click:'{8}'}});</script>",
				toolbar.ClientID, toolbar.UniqueID, toolbar.GetDefStyleClsName(), toolbar.GetHovStyleClsName(), toolbar.GetSelStyleClsName(),
				toolbar.PostBackButton ? 1 : 0, toolbar.PostBackGroupButton ? 1 : 0, this.rp.clientSideEvents.InitializeToolbar, this.rp.clientSideEvents.Click);
		}

		/// <summary>
		/// Renders the hidden field of the client state, then the toolbar.
		/// </summary>
		internal override void Render(HtmlTextWriter writer)
		{
			string id = this.rp.toolbar.ClientID + "_hidden";
			writer.Write("<input type=\"hidden\" id=\"" + id + "\" name=\"" + id + "\" />");
			base.Render(writer);
		}

		protected override void RenderHandle(HtmlTextWriter writer)
		{
			if (!this.rp.Movable)
				return;
			writer.Write("<td style=\"cursor:move\" onmousedown=\"return igtbar_drag(event,'" + this.rp.toolbar.ClientID + "')\">");
			writer.Write(this.rp.MovableImageUrl.Length > 0 ? "<img src=\"" + this.rp.MovableImageUrl + "\" alt=\"\" />" : "&#8942;");
			writer.Write("</td>");
		}

		protected override void AddButtonAttributes(HtmlTextWriter writer, TBarButton button, string arg)
		{
			writer.AddAttribute("igtg", button.ToggleButton ? "1" : "0");
			writer.AddAttribute("igsel", button.Selected ? "1" : "0");
			if (!button.Enabled)
				return;
			writer.AddAttribute("onmouseover", "igtbar_hover(this,1)");
			writer.AddAttribute("onmouseout", "igtbar_hover(this,0)");
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "igtbar_click(this)");
		}
	}
}

using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.UltraWebToolbar;
using Xunit;

public class RenderTests
{
	private static string DesignTimeHtml(UltraWebToolbar toolbar)
	{
		return ((IProvideDesignTimeHtml)toolbar).GetDesignTimeHtml();
	}

	[Fact]
	public void DownLevelRendersPlainHtmlThatPostsBack()
	{
		UltraWebToolbar toolbar = ItemTests.Fill(new UltraWebToolbar());
		toolbar.BrowserTarget = BrowserTarget.DownLevel;
		((TBarButton)toolbar.Items[0]).Enabled = false;
		((TBarButton)toolbar.Items[1]).Selected = true;
		((TBButtonGroup)toolbar.Items[2]).Buttons[1].Visible = false;
		TBCustom custom = new TBCustom();
		custom.Controls.Add(new LiteralControl("<b>hosted</b>"));
		toolbar.Items.Add(custom);
		string html = DesignTimeHtml(toolbar);
		Assert.Contains("id=\"tb_b_0\" class=\"tbdef\" disabled=\"disabled\" style=\"padding:0px;color:graytext;\">New", html);
		Assert.Contains("id=\"tb_b_1\" class=\"tbsel\" onclick=\"__doPostBack(&#39;tb&#39;,&#39;tb_b_1:UP&#39;)\"", html);
		Assert.Contains("__doPostBack(&#39;tb&#39;,&#39;tb_g_2_0:GROUP:DOWN&#39;)", html);
		Assert.DoesNotContain("tb_g_2_1", html);
		Assert.Contains("<td id=\"tb_c_3\"><b>hosted</b></td>", html);
		Assert.DoesNotContain("igtbar", html);
		Assert.Contains("Trial version", html);
		Assert.DoesNotContain("Trial version", DesignTimeHtml(toolbar));
	}

	[Fact]
	public void UpLevelRendersTheClientHooksAndStyleRules()
	{
		UltraWebToolbar toolbar = ItemTests.Fill(new UltraWebToolbar());
		toolbar.Movable = true;
		toolbar.RenderAnchors = true;
		toolbar.DefaultStyle.BackColor = Color.Red;
		toolbar.HoverStyle.CssClass = "mine";
		toolbar.SelectedStyle.BorderStyle = BorderStyle.Inset;
		string html = DesignTimeHtml(toolbar);
		Assert.Contains("<style type=\"text/css\">.tbdef{background-color:Red;}.tbsel{background-color:Red;border-style:Inset;}</style>", html);
		Assert.Contains("<input type=\"hidden\" id=\"tb_hidden\" name=\"tb_hidden\" />", html);
		Assert.Contains("onmousedown=\"return igtbar_drag(event,'tb')\"", html);
		Assert.Contains("id=\"tb_g_2_0\" class=\"tbsel\" igtg=\"0\" igsel=\"1\" onmouseover=\"igtbar_hover(this,1)\"", html);
		Assert.Contains("<a href=\"javascript:void(0)\">Bold</a>", html);
	}

	[Fact]
	public void PreRenderRegistersTheScriptsAndTheClientBlock()
	{
		Page page = new Page();
		UltraWebToolbar toolbar = ItemTests.Fill(new UltraWebToolbar());
		toolbar.BrowserTarget = BrowserTarget.UpLevel;
		toolbar.JavaScriptFileName = "/ig_webbars2_scripts/ig_webtoolbar.js";
		toolbar.Items.Add(new TBCustom());
		page.Init += delegate { page.Controls.Add(toolbar); };
		((IHttpHandler)page).ProcessRequest(new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(new StringWriter())));
		Assert.True(page.ClientScript.IsClientScriptIncludeRegistered(typeof(ClientScript), "ig_csom"));
		Assert.True(page.ClientScript.IsClientScriptIncludeRegistered(typeof(ClientScript), "IGToolbar"));
		Assert.True(page.IsClientScriptBlockRegistered("tb"));
		Assert.Equal("/ig_common/20043/scripts/ig_webtoolbar2_2.js", toolbar.JavaScriptFileName);
		Assert.Equal(3, toolbar.Items.Count);
	}
}

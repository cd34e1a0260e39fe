/*
 * Writes the toolbar's HTML from the shared RenderProps: first a style block, then a one-row table
 * whose first cells come from RenderHandle and whose other cells are the items, then a trial
 * notice when the toolbar has no licence. Subclasses supply the client script block and each
 * button's attributes, and may add handle cells or wrap Render. The access key is kept in a field
 * across RenderButton calls, so that only the first anchor rendered in a pass gets it.
 */
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Renders the toolbar from its RenderProps: the style rules, a table with a cell for each item, and the trial notice.
	/// </summary>
	internal abstract class ToolBarRendererBase
	{
		protected RenderProps rp;
		private string accessKey;

		/// <summary>
		/// The requesting browser's user agent.
		/// </summary>
		internal string UserAgent;

		protected ToolBarRendererBase(RenderProps rp)
		{
			this.rp = rp;
		}

		/// <summary>
		/// The toolbar's client script block for the page.
		/// </summary>
		internal abstract string RenderSpecificJavaScript();

		/// <summary>
		/// Adds a visible button's attributes; arg is the postback argument of a click on it.
		/// </summary>
		protected abstract void AddButtonAttributes(HtmlTextWriter writer, TBarButton button, string arg);

		/// <summary>
		/// Renders the cells that stand before the items.
		/// </summary>
		protected virtual void RenderHandle(HtmlTextWriter writer)
		{
		}

		/// <summary>
		/// Renders the toolbar.
		/// </summary>
		internal virtual void Render(HtmlTextWriter writer)
		{
			UltraWebToolbar toolbar = this.rp.toolbar;
			// Index i of these three arrays belongs to the same state: default, hover, selected. A
			// rule for that state's class name is written only when the toolbar's own style for it
			// has no CssClass, and the rule's body comes from the merged style.
			Style[] own = { toolbar.DefaultStyle, toolbar.HoverStyle, toolbar.SelectedStyle };
			Style[] merged = { toolbar.DefaultStyle, toolbar.HoverStyleMerged, toolbar.SelectedStyleMerged };
			string[] classes = { toolbar.GetDefStyleClsName(), toolbar.GetHovStyleClsName(), toolbar.GetSelStyleClsName() };
			writer.Write("<style type=\"text/css\">");
			for (int i = 0; i < own.Length; i++)
				if (own[i].CssClass.Length == 0)
					writer.Write("." + classes[i] + "{" + merged[i].GetStyleAttributes(toolbar).Value + "}");
			writer.Write("</style>");

			writer.AddAttribute(HtmlTextWriterAttribute.Id, toolbar.ClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, this.rp.ItemSpacing.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			// The style key is skipped here because the toolbar's Style entries are written just
			// after, which would otherwise put the style attribute on the table twice.
			foreach (string key in toolbar.Attributes.Keys)
				if (key != "style")
					writer.AddAttribute(key, toolbar.Attributes[key]);
			foreach (string key in toolbar.Style.Keys)
				writer.AddStyleAttribute(key, toolbar.Style[key]);
			// When ontop is set and the toolbar's style has no POSITION entry, the table is placed
			// absolutely.
			if (this.rp.ontop && toolbar.Style["POSITION"] == null)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
				writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "auto");
			}
			if (this.rp.Section508Compliant)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "8pt");
			this.rp.toolbarStyle.AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			this.RenderHandle(writer);

			this.accessKey = toolbar.AccessKey;
			for (int i = 0; i < this.rp.items.Count; i++)
			{
				object item = this.rp.items[i];
				TBButtonGroup group = item as TBButtonGroup;
				// Cell ids encode the item's index. For a toolbar tb, a button at index 2 gives
				// tb_b_2, button 0 of a group at index 3 gives tb_g_3_0, and a custom item at
				// index 4 gives tb_c_4.
				if (item is TBarButton)
					this.RenderButton(writer, (TBarButton)item, toolbar.ClientID + "_b_" + i, string.Empty);
				else if (group != null)
				{
					for (int j = 0; j < group.Buttons.Count; j++)
						this.RenderButton(writer, group.Buttons[j], toolbar.ClientID + "_g_" + i + "_" + j, ":GROUP");
				}
				else
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Id, toolbar.ClientID + "_c_" + i);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					((Control)item).RenderControl(writer);
					writer.RenderEndTag();
				}
			}
			writer.RenderEndTag();
			writer.RenderEndTag();

			// The notice is written only when the licence is null and TrialShown is false. Setting
			// TrialShown afterwards keeps later renders of this toolbar, which check the flag,
			// from repeating it.
			if (((IUltraLicensedComponent)toolbar).License == null && !toolbar.TrialShown)
			{
				writer.Write("<div>Trial version: this toolbar holds no licence.</div>");
				toolbar.TrialShown = true;
			}
		}

		private void RenderButton(HtmlTextWriter writer, TBarButton button, string id, string group)
		{
			// A hidden button renders no cell, so the row can have fewer cells than there are
			// items, while the ids keep the original indexes.
			if (!button.Visible)
				return;
			UltraWebToolbar toolbar = this.rp.toolbar;
			writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, button.Selected ? toolbar.GetSelStyleClsName() : toolbar.GetDefStyleClsName());
			if (button.ToolTip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, button.ToolTip);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, this.rp.ItemPadding + "px");
			if (!this.rp.ItemWidthDefault.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.rp.ItemWidthDefault.ToString());
			if (!button.Enabled)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "graytext");
			}
			// The postback argument is the id, the group marker and a state suffix. A selected
			// toggle button tb_b_0 gives tb_b_0:UP, and a group button tb_g_3_0 that is not a
			// selected toggle gives tb_g_3_0:GROUP:DOWN.
			this.AddButtonAttributes(writer, button, id + group + (button.Selected && button.ToggleButton ? ":UP" : ":DOWN"));
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			bool anchor = this.rp.RenderAnchors && button.Enabled;
			if (anchor)
			{
				if (toolbar.TabIndex >= 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, toolbar.TabIndex.ToString());
				if (this.accessKey.Length > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, this.accessKey);
				// The field is cleared after the first anchor, so only one element in the toolbar
				// carries the access key.
				this.accessKey = string.Empty;
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0)");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
			}
			if (button.Image.Length > 0)
			{
				// A path that starts with '/' or contains ':' is used as it stands, and any other
				// is put after ImageDirectory. With the default './', the image save.gif becomes
				// ./save.gif.
				writer.AddAttribute(HtmlTextWriterAttribute.Src, button.Image.StartsWith("/") || button.Image.Contains(":") ? button.Image : this.rp.ImageDirectory + button.Image);
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, button.ToolTip);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.WriteEncodedText(button.Text);
			if (anchor)
				writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}

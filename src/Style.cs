using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Style of the toolbar and its items: a web control style with a text alignment and a background image.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		private static readonly string[] keys = { "TextAlign", "BackgroundImage" };

		/// <summary>
		/// Gets or sets the horizontal alignment of the text.
		/// </summary>
		[DefaultValue(TextAlign.Left), NotifyParentProperty(true)]
		public TextAlign TextAlign
		{
			get
			{
				object value = this.ViewState["TextAlign"];
				return value == null ? TextAlign.Left : (TextAlign)value;
			}
			set{ this.ViewState["TextAlign"] = value; }
		}

		/// <summary>
		/// Gets or sets the URL of the background image.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string BackgroundImage
		{
			get{ return (string)this.ViewState["BackgroundImage"] ?? string.Empty; }
			set{ this.ViewState["BackgroundImage"] = value; }
		}

		/// <summary>
		/// Gets whether no member of the style is set.
		/// </summary>
		public override bool IsEmpty
		{
			get{ return base.IsEmpty && this.ViewState["TextAlign"] == null && this.ViewState["BackgroundImage"] == null; }
		}

		/// <summary>
		/// Copies the members that are set in another style.
		/// </summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			this.Take(s as Style, false);
		}

		/// <summary>
		/// Takes the members that are set in another style and not in this one.
		/// </summary>
		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			this.Take(s as Style, true);
		}

		/// <summary>
		/// Takes the members that are set in another style and not in this one; the CSS class only when includeCssClass is true.
		/// </summary>
		public void MergeWith(Style style, bool includeCssClass)
		{
			string cssClass = this.CssClass;
			this.MergeWith(style);
			if (!includeCssClass)
				this.CssClass = cssClass;
		}

		private void Take(Style style, bool merge)
		{
			if (style == null)
				return;
			foreach (string key in keys)
			{
				object value = style.ViewState[key];
				if (value != null && (!merge || this.ViewState[key] == null))
					this.ViewState[key] = value;
			}
		}

		/// <summary>
		/// Clears every member of the style.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			foreach (string key in keys)
				this.ViewState.Remove(key);
		}

		/// <summary>
		/// Adds the style's members to a CSS style collection.
		/// </summary>
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
		{
			base.FillStyleAttributes(attributes, urlResolver);
			if (this.ViewState["TextAlign"] != null)
				attributes.Add(HtmlTextWriterStyle.TextAlign, this.TextAlign.ToString().ToLower());
			if (this.BackgroundImage.Length > 0)
				attributes.Add(HtmlTextWriterStyle.BackgroundImage, "url(" + this.BackgroundImage + ")");
		}
	}
}

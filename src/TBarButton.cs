using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// A toolbar button: a plain one, or a toggle button that stays down until clicked again.
	/// </summary>
	public class TBarButton : TBObject, ITBarButton
	{
		private bool visible = true;
		internal bool selected;
		private object savedEnabled;

		/// <summary>
		/// Creates a button.
		/// </summary>
		public TBarButton()
		{
		}

		/// <summary>
		/// Creates a button with a text.
		/// </summary>
		public TBarButton(string text)
		{
			this.Text = text;
		}

		/// <summary>Gets or sets the button's text.</summary>
		[DefaultValue("")]
		public string Text { get; set; } = string.Empty;

		/// <summary>Gets or sets the key that names the button in code.</summary>
		[DefaultValue("")]
		public string Key { get; set; } = string.Empty;

		/// <summary>Gets or sets the URL of the button's image, relative to the toolbar's ImageDirectory.</summary>
		[DefaultValue("")]
		public string Image { get; set; } = string.Empty;

		/// <summary>Gets or sets the button's tooltip.</summary>
		[DefaultValue("")]
		public string ToolTip { get; set; } = string.Empty;

		/// <summary>Gets or sets whether the button can be clicked.</summary>
		[DefaultValue(true)]
		public bool Enabled { get; set; } = true;

		/// <summary>Gets or sets whether the button stays down when clicked.</summary>
		[DefaultValue(false)]
		public bool ToggleButton { get; set; }

		/// <summary>
		/// Gets or sets whether the button is shown; the toolbar's VisibleChanging can cancel a change.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get{ return this.visible; }
			set
			{
				UltraWebToolbar toolbar = this.Toolbar;
				if (value != this.visible && (toolbar == null || toolbar.OnVisibleChanging(this, value)))
					this.visible = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the button is down; selecting a button of a group deselects the others.
		/// </summary>
		[DefaultValue(false)]
		public bool Selected
		{
			get{ return this.selected; }
			set
			{
				if (value == this.selected)
					return;
				TBButtonGroup group = this.Parent as TBButtonGroup;
				if (value && group != null)
					group.SelectedButton = this;
				else
					this.selected = value;

				UltraWebToolbar toolbar = this.Toolbar;
				if (toolbar != null && toolbar.postChangeValidate == PostChange.On)
				{
					this.postChangeState = toolbar.postChangeState = PostChange.On;
					if (group != null)
						group.postChangeState = PostChange.On;
				}
			}
		}

		internal void SaveEnabled()
		{
			if (this.savedEnabled == null)
				this.savedEnabled = this.Enabled;
			this.Enabled = false;
		}

		internal void LoadEnabled()
		{
			if (this.savedEnabled != null)
				this.Enabled = (bool)this.savedEnabled;
			this.savedEnabled = null;
		}

		internal override object SaveState()
		{
			return new object[] { this.Text, this.Key, this.Image, this.ToolTip, this.Enabled, this.ToggleButton, this.visible, this.selected, this.savedEnabled };
		}

		internal override void LoadState(object state)
		{
			object[] values = (object[])state;
			this.Text = (string)values[0];
			this.Key = (string)values[1];
			this.Image = (string)values[2];
			this.ToolTip = (string)values[3];
			this.Enabled = (bool)values[4];
			this.ToggleButton = (bool)values[5];
			this.visible = (bool)values[6];
			this.selected = (bool)values[7];
			this.savedEnabled = values[8];
		}
	}
}

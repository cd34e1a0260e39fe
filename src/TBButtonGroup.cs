using System.Web.UI;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// A group of buttons of which one stays selected.
	/// </summary>
	[ParseChildren(true)]
	public class TBButtonGroup : TBObject
	{
		/// <summary>
		/// Creates an empty group.
		/// </summary>
		public TBButtonGroup()
		{
			this.Buttons = new CheckItems(this);
		}

		/// <summary>
		/// Gets the group's buttons.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public CheckItems Buttons { get; private set; }

		/// <summary>
		/// Gets or sets the selected button, null for none.
		/// </summary>
		public TBarButton SelectedButton
		{
			get
			{
				foreach (TBarButton button in this.Buttons)
					if (button.selected)
						return button;
				return null;
			}
			set
			{
				foreach (TBarButton button in this.Buttons)
					button.selected = button == value;
			}
		}

		internal override object SaveState()
		{
			return this.Buttons.SaveViewState();
		}

		internal override void LoadState(object state)
		{
			this.Buttons.LoadViewState(state);
		}
	}
}

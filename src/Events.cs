using System;
using System.Drawing;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Arguments of ButtonClicked.
	/// </summary>
	public class ButtonEvent : EventArgs
	{
		/// <summary>
		/// Creates the arguments for a button that was pressed or raised.
		/// </summary>
		public ButtonEvent(TBarButton button, bool depressed)
		{
			this.Button = button;
			this.Depressed = depressed;
		}

		/// <summary>Gets the button.</summary>
		public TBarButton Button { get; private set; }

		/// <summary>Gets whether the button is down.</summary>
		public bool Depressed { get; private set; }
	}

	/// <summary>
	/// Arguments of GroupButtonClicked.
	/// </summary>
	public class GroupButtonEvent : EventArgs
	{
		/// <summary>
		/// Creates the arguments for a button of a group.
		/// </summary>
		public GroupButtonEvent(TBButtonGroup group, TBarButton button)
		{
			this.Group = group;
			this.Button = button;
		}

		/// <summary>Gets the group.</summary>
		public TBButtonGroup Group { get; private set; }

		/// <summary>Gets the button.</summary>
		public TBarButton Button { get; private set; }
	}

	/// <summary>
	/// Arguments of LocationChanged.
	/// </summary>
	public class LocationChangedEvent : EventArgs
	{
		/// <summary>
		/// Creates the arguments for the toolbar's new place.
		/// </summary>
		public LocationChangedEvent(Point location)
		{
			this.Location = location;
		}

		/// <summary>Gets the toolbar's new place in the page, in pixels.</summary>
		public Point Location { get; private set; }
	}

	/// <summary>
	/// Arguments of VisibleChanging.
	/// </summary>
	public class VisibleChangingEvent : EventArgs
	{
		/// <summary>
		/// Creates the arguments for a button about to be shown or hidden.
		/// </summary>
		public VisibleChangingEvent(TBarButton button, bool visible)
		{
			this.Button = button;
			this.Visible = visible;
		}

		/// <summary>Gets the button.</summary>
		public TBarButton Button { get; private set; }

		/// <summary>Gets the proposed visibility.</summary>
		public bool Visible { get; private set; }

		/// <summary>Gets or sets whether the button keeps its visibility.</summary>
		public bool Cancel { get; set; }
	}
}

/*
 * Holds the toolbar's settings, its four styles, its client-side event names and its items in one
 * object, which the renderers read through the toolbar field. setReferences must run before
 * rendering so that this field and the items' owner point at the toolbar. Its view state is one
 * array of five entries: the fifteen plain values, then the default, hover and selected styles,
 * then the items. LoadViewState reads them back by the same fixed positions.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// The toolbar's properties, styles, client-side events and items, which the renderers read, with their view state.
	/// </summary>
	internal class RenderProps : IStateManager
	{
		internal UltraWebToolbar toolbar;
		internal string JavaScriptFileName = UltraWebToolbar.JavaScriptFileNameDefault;
		internal string JavaScriptFileNameCommon = UltraWebToolbar.JavaScriptFileNameCommonDef;
		internal bool Movable;
		internal bool MergeStyles = true;
		internal bool RenderAnchors;
		internal Unit ItemWidthDefault = Unit.Empty;
		internal int ItemPadding;
		internal int ItemSpacing = 1;
		internal bool ontop = true;
		internal BrowserTarget browserTarget = BrowserTarget.Auto;
		internal string MovableImageUrl = string.Empty;
		internal string ImageDirectory = "./";
		internal bool Section508Compliant;
		internal string Browser;
		internal bool IsIE;
		/// <summary>
		/// The collection is created with no owner, so a button or group added before setReferences
		/// gets a null Parent until it is linked again.
		/// </summary>
		internal Items items = new Items(null);
		internal ClientSideEvents clientSideEvents = new ClientSideEvents();
		internal Style defaultStyle = new Style();
		internal Style hoverStyle = new Style();
		internal Style selectedStyle = new Style();
		internal Style toolbarStyle = new Style();
		private bool tracking;

		internal Style DefaultStyle
		{
			get{ return this.defaultStyle; }
		}

		internal Style HoverStyle
		{
			get{ return this.hoverStyle; }
		}

		internal Style SelectedStyle
		{
			get{ return this.selectedStyle; }
		}

		/// <summary>
		/// Links the properties, the items and the group buttons to the toolbar.
		/// </summary>
		internal void setReferences(UltraWebToolbar toolbar)
		{
			this.toolbar = toolbar;
			this.items.owner = toolbar;
			// Re-runs the insert hook on each top-level item, so every button or group already in
			// the list gets the toolbar as Parent; buttons inside a group are not touched here and
			// keep the group as Parent.
			this.items.InitializeLifetime(0);
		}

		bool IStateManager.IsTrackingViewState
		{
			get{ return this.tracking; }
		}

		void IStateManager.TrackViewState()
		{
			// Turns on tracking for the three styles that are saved below, so later changes to
			// them are recorded in their view state.
			this.tracking = true;
			((IStateManager)this.defaultStyle).TrackViewState();
			((IStateManager)this.hoverStyle).TrackViewState();
			((IStateManager)this.selectedStyle).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			// The order of the fifteen values and of the five entries is the contract with
			// LoadViewState, which casts by index; a new setting must go at the same index in both
			// methods.
			return new object[] {
				new object[] { this.JavaScriptFileName, this.JavaScriptFileNameCommon, this.Movable, this.MergeStyles, this.RenderAnchors,
					this.ItemWidthDefault, this.ItemPadding, this.ItemSpacing, this.ontop, this.browserTarget, this.MovableImageUrl,
					this.ImageDirectory, this.Section508Compliant, this.clientSideEvents.InitializeToolbar, this.clientSideEvents.Click },
				((IStateManager)this.defaultStyle).SaveViewState(),
				((IStateManager)this.hoverStyle).SaveViewState(),
				((IStateManager)this.selectedStyle).SaveViewState(),
				this.items.SaveViewState() };
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = (object[])savedState;
			object[] values = (object[])state[0];
			this.JavaScriptFileName = (string)values[0];
			this.JavaScriptFileNameCommon = (string)values[1];
			this.Movable = (bool)values[2];
			this.MergeStyles = (bool)values[3];
			this.RenderAnchors = (bool)values[4];
			this.ItemWidthDefault = (Unit)values[5];
			this.ItemPadding = (int)values[6];
			this.ItemSpacing = (int)values[7];
			this.ontop = (bool)values[8];
			this.browserTarget = (BrowserTarget)values[9];
			this.MovableImageUrl = (string)values[10];
			this.ImageDirectory = (string)values[11];
			this.Section508Compliant = (bool)values[12];
			this.clientSideEvents.InitializeToolbar = (string)values[13];
			this.clientSideEvents.Click = (string)values[14];
			((IStateManager)this.defaultStyle).LoadViewState(state[1]);
			((IStateManager)this.hoverStyle).LoadViewState(state[2]);
			((IStateManager)this.selectedStyle).LoadViewState(state[3]);
			// An existing item is reused when it has the same type at the same index, and any
			// other is created from the saved type, so the list ends up holding exactly the saved
			// items in the saved order.
			this.items.LoadViewState(state[4]);
		}
	}
}

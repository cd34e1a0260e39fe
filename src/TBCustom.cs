using System.Web.UI;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// A toolbar item that holds other controls.
	/// </summary>
	public class TBCustom : Control
	{
		/// <summary>
		/// Gets the controls the item holds.
		/// </summary>
		public ControlCollection Children
		{
			get{ return this.Controls; }
		}

		/// <summary>
		/// Gets or sets data that the page keeps with the item.
		/// </summary>
		public object Tag { get; set; }
	}
}

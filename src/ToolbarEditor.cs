using System;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// The designer's editor of the toolbar's Items: adds buttons, groups and custom items.
	/// </summary>
	public class ToolbarEditor : CollectionEditor
	{
		/// <summary>
		/// Creates the editor for a collection type.
		/// </summary>
		public ToolbarEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// The kinds of item the editor creates.
		/// </summary>
		protected override Type[] CreateNewItemTypes()
		{
			return new Type[] { typeof(TBarButton), typeof(TBButtonGroup), typeof(TBCustom) };
		}
	}
}

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Base of the toolbar's buttons and groups.
	/// </summary>
	public abstract class TBObject
	{
		internal PostChange postChangeState = PostChange.Off;

		/// <summary>
		/// Gets the toolbar or the group that holds the item.
		/// </summary>
		public object Parent { get; internal set; }

		internal UltraWebToolbar Toolbar
		{
			get
			{
				TBObject parent = this.Parent as TBObject;
				return parent != null ? parent.Toolbar : this.Parent as UltraWebToolbar;
			}
		}

		internal abstract object SaveState();

		internal abstract void LoadState(object state);
	}
}

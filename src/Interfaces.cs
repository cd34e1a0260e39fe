namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// A toolbar button.
	/// </summary>
	public interface ITBarButton
	{
		/// <summary>Gets or sets the button's text.</summary>
		string Text { get; set; }

		/// <summary>Gets or sets the button's key.</summary>
		string Key { get; set; }
	}

	/// <summary>
	/// Creates toolbar buttons.
	/// </summary>
	public interface IButtonFactory
	{
		/// <summary>Gets whether buttons come from a cache.</summary>
		bool HasCache { get; }

		/// <summary>Creates a button.</summary>
		ITBarButton Create();

		/// <summary>Creates a button with a text.</summary>
		ITBarButton Create(string text);

		/// <summary>Creates a button with a key, or takes it from the cache.</summary>
		ITBarButton Create(string key, bool useCache);

		/// <summary>Sets the plug-in that creates the buttons instead.</summary>
		IButtonFactoryPlugIn FactoryMethod { set; }
	}

	/// <summary>
	/// A plug-in that creates toolbar buttons for a toolbar.
	/// </summary>
	public interface IButtonFactoryPlugIn
	{
		/// <summary>Gets whether buttons come from a cache.</summary>
		bool HasCache { get; }

		/// <summary>Creates a button.</summary>
		ITBarButton Create();

		/// <summary>Creates a button with a text.</summary>
		ITBarButton Create(string text);

		/// <summary>Creates a button with a key, or takes it from the cache.</summary>
		ITBarButton Create(string key, bool useCache);
	}

	/// <summary>
	/// A container told when the toolbar has loaded its view state.
	/// </summary>
	public interface IToolbarContainer
	{
		/// <summary>Called once the toolbar has loaded its view state.</summary>
		void ViewStateLoaded();
	}
}

using System;
using System.ComponentModel;
using System.Resources;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// A property's description, taken from the toolbar's string resource by key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(SR.GetString(key))
		{
		}
	}

	/// <summary>
	/// A property's category, taken from the toolbar's string resource by key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(SR.GetString(key))
		{
		}
	}

	/// <summary>
	/// The toolbar's strings (SR.restext).
	/// </summary>
	internal static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.WebUI.UltraWebToolbar.SR", typeof(SR).Assembly);

		internal static string GetString(string key)
		{
			return resources.GetString(key);
		}
	}

	/// <summary>
	/// Names the product whose licence the licence provider is asked for.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class UltraWebToolbarLicenseAttribute : Attribute
	{
		/// <summary>
		/// Creates the attribute for a product.
		/// </summary>
		public UltraWebToolbarLicenseAttribute(string product)
		{
			this.Product = product;
		}

		/// <summary>Gets the product's name.</summary>
		public string Product { get; private set; }
	}
}

// Stand-in for the licensing of the outside assembly Infragistics.WebUI.Shared.
// There is no licence server here: the provider always refuses, so a component holds no licence.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Licence provider standing in for the licence server: it grants no licence.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Always refuses: throws when exceptions are allowed, else returns null.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance, "No licence server: " + type.Name + " runs as a trial.");
			return null;
		}
	}

	/// <summary>
	/// A licence granted by the licence server; none is ever made here.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>
	/// A component that holds a licence.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// The licence, or null when none was granted.
		/// </summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// Names the XML namespace that page editors use for the control's markup.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		/// <summary>
		/// Creates the attribute for a namespace.
		/// </summary>
		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.TargetNamespace = targetNamespace;
		}

		/// <summary>
		/// The XML namespace.
		/// </summary>
		public string TargetNamespace { get; private set; }
	}
}

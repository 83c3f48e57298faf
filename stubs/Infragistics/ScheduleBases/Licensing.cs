// Stand-in for Infragistics.Shared's licensing as the first commit's UltraTimelineView names it
// ([LicenseProvider(typeof(UltraLicenseProvider))], [UltraLicense("...")], LicenseManager.Validate, IUltraLicensedComponent).
// There is no licence here and none is made: the provider always refuses.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	[AttributeUsage( AttributeTargets.Class, Inherited = false )]
	public sealed class UltraLicenseAttribute : Attribute
	{
		public UltraLicenseAttribute( string productName )
		{
			this.ProductName = productName;
		}

		public string ProductName { get; }
	}

	public class UltraLicense : License
	{
		private readonly string key;

		internal UltraLicense( string key )
		{
			this.key = key;
		}

		public override string LicenseKey { get { return this.key; } }

		public override void Dispose()
		{
		}
	}

	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// Refuses every request: LicenseManager.Validate then throws a LicenseException for the control.
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			if ( allowExceptions )
			{
				UltraLicenseAttribute attr = (UltraLicenseAttribute)Attribute.GetCustomAttribute( type, typeof( UltraLicenseAttribute ) );
				string product = attr != null ? attr.ProductName : type.Name;
				throw new LicenseException( type, instance, "No licence for " + product + " is installed." );
			}
			return null;
		}
	}
}

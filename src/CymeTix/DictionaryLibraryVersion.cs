/*
 * Fills the assembly's metadata attributes from string constants kept in two constant-only
 * classes, so those values are set in one place. The version attribute joins four constants with
 * periods, in order: component version, component maintenance version, build number and build
 * maintenance number. With the values below, this gives "0049.0000.44.0".
 */
using System.Resources;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly : AssemblyTitle("DictionaryLibrary")]
[assembly : ComVisible(false)]

//
// Assembly information taken from the versioning constants below
//
[assembly : AssemblyCompany(CymeTix.Versioning.Company)]
[assembly : AssemblyProduct(CymeTix.Versioning.Product)]
[assembly : AssemblyCopyright(CymeTix.Versioning.Copyright)]
[assembly : AssemblyTrademark(CymeTix.Versioning.Trademark)]
[assembly : AssemblyConfiguration(CymeTix.Versioning.Configuration)]
[assembly : AssemblyVersion(CymeTix.ComponentVersioning.ComponentVersion + "." + CymeTix.ComponentVersioning.ComponentMaintenanceVersion + "." + CymeTix.Versioning.BuildNumber + "." + CymeTix.Versioning.BuildMaintenanceNumber)]




namespace CymeTix
{
   /// <summary>
   /// Holds the product-wide values; as const strings they can be used directly as attribute
   /// arguments, which only accept compile-time constants.
   /// </summary>
   public sealed class Versioning
   {
      public const string Company              = @"Ixvoto Systems, Inc.";
      public const string Product              = @"ElleLix common";
      public const string Copyright            = @"(c) 2003 Ixvoto Systems, Inc.";
      public const string Trademark            = @"Galleto and ElleLix are trademarks of Ixvoto Systems, Inc.";
      public const string Configuration        = @"Release";
      public const string BuildNumber          = @"44";
      /// <summary>
      /// The build number and this value become the third and fourth parts of the assembly version.
      /// </summary>
      public const string BuildMaintenanceNumber       = @"0";

      /// <summary>
      /// The private constructor keeps this constants-only class from being instantiated.
      /// </summary>
      private Versioning()
      {
      } // Versioning
   } // Versioning

   public sealed class ComponentVersioning
   {
      // Do not include periods in below componentVersion and componentMaintenanceVersion
      public const string ComponentVersion = @"0049";
      /// <summary>
      /// The component version and this value form the first two parts of the assembly version.
      /// </summary>
      public const string ComponentMaintenanceVersion = @"0000";
      public const string ComponentName = @"DictionaryLibrary";

      private ComponentVersioning()
      {
      } // ComponentVersioning
   } // ComponentVersioning
} // CymeTix

/*
 * Compile-time string constants that describe the grid assembly: its name, product and description
 * text, build configuration, resource base name, accepted assembly-name prefixes, and the full
 * identities of two related design-time assemblies.
 */
using System;

internal class AssemblyRef 
{
    internal const string BinderAssemblyName = "Infragistics.Win.UltraWinGrid.v9.2";
    internal const string AssemblyName = "Infragistics.Win.UltraWinGrid.v9.2"; // assembly name
    internal const string AssemblyProduct = "Infragistics.Win.UltraWinGrid";
    internal const string AssemblyDescriptionBase = "Infragistics UltraGrid control class library";

	/// <summary>
	/// The configuration string 
	/// </summary>
	internal const string Configuration = "Release";

    internal const string ProductTitleSuffix = "";

    public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.strings";

	private const string AssemblyPrefix = "Infragistics";

	/// <summary>
	/// AssemblyPrefix equals the first literal, so this array holds two identical entries.
	/// </summary>
	internal static readonly string[] AllowedAssemblyPrefixes = new string[] { "Infragistics", AssemblyPrefix };

    /// <summary>
    /// A fully qualified assembly identity: name, version, culture and public key token.
    /// </summary>
    public const string Design = "Infragistics.Win.v9.2.Design, Version=9.2.20092.2042, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    public const string FormulaBuilderDesign = "Infragistics.Win.UltraWinCalcManager.v9.2.FormulaBuilder, Version=9.2.20092.2042, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
}

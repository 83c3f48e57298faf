using System;

/// <summary>
/// Summary description for XmlEncoding.
/// </summary>
internal sealed class XmlEncoding
{
	public XmlEncoding()
	{
	}

	static XmlEncoding()
	{
		// Entry 0 is a display label, not an encoding name.
		Types = new string[]
		{
			"(Default)",
			"UTF-8",
			"UTF-16",
			"iso-8859-1",
			"Big5",
			"Shift-JIS",
			"GB2312"
		};
	}

	/// <summary>
	/// The available encodings,
	/// </summary>
	public static String[] Types;
}

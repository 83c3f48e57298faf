/*
 * Serialises strings and dates for archive streams: a string is an Int32 character count followed
 * by its characters, and a date is eight Int16 fields in Win32 SYSTEMTIME order. Reader and writer
 * must share an encoding, because the count is in characters.
 */
using System;
using System.IO;

/// <summary>
/// Summary description for BinaryHelper.
/// </summary>
public class BinaryHelper
{
	public static void StoreString ( BinaryWriter Writer, string Str )
	{
		int iLen = 0;
	
		// Null is stored as length 0, the same as an empty string.
		if ( null == Str )
			Writer.Write ( iLen );
		else
		{
			iLen = Str.Length;
			Writer.Write ( iLen );
			Writer.Write ( Str.ToCharArray () );
		}
	}

	public static string RestoreString ( BinaryReader Reader )
	{
		string		str = null;
		int			iLen;
		char[]		theChars;

		iLen = Reader.ReadInt32 ();

		str = null;
		// A zero or negative length gives null, so an empty string reads back as null.
		if ( iLen > 0 )
		{
			theChars = Reader.ReadChars ( iLen );
			str = new string ( theChars );
		}

		return ( str );
	}

	public static DateTime ReadSystemTime ( BinaryReader Reader )
	{
		try
		{
			short iYear = Reader.ReadInt16 ();
			short iMonth = Reader.ReadInt16 ();
			short iDayOfWeek = Reader.ReadInt16 ();
			short iDay = Reader.ReadInt16 ();
			short iHour = Reader.ReadInt16 ();
			short iMinute = Reader.ReadInt16 ();
			short iSecond = Reader.ReadInt16 ();
			short iMillisecond = Reader.ReadInt16 ();

			// Month 0 marks an unset date, which includes the zeros written by
			// WriteZeroSystemTime.
			if ( 0 == iMonth )
				return ( DateTime.MinValue );

			// An impossible date such as 31 February throws, and the catch also maps that to
			// DateTime.MinValue.
			return ( new DateTime ( iYear, iMonth, iDay, iHour, iMinute, iSecond, iMillisecond ) );
		}
		catch ( ArgumentOutOfRangeException )
		{
			return ( DateTime.MinValue );
		}
	}

	public static void WriteSystemTime ( BinaryWriter Writer, DateTime ADate )
	{
		Writer.Write ( Convert.ToInt16 ( ADate.Year ) );
		Writer.Write ( Convert.ToInt16 ( ADate.Month ) );
		Writer.Write ( Convert.ToInt16 ( ADate.DayOfWeek ) );
		Writer.Write ( Convert.ToInt16 ( ADate.Day ) );
		Writer.Write ( Convert.ToInt16 ( ADate.Hour ) );
		Writer.Write ( Convert.ToInt16 ( ADate.Minute ) );
		Writer.Write ( Convert.ToInt16 ( ADate.Second ) );
		Writer.Write ( Convert.ToInt16 ( ADate.Millisecond ) );
	}

	public static void WriteZeroSystemTime ( BinaryWriter Writer )
	{
		// Four Int32 zeros fill the same 16 bytes as eight Int16 fields.
		Writer.Write ( Convert.ToInt32 ( 0 ) );
		Writer.Write ( Convert.ToInt32 ( 0 ) );
		Writer.Write ( Convert.ToInt32 ( 0 ) );
		Writer.Write ( Convert.ToInt32 ( 0 ) );
	}
}

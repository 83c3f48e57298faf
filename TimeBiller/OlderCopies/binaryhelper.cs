/*
 * Static helpers for the length-prefixed strings and the eight-field date records used in these
 * storage streams.
 */
using System;
using System.IO;

public class BinaryHelper
{
	//
	// Internal helper functions
	//
	public static void StoreString(BinaryWriter Writer, string Str)
	{
		int Len = 0;
		// Null and empty strings both write a length of 0, so both restore as null.
		if(Str == null)
		{
			Writer.Write(Len);
			return;
		}

		Len = Str.Length;
		Writer.Write(Len);
		// The length counts chars, not bytes: with the UnicodeEncoding writers used here, "Abc" is
		// written as Int32 3 followed by 6 bytes.
		Writer.Write(Str.ToCharArray());
	}

	public static string RestoreString(BinaryReader Reader)
	{
		string Str = null;
		int Len = Reader.ReadInt32();
		Str = null;
		if(Len > 0)
		{
			// ReadChars decodes Len characters using the reader's encoding, which has to match the
			// writer's encoding.
			char[] chars = Reader.ReadChars(Len);
			Str = new string(chars);
		}

		return Str;
	}

	public static DateTime ReadSystemTime(BinaryReader Reader)
	{
		try
		{
			short iYear = Reader.ReadInt16();
			short iMonth = Reader.ReadInt16();
			// Day of week is read only to move past its field, because the DateTime constructor
			// derives it.
			short iDayOfWeek = Reader.ReadInt16();
			short iDay = Reader.ReadInt16();
			short iHour = Reader.ReadInt16();
			short iMinute = Reader.ReadInt16();
			short iSecond = Reader.ReadInt16();
			short iMilliseconds = Reader.ReadInt16();

			// Month 0 marks an empty date. The four zero Int32 values from WriteZeroSystemTime
			// fill the same 16 bytes as eight zero Int16 fields, so they read back as
			// DateTime.MinValue.
			if(iMonth == 0)
				return DateTime.MinValue;

			DateTime time = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond, iMilliseconds);
			return time;
		}
		catch(ArgumentOutOfRangeException)
		{
			return DateTime.MinValue;
		}
	}

	public static void WriteSystemTime(BinaryWriter Writer, DateTime ADate)
	{
		Writer.Write(Convert.ToInt16(ADate.Year));
		Writer.Write(Convert.ToInt16(ADate.Month));
		Writer.Write(Convert.ToInt16(ADate.DayOfWeek));
		Writer.Write(Convert.ToInt16(ADate.Day));
		Writer.Write(Convert.ToInt16(ADate.Hour));
		Writer.Write(Convert.ToInt16(ADate.Minute));
		Writer.Write(Convert.ToInt16(ADate.Second));
		Writer.Write(Convert.ToInt16(ADate.Millisecond));
	}

	public static void WriteZeroSystemTime(BinaryWriter Writer)
	{
		Writer.Write(Convert.ToInt32(0));
		Writer.Write(Convert.ToInt32(0));
		Writer.Write(Convert.ToInt32(0));
		Writer.Write(Convert.ToInt32(0));
	}
}

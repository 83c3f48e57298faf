/*
 * Reads and writes length-prefixed strings and SYSTEMTIME-style timestamps in a binary stream, so
 * each writer must be read back by its matching reader in the same order. A null string or a
 * zeroed time is written as an empty marker that the readers turn into null or DateTime.MinValue.
 */
using System;
using System.IO;

public class BinaryHelper
{
    // store string in blob
    public static void StoreString(BinaryWriter Writer, string Str)
    {
        int iLength = 0;

        if (Str == null)
        {
            Writer.Write(iLength);
        }
        else
        {
            // The prefix counts characters, not bytes; a null or empty string gets a prefix of 0
            // and nothing after it.
            iLength = Str.Length;
            Writer.Write(iLength);
            Writer.Write(Str.ToCharArray());
        }
    }

    // read string from blob
    public static string RestoreString(BinaryReader Reader)
    {
        string sResult = null;
        int iLength;
        char[] cBuffer = null;

        // A prefix of 0 or less yields null, so an empty string comes back as null; ReadChars
        // decodes with the reader's encoding, which must match the writer's.
        iLength = Reader.ReadInt32();

        sResult = null;

        if (iLength > 0)
        {
            cBuffer = Reader.ReadChars(iLength);
            sResult = new string(cBuffer);
        }

        return sResult;
    }

    // read SYSTEMTIME structure
    public static DateTime ReadSystemTime(BinaryReader Reader)
    {
        DateTime dtResult;

        try
        {
            short wYear = Reader.ReadInt16();
            short wMonth = Reader.ReadInt16();
            // Read only to move past its two bytes; DateTime derives the weekday itself.
            short wDayOfWeek = Reader.ReadInt16();
            short wDay = Reader.ReadInt16();
            short wHour = Reader.ReadInt16();
            short wMinute = Reader.ReadInt16();
            short wSecond = Reader.ReadInt16();
            short wMilliseconds = Reader.ReadInt16();

            // Month 0 marks an unset time, as WriteZeroSystemTime writes it; fields such as month
            // 13 make the constructor throw, which also yields MinValue.
            if (wMonth == 0)
            {
                dtResult = DateTime.MinValue;
            }
            else
            {
                dtResult = new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond, wMilliseconds);
            }
        }
        catch (ArgumentOutOfRangeException)
        {
            dtResult = DateTime.MinValue;
        }

        return dtResult;
    }

    // store SYSTEMTIME structure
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

    // store zero time/date
    public static void WriteZeroSystemTime(BinaryWriter Writer)
    {
        // Four Int32 zeros fill the same 16 bytes as eight Int16 fields, so ReadSystemTime sees
        // month 0.
        Writer.Write(Convert.ToInt32(0));
        Writer.Write(Convert.ToInt32(0));
        Writer.Write(Convert.ToInt32(0));
        Writer.Write(Convert.ToInt32(0));
    }
}

/*
 * Builds the data behind time and expense reports. Each Get method loads rows through the database
 * layer using the filter's WHERE text, adds display columns and fills them row by row, so report
 * templates receive ready values instead of raw codes. Status and rate type codes become localized
 * strings from AppRes, and ink notes become plain text. The other static helpers choose the output
 * text encoding, escape text for markup, open a finished report, and format the grand totals from
 * sums per status.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using InkSupport;
using System.Data.SqlServerCe;

namespace TimeBiller
{
  class RptGen2
  {
    public RptGen2() {}

		public static DataSet GetData(CommonData AppData, FilterIntf Filter)
		{
      AppRes AppStrings = null;
      DataSet FilledData = null;
      RtfConverter RtfConv = null;
      IEnumerator en = null;
      DataRow dr = null;
      object objValue = null;
      DataRec dc = null;

      FilledData = null;
      en = null;
      dr = null;
      objValue = null;
      dc = null;

      try
      {
        string txt;
        MemoryStream t = null;
        DateTime dtValue;

        txt = null;
        t = null;

        AppStrings = new AppRes();
        RtfConv = new RtfConverter();

        FilledData = AppData.dbData.GetReportData(Filter.GetWhere());
        // The added columns start as DBNull in every row, so a row the loop leaves alone, such as
        // one with no Notes, keeps a null value.
        FilledData.Tables[0].Columns.Add("End", typeof(DateTime));
        FilledData.Tables[0].Columns.Add("Amount", typeof(double));
        FilledData.Tables[0].Columns.Add("TextNote", typeof(string));
        FilledData.Tables[0].Columns.Add("TextStatus", typeof(string));
        FilledData.Tables[0].Columns.Add("TextRateType", typeof(string));

        en = FilledData.Tables[0].Rows.GetEnumerator();
        while (en.MoveNext())
        {
          dr = (DataRow)en.Current;

          dtValue = Convert.ToDateTime(dr["EntryDate"]);
          // Only an EntryDate whose seconds equal 1 is taken to carry a start time. Any other
          // entry gets no Start and, below, no End.
          if (dtValue.Second == 1)
            dr["Start"] = dtValue;
          else
            dr["Start"] = System.DBNull.Value;

          objValue = dr["Start"];
          if (!Convert.IsDBNull(objValue))
          {
            DateTime endTime;
            DateTime startTime = Convert.ToDateTime(objValue);

            dc = new DataRec();
            // DataRec derives End from the start, the duration and any break time.
            dc.SetDateAndTime(dtValue);
            dc.SetDuration(Convert.ToDouble(dr["Duration"]));
            if (!Convert.IsDBNull(dr["BreakTime"]))
              dc.BreakTime = Convert.ToDouble(dr["BreakTime"]);
            endTime = dc.GetEndTime();
            dr["End"] = endTime;
          }
          else
            dr["End"] = System.DBNull.Value;

          // If billable or billed, always calculate the final amount
          if ((byte)dr["Status"] >= (byte)EntryStatus.Billable)
          {
            // Amount is computed for Billable, Billed and Paid rows, which relies on EntryStatus
            // values rising in that order. NonBillable rows stay null.
            dc = new DataRec(dr);
            dr["Amount"] = dc.GetAmount();
          }
          else
            dr["Amount"] = System.DBNull.Value;

          objValue = dr["Notes"];
          if (!Convert.IsDBNull(objValue))
          {
            try
            {
              // The note bytes become an RTF stream and then plain text. An empty result, or any
              // of the three caught failures, leaves TextNote null rather than failing the whole
              // report.
              t = AppData.mInkCtrl.ConvertNoteForEdit(InkNoteTypes.EntryNote, (byte[])objValue);
              txt = RtfConv.StreamToText(t, RichTextBoxStreamType.RichText);
              if (txt.Length > 0)
                dr["TextNote"] = txt;
              else
                dr["TextNote"] = System.DBNull.Value;
            }
            catch (NullReferenceException) { dr["TextNote"] = System.DBNull.Value; }
            catch (DivideByZeroException) { dr["TextNote"] = System.DBNull.Value; }
            catch (Win32Exception) { dr["TextNote"] = System.DBNull.Value; }
          }

          // An unknown status code yields null text.
          switch ((byte)dr["Status"])
          {
            case (int)TimeBiller.EntryStatus.NonBillable:
              dr["TextStatus"] = AppStrings.GetString("NonBillable");
              break;

            case (int)TimeBiller.EntryStatus.Billable:
              dr["TextStatus"] = AppStrings.GetString("Billable");
              break;

            case (int)TimeBiller.EntryStatus.Billed:
              dr["TextStatus"] = AppStrings.GetString("Billed");
              break;

            case (int)TimeBiller.EntryStatus.Paid:
              dr["TextStatus"] = AppStrings.GetString("Paid");
              break;

            default:
              dr["TextStatus"] = System.DBNull.Value;
              break;
          }

          // A null RateType must be caught before the byte cast, which would throw on it.
          if (Convert.IsDBNull(dr["RateType"]))
            dr["TextRateType"] = System.DBNull.Value;
          else
          {
            switch ((byte)dr["RateType"])
            {
              case (int)RateRec.RateType.NormalRate:
                dr["TextRateType"] = AppStrings.GetString("NormRate");
                break;

              case (int)RateRec.RateType.OvertimeRate:
                dr["TextRateType"] = AppStrings.GetString("OverRate");
                break;

              case (int)RateRec.RateType.WeekendRate:
                dr["TextRateType"] = AppStrings.GetString("WkEndRate");
                break;

              case (int)RateRec.RateType.FixedRate:
                dr["TextRateType"] = AppStrings.GetString("FixedRate");
                break;

              case (int)RateRec.RateType.DiscountRate:
                dr["TextRateType"] = AppStrings.GetString("DisRate");
                break;
                
              default:
                dr["TextRateType"] = System.DBNull.Value;
                break;
            }
          }
        }
      }
      finally
      {
        // Disposed even when loading or a row conversion throws, and the exception still reaches
        // the caller.
        if (RtfConv != null)
          RtfConv.Dispose();
      }

      return FilledData;
		}

		public static DataSet GetExpenseData(CommonData AppData, FilterIntf Filter)
		{
      DataSet FilledData;
      DataRow dr;
      AppRes AppStrings = new AppRes();
      FilledData = null;
      IEnumerator en = null;
      dr = null;

      FilledData = AppData.dbData.GetExpenseReportData(Filter.GetWhere());
      FilledData.Tables[0].Columns.Add("Amount", typeof(double));
      FilledData.Tables[0].Columns.Add("EndOdo", typeof(int));
      FilledData.Tables[0].Columns.Add("TextStatus", typeof(string));

      en = FilledData.Tables[0].Rows.GetEnumerator();
      while (en.MoveNext())
      {
        dr = (DataRow)en.Current;

        // If billable or billed, always calculate the final amount
        if ((byte)dr["Status"] >= (byte)EntryStatus.Billable)
        {
          // Mileage rows bill rate times distance, so a rate of 0.5 over 120 gives 60. Other
          // expense types bill RateAmt as it is.
          if ((byte)dr["Type"] == (byte)ExpenseType.Mileage)
            dr["Amount"] = Convert.ToDouble(dr["RateAmt"]) * Convert.ToDouble(dr["Distance"]);
          else
            dr["Amount"] = dr["RateAmt"];
        }
        else
          dr["Amount"] = System.DBNull.Value;

        // The end odometer is filled only for mileage: a start of 10000 plus 120 gives 10120.
        if ((byte)dr["Type"] == (byte)ExpenseType.Mileage)
          dr["EndOdo"] = Convert.ToInt32(dr["StartOdo"]) + Convert.ToInt32(dr["Distance"]);
        else
          dr["EndOdo"] = System.DBNull.Value;

        switch ((byte)dr["Status"])
        {
          case (int)TimeBiller.EntryStatus.NonBillable:
            dr["TextStatus"] = AppStrings.GetString("NonBillable");
            break;

          case (int)TimeBiller.EntryStatus.Billable:
            dr["TextStatus"] = AppStrings.GetString("Billable");
            break;

          case (int)TimeBiller.EntryStatus.Billed:
            dr["TextStatus"] = AppStrings.GetString("Billed");
            break;

          case (int)TimeBiller.EntryStatus.Paid:
            dr["TextStatus"] = AppStrings.GetString("Paid");
            break;

          default:
            dr["TextStatus"] = System.DBNull.Value;
            break;
        }
      }

			return FilledData;
		}

    public static Encoding GetTextEncoding(CommonData AppData)
    {
      Encoding enc = null;

      try
      {
        // A setting of 0 means no explicit encoding and yields null. Any other value is used as an
        // index into XmlEncoding.Types.
        if (AppData.AppConf.GetXmlEncoding() == 0)
          enc = null;
        else
          enc = Encoding.GetEncoding(XmlEncoding.Types[(int)AppData.AppConf.GetXmlEncoding()]);
      }
      catch (NotSupportedException e)
      {
        // An unsupported encoding is shown as a warning and also yields null, the same result
        // callers get for setting 0.
        MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return null;
      }

      return enc;
    }

    public static void DisplayReport(string Filename)
    {
      Process p = null;
      AppRes AppStrings;

      Cursor.Current = Cursors.WaitCursor;

      try
      {
        try
        {
          // Opens the file with its associated program. Process.Start can return null when no new
          // process starts, hence the null check before Close.
          p = Process.Start(Filename);
        }
        catch (Exception)
        {
          AppStrings = new AppRes();
          MessageBox.Show(AppStrings.GetString("CantDispHtml"),
            Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      finally
      {
        // Close frees only this Process object and leaves the opened program running.
        if (p != null)
          p.Close();
      }

      Cursor.Current = Cursors.Default;
    }

    public static string FixReservedChars(string Input)
    {
      string newText = null;

      // Ampersands go first, because replacing them later would turn the entities just added into
      // &amp;lt; and the like.
      newText = Input.Replace("&", "&amp;");
      newText = newText.Replace("<", "&lt;");
      newText = newText.Replace(">", "&gt;");
      newText = newText.Replace("\"", "&quot;");
      newText = newText.Replace("'", "&apos;");

      return newText;
    }

    public static string SetupGrandTotals(CommonData AppData, FilterIntf Filter)
    {
      double[] Totals = null;
      object[] Params;
      SqlCeDataReader r = null;

      Params = null;

      // The four EntryStatus values index slots 0 to 3, and slots 4 and 5 hold the extra figures.
      Totals = new double[6];
      Totals[(int)EntryStatus.NonBillable] = 0.0;
      Totals[(int)EntryStatus.Billable] = 0.0;
      Totals[4] = 0.0;
      Totals[5] = 0.0;
      Totals[(int)EntryStatus.Billed] = 0.0;
      Totals[(int)EntryStatus.Paid] = 0.0;

      r = AppData.dbData.CalcEntriesTotals(Filter.GetWhere());
      // Each row carries two decimal sums in columns 0 and 1, either of which may be null and then
      // counts as 0, plus a status byte in column 2. A later row with the same status overwrites
      // an earlier one, and unknown statuses are skipped.
      while (r.Read())
      {
        double t, d;

        if (!r.IsDBNull(0))
          d = Convert.ToDouble(r.GetDecimal(0));
        else
          d = 0.0;

        if (!r.IsDBNull(1))
          t = Convert.ToDouble(r.GetDecimal(1));
        else
          t = 0.0;

        switch (r.GetByte(2))
        {
          // Column 0 of a NonBillable row goes to slot 5. A Billable row fills slots 0 and 4 from
          // columns 0 and 1, a Billed row fills slots 1 and 2, and a Paid row fills slot 3 from
          // column 1 only.
          case (int)EntryStatus.NonBillable:
            Totals[5] = d;
            break;
          case (int)EntryStatus.Billable:
            Totals[(int)EntryStatus.NonBillable] = d;
            Totals[4] = t;
            break;
          case (int)EntryStatus.Billed:
            Totals[(int)EntryStatus.Billable] = d;
            Totals[(int)EntryStatus.Billed] = t;
            break;
          case (int)EntryStatus.Paid:
            Totals[(int)EntryStatus.Paid] = t;
            break;
        }
      }
      r.Close();

      // Placeholders {0} to {5} receive slots 0, 1, 4, 2, 3 and 5, so a Billable row of (100, 80)
      // puts 100 in {0} and 80 in {2}.
      Params = new object[6];
      Params[0] = Totals[(int)EntryStatus.NonBillable];
      Params[1] = Totals[(int)EntryStatus.Billable];
      Params[2] = Totals[4];
      Params[3] = Totals[(int)EntryStatus.Billed];
      Params[4] = Totals[(int)EntryStatus.Paid];
      Params[5] = Totals[5];

      AppRes AppStrings = new AppRes();
      string Result = string.Format(AppStrings.GetString("RptGrandTotalXhtml"), Params);

      return Result;
    }
  }
}

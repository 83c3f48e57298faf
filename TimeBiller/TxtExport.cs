/*
 * Exports the rows of an open SqlCeDataReader to a file in one of three forms: an XML document of
 * time entries, a CSV of time entries with a chosen set of columns, or a CSV of expenses. Each
 * export reads the reader to its end and closes it in every case. Any exception is shown in a
 * message box instead of being thrown, so a partly written file can remain. The XML uses invariant
 * formats for dates and numbers, while the CSV exports use the current culture's short dates and
 * decimal separator. Both CSV exports share one writer factory with the configured encoding and
 * one line writer that quotes values and replaces line breaks.
 */
using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TimeBiller
{
	/// <summary>
	/// Writes the entries (or expenses) a filter selected to an XML or CSV file
	/// (callers: MainForm "ExpXML"/"ExpCsv", ExpenseViewForm "MileageCsv"/"ExpenseCsv").
	/// The XML is the ITEMS/ITEM file XmlImport reads back (Entry.xsd).
	/// </summary>
	internal class TxtExport
	{
		/// <summary>
		/// Every column name GetFieldValue knows, in the default order used when no definition is
		/// given; definitions must use these exact, case-sensitive names.
		/// </summary>
		public static string[] CsvFields = { "Date", "Start", "Client", "Project", "Phase", "Task", "Duration", "BreakTime",
			"Currency", "Rate", "RateType", "Amount", "Status", "DatePaid", "BillTo", "Custom1", "Custom2", "Custom3", "Notes" };

		private CommonData AppData;
		/// <summary>
		/// Created for the first non-empty note and reused for the rest of the export.
		/// </summary>
		private RtfConverter RtfConv;

		public TxtExport(CommonData AppDataIn)
		{
			AppData = AppDataIn;
		}

		public void ToXml(string Filename, SqlCeDataReader Reader)
		{
			XmlTextWriter Writer = null;
			DataRec Rec = null;

			try
			{
				Writer = new XmlTextWriter(Filename, RptGen2.GetTextEncoding(AppData));
				Writer.Formatting = Formatting.Indented;
				Writer.WriteStartDocument();
				// The root carries entry-schema as its default namespace, so the unprefixed ITEM
				// elements and their children fall in it as well.
				Writer.WriteStartElement("ITEMS", "entry-schema");
				Writer.WriteAttributeString("Version", Convert.ToString(Archive.ArcVer.Version));
				while (Reader.Read())
				{
					Rec = new DataRec(Reader);
					Writer.WriteStartElement("ITEM");
					Writer.WriteAttributeString("Status", Convert.ToString((int)Rec.Status));
					// DateTime.MinValue marks an unset payment date, so PaidOn appears only for
					// paid entries that have a real date; the quoted separators keep the format
					// fixed whatever the culture.
					if (Rec.Status == EntryStatus.Paid && Rec.GetPaidOn() != DateTime.MinValue)
						Writer.WriteAttributeString("PaidOn", Rec.GetPaidOn().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss", DateTimeFormatInfo.InvariantInfo));
					Writer.WriteElementString("DATE", Rec.GetDate().ToString("yyyy'-'MM'-'dd", DateTimeFormatInfo.InvariantInfo));
					Writer.WriteElementString("CLIENT", Rec.Client);
					Writer.WriteElementString("PROJECT", Rec.Project);
					Writer.WriteElementString("PHASE", Rec.Phase);
					Writer.WriteElementString("TASK", Rec.Task);
					// START is omitted for entries without a start time, so a reader must treat it
					// as optional.
					if (Rec.IsStartTimeSet())
						Writer.WriteElementString("START", Rec.GetStartTime().ToString("HH':'mm':'ss", DateTimeFormatInfo.InvariantInfo));
					Writer.WriteElementString("BREAKTIME", Rec.BreakTime.ToString(NumberFormatInfo.InvariantInfo));
					Writer.WriteElementString("DURATION", Rec.GetDuration().ToString(NumberFormatInfo.InvariantInfo));
					Writer.WriteElementString("CURRENCY", Rec.Currency);
					Writer.WriteStartElement("RATE");
					// The rate type is written as the enum's integer value in an attribute, and
					// the rate itself as the element text.
					Writer.WriteAttributeString("Type", Convert.ToString((int)Rec.RateType));
					Writer.WriteString(Rec.GetRate().ToString(NumberFormatInfo.InvariantInfo));
					Writer.WriteEndElement();
					Writer.WriteElementString("BILLTO", Rec.BillTo);
					Writer.WriteElementString("CUSTOM1", Rec.Custom1);
					Writer.WriteElementString("CUSTOM2", Rec.Custom2);
					Writer.WriteElementString("CUSTOM3", Rec.Custom3);
					// The stored note is turned into an RTF stream by the ink control and then
					// into plain text.
					Writer.WriteElementString("NOTES", GetNoteText(Rec));
					Writer.WriteEndElement();
				}
				Writer.WriteEndElement();
				Writer.WriteEndDocument();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The reader is closed on success and on failure, so callers must not use it after
				// the call.
				Reader.Close();
				if (Writer != null)
					Writer.Close();
			}
		}

		/// <summary>
		/// Writes the entries as CSV: a header line, then one line per entry with the
		/// fields the definition names (comma separated names of CsvFields; all when empty).
		/// </summary>
		public void ToCsv(string Filename, SqlCeDataReader Reader, string Def)
		{
			StreamWriter Writer = null;
			string[] Fields = null;
			string[] Line = null;
			DataRec Rec = null;

			// A null or blank definition selects every column in CsvFields order; otherwise the
			// names are split on commas and trimmed, so "Date, Client" gives the columns Date and
			// Client.
			if (Def == null || Def.Trim().Length == 0)
				Fields = CsvFields;
			else
				Fields = Def.Split(',');

			try
			{
				Writer = NewCsvWriter(Filename);
				// One array serves the header and every row, with its length fixed by the field
				// list; each line is written before the next one is filled.
				Line = new string[Fields.Length];
				for (int i = 0; i < Fields.Length; i++)
					Line[i] = GetFieldTitle(Fields[i].Trim());
				WriteCsvLine(Writer, Line);

				while (Reader.Read())
				{
					Rec = new DataRec(Reader);
					for (int i = 0; i < Fields.Length; i++)
						Line[i] = GetFieldValue(Rec, Fields[i].Trim());
					WriteCsvLine(Writer, Line);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Reader.Close();
				if (Writer != null)
					Writer.Close();
			}
		}

		public void ToExpenseCsv(string Filename, SqlCeDataReader Reader)
		{
			StreamWriter Writer = null;
			ExpenseRec Rec = null;
			double Amount;

			try
			{
				Writer = NewCsvWriter(Filename);
				// The two expense custom columns are headed by the descriptions set in the options
				// rather than by fixed names.
				WriteCsvLine(Writer, new string[] { "Date", "Client", "Project", "Description", "Category", "StartOdo", "Distance",
					"Currency", "Rate", "Amount", "Status", "Receipt", "DatePaid", "BillTo",
					AppData.AppConf.ExpenseCustom1, AppData.AppConf.ExpenseCustom2, "Notes" });
				while (Reader.Read())
				{
					Rec = new ExpenseRec(Reader);
					// For mileage the record computes the amount; for any other expense the rate
					// is the amount, so the Rate and Amount columns hold the same value.
					if (Rec.Type == ExpenseType.Mileage)
						Amount = Rec.GetMilageAmount();
					else
						Amount = Rec.GetRate();
					// The values follow the header order, and the odometer, distance and paid date
					// are left null, and so empty, where they don't apply.
					WriteCsvLine(Writer, new string[] {
						Rec.EntryDate.ToShortDateString(), Rec.Client, Rec.Project, Rec.Description, Rec.Category,
						Rec.Type == ExpenseType.Mileage ? Convert.ToString(Rec.StartOdo) : null,
						Rec.Type == ExpenseType.Mileage ? Convert.ToString(Rec.Distance) : null,
						Rec.Currency, Rec.GetRate().ToString("0.00"), Amount.ToString("0.00"),
						Convert.ToString((int)Rec.Status), Rec.Receipt ? "1" : "0",
						Rec.GetPaidOn() != DateTime.MinValue ? Rec.GetPaidOn().ToShortDateString() : null,
						Rec.BillTo, Rec.Custom1, Rec.Custom2, Rec.Note });
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Reader.Close();
				if (Writer != null)
					Writer.Close();
			}
		}

		private StreamWriter NewCsvWriter(string Filename)
		{
			Encoding Enc = RptGen2.GetTextEncoding(AppData);

			// With no configured encoding, the StreamWriter default of UTF-8 is used.
			if (Enc == null)
				return new StreamWriter(Filename, false);
			return new StreamWriter(Filename, false, Enc);
		}

		/// <summary>
		/// Only the three custom columns take their headers from the options; any other name, known
		/// or not, is its own header.
		/// </summary>
		private string GetFieldTitle(string Field)
		{
			if (Field == "Custom1")
				return AppData.AppConf.Custom1Desc;
			if (Field == "Custom2")
				return AppData.AppConf.Custom2Desc;
			if (Field == "Custom3")
				return AppData.AppConf.Custom3Desc;
			return Field;
		}

		private string GetFieldValue(DataRec Rec, string Field)
		{
			switch (Field)
			{
				case "Date": return Rec.GetDate().ToShortDateString();
				case "Start": return Rec.IsStartTimeSet() ? Rec.GetStartTime().ToShortTimeString() : null;
				case "Client": return Rec.Client;
				case "Project": return Rec.Project;
				case "Phase": return Rec.Phase;
				case "Task": return Rec.Task;
				// The two-decimal formats use the current culture, so under a culture with a
				// decimal comma 1.5 becomes 1,50, and WriteCsvLine then quotes it because of the
				// comma.
				case "Duration": return Rec.GetDuration().ToString("0.00");
				case "BreakTime": return Rec.BreakTime.ToString("0.00");
				case "Currency": return Rec.Currency;
				case "Rate": return Rec.GetRate().ToString("0.00");
				case "RateType": return Convert.ToString((int)Rec.RateType);
				// Non-billable entries get an empty amount rather than zero.
				case "Amount": return Rec.Status == EntryStatus.NonBillable ? null : Rec.GetAmount().ToString("0.00");
				case "Status": return Convert.ToString((int)Rec.Status);
				case "DatePaid": return Rec.GetPaidOn() != DateTime.MinValue ? Rec.GetPaidOn().ToShortDateString() : null;
				case "BillTo": return Rec.BillTo;
				case "Custom1": return Rec.Custom1;
				case "Custom2": return Rec.Custom2;
				case "Custom3": return Rec.Custom3;
				case "Notes": return GetNoteText(Rec);
			}
			return null;
		}

		private string GetNoteText(DataRec Rec)
		{
			MemoryStream Note = null;

			// An empty note returns an empty string without creating the converter or calling the
			// ink control.
			if (Rec.GetNoteSize() == 0)
				return string.Empty;
			if (RtfConv == null)
				RtfConv = new RtfConverter();
			Note = AppData.mInkCtrl.ConvertNoteForEdit(InkSupport.InkNoteTypes.EntryNote, Rec.GetNote());
			return RtfConv.StreamToText(Note, RichTextBoxStreamType.RichText);
		}

		// One CSV line: values holding the separator, a quote or a line break are quoted
		// (quotes doubled); line breaks become the substitute chosen in the options.
		private void WriteCsvLine(StreamWriter Writer, string[] Values)
		{
			StringBuilder Line = new StringBuilder();
			string Value;

			for (int i = 0; i < Values.Length; i++)
			{
				if (i > 0)
					Line.Append(',');
				Value = Values[i];
				// The comma is already appended, so a null value leaves an empty field and the
				// columns stay aligned.
				if (Value == null)
					continue;
				// CRLF and a lone CR are first turned into LF, so each break, whatever its form,
				// becomes exactly one substitute: "a\r\nb" becomes "a", the substitute, then "b".
				Value = Value.Replace("\r\n", "\n").Replace('\r', '\n');
				Value = Value.Replace("\n", Configs.BreakSub[AppData.AppConf.GetLineBreakSub()]);
				// A value holding a comma or quote is wrapped in quotes with its own quotes
				// doubled, so say "hi", ok is written as "say ""hi"", ok".
				if (Value.IndexOfAny(new char[] { ',', '"' }) >= 0)
					Value = "\"" + Value.Replace("\"", "\"\"") + "\"";
				Line.Append(Value);
			}
			Writer.WriteLine(Line.ToString());
		}
	}
}

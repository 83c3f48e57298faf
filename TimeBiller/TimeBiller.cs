/*
 * Declares the shared enums, the delegate and the interfaces that the report, filter and
 * date-navigation code is written against.
 */
namespace TimeBiller
{
  using System;

  public enum ViewStyle
  {
    Period = 4,
    Month = 3,
    Week = 2,
    Day = 1
  }

  public enum IntervalStyle
  {
    Int10 = 0,
    Int15,
    Int20,
    Int30,
    /// <summary>
    /// Int6 takes the value 4, after Int30, even though it is the shortest interval.
    /// </summary>
    Int6
  }

  public enum EntryStatus
  {
    /// <summary>
    /// Order matters: report code treats any status at or above Billable as chargeable, and stored
    /// Status bytes are compared with these values.
    /// </summary>
    NonBillable = 0,
    Billable,
    Billed,
    Paid
  }

  public enum CalLineStyle
  {
		TaskClient = 2,
    /// <summary>
    /// The explicit values give TaskPrjClient 0, TaskPrj 1, TaskClient 2, Task 3 and Client 4.
    /// </summary>
    TaskPrjClient = 0,
    TaskPrj,
    Task = 3,
    Client
  }

  public enum ListStyle
  {
    DefaultStyle = 0,
		CalendarStyle
  }

  public delegate void OnDateChanged();

  public enum NoteOrigin
  {
    NoNote = 0,
    EntryNote,
    TimerNote
  }

  public enum BreakTimeStyle
  {
    Manual = 0,
    Count,
    Always
  }

  public enum ExpenseType
  {
    General = 0,
    Mileage = 1
  }

  internal enum ListDataType
  {
    AllText = -1,
    Currency = 5,
    Phase = 3,
    Description = 12,
    Category = 11,
    Custom1 = 7,
    Custom2 = 8,
    Custom3 = 9,
    ReportData = 10
  }

	public enum FieldAlign
  {
    Left = 0,
    Centre = 1,
    Right = 2
  }

	interface IRptIntf
	{
		/// <summary>
		/// A static field in an interface belongs to the interface itself and is not copied into
		/// each implementing type.
		/// </summary>
		public static int RptVersion = 12;
		public enum RptType
		{
			Invoice = 0,
			GroupBy,
			Tabular,
			MileageExpense,
			GeneralExpense
		}

		RptType GetReportType();
		string GetTitle();
		void SetTitle(string Value);

		byte[] GetRptData();
		void UpdateSettings(Infragistics.Win.UltraWinTree.UltraTree TreeSet);
		void SetFields(System.Collections.ArrayList NewFields);
	}

	interface IRptField
	{
		/// <summary>
		/// One configuration object is shared by every report field.
		/// </summary>
		public static Configs AppConf;
		int GetID();
		string GetDisplayName();
		string GetFieldXsl();
		string GetFieldName();
		string GetDbFieldName();
		bool IsShown();
		void ShowField(bool Value);
		bool IsRequired();
		bool CanTotal();
		bool ShouldTotal();
		void SetShouldTotal(bool Value);
		string GetFormatAlign();
	}


  internal interface IDateAction
  {
    event OnDateChanged DateChanged;

    DateTime GetStart();
    DateTime GetEnd();
    void SetPeriod(DateTime SetStart, DateTime SetEnd);
    void SetStart(DateTime SetStart);
    void Previous();
    void Next();
    void Today();
    string ToString();
    bool IsWithinPeriod(DateTime ADate);
  }

  internal interface FilterIntf
  {
    DateTime StartDate {get; set;}
    DateTime EndDate {get; set;}

    void Clear();
    bool IsShowAll();
    bool IsUnpaidOnly();
    /// <summary>
    /// Returns the WHERE text that the RptGen2 report queries and totals are run with.
    /// </summary>
    string GetWhere();
  }
}

using System.Data.SqlClient;

namespace TimeBiller
{
	class CommonData
	{
		public DataAccess dbData;
		public Configs AppConf;
		public InkSupport.InkCtrl mInkCtrl;
	}

#if false // twins of the enums in TimeBiller.cs, which is built
	public enum CalLineStyle
	{
		TaskPrjClient = 0, 
		TaskPrj = 1,
		TaskClient = 2,
		Task = 3,
		Client = 4
	};

	public enum IntervalStyle
	{
		Int10 = 0,
		Int15 = 1,
		Int20 = 2,
		Int30 = 3,
		Int6 = 4
	};

	public enum ViewStyle
	{
		Day = 1,
		Week = 2,
		Month = 3,
		Period = 4
	};

	public enum ListStyle
	{
		DefaultStyle = 0,
		CalendarStyle = 1
	};

	enum ListDataType
	{
		AllText = -1, 
		Phase = 3,
		Currency = 5,
		Custom1 = 7,
		Custom2 = 8,
		Custom3 = 9,
		ReportData = 10
	}

	public enum EntryStatus
	{
		NonBillable = 0,
		Billable,
		Billed,
		Paid
	}
#endif
}

/*
 * Formatting helpers for report output: they parse invariant-culture date and number strings,
 * write them out with a given pattern or "n2", and map a status code to a resource string. The
 * three formatting methods catch any parse failure and return an empty string. FmtStr only holds
 * the most recent result.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Globalization;

namespace TimeBiller {
	/// <summary>
	/// Objects to be used in reports.
	/// </summary>
	internal class ReportObjs {
		#region Variable Declarations
		string FmtStr;
		#endregion
		public ReportObjs() {
		}

		#region formatting methods
		public string FormatDate(string ADate, string Fmt) {
			DateTime AppDT;

			try {
				AppDT = DateTime.Parse(ADate, DateTimeFormatInfo.InvariantInfo);
				FmtStr = AppDT.ToString(Fmt);
				return (FmtStr);
			}
			catch (Exception) {
				return (string.Empty);
			}
		}
		/// <summary>
		/// Works exactly like FormatDate; only the pattern in Fmt decides whether a date or a time
		/// appears.
		/// </summary>
		public string FormatTime(string ADate, string Fmt) {
			DateTime AppDT;

			try {
				AppDT = DateTime.Parse(ADate, DateTimeFormatInfo.InvariantInfo);
				FmtStr = AppDT.ToString(Fmt);
				return (FmtStr);
			}
			catch (Exception) {
				return (string.Empty);
			}
		}
		public string FormatNumber(string Num) {
			double AmtNum;

			try {
				// "1234.5" becomes "1,234.50" under a culture that uses a comma for groups and a
				// period for decimals, since "n2" uses the current culture.
				AmtNum = double.Parse(Num, NumberFormatInfo.InvariantInfo);
				FmtStr = AmtNum.ToString("n2");
				return (FmtStr);
			}
			catch (Exception) {
				return (string.Empty);
			}
		}
		#endregion

		public string GetStatusName(string Status) {
			AppRes ARes = null;

			ARes = new AppRes();

			// Codes 0 to 3 map to resource strings and any other byte gives an empty string. Text
			// that is not a number between 0 and 255 throws here, since nothing catches it.
			switch (Convert.ToByte(Status)) {
				case 0:
					FmtStr = ARes.GetString("NonBillable");
					break;
				case 1:
					FmtStr = ARes.GetString("Billable");
					break;
				case 2:
					FmtStr = ARes.GetString("Billed");
					break;
				case 3:
					FmtStr = ARes.GetString("Paid");
					break;
				default:
					FmtStr = string.Empty;
					break;
			}
			return (FmtStr);
		}
	}
}

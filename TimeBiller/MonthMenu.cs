/*
 * Builds a popup menu of month and year state buttons, then checks the buttons that match a date
 * period. InitMonthMenu must run first. It adds one button per month, keyed by the invariant
 * abbreviation and captioned with the current culture's month name, then seven year buttons keyed
 * Year0 to Year6, then the manager's existing Today tool. UpdateMonthMenu finds the buttons again
 * through those same keys.
 */
using System;
using System.Globalization;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;

namespace TimeBiller
{
	/// <summary>
	/// Implements a popup menu that allows the user to select a month and year (within the current year +/- 3)
	/// </summary>
	class MonthMenu
	{
		private PopupMenuTool	AMenu;

		public MonthMenu(PopupMenuTool	MenuIn)
		{
			AMenu = MenuIn;
		}
		/// <summary>
		/// Populate a Popup Menu with a list of months
		/// </summary>
		public void	InitMonthMenu(UltraToolbarsManager BarMgr)
		{
			DateTimeFormatInfo		DTFormat = DateTimeFormatInfo.CurrentInfo;
			System.Collections.IEnumerator names, abbrs;
			StateButtonTool			MonthBtn, YearBtn;
			int						i;
			int						years, yrOffset;
			string					s;

			names = null; abbrs = null; s = null; MonthBtn = null; YearBtn = null;
			DTFormat = DateTimeFormatInfo.CurrentInfo;
			names = DTFormat.MonthNames.GetEnumerator();
			abbrs = DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames.GetEnumerator();
			i = 1;								// The 13th entry is "" - skip it
			while (names.MoveNext() && abbrs.MoveNext())
			{
				s = (string)names.Current;
				if (s.Length > 0)
				{
					// The key uses the invariant abbreviation so that UpdateMonthMenu can find the
					// button under any culture, while the caption shows the localized name.
					MonthBtn = new StateButtonTool((string)abbrs.Current);
					MonthBtn.SharedProps.Caption = s;
					MonthBtn.SharedProps.ShowInCustomizer=false;
					MonthBtn.OptionSetKey = "MonthList";
					MonthBtn.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
					BarMgr.Tools.Add(MonthBtn);
					AMenu.Tools.Add(MonthBtn);
				}
				++i;
			}
			years = DateTime.Now.Year;
			yrOffset = years - 3;
			// This adds seven buttons in all: with current year Y, Year0 is captioned Y-3 and
			// Year6 is captioned Y+3.
			for (i = 0; yrOffset <= years+3; ++yrOffset, ++i)
			{
				YearBtn = new StateButtonTool(String.Format("Year{0}",i));
				YearBtn.SharedProps.Caption = Convert.ToString(yrOffset);
				YearBtn.SharedProps.ShowInCustomizer=false;
				YearBtn.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
				YearBtn.OptionSetKey = "YearList";
				BarMgr.Tools.Add(YearBtn);
				AMenu.Tools.Add(YearBtn);
			}
			AMenu.Tools["Year0"].InstanceProps.IsFirstInGroup = true;
			// BarMgr must already hold a tool keyed "Today".
			AMenu.Tools.Add(BarMgr.Tools["Today"]);
			AMenu.Tools["Today"].InstanceProps.IsFirstInGroup = true;
		}

		public void UpdateMonthMenu(IDateAction	DatePrd)
		{
			int						YearC, Yr;
			StateButtonTool			ST;
			string					m_sMonth;
			int						month;
			string[]				sMonths = null;
			m_sMonth = null;

			month = 1;
			sMonths = DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames;
			for(int i=0; i < sMonths.Length; i++)
			{
				m_sMonth = sMonths[i];
				if (m_sMonth.Length > 0)
				{
					ST = (StateButtonTool)AMenu.Tools[m_sMonth];
					// The month counter also advances past the empty thirteenth entry, so array
					// index i always maps to month i+1.
					ST.InitializeChecked(month == DatePrd.GetStart().Month);
				}
				++month;
			}
			YearC = DatePrd.GetStart().Year;
			Yr = YearC - 3;
			int k = 0;
			StateButtonTool	stBut = null;
			// The captions are re-centred on the period's year rather than the current year, so
			// for a period in year P, Year3 shows P and is checked.
			for (; Yr <= YearC+3; ++Yr, ++k)
			{
				stBut = (StateButtonTool)AMenu.Tools[string.Format("Year{0}", k)];
				stBut.SharedProps.Caption = Convert.ToString(Yr);
				stBut.SharedProps.ShowInCustomizer=false;
				stBut.InitializeChecked(Yr == DatePrd.GetStart().Year);
			}
		}
		public void	ShowPopup(Point pt)
		{
			AMenu.ShowPopup(pt);
		}
	}
}

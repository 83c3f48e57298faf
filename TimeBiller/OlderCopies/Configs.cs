/*
 * Holds time-billing preferences that are read from the current user's registry key and exposed
 * through getters and setters. Load unpacks the single integer value AppFlags into five booleans,
 * one bit per flag, and reads MinTime with a default of 15. If the key is missing, Load returns
 * early and every field keeps its constructor default.
 */
using Microsoft.Win32;

namespace TimeBiller
{
	class Configs
	{
		#region Configuration_Flags
		/// <summary>
		/// Each constant selects one bit of AppFlags; for example, a stored value of 3 turns on
		/// both MinTime and ExactMin.
		/// </summary>
		const int MinTime      = 1 << 0;
		const int ExactMin     = 1 << 1;
		const int WeekStartMon = 1 << 2;
		const int WeekNumber   = 1 << 3;
		const int DefBillable  = 1 << 4;
		#endregion // Configuration_Flags

		bool   bMinTime;
		bool   bExactMin;
		bool   bStartMon;
		bool   bWeekNum;
		bool   bDefBillable;
		
		short  wMinTime;

		public static string[] BreakSub = { " ", "  ", "~`", "|" };

		public Configs()
		{
			bWeekNum    = false;
			bDefBillable= false;
			// This is in minutes: CalcDuration in DataRec divides it by 60 to get hours.
			wMinTime = 15;
		}

		public bool IsMinTimeSet()
		{
			return bMinTime;
		}

		public void SetMinTimeFlag( bool bSet )
		{
			bMinTime = bSet;
		}

		public short GetMinTime()
		{
			return wMinTime;
		}

		public void SetMinTime( short wSet )
		{
			wMinTime = wSet;
		}

		public bool IsExactMin()
		{
			return bExactMin;
		}

		public void SetExactMin( bool bSet )
		{
			bExactMin = bSet;
		}

		public void Load()
		{
			int iFlags;
			RegistryKey timeKey = null;

			timeKey = Registry.CurrentUser.OpenSubKey( @"Software\TimeBiller" );

			if( timeKey == null )
				return;

			// When AppFlags is absent, GetValue yields null and Convert.ToInt32 turns that into 0,
			// so all five flags come out false.
			iFlags     = System.Convert.ToInt32( timeKey.GetValue( "AppFlags" ) );
			bMinTime   = ( iFlags & MinTime )== MinTime ?true:false;
			bExactMin  = ( iFlags & ExactMin )== ExactMin ?true:false;
			bStartMon  = ( iFlags & WeekStartMon )== WeekStartMon ?true:false;
			bWeekNum   = ( iFlags & WeekNumber )== WeekNumber ?true:false;
			bDefBillable = ( iFlags & DefBillable )== DefBillable ?true:false;

			wMinTime   = System.Convert.ToInt16( timeKey.GetValue( "MinTime", 15 ) );

			timeKey.Close();
		}
	}
}

/*
 * Holds the user's preferences in memory and moves them to and from the current user's
 * Software\TimeBiller registry key. Load reads each value and falls back to the field's own
 * default or a resource string when the value is absent. Save writes the same value names back, so
 * the two methods must keep matching names and types. Eight boolean options share one AppFlags bit
 * mask, enums are stored as integers, and the custom period dates are stored as en-US date
 * strings. The remaining members are plain accessors over the fields that Load and Save transfer.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using System.Security;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Globalization;

using Microsoft.VisualBasic;

using Infragistics.Win.UltraWinGrid;

namespace TimeBiller
{
    class Configs
    {
        /// <summary>
        /// Bit values in the AppFlags registry value; each boolean option owns one bit, and Load
        /// and Save must test and set the same bit for it. For example, minimum time plus Monday
        /// week start gives 1 | 4 = 5. No constant here uses bit 64.
        /// </summary>
        private static int MinTime = 1;
        private static int ExactMin = 2;
        private static int WeekStartMon = 4;
        private static int WeekNumber = 8;
        private static int DefBillable = 16;
        private static int UseTrayIcon = 32;
        private static int MinToTray = 128;
        private static int AskTimerDone = 256;

        public static String[] BreakSub = { " ", "  ", "~`", "|" };

        bool mUseSysTray = false;
        bool mMinimizeToTray = false;

        bool bMinTime = false;
        bool bExactMin = false;
        bool bStartMon = false;
        bool bWeekNum = false;
        bool bDefBillable = false;
        bool mConfirmTimerDone = false;

        ListStyle eListStyle;
        ViewStyle eViewStyle = ViewStyle.Week;
        ViewStyle eExpenseView = ViewStyle.Month;
        CalLineStyle eCalLineStyle;
        IntervalStyle eIntervalStyle = IntervalStyle.Int30;

        /// <summary>
        /// Stays 15 unless Load finds a MinTime value; the on/off state is kept apart in bMinTime
        /// and saved as an AppFlags bit.
        /// </summary>
        short wMinTime = 15;
        short iXmlEncoding = 0;
        short iLineBreakSub = 0;
        BreakTimeStyle mBreakOption = BreakTimeStyle.Manual;

        /// <summary>
        /// -1 is the default both here and in Load when no CustomPeriod value is stored.
        /// </summary>
        int iCustPeriod = -1;

        string DefCurr = String.Empty;
        public String CurLayoutName = null;
        public String ExpenseLayoutName = null;
        public string Custom1Desc = null;
        public string Custom2Desc = null;
        public string Custom3Desc = null;
        public string ExpenseCustom1 = null;
        public string ExpenseCustom2 = null;
        /// <summary>
        /// MinValue marks an unset bound; Save writes it as text even then, and Load parses that
        /// text back to MinValue.
        /// </summary>
        public DateTime CustStart = DateTime.MinValue;
        public DateTime CustEnd = DateTime.MinValue;
        /// <summary>
        /// Load passes the current field values as defaults, so a missing registry entry leaves the
        /// field unchanged, which is 0 on a new instance.
        /// </summary>
        public Rectangle WinBound;
        public FormWindowState WinState;
        public string CsvDefName;

        public Configs()
        {
        }

        public BreakTimeStyle BreakTimeOption
        {
            get { return mBreakOption; }
            set { mBreakOption = value; }
        }

        public bool UseSysTray
        {
            get { return mUseSysTray; }
            set { mUseSysTray = value; }
        }

        public bool MinimizeToTray
        {
            get { return mMinimizeToTray; }
            set { mMinimizeToTray = value; }
        }

        public bool ConfirmTimerDone
        {
            get { return mConfirmTimerDone; }
            set { mConfirmTimerDone = value; }
        }

        public ViewStyle GetExpenseViewStyle()
        {
            return (eExpenseView);
        }

        public void SetExpenseViewStyle(ViewStyle Value)
        {
            eExpenseView = Value;
        }

        public CalLineStyle GetCalLineStyle()
        {
            return (eCalLineStyle);
        }

        public void SetCalLineStyle(CalLineStyle Value)
        {
            eCalLineStyle = Value;
        }

        public ListStyle GetListStyle()
        {
            return (eListStyle);
        }

        public void SetListStyle(ListStyle Value)
        {
            eListStyle = Value;
        }

        public ViewStyle GetViewStyle()
        {
            return (eViewStyle);
        }

        public void SetViewStyle(ViewStyle Value)
        {
            eViewStyle = Value;
        }

        public IntervalStyle GetIntervalStyle()
        {
            return (eIntervalStyle);
        }

        public void SetIntervalStyle(IntervalStyle Value)
        {
            eIntervalStyle = Value;
        }

        public bool IsMinTimeSet()
        {
            return (bMinTime);
        }

        public void SetMinTimeFlag(bool bSet)
        {
            bMinTime = bSet;
        }

        public short GetMinTime()
        {
            return ((short)(wMinTime));
        }

        public void SetMinTime(short wSet)
        {
            wMinTime = wSet;
        }

        public bool IsExactMin()
        {
            return (bExactMin);
        }

        public void SetExactMin(bool bSet)
        {
            bExactMin = bSet;
        }

        public bool IsStartMonday()
        {
            return (bStartMon);
        }

        public void SetStartMonday(bool bSet)
        {
            bStartMon = bSet;
        }

        public bool IsShowWeekNum()
        {
            return (bWeekNum);
        }

        public void ShowWeekNum(bool bSet)
        {
            bWeekNum = bSet;
        }

        public int GetCustomPeriodIndex()
        {
            return (iCustPeriod);
        }
        public void SetCustomPeriodIndex(int iSet)
        {
            iCustPeriod = iSet;
        }

        public short GetXmlEncoding()
        {
            return (iXmlEncoding);
        }
        public void SetXmlEncoding(short Value)
        {
            iXmlEncoding = Value;
        }

        public short GetLineBreakSub()
        {
            return (iLineBreakSub);
        }
        /// <summary>
        /// The int is cast to short without a range check, so values outside the short range wrap.
        /// </summary>
        public void SetLineBreakSub(int Value)
        {
            iLineBreakSub = (short)Value;
        }

        public String GetDefaultCurrency()
        {
            return (this.DefCurr);
        }
        public void SetDefaultCurrency(String Value)
        {
            this.DefCurr = Value;
        }

        public bool IsBillableDefault()
        {
            return (bDefBillable);
        }

        public void SetBillableDefault(bool Value)
        {
            bDefBillable = Value;
        }


        /// <summary>
        /// Every preference is read from the registry key, one value at a time, each with a
        /// fallback when the value is absent.
        /// </summary>
        public void Load()
        {
            RegistryKey SoftMgr = null;
            int iFlags;
            AppRes res = null;

            SoftMgr = null;

            res = new AppRes();
            // CreateSubKey opens the key or creates it, so on a first run the key is empty and
            // every read below falls back to its default.
            SoftMgr = Registry.CurrentUser.CreateSubKey("Software\\TimeBiller");

            // A missing AppFlags value comes back null, and Convert.ToInt32 turns null into 0,
            // leaving every flag false. Each flag is true only when its bit is set; a stored 5
            // sets bMinTime and bStartMon.
            iFlags = Convert.ToInt32(SoftMgr.GetValue("AppFlags"));
            bMinTime = (iFlags & MinTime) == MinTime;
            bExactMin = (iFlags & ExactMin) == ExactMin;
            bStartMon = (iFlags & WeekStartMon) == WeekStartMon;
            bWeekNum = (iFlags & WeekNumber) == WeekNumber;
            bDefBillable = (iFlags & DefBillable) == DefBillable;
            mUseSysTray = (iFlags & UseTrayIcon) == UseTrayIcon;
            mMinimizeToTray = (iFlags & MinToTray) == MinToTray;
            mConfirmTimerDone = (iFlags & AskTimerDone) == AskTimerDone;
            
            // The defaults are boxed enum values; Convert.ToInt32 accepts them as well as the int
            // Save stores, and the result is cast back to the enum.
            eViewStyle = (ViewStyle)Convert.ToInt32(SoftMgr.GetValue("ViewStyle", ViewStyle.Week));
            eListStyle = (ListStyle)Convert.ToInt32(SoftMgr.GetValue("ListStyle", ListStyle.DefaultStyle));
            eCalLineStyle = (CalLineStyle)Convert.ToInt32(SoftMgr.GetValue("CalLineStyle", CalLineStyle.TaskPrjClient));
            eIntervalStyle = (IntervalStyle)Convert.ToInt32(SoftMgr.GetValue("IntervalStyle", IntervalStyle.Int30));
            eExpenseView = (ViewStyle)Convert.ToInt32(SoftMgr.GetValue("ExpenseViewStyle", ViewStyle.Month));
            wMinTime = Convert.ToInt16(SoftMgr.GetValue("MinTime", 15));
            // XmlEncode and LineBreakSub have no default, so an absent value yields 0.
            iXmlEncoding = Convert.ToInt16(SoftMgr.GetValue("XmlEncode"));
            iLineBreakSub = Convert.ToInt16(SoftMgr.GetValue("LineBreakSub"));
            iCustPeriod = Convert.ToInt32(SoftMgr.GetValue("CustomPeriod", -1));

            // A missing description takes the resource string; both expense descriptions reuse the
            // Custom1 and Custom2 resource names.
            Custom1Desc = Convert.ToString(SoftMgr.GetValue("Custom1", res.GetString("Custom1")));
            Custom2Desc = Convert.ToString(SoftMgr.GetValue("Custom2", res.GetString("Custom2")));
            Custom3Desc = Convert.ToString(SoftMgr.GetValue("Custom3", res.GetString("Custom3")));
            ExpenseCustom1 = Convert.ToString(SoftMgr.GetValue("ExpenseCustom1", res.GetString("Custom1")));
            ExpenseCustom2 = Convert.ToString(SoftMgr.GetValue("ExpenseCustom2", res.GetString("Custom2")));
            // Save writes this as a short, matching the Convert.ToInt16 here.
            mBreakOption = (BreakTimeStyle)Convert.ToInt16(SoftMgr.GetValue("BreakOption", 0));
            // Convert.ToString of a missing value gives an empty string, not null.
            DefCurr = Convert.ToString(SoftMgr.GetValue("DefCurr"));

            string CustTime = null;
            IFormatProvider format;

            CustTime = Convert.ToString(SoftMgr.GetValue("CustomStart"));
            // Parsing with a fixed en-US culture matches the format Save writes, so the stored
            // text round-trips whatever the user's regional settings are. An empty or absent value
            // leaves the date at MinValue.
            format = new CultureInfo("en-US", false);
            if (CustTime.Length > 0)
                CustStart = DateTime.Parse(CustTime, format);
            CustTime = Convert.ToString(SoftMgr.GetValue("CustomEnd"));
            if (CustTime.Length > 0)
                CustEnd = DateTime.Parse(CustTime, format);

            object oVal = null;
            // Layout names stay null unless a value exists; Save deletes the value when the name
            // is null, so null round-trips as absence.
            oVal = SoftMgr.GetValue("Layout");
            if (oVal != null)
            {
                this.CurLayoutName = Convert.ToString(oVal);
            }

            oVal = SoftMgr.GetValue("ExpenseLayout");
            if (oVal != null)
            {
                this.ExpenseLayoutName = Convert.ToString(oVal);
            }

            // CsvDefName always ends up a string here, from the registry or the DefaultDef
            // resource.
            this.CsvDefName = Convert.ToString(SoftMgr.GetValue("CsvDef", res.GetString("DefaultDef")));

            WinBound.X = Convert.ToInt32(SoftMgr.GetValue("WinX", WinBound.X));
            WinBound.Y = Convert.ToInt32(SoftMgr.GetValue("WinY", WinBound.Y));
            WinBound.Width = Convert.ToInt32(SoftMgr.GetValue("WinWidth", WinBound.Width));
            WinBound.Height = Convert.ToInt32(SoftMgr.GetValue("WinHeight", WinBound.Height));
            // Save stores the state as an int, which is unboxed here straight to the enum.
            WinState = (FormWindowState)SoftMgr.GetValue("WinState", FormWindowState.Normal);

            SoftMgr.Close();
        }

        /// <summary>
        /// Call after Load: fields such as CsvDefName and the custom descriptions start null, and
        /// RegistryKey.SetValue does not accept a null value.
        /// </summary>
        public void Save()
        {
            RegistryKey SoftMgr = null;
            int iFlags;
            System.Diagnostics.FileVersionInfo Ver = null;
            object[] pngVerInfo;

            pngVerInfo = null;
            IFormatProvider format;

            SoftMgr = Registry.CurrentUser.CreateSubKey("Software\\TimeBiller");

            // Records the running executable's version as major.minor with a two-digit minor part,
            // e.g. file version 3.7 is written as "3.07"; Load does not read it back.
            Ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            pngVerInfo = new object[] { Ver.FileMajorPart, Ver.FileMinorPart };
            SoftMgr.SetValue("AppVer", String.Format("{0}.{1:00}", pngVerInfo));

            // The mask is rebuilt from zero so cleared options drop their bits; each option uses
            // the same constant that Load tests.
            iFlags = 0;
            if (bMinTime)
                iFlags |= MinTime;
            if (bExactMin)
                iFlags |= ExactMin;
            if (bStartMon)
                iFlags |= WeekStartMon;
            if (bWeekNum)
                iFlags |= WeekNumber;
            if (bDefBillable)
                iFlags |= DefBillable;
            if (mUseSysTray)
                iFlags |= UseTrayIcon;
            if (mMinimizeToTray)
                iFlags |= MinToTray;
            if (mConfirmTimerDone)
                iFlags |= AskTimerDone;

            SoftMgr.SetValue("AppFlags", iFlags);
            // Enums are written as int so Load's Convert.ToInt32 reads them back.
            SoftMgr.SetValue("ViewStyle", (int)eViewStyle);
            SoftMgr.SetValue("ListStyle", (int)eListStyle);
            SoftMgr.SetValue("CalLineStyle", (int)eCalLineStyle);
            SoftMgr.SetValue("IntervalStyle", (int)eIntervalStyle);
            SoftMgr.SetValue("ExpenseViewStyle", (int)eExpenseView);
            SoftMgr.SetValue("MinTime", wMinTime);
            SoftMgr.SetValue("XmlEncode", iXmlEncoding);
            SoftMgr.SetValue("LineBreakSub", iLineBreakSub);
            SoftMgr.SetValue("CustomPeriod", iCustPeriod);
            SoftMgr.SetValue("Custom1", Custom1Desc);
            SoftMgr.SetValue("Custom2", Custom2Desc);
            SoftMgr.SetValue("Custom3", Custom3Desc);
            SoftMgr.SetValue("ExpenseCustom1", ExpenseCustom1);
            SoftMgr.SetValue("ExpenseCustom2", ExpenseCustom2);
            SoftMgr.SetValue("BreakOption", (short)mBreakOption);
            format = new CultureInfo("en-US", false);
            // Formatted with the same en-US culture Load parses with.
            SoftMgr.SetValue("CustomStart", CustStart.ToString(format));
            SoftMgr.SetValue("CustomEnd", CustEnd.ToString(format));
            SoftMgr.SetValue("DefCurr", DefCurr);

            // DeleteValue with false does not throw when the value is already absent.
            if (CurLayoutName != null)
                SoftMgr.SetValue("Layout", CurLayoutName);
            else
                SoftMgr.DeleteValue("Layout", false);
            if (ExpenseLayoutName != null)
                SoftMgr.SetValue("ExpenseLayout", ExpenseLayoutName);
            else
                SoftMgr.DeleteValue("ExpenseLayout", false);

            SoftMgr.SetValue("CsvDef", CsvDefName);

            SoftMgr.SetValue("WinX", WinBound.X);
            SoftMgr.SetValue("WinY", WinBound.Y);
            SoftMgr.SetValue("WinWidth", WinBound.Width);
            SoftMgr.SetValue("WinHeight", WinBound.Height);
            SoftMgr.SetValue("WinState", (int)WinState);

            SoftMgr.Close();
        }
    }
}

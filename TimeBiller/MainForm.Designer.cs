using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Xml.XPath;
using System.Runtime.Serialization.Formatters.Soap;
using System.Globalization;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;

namespace TimeBiller
{
	internal partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar10 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Timer Toolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool128 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddTimer");
			Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pause", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool129 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditTimer");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool130 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Done");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool131 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
			Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pause", "");
			Infragistics.Win.Appearance Appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Done");
			Infragistics.Win.Appearance Appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
			Infragistics.Win.Appearance Appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddTimer");
			Infragistics.Win.Appearance Appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditTimer");
			Infragistics.Win.Appearance Appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel UltraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ModePanel = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance Appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.OptionSet DateStyles = new Infragistics.Win.UltraWinToolbars.OptionSet("DateStyles");
			Infragistics.Win.UltraWinToolbars.OptionSet FormatAlign = new Infragistics.Win.UltraWinToolbars.OptionSet("FormatAlign");
			Infragistics.Win.UltraWinToolbars.OptionSet ListStyle = new Infragistics.Win.UltraWinToolbars.OptionSet("ListStyle");
			Infragistics.Win.UltraWinToolbars.OptionSet MonthList = new Infragistics.Win.UltraWinToolbars.OptionSet("MonthList");
			Infragistics.Win.UltraWinToolbars.OptionSet YearList = new Infragistics.Win.UltraWinToolbars.OptionSet("YearList");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar5 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool File = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool View = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Tools = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Help = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main Toolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool NewEntry = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool EditEntry = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditEntry");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Day = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Day", "DateStyles");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Week = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Week", "DateStyles");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Month = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Month", "DateStyles");
			Infragistics.Win.UltraWinToolbars.StateButtonTool CustPrd = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CustPrd", "DateStyles");
			Infragistics.Win.UltraWinToolbars.StateButtonTool ListStyle1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ListStyle", "ListStyle");
			Infragistics.Win.UltraWinToolbars.StateButtonTool CalStyle = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CalStyle", "ListStyle");
			Infragistics.Win.UltraWinToolbars.ButtonTool ViewExpenses = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewExpenses");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Timers = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Timers", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool QuickSum = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QuickSum", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool InkNote = new Infragistics.Win.UltraWinToolbars.StateButtonTool("InkNote", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool AllowFilter = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AllowFilter", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool Report = new Infragistics.Win.UltraWinToolbars.ButtonTool("Report");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClientSum = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClientSum");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Date Navigation");
			Infragistics.Win.UltraWinToolbars.ButtonTool Today = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
			Infragistics.Win.UltraWinToolbars.ButtonTool Prev = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prev");
			Infragistics.Win.UltraWinToolbars.ButtonTool Next = new Infragistics.Win.UltraWinToolbars.ButtonTool("Next");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Formatting");
			Infragistics.Win.UltraWinToolbars.ButtonTool Format = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bold = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Italic = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Underline = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Strikethrough = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool LeftA = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LeftA", "FormatAlign");
			Infragistics.Win.UltraWinToolbars.StateButtonTool CentreA = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CentreA", "FormatAlign");
			Infragistics.Win.UltraWinToolbars.StateButtonTool RightA = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RightA", "FormatAlign");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool FileM = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
			Infragistics.Win.UltraWinToolbars.ButtonTool NewEntry1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool EditEntry1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool LoadLayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool SaveLayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool SaveAsLayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResetLayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool Import = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Export = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
			Infragistics.Win.UltraWinToolbars.ButtonTool Exit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
			Infragistics.Win.UltraWinToolbars.ButtonTool NewEntry2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewEntry");
			Infragistics.Win.Appearance Appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Exit1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ViewM = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Day1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Day", "DateStyles");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Week1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Week", "DateStyles");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Month1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Month", "DateStyles");
			Infragistics.Win.UltraWinToolbars.StateButtonTool CustPrd1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CustPrd", "DateStyles");
			Infragistics.Win.UltraWinToolbars.ButtonTool ChangeCustPrd = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChangeCustPrd");
			Infragistics.Win.UltraWinToolbars.ButtonTool Today1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
			Infragistics.Win.UltraWinToolbars.ButtonTool Prev1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prev");
			Infragistics.Win.UltraWinToolbars.ButtonTool Next1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Next");
			Infragistics.Win.UltraWinToolbars.StateButtonTool ListStyle2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ListStyle", "ListStyle");
			Infragistics.Win.UltraWinToolbars.StateButtonTool CalStyle1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CalStyle", "ListStyle");
			Infragistics.Win.UltraWinToolbars.ButtonTool ViewExpenses1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewExpenses");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Timers1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Timers", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool QuickSum1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QuickSum", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool InkNote1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("InkNote", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool GridFilter = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Filter");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Filters = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Groups");
			Infragistics.Win.UltraWinToolbars.ButtonTool ChooseCol = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChooseCol");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Day2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Day", "DateStyles");
			Infragistics.Win.Appearance Appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Week2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Week", "DateStyles");
			Infragistics.Win.Appearance Appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Month2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Month", "DateStyles");
			Infragistics.Win.Appearance Appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool CustPrd2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CustPrd", "DateStyles");
			Infragistics.Win.Appearance Appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ToolsM = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
			Infragistics.Win.UltraWinToolbars.ButtonTool MarkEntries = new Infragistics.Win.UltraWinToolbars.ButtonTool("MarkEntries");
			Infragistics.Win.UltraWinToolbars.ButtonTool Report1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Report");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClientSum1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClientSum");
			Infragistics.Win.UltraWinToolbars.ButtonTool SetClient = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetClient");
			Infragistics.Win.UltraWinToolbars.ButtonTool SetRates = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetRates");
			Infragistics.Win.UltraWinToolbars.ButtonTool EditDropLists = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditDropLists");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Archive = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Archive");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Backup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Backup");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Manage = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Manage");
			Infragistics.Win.UltraWinToolbars.ButtonTool Options = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
			Infragistics.Win.UltraWinToolbars.ButtonTool SetClient1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetClient");
			Infragistics.Win.UltraWinToolbars.ButtonTool SetRates1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetRates");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool HelpM = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.ButtonTool HelpContent1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContent");
			Infragistics.Win.UltraWinToolbars.ButtonTool Website1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Website");
			Infragistics.Win.UltraWinToolbars.ButtonTool SupInfo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SupInfo");
			Infragistics.Win.UltraWinToolbars.ButtonTool asTrouble = new Infragistics.Win.UltraWinToolbars.ButtonTool("asTrouble");
			Infragistics.Win.UltraWinToolbars.ButtonTool About = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
			Infragistics.Win.UltraWinToolbars.ButtonTool About2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
			Infragistics.Win.UltraWinToolbars.ButtonTool Today2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
			Infragistics.Win.Appearance Appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Prev2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prev");
			Infragistics.Win.Appearance Appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Next2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Next");
			Infragistics.Win.Appearance Appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Import1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool SumViewPopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SumViewPopup");
			Infragistics.Win.UltraWinToolbars.ButtonTool SumViewRefresh1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SumViewRefresh");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpSumCsv1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpSumCsv");
			Infragistics.Win.UltraWinToolbars.ButtonTool SumViewRefresh = new Infragistics.Win.UltraWinToolbars.ButtonTool("SumViewRefresh");
			Infragistics.Win.UltraWinToolbars.ButtonTool expandAllGrid = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool collapseAllGrid = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Groups = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Groups");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpandAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool CollapseAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool GridPopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GridPopup");
			Infragistics.Win.UltraWinToolbars.ButtonTool EditEntry2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool CreateCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateCopy");
			Infragistics.Win.UltraWinToolbars.ButtonTool TimerFromEntry1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TimerFromEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool CopyEntry1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpNotes1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpNotes");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Mark1Billed1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Billed", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Mark1Paid1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Paid", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool Delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearNote = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearNote");
			Infragistics.Win.UltraWinToolbars.ButtonTool EditEntry3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditEntry");
			Infragistics.Win.Appearance Appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool CopyEntry = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpNotes = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpNotes");
			Infragistics.Win.UltraWinToolbars.ButtonTool Delete1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance Appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool LeftA1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LeftA", "FormatAlign");
			Infragistics.Win.Appearance Appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool CentreA1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CentreA", "FormatAlign");
			Infragistics.Win.Appearance Appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool RightA1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RightA", "FormatAlign");
			Infragistics.Win.Appearance Appearance52 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool NotePopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NotePopup");
			Infragistics.Win.UltraWinToolbars.ButtonTool Undo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.UltraWinToolbars.ButtonTool Redo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.UltraWinToolbars.ButtonTool Cut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool Copy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool Paste = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool Format1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bold2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Italic2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Underline2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Strikethrough2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Alignment = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Alignment");
			Infragistics.Win.UltraWinToolbars.ButtonTool Undo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.Appearance Appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Redo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.Appearance Appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Cut1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.Appearance Appearance55 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Copy1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.Appearance Appearance56 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Paste1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.Appearance Appearance57 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool Format2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
			Infragistics.Win.Appearance Appearance58 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool alignmentM = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Alignment");
			Infragistics.Win.UltraWinToolbars.StateButtonTool leftA = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LeftA", "FormatAlign");
			Infragistics.Win.UltraWinToolbars.StateButtonTool centreA = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CentreA", "FormatAlign");
			Infragistics.Win.UltraWinToolbars.StateButtonTool rightA = new Infragistics.Win.UltraWinToolbars.StateButtonTool("RightA", "FormatAlign");
			Infragistics.Win.UltraWinToolbars.ButtonTool EditDropLists1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditDropLists");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ExportM = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpExcel = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpExcel");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpXML = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpXML");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpCsv = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpCsv");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpExcel1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpExcel");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpXML1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpXML");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpCsv1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpCsv");
			Infragistics.Win.UltraWinToolbars.ButtonTool MarkEntries1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MarkEntries");
			Infragistics.Win.UltraWinToolbars.ButtonTool Options1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool iFilter = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Filter");
			Infragistics.Win.UltraWinToolbars.StateButtonTool AllowFilter1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AllowFilter", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearFilters = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearFilters");
			Infragistics.Win.UltraWinToolbars.ButtonTool UnpaidSt1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnpaidSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool BilledSt1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BilledSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool PaidSt1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PaidSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool NonBillSt1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NonBillSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearFilters2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearFilters");
			Infragistics.Win.UltraWinToolbars.ButtonTool UnpaidSt2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnpaidSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool BilledSt2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BilledSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool PaidSt2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PaidSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool NonBillSt2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NonBillSt");
			Infragistics.Win.UltraWinToolbars.ButtonTool LoadLayout1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool SaveLayout1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool SaveAsLayout1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool ChangeCustPrd1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChangeCustPrd");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExpSumCsv = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpSumCsv");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ArchiveM = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Archive");
			Infragistics.Win.UltraWinToolbars.ButtonTool ArcEntries = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArcEntries");
			Infragistics.Win.UltraWinToolbars.ButtonTool ArcClients = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArcClients");
			Infragistics.Win.UltraWinToolbars.ButtonTool LoadArc = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadArc");
			Infragistics.Win.UltraWinToolbars.ButtonTool ArcClients1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArcClients");
			Infragistics.Win.UltraWinToolbars.ButtonTool ArcEntries1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ArcEntries");
			Infragistics.Win.UltraWinToolbars.ButtonTool LoadArc1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadArc");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bold1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
			Infragistics.Win.Appearance Appearance59 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Italic1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
			Infragistics.Win.Appearance Appearance60 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Underline1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
			Infragistics.Win.Appearance Appearance61 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Strikethrough1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
			Infragistics.Win.Appearance Appearance62 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Mark1Billed = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Billed", "");
			Infragistics.Win.Appearance Appearance63 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Mark1Paid = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Paid", "");
			Infragistics.Win.Appearance Appearance64 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool ListStyle3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ListStyle", "ListStyle");
			Infragistics.Win.Appearance Appearance65 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool CalStyle3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("CalStyle", "ListStyle");
			Infragistics.Win.Appearance Appearance66 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Backup1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Backup");
			Infragistics.Win.UltraWinToolbars.ButtonTool CreateBackup = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateBackup");
			Infragistics.Win.UltraWinToolbars.ButtonTool RestoreBackup = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreBackup");
			Infragistics.Win.UltraWinToolbars.ButtonTool CreateBackup1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateBackup");
			Infragistics.Win.UltraWinToolbars.ButtonTool RestoreBackup1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreBackup");
			Infragistics.Win.UltraWinToolbars.StateButtonTool QuickSum2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QuickSum", "");
			Infragistics.Win.Appearance Appearance67 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool InkNote2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("InkNote", "");
			Infragistics.Win.Appearance Appearance68 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Report2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Report");
			Infragistics.Win.Appearance Appearance69 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool AllowFilter2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AllowFilter", "");
			Infragistics.Win.Appearance Appearance70 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool CreateCopy1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateCopy");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Timers2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Timers", "");
			Infragistics.Win.Appearance Appearance71 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ClientSum2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClientSum");
			Infragistics.Win.Appearance Appearance72 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool HelpContent = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContent");
			Infragistics.Win.Appearance Appearance73 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool SupInfo = new Infragistics.Win.UltraWinToolbars.ButtonTool("SupInfo");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool monthPopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MonthPopup");
			Infragistics.Win.UltraWinToolbars.ButtonTool Website = new Infragistics.Win.UltraWinToolbars.ButtonTool("Website");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearNote1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearNote");
			Infragistics.Win.Appearance Appearance74 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ResetLayout1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetLayout");
			Infragistics.Win.UltraWinToolbars.ButtonTool ChooseCol1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChooseCol");
			Infragistics.Win.UltraWinToolbars.ButtonTool asTrouble1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("asTrouble");
			Infragistics.Win.UltraWinToolbars.ButtonTool TimerFromEntry = new Infragistics.Win.UltraWinToolbars.ButtonTool("TimerFromEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool NewMilageExp = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewMileageExp");
			Infragistics.Win.Appearance Appearance75 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ViewExpenses2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewExpenses");
			Infragistics.Win.Appearance Appearance76 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool TrayMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TrayMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayOpen = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayOpen");
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewEntry = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewEntry");
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewMileage = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewMileage");
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewGen = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewGen");
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewTimer = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewTimer");
			Infragistics.Win.UltraWinToolbars.ButtonTool Exit3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewEntry1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewEntry");
			Infragistics.Win.Appearance Appearance77 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewMileage1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewMileage");
			Infragistics.Win.Appearance Appearance78 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewGen1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewGen");
			Infragistics.Win.Appearance Appearance79 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayNewTimer1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayNewTimer");
			Infragistics.Win.Appearance Appearance80 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool TrayOpen1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrayOpen");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool Manage1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Manage");
			Infragistics.Win.UltraWinToolbars.ButtonTool DelEntries = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelEntries");
			Infragistics.Win.UltraWinToolbars.ButtonTool DelExpenses = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelExpenses");
			Infragistics.Win.UltraWinToolbars.ButtonTool DelEntries1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelEntries");
			Infragistics.Win.UltraWinToolbars.ButtonTool DelExpenses1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelExpenses");
			Infragistics.Win.Appearance Appearance81 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance82 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance83 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance84 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance85 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance86 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance87 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDock.DockAreaPane GridPane = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("5d2ebc18-5f76-4f57-8e60-05d9c04f59b3"));
			Infragistics.Win.UltraWinDock.DockableControlPane SumPane = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6b45cfbd-68d2-421a-b117-1041327eff80"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("5d2ebc18-5f76-4f57-8e60-05d9c04f59b3"), 1);
			Infragistics.Win.UltraWinDock.DockableControlPane NotePane = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("b4b9be07-635f-4305-a3bb-f1e52e5889cd"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("5d2ebc18-5f76-4f57-8e60-05d9c04f59b3"), 1);
			Infragistics.Win.UltraWinDock.DockAreaPane TimerAreaPane = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("7069b498-2a8b-468d-a475-ba254f9d1df5"));
			Infragistics.Win.UltraWinDock.DockableControlPane TimersPane = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ffa0ee99-63f6-4b63-a6cb-506dc7b515d6"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("7069b498-2a8b-468d-a475-ba254f9d1df5"), 1);
			this.SumView = new System.Windows.Forms.ListView();
			this.DescCol = new System.Windows.Forms.ColumnHeader();
			this.ValCol = new System.Windows.Forms.ColumnHeader();
			this.PctCol = new System.Windows.Forms.ColumnHeader();
			this.NoteBox = new System.Windows.Forms.RichTextBox();
			this.TimerPanel = new System.Windows.Forms.Panel();
			this.TimerList = new System.Windows.Forms.ListView();
			this.TimerCol1 = new System.Windows.Forms.ColumnHeader();
			this.TimerCol7 = new System.Windows.Forms.ColumnHeader();
			this.TimerCol2 = new System.Windows.Forms.ColumnHeader();
			this.TimerCol3 = new System.Windows.Forms.ColumnHeader();
			this.TimerCol4 = new System.Windows.Forms.ColumnHeader();
			this.TimerCol5 = new System.Windows.Forms.ColumnHeader();
			this.TimerCol6 = new System.Windows.Forms.ColumnHeader();
			this.TimerIm = new System.Windows.Forms.ImageList(this.components);
			this._TimerPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TimerBarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._TimerPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TimerPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TimerPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.MainStat = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.BarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.MainForm_Fill_Panel = new System.Windows.Forms.Panel();
			this.DropCal = new System.Windows.Forms.MonthCalendar();
			this.MainGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.DatePanel = new Infragistics.Win.Misc.UltraLabel();
			this._MainForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.DockMgr = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._MainFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._MainFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._MainFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._MainFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._MainFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.StateIm = new System.Windows.Forms.ImageList(this.components);
			this.MiscIm = new System.Windows.Forms.ImageList(this.components);
			this.MTimer = new System.Windows.Forms.Timer(this.components);
			this.TimerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TimerBarMgr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BarMgr)).BeginInit();
			this.MainForm_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DockMgr)).BeginInit();
			this.windowDockingArea1.SuspendLayout();
			this.dockableWindow3.SuspendLayout();
			this.dockableWindow2.SuspendLayout();
			this.dockableWindow1.SuspendLayout();
			this.windowDockingArea2.SuspendLayout();
			this.SuspendLayout();
			// 
			// SumView
			// 
			this.SumView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.DescCol, this.ValCol, this.PctCol});
			this.SumView.FullRowSelect = true;
			this.SumView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.SumView.Location = new System.Drawing.Point(0, 19);
			this.SumView.MultiSelect = false;
			this.SumView.Name = "SumView";
			this.SumView.Size = new System.Drawing.Size(200, 225);
			this.SumView.TabIndex = 18;
			this.SumView.UseCompatibleStateImageBehavior = false;
			this.SumView.View = System.Windows.Forms.View.Details;
			this.SumView.Resize += new System.EventHandler(this.SumView_Resize);
			// 
			// DescCol
			// 
			this.DescCol.Width = 120;
			// 
			// ValCol
			// 
			this.ValCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ValCol.Width = 80;
			// 
			// PctCol
			// 
			this.PctCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.PctCol.Width = 55;
			// 
			// NoteBox
			// 
			this.BarMgr.SetContextMenuUltra(this.NoteBox, "NotePopup");
			this.NoteBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NoteBox.Location = new System.Drawing.Point(0, 18);
			this.NoteBox.Name = "NoteBox";
			this.NoteBox.Size = new System.Drawing.Size(214, 446);
			this.NoteBox.TabIndex = 2;
			this.NoteBox.Text = "";
			this.NoteBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NoteBox_MouseUp);
			this.NoteBox.SelectionChanged += new System.EventHandler(this.NoteBox_SelectionChanged);
			this.NoteBox.Enter += new System.EventHandler(this.NoteBox_Enter);
			this.NoteBox.Leave += new System.EventHandler(this.NoteBox_Leave);
			// 
			// TimerPanel
			// 
			this.TimerPanel.Controls.Add(this.TimerList);
			this.TimerPanel.Controls.Add(this._TimerPanel_Toolbars_Dock_Area_Left);
			this.TimerPanel.Controls.Add(this._TimerPanel_Toolbars_Dock_Area_Right);
			this.TimerPanel.Controls.Add(this._TimerPanel_Toolbars_Dock_Area_Top);
			this.TimerPanel.Controls.Add(this._TimerPanel_Toolbars_Dock_Area_Bottom);
			this.TimerPanel.Location = new System.Drawing.Point(0, 18);
			this.TimerPanel.Name = "TimerPanel";
			this.TimerPanel.Size = new System.Drawing.Size(573, 134);
			this.TimerPanel.TabIndex = 12;
			// 
			// TimerList
			// 
			this.TimerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.TimerCol1, this.TimerCol7, this.TimerCol2, this.TimerCol3, this.TimerCol4, this.TimerCol5, this.TimerCol6});
			this.TimerList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TimerList.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TimerList.FullRowSelect = true;
			this.TimerList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.TimerList.Location = new System.Drawing.Point(0, 28);
			this.TimerList.MultiSelect = false;
			this.TimerList.Name = "TimerList";
			this.TimerList.Size = new System.Drawing.Size(573, 106);
			this.TimerList.SmallImageList = this.TimerIm;
			this.TimerList.TabIndex = 4;
			this.TimerList.UseCompatibleStateImageBehavior = false;
			this.TimerList.View = System.Windows.Forms.View.Details;
			this.TimerList.SelectedIndexChanged += new System.EventHandler(this.TimerList_SelectedIndexChanged);
			this.TimerList.Click += new System.EventHandler(this.TimerList_Click);
			// 
			// TimerCol1
			// 
			this.TimerCol1.Text = "Time";
			this.TimerCol1.Width = 90;
			// 
			// TimerCol7
			// 
			this.TimerCol7.Text = "Break Time";
			this.TimerCol7.Width = 80;
			// 
			// TimerCol2
			// 
			this.TimerCol2.Text = "Start";
			this.TimerCol2.Width = 80;
			// 
			// TimerCol3
			// 
			this.TimerCol3.Text = "Client";
			this.TimerCol3.Width = 160;
			// 
			// TimerCol4
			// 
			this.TimerCol4.Text = "Project";
			this.TimerCol4.Width = 160;
			// 
			// TimerCol5
			// 
			this.TimerCol5.Text = "Phase";
			this.TimerCol5.Width = 70;
			// 
			// TimerCol6
			// 
			this.TimerCol6.Text = "Task";
			this.TimerCol6.Width = 140;
			// 
			// TimerIm
			// 
			this.TimerIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TimerIm.ImageStream")));
			this.TimerIm.TransparentColor = System.Drawing.Color.Transparent;
			this.TimerIm.Images.SetKeyName(0, "TimerRecord.ico");
			this.TimerIm.Images.SetKeyName(1, "TimerPause.ico");
			// 
			// _TimerPanel_Toolbars_Dock_Area_Left
			// 
			this._TimerPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TimerPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TimerPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._TimerPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TimerPanel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._TimerPanel_Toolbars_Dock_Area_Left.Name = "_TimerPanel_Toolbars_Dock_Area_Left";
			this._TimerPanel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 106);
			this._TimerPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.TimerBarMgr;
			// 
			// TimerBarMgr
			// 
			this.TimerBarMgr.DesignerFlags = 0;
			this.TimerBarMgr.DockWithinContainer = this.TimerPanel;
			this.TimerBarMgr.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.TimerBarMgr.ShowFullMenusDelay = 500;
			this.TimerBarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar10.DockedColumn = 0;
			ultraToolbar10.DockedRow = 0;
			StateButtonTool6.InstanceProps.IsFirstInGroup = true;
			ButtonTool131.InstanceProps.IsFirstInGroup = true;
			ultraToolbar10.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {ButtonTool128, StateButtonTool6, ButtonTool129, ButtonTool130, ButtonTool131});
			ultraToolbar10.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar10.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar10.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar10.Text = "Timer Toolbar";
			this.TimerBarMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {ultraToolbar10});
			Appearance34.Image = resources.GetObject("appearance1.Image");
			StateButtonTool5.SharedPropsInternal.AppearancesSmall.Appearance = Appearance34;
			StateButtonTool5.SharedPropsInternal.Caption = "Pause";
			StateButtonTool5.SharedPropsInternal.Enabled = false;
			Appearance35.Image = resources.GetObject("appearance2.Image");
			ButtonTool39.SharedPropsInternal.AppearancesSmall.Appearance = Appearance35;
			ButtonTool39.SharedPropsInternal.Caption = "Complete";
			ButtonTool39.SharedPropsInternal.Enabled = false;
			Appearance36.Image = resources.GetObject("appearance3.Image");
			ButtonTool38.SharedPropsInternal.AppearancesSmall.Appearance = Appearance36;
			ButtonTool38.SharedPropsInternal.Caption = "Cancel";
			ButtonTool38.SharedPropsInternal.Enabled = false;
			Appearance37.Image = resources.GetObject("appearance4.Image");
			ButtonTool41.SharedPropsInternal.AppearancesSmall.Appearance = Appearance37;
			ButtonTool41.SharedPropsInternal.Caption = "Add Timer";
			Appearance38.Image = resources.GetObject("appearance64.Image");
			ButtonTool40.SharedPropsInternal.AppearancesSmall.Appearance = Appearance38;
			ButtonTool40.SharedPropsInternal.Caption = "Edit Timer";
			ButtonTool40.SharedPropsInternal.Enabled = false;
			this.TimerBarMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {StateButtonTool5, ButtonTool39, ButtonTool38, ButtonTool41, ButtonTool40});
			this.TimerBarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TimerBarMgr_ToolClick);
			// 
			// _TimerPanel_Toolbars_Dock_Area_Right
			// 
			this._TimerPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TimerPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TimerPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._TimerPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TimerPanel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(573, 28);
			this._TimerPanel_Toolbars_Dock_Area_Right.Name = "_TimerPanel_Toolbars_Dock_Area_Right";
			this._TimerPanel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 106);
			this._TimerPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.TimerBarMgr;
			// 
			// _TimerPanel_Toolbars_Dock_Area_Top
			// 
			this._TimerPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TimerPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TimerPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._TimerPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TimerPanel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._TimerPanel_Toolbars_Dock_Area_Top.Name = "_TimerPanel_Toolbars_Dock_Area_Top";
			this._TimerPanel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(573, 28);
			this._TimerPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.TimerBarMgr;
			// 
			// _TimerPanel_Toolbars_Dock_Area_Bottom
			// 
			this._TimerPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TimerPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._TimerPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._TimerPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TimerPanel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 134);
			this._TimerPanel_Toolbars_Dock_Area_Bottom.Name = "_TimerPanel_Toolbars_Dock_Area_Bottom";
			this._TimerPanel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(573, 0);
			this._TimerPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TimerBarMgr;
			// 
			// MainStat
			// 
			this.MainStat.Location = new System.Drawing.Point(0, 543);
			this.MainStat.Name = "MainStat";
			UltraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			UltraStatusPanel2.Key = "RecCount";
			UltraStatusPanel2.Padding = new System.Drawing.Size(2, 0);
			UltraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
			Appearance39.TextHAlignAsString = "Center";
			ModePanel.Appearance = Appearance39;
			ModePanel.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
			ModePanel.Width = 45;
			this.MainStat.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {UltraStatusPanel1, UltraStatusPanel2, ModePanel});
			this.MainStat.Size = new System.Drawing.Size(792, 23);
			this.MainStat.TabIndex = 0;
			// 
			// BarMgr
			// 
			this.BarMgr.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.BarMgr.DesignerFlags = 1;
			this.BarMgr.DockWithinContainer = this;
			this.BarMgr.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			DateStyles.AllowAllUp = false;
			FormatAlign.AllowAllUp = false;
			ListStyle.AllowAllUp = false;
			MonthList.AllowAllUp = false;
			YearList.AllowAllUp = false;
			this.BarMgr.OptionSets.Add(DateStyles);
			this.BarMgr.OptionSets.Add(FormatAlign);
			this.BarMgr.OptionSets.Add(ListStyle);
			this.BarMgr.OptionSets.Add(MonthList);
			this.BarMgr.OptionSets.Add(YearList);
			this.BarMgr.ShowFullMenusDelay = 0;
			this.BarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar5.DockedColumn = 0;
			ultraToolbar5.DockedRow = 0;
			ultraToolbar5.IsMainMenuBar = true;
			ultraToolbar5.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {File, View, Tools, Help});
			ultraToolbar5.ShowInToolbarList = false;
			ultraToolbar5.Text = "Main Menu";
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 1;
			Day.InstanceProps.IsFirstInGroup = true;
			Week.Checked = true;
			ListStyle1.Checked = true;
			ListStyle1.InstanceProps.IsFirstInGroup = true;
			ViewExpenses.InstanceProps.IsFirstInGroup = true;
			Timers.Checked = true;
			InkNote.Checked = true;
			AllowFilter.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {NewEntry, EditEntry, Day, Week, Month, CustPrd, ListStyle1, CalStyle, ViewExpenses, Timers, QuickSum, InkNote, AllowFilter, Report, ClientSum});
			ultraToolbar1.Text = "Main Toolbar";
			ultraToolbar2.DockedColumn = 1;
			ultraToolbar2.DockedRow = 1;
			ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {Today, Prev, Next});
			ultraToolbar2.Text = "Date Navigation";
			ultraToolbar3.DockedColumn = 2;
			ultraToolbar3.DockedRow = 1;
			Bold.InstanceProps.IsFirstInGroup = true;
			LeftA.Checked = true;
			LeftA.InstanceProps.IsFirstInGroup = true;
			ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {Format, Bold, Italic, Underline, Strikethrough, LeftA, CentreA, RightA});
			ultraToolbar3.ShowInToolbarList = false;
			ultraToolbar3.Text = "Formatting";
			ultraToolbar3.Visible = false;
			this.BarMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {ultraToolbar5, ultraToolbar1, ultraToolbar2, ultraToolbar3});
			FileM.SharedPropsInternal.Caption = "&File";
			FileM.SharedPropsInternal.Category = "File";
			LoadLayout.InstanceProps.IsFirstInGroup = true;
			LoadLayout.InstanceProps.RecentlyUsed = false;
			SaveLayout.InstanceProps.RecentlyUsed = false;
			SaveAsLayout.InstanceProps.RecentlyUsed = false;
			ResetLayout.InstanceProps.RecentlyUsed = false;
			Import.InstanceProps.IsFirstInGroup = true;
			Import.InstanceProps.RecentlyUsed = false;
			Exit.InstanceProps.IsFirstInGroup = true;
			FileM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {NewEntry1, EditEntry1, LoadLayout, SaveLayout, SaveAsLayout, ResetLayout, Import, Export, Exit});
			Appearance40.Image = resources.GetObject("appearance13.Image");
			NewEntry2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance40;
			NewEntry2.SharedPropsInternal.Caption = "&New Entry...";
			NewEntry2.SharedPropsInternal.Category = "File";
			NewEntry2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F6;
			NewEntry2.SharedPropsInternal.ToolTipText = "New Entry";
			Exit1.SharedPropsInternal.Caption = "E&xit";
			Exit1.SharedPropsInternal.Category = "File";
			ViewM.SharedPropsInternal.Caption = "&View";
			ViewM.SharedPropsInternal.Category = "View";
			Week1.Checked = true;
			ChangeCustPrd.InstanceProps.IsFirstInGroup = true;
			Today1.InstanceProps.RecentlyUsed = false;
			Prev1.InstanceProps.RecentlyUsed = false;
			Next1.InstanceProps.RecentlyUsed = false;
			ListStyle2.Checked = true;
			ListStyle2.InstanceProps.IsFirstInGroup = true;
			ViewExpenses1.InstanceProps.IsFirstInGroup = true;
			Timers1.Checked = true;
			InkNote1.Checked = true;
			GridFilter.InstanceProps.IsFirstInGroup = true;
			Filters.InstanceProps.RecentlyUsed = false;
			ViewM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {Day1, Week1, Month1, CustPrd1, ChangeCustPrd, Today1, Prev1, Next1, ListStyle2, CalStyle1, ViewExpenses1, Timers1, QuickSum1, InkNote1, GridFilter, Filters, ChooseCol});
			Day2.OptionSetKey = "DateStyles";
			Appearance41.Image = resources.GetObject("appearance14.Image");
			Day2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance41;
			Day2.SharedPropsInternal.Caption = "&Day";
			Day2.SharedPropsInternal.Category = "View";
			Day2.SharedPropsInternal.ToolTipText = "Day View";
			Week2.Checked = true;
			Week2.OptionSetKey = "DateStyles";
			Appearance42.Image = resources.GetObject("appearance15.Image");
			Week2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance42;
			Week2.SharedPropsInternal.Caption = "&Week";
			Week2.SharedPropsInternal.Category = "View";
			Week2.SharedPropsInternal.ToolTipText = "Week View";
			Month2.OptionSetKey = "DateStyles";
			Appearance43.Image = resources.GetObject("appearance16.Image");
			Month2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance43;
			Month2.SharedPropsInternal.Caption = "&Month";
			Month2.SharedPropsInternal.Category = "View";
			Month2.SharedPropsInternal.ToolTipText = "Month View";
			CustPrd2.OptionSetKey = "DateStyles";
			Appearance44.Image = resources.GetObject("appearance17.Image");
			CustPrd2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance44;
			CustPrd2.SharedPropsInternal.Caption = "Custom &Period";
			CustPrd2.SharedPropsInternal.Category = "View";
			CustPrd2.SharedPropsInternal.ToolTipText = "Custom Period";
			ToolsM.SharedPropsInternal.Caption = "&Tools";
			ToolsM.SharedPropsInternal.Category = "Tools";
			SetClient.InstanceProps.IsFirstInGroup = true;
			EditDropLists.InstanceProps.RecentlyUsed = false;
			Archive.InstanceProps.IsFirstInGroup = true;
			Options.InstanceProps.IsFirstInGroup = true;
			ToolsM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {MarkEntries, Report1, ClientSum1, SetClient, SetRates, EditDropLists, Archive, Backup, Manage, Options});
			SetClient1.SharedPropsInternal.Caption = "Setup &Clients...";
			SetClient1.SharedPropsInternal.Category = "Tools";
			SetClient1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			SetRates1.SharedPropsInternal.Caption = "Setup &Rates...";
			SetRates1.SharedPropsInternal.Category = "Tools";
			SetRates1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			HelpM.SharedPropsInternal.Caption = "&Help";
			HelpM.SharedPropsInternal.Category = "Help";
			About.InstanceProps.IsFirstInGroup = true;
			HelpM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {HelpContent1, Website1, SupInfo1, asTrouble, About});
			About2.SharedPropsInternal.Caption = "&About...";
			About2.SharedPropsInternal.Category = "Help";
			Appearance45.Image = resources.GetObject("appearance18.Image");
			Today2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance45;
			Today2.SharedPropsInternal.Caption = "Goto &Today";
			Today2.SharedPropsInternal.Category = "View";
			Today2.SharedPropsInternal.ToolTipText = "Goto Today";
			Appearance46.Image = resources.GetObject("appearance19.Image");
			Prev2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance46;
			Prev2.SharedPropsInternal.Caption = "Pre&vious Period";
			Prev2.SharedPropsInternal.Category = "View";
			Prev2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F8;
			Prev2.SharedPropsInternal.ToolTipText = "Previous Period";
			Appearance47.Image = resources.GetObject("appearance20.Image");
			Next2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance47;
			Next2.SharedPropsInternal.Caption = "&Next Period";
			Next2.SharedPropsInternal.Category = "View";
			Next2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F9;
			Next2.SharedPropsInternal.ToolTipText = "Next Period";
			Import1.SharedPropsInternal.Caption = "&Import...";
			Import1.SharedPropsInternal.Category = "File";
			SumViewPopup.SharedPropsInternal.Caption = "SumViewPopup";
			SumViewPopup.SharedPropsInternal.Category = "SumViewMenu";
			SumViewPopup.SharedPropsInternal.Visible = false;
			ExpSumCsv1.InstanceProps.IsFirstInGroup = true;
			SumViewPopup.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {SumViewRefresh1, ExpSumCsv1});
			SumViewRefresh.SharedPropsInternal.Caption = "&Refresh";
			SumViewRefresh.SharedPropsInternal.Category = "SumViewMenu";
			expandAllGrid.SharedPropsInternal.Caption = "&Expand All";
			expandAllGrid.SharedPropsInternal.Category = "View";
			expandAllGrid.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF9;
			collapseAllGrid.SharedPropsInternal.Caption = "C&ollapse All";
			collapseAllGrid.SharedPropsInternal.Category = "View";
			collapseAllGrid.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.ShiftF9;
			Groups.SharedPropsInternal.Caption = "&Groups";
			Groups.SharedPropsInternal.Category = "View";
			Groups.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {ExpandAll, CollapseAll});
			GridPopup.SharedPropsInternal.Caption = "GridPopup";
			GridPopup.SharedPropsInternal.Category = "GridPopup";
			GridPopup.SharedPropsInternal.Visible = false;
			Mark1Billed1.InstanceProps.IsFirstInGroup = true;
			Delete.InstanceProps.IsFirstInGroup = true;
			GridPopup.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {EditEntry2, CreateCopy, TimerFromEntry1, CopyEntry1, ExpNotes1, Mark1Billed1, Mark1Paid1, Delete, ClearNote});
			Appearance48.Image = resources.GetObject("appearance21.Image");
			EditEntry3.SharedPropsInternal.AppearancesSmall.Appearance = Appearance48;
			EditEntry3.SharedPropsInternal.Caption = "&Edit Entry...";
			EditEntry3.SharedPropsInternal.Category = "File";
			EditEntry3.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F7;
			EditEntry3.SharedPropsInternal.ToolTipText = "Edit Entry";
			CopyEntry.SharedPropsInternal.Caption = "&Copy...";
			CopyEntry.SharedPropsInternal.Category = "GridPopup";
			CopyEntry.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			CopyEntry.SharedPropsInternal.ToolTipText = "Copy Entry";
			ExpNotes.SharedPropsInternal.Caption = "&Export Note...";
			ExpNotes.SharedPropsInternal.Category = "GridPopup";
			Appearance49.Image = resources.GetObject("appearance22.Image");
			Delete1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance49;
			Delete1.SharedPropsInternal.Caption = "&Delete";
			Delete1.SharedPropsInternal.Category = "File";
			Delete1.SharedPropsInternal.ToolTipText = "Delete Entry";
			LeftA1.Checked = true;
			LeftA1.OptionSetKey = "FormatAlign";
			Appearance50.Image = resources.GetObject("appearance23.Image");
			LeftA1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance50;
			LeftA1.SharedPropsInternal.Caption = "&Left";
			LeftA1.SharedPropsInternal.Category = "Format";
			LeftA1.SharedPropsInternal.ToolTipText = "Left Align";
			CentreA1.OptionSetKey = "FormatAlign";
			Appearance51.Image = resources.GetObject("appearance24.Image");
			CentreA1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance51;
			CentreA1.SharedPropsInternal.Caption = "&Centre";
			CentreA1.SharedPropsInternal.Category = "Format";
			CentreA1.SharedPropsInternal.ToolTipText = "Centre Align";
			RightA1.OptionSetKey = "FormatAlign";
			Appearance52.Image = resources.GetObject("appearance25.Image");
			RightA1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance52;
			RightA1.SharedPropsInternal.Caption = "&Right";
			RightA1.SharedPropsInternal.Category = "Format";
			RightA1.SharedPropsInternal.ToolTipText = "Right Align";
			NotePopup.SharedPropsInternal.Caption = "NotePopup";
			NotePopup.SharedPropsInternal.Category = "Note";
			NotePopup.SharedPropsInternal.Visible = false;
			Cut.InstanceProps.IsFirstInGroup = true;
			SelectAll.InstanceProps.IsFirstInGroup = true;
			Format1.InstanceProps.IsFirstInGroup = true;
			Bold2.InstanceProps.IsFirstInGroup = true;
			Alignment.InstanceProps.IsFirstInGroup = true;
			NotePopup.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {Undo, Redo, Cut, Copy, Paste, SelectAll, ClearAll, Format1, Bold2, Italic2, Underline2, Strikethrough2, Alignment});
			Appearance53.Image = resources.GetObject("appearance26.Image");
			Undo1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance53;
			Undo1.SharedPropsInternal.Caption = "&Undo";
			Undo1.SharedPropsInternal.Category = "Note";
			Undo1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			Undo1.SharedPropsInternal.ToolTipText = "Undo";
			Appearance54.Image = resources.GetObject("appearance27.Image");
			Redo1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance54;
			Redo1.SharedPropsInternal.Caption = "&Redo";
			Redo1.SharedPropsInternal.Category = "Note";
			Redo1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			Appearance55.Image = resources.GetObject("appearance28.Image");
			Cut1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance55;
			Cut1.SharedPropsInternal.Caption = "Cu&t";
			Cut1.SharedPropsInternal.Category = "Note";
			Cut1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			Appearance56.Image = resources.GetObject("appearance29.Image");
			Copy1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance56;
			Copy1.SharedPropsInternal.Caption = "&Copy";
			Copy1.SharedPropsInternal.Category = "Note";
			Copy1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			Appearance57.Image = resources.GetObject("appearance30.Image");
			Paste1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance57;
			Paste1.SharedPropsInternal.Caption = "&Paste";
			Paste1.SharedPropsInternal.Category = "Note";
			Paste1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			SelectAll1.SharedPropsInternal.Caption = "Select &All";
			SelectAll1.SharedPropsInternal.Category = "Note";
			SelectAll1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			ClearAll1.SharedPropsInternal.Caption = "Cl&ear All";
			ClearAll1.SharedPropsInternal.Category = "Note";
			Appearance58.Image = resources.GetObject("appearance31.Image");
			Format2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance58;
			Format2.SharedPropsInternal.Caption = "&Format...";
			Format2.SharedPropsInternal.Category = "Format";
			Format2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F12;
			Format2.SharedPropsInternal.ToolTipText = "Format";
			alignmentM.SharedPropsInternal.Caption = "Ali&gnment";
			alignmentM.SharedPropsInternal.Category = "Format";
			leftA.Checked = true;
			alignmentM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {leftA, centreA, rightA});
			EditDropLists1.SharedPropsInternal.Caption = "Manage &Drop Lists...";
			EditDropLists1.SharedPropsInternal.Category = "Tools";
			EditDropLists1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			ExportM.SharedPropsInternal.Caption = "&Export";
			ExportM.SharedPropsInternal.Category = "File";
			ExpXML.InstanceProps.IsFirstInGroup = true;
			ExportM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {ExpExcel, ExpXML, ExpCsv});
			ExpExcel1.SharedPropsInternal.Caption = "&List Data To Excel...";
			ExpExcel1.SharedPropsInternal.Category = "File";
			ExpXML1.SharedPropsInternal.Caption = "&XML...";
			ExpXML1.SharedPropsInternal.Category = "File";
			ExpXML1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			ExpCsv1.SharedPropsInternal.Caption = "&CSV...";
			ExpCsv1.SharedPropsInternal.Category = "File";
			ExpCsv1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			MarkEntries1.SharedPropsInternal.Caption = "&Mark Entries...";
			MarkEntries1.SharedPropsInternal.Category = "Tools";
			MarkEntries1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			Options1.SharedPropsInternal.Caption = "&Options...";
			Options1.SharedPropsInternal.Category = "Tools";
			iFilter.SharedPropsInternal.Caption = "&Filter";
			iFilter.SharedPropsInternal.Category = "View";
			iFilter.SharedPropsInternal.ToolTipText = "Filtering";
			AllowFilter1.InstanceProps.IsFirstInGroup = true;
			ClearFilters.InstanceProps.IsFirstInGroup = true;
			iFilter.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {AllowFilter1, ClearFilters, UnpaidSt1, BilledSt1, PaidSt1, NonBillSt1});
			ClearFilters2.SharedPropsInternal.Caption = "&Remove All Filters";
			ClearFilters2.SharedPropsInternal.Category = "View";
			ClearFilters2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			ClearFilters2.SharedPropsInternal.Enabled = false;
			UnpaidSt2.SharedPropsInternal.Caption = "Show Bill&able Only";
			UnpaidSt2.SharedPropsInternal.Category = "View";
			UnpaidSt2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			UnpaidSt2.SharedPropsInternal.Enabled = false;
			BilledSt2.SharedPropsInternal.Caption = "Show &Billed Only";
			BilledSt2.SharedPropsInternal.Category = "View";
			BilledSt2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			BilledSt2.SharedPropsInternal.Enabled = false;
			PaidSt2.SharedPropsInternal.Caption = "Show &Paid Only";
			PaidSt2.SharedPropsInternal.Category = "View";
			PaidSt2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			PaidSt2.SharedPropsInternal.Enabled = false;
			NonBillSt2.SharedPropsInternal.Caption = "Show &Non Billable Only";
			NonBillSt2.SharedPropsInternal.Category = "View";
			NonBillSt2.SharedPropsInternal.Enabled = false;
			LoadLayout1.SharedPropsInternal.Caption = "&Load List Layout...";
			LoadLayout1.SharedPropsInternal.Category = "File";
			SaveLayout1.SharedPropsInternal.Caption = "&Save List Layout";
			SaveLayout1.SharedPropsInternal.Category = "File";
			SaveLayout1.SharedPropsInternal.Enabled = false;
			SaveAsLayout1.SharedPropsInternal.Caption = "Save List Layout &As...";
			SaveAsLayout1.SharedPropsInternal.Category = "File";
			ChangeCustPrd1.SharedPropsInternal.Caption = "Chan&ge Custom Period...";
			ChangeCustPrd1.SharedPropsInternal.Category = "View";
			ChangeCustPrd1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			ExpSumCsv.SharedPropsInternal.Caption = "&Export CSV...";
			ExpSumCsv.SharedPropsInternal.Category = "SumViewMenu";
			ArchiveM.SharedPropsInternal.Caption = "&Archive";
			ArchiveM.SharedPropsInternal.Category = "Tools";
			LoadArc.InstanceProps.IsFirstInGroup = true;
			ArchiveM.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {ArcEntries, ArcClients, LoadArc});
			ArcClients1.SharedPropsInternal.Caption = "&Clients...";
			ArcClients1.SharedPropsInternal.Category = "Tools";
			ArcClients1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			ArcEntries1.SharedPropsInternal.Caption = "&Entries...";
			ArcEntries1.SharedPropsInternal.Category = "Tools";
			ArcEntries1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			LoadArc1.SharedPropsInternal.Caption = "&Load...";
			LoadArc1.SharedPropsInternal.Category = "Tools";
			LoadArc1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			Appearance59.Image = resources.GetObject("appearance32.Image");
			Bold1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance59;
			Bold1.SharedPropsInternal.Caption = "&Bold";
			Bold1.SharedPropsInternal.Category = "Format";
			Bold1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			Appearance60.Image = resources.GetObject("appearance33.Image");
			Italic1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance60;
			Italic1.SharedPropsInternal.Caption = "&Italic";
			Italic1.SharedPropsInternal.Category = "Format";
			Italic1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			Appearance61.Image = resources.GetObject("appearance34.Image");
			Underline1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance61;
			Underline1.SharedPropsInternal.Caption = "&Underline";
			Underline1.SharedPropsInternal.Category = "Format";
			Underline1.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			Appearance62.Image = resources.GetObject("appearance35.Image");
			Strikethrough1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance62;
			Strikethrough1.SharedPropsInternal.Caption = "&Strikethrough";
			Strikethrough1.SharedPropsInternal.Category = "Format";
			Appearance63.Image = resources.GetObject("appearance36.Image");
			Mark1Billed.SharedPropsInternal.AppearancesSmall.Appearance = Appearance63;
			Mark1Billed.SharedPropsInternal.Caption = "&Billed";
			Mark1Billed.SharedPropsInternal.Category = "GridPopup";
			Appearance64.Image = resources.GetObject("appearance37.Image");
			Mark1Paid.SharedPropsInternal.AppearancesSmall.Appearance = Appearance64;
			Mark1Paid.SharedPropsInternal.Caption = "&Paid";
			Mark1Paid.SharedPropsInternal.Category = "GridPopup";
			ListStyle3.Checked = true;
			ListStyle3.OptionSetKey = "ListStyle";
			Appearance65.Image = resources.GetObject("appearance38.Image");
			ListStyle3.SharedPropsInternal.AppearancesSmall.Appearance = Appearance65;
			ListStyle3.SharedPropsInternal.Caption = "&List Style";
			ListStyle3.SharedPropsInternal.Category = "View";
			ListStyle3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			ListStyle3.SharedPropsInternal.ToolTipText = "List Style";
			CalStyle3.OptionSetKey = "ListStyle";
			Appearance66.Image = resources.GetObject("appearance39.Image");
			CalStyle3.SharedPropsInternal.AppearancesSmall.Appearance = Appearance66;
			CalStyle3.SharedPropsInternal.Caption = "C&alendar Style";
			CalStyle3.SharedPropsInternal.Category = "View";
			CalStyle3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			CalStyle3.SharedPropsInternal.ToolTipText = "Calendar Style";
			Backup1.SharedPropsInternal.Caption = "&Backup";
			Backup1.SharedPropsInternal.Category = "Tools";
			Backup1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {CreateBackup, RestoreBackup});
			CreateBackup1.SharedPropsInternal.Caption = "&Create...";
			CreateBackup1.SharedPropsInternal.Category = "Tools";
			CreateBackup1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			RestoreBackup1.SharedPropsInternal.Caption = "&Restore...";
			RestoreBackup1.SharedPropsInternal.Category = "Tools";
			RestoreBackup1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			Appearance67.Image = resources.GetObject("appearance40.Image");
			QuickSum2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance67;
			QuickSum2.SharedPropsInternal.Caption = "&Quick Summary";
			QuickSum2.SharedPropsInternal.Category = "View";
			QuickSum2.SharedPropsInternal.ToolTipText = "Toggle Quick Summary";
			InkNote2.Checked = true;
			Appearance68.Image = resources.GetObject("appearance41.Image");
			InkNote2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance68;
			InkNote2.SharedPropsInternal.Caption = "Entry Note";
			InkNote2.SharedPropsInternal.Category = "View";
			InkNote2.SharedPropsInternal.ToolTipText = "Toggle Entry Note";
			Appearance69.Image = resources.GetObject("appearance42.Image");
			Report2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance69;
			Report2.SharedPropsInternal.Caption = "&Report...";
			Report2.SharedPropsInternal.Category = "Tools";
			Report2.SharedPropsInternal.ToolTipText = "Generate Report";
			Appearance70.Image = resources.GetObject("appearance43.Image");
			AllowFilter2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance70;
			AllowFilter2.SharedPropsInternal.Caption = "&Enable Filter Mode";
			AllowFilter2.SharedPropsInternal.Category = "View";
			AllowFilter2.SharedPropsInternal.ToolTipText = "Toggle Filter Mode";
			CreateCopy1.SharedPropsInternal.Caption = "Crea&te Copy...";
			CreateCopy1.SharedPropsInternal.Category = "GridPopup";
			Timers2.Checked = true;
			Appearance71.Image = resources.GetObject("appearance44.Image");
			Timers2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance71;
			Timers2.SharedPropsInternal.Caption = "Timers";
			Timers2.SharedPropsInternal.Category = "View";
			Timers2.SharedPropsInternal.ToolTipText = "Toggle Timer Pane";
			Appearance72.Image = resources.GetObject("appearance45.Image");
			ClientSum2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance72;
			ClientSum2.SharedPropsInternal.Caption = "Client &Summary...";
			ClientSum2.SharedPropsInternal.Category = "Tools";
			ClientSum2.SharedPropsInternal.ToolTipText = "Client Summary";
			Appearance73.Image = resources.GetObject("appearance46.Image");
			HelpContent.SharedPropsInternal.AppearancesSmall.Appearance = Appearance73;
			HelpContent.SharedPropsInternal.Caption = "&Content";
			HelpContent.SharedPropsInternal.Category = "Help";
			HelpContent.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F1;
			SupInfo.SharedPropsInternal.Caption = "&Support Information";
			SupInfo.SharedPropsInternal.Category = "Help";
			monthPopup.SharedPropsInternal.Caption = "MonthPopup";
			monthPopup.SharedPropsInternal.Category = "MonthPopup";
			monthPopup.SharedPropsInternal.Visible = false;
			Website.SharedPropsInternal.Caption = "&Evlavik Software Website";
			Website.SharedPropsInternal.Category = "Help";
			Appearance74.Image = resources.GetObject("appearance47.Image");
			ClearNote1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance74;
			ClearNote1.SharedPropsInternal.Caption = "C&lear Note";
			ClearNote1.SharedPropsInternal.Category = "GridPopup";
			ResetLayout1.SharedPropsInternal.Caption = "&Reset List Layout";
			ResetLayout1.SharedPropsInternal.Category = "File";
			ChooseCol1.SharedPropsInternal.Caption = "Show/Hide Colu&mns...";
			ChooseCol1.SharedPropsInternal.Category = "View";
			asTrouble1.SharedPropsInternal.Caption = "&ActiveSync Troubleshooting Guide";
			asTrouble1.SharedPropsInternal.Category = "Help";
			TimerFromEntry.SharedPropsInternal.Caption = "Copy + Create New Ti&mer...";
			TimerFromEntry.SharedPropsInternal.Category = "GridPopup";
			Appearance75.Image = resources.GetObject("appearance48.Image");
			NewMilageExp.SharedPropsInternal.AppearancesSmall.Appearance = Appearance75;
			NewMilageExp.SharedPropsInternal.Caption = "New &Milage Expense...";
			NewMilageExp.SharedPropsInternal.Category = "File";
			Appearance76.Image = resources.GetObject("appearance49.Image");
			ViewExpenses2.SharedPropsInternal.AppearancesSmall.Appearance = Appearance76;
			ViewExpenses2.SharedPropsInternal.Caption = "&Expenses...";
			ViewExpenses2.SharedPropsInternal.Category = "View";
			ViewExpenses2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			ViewExpenses2.SharedPropsInternal.ToolTipText = "View Expenses";
			TrayMenu.SharedPropsInternal.Caption = "TrayMenu";
			TrayMenu.SharedPropsInternal.Category = "Tray";
			TrayNewEntry.InstanceProps.IsFirstInGroup = true;
			Exit3.InstanceProps.IsFirstInGroup = true;
			TrayMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {TrayOpen, TrayNewEntry, TrayNewMileage, TrayNewGen, TrayNewTimer, Exit3});
			Appearance77.Image = resources.GetObject("appearance50.Image");
			TrayNewEntry1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance77;
			TrayNewEntry1.SharedPropsInternal.Caption = "New &Entry...";
			TrayNewEntry1.SharedPropsInternal.Category = "Tray";
			Appearance78.Image = resources.GetObject("appearance51.Image");
			TrayNewMileage1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance78;
			TrayNewMileage1.SharedPropsInternal.Caption = "New &Mileage Expense...";
			TrayNewMileage1.SharedPropsInternal.Category = "Tray";
			Appearance79.Image = resources.GetObject("appearance52.Image");
			TrayNewGen1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance79;
			TrayNewGen1.SharedPropsInternal.Caption = "New &General Expense...";
			TrayNewGen1.SharedPropsInternal.Category = "Tray";
			Appearance80.Image = resources.GetObject("appearance53.Image");
			TrayNewTimer1.SharedPropsInternal.AppearancesSmall.Appearance = Appearance80;
			TrayNewTimer1.SharedPropsInternal.Caption = "New &Timer...";
			TrayNewTimer1.SharedPropsInternal.Category = "Tray";
			TrayOpen1.SharedPropsInternal.Caption = "&Open Desktop TimeBiller";
			TrayOpen1.SharedPropsInternal.Category = "Tray";
			Manage1.SharedPropsInternal.Caption = "&Manage";
			Manage1.SharedPropsInternal.Category = "Tools";
			Manage1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {DelEntries, DelExpenses});
			DelEntries1.SharedPropsInternal.Caption = "&Entries...";
			DelEntries1.SharedPropsInternal.Category = "Tools";
			DelExpenses1.SharedPropsInternal.Caption = "&Expenses...";
			DelExpenses1.SharedPropsInternal.Category = "Tools";
			this.BarMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {FileM, NewEntry2, Exit1, ViewM, Day2, Week2, Month2, CustPrd2, ToolsM, SetClient1, SetRates1, HelpM, About2, Today2, Prev2, Next2, Import1, SumViewPopup, SumViewRefresh, expandAllGrid, collapseAllGrid, Groups, GridPopup, EditEntry3, CopyEntry, ExpNotes, Delete1, LeftA1, CentreA1, RightA1, NotePopup, Undo1, Redo1, Cut1, Copy1, Paste1, SelectAll1, ClearAll1, Format2, alignmentM, EditDropLists1, ExportM, ExpExcel1, ExpXML1, ExpCsv1, MarkEntries1, Options1, iFilter, ClearFilters2, UnpaidSt2, BilledSt2, PaidSt2, NonBillSt2, LoadLayout1, SaveLayout1, SaveAsLayout1, ChangeCustPrd1, ExpSumCsv, ArchiveM, ArcClients1, ArcEntries1, LoadArc1, Bold1, Italic1, Underline1, Strikethrough1, Mark1Billed, Mark1Paid, ListStyle3, CalStyle3, Backup1, CreateBackup1, RestoreBackup1, QuickSum2, InkNote2, Report2, AllowFilter2, CreateCopy1, Timers2, ClientSum2, HelpContent, SupInfo, monthPopup, Website, ClearNote1, ResetLayout1, ChooseCol1, asTrouble1, TimerFromEntry, NewMilageExp, ViewExpenses2, TrayMenu, TrayNewEntry1, TrayNewMileage1, TrayNewGen1, TrayNewTimer1, TrayOpen1, Manage1, DelEntries1, DelExpenses1});
			this.BarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.BarMgr_ToolClick);
			this.BarMgr.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.BarMgr_BeforeToolDropdown);
			// 
			// TrayIcon
			// 
			this.BarMgr.SetContextMenuUltra(this.TrayIcon, "TrayMenu");
			this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
			this.TrayIcon.Text = "Desktop TimeBiller";
			this.TrayIcon.DoubleClick += new System.EventHandler(this.TrayIcon_DoubleClick);
			// 
			// MainForm_Fill_Panel
			// 
			this.MainForm_Fill_Panel.Controls.Add(this.DropCal);
			this.MainForm_Fill_Panel.Controls.Add(this.MainGrid);
			this.MainForm_Fill_Panel.Controls.Add(this.DatePanel);
			this.MainForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.MainForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainForm_Fill_Panel.Location = new System.Drawing.Point(0, 79);
			this.MainForm_Fill_Panel.Name = "MainForm_Fill_Panel";
			this.MainForm_Fill_Panel.Size = new System.Drawing.Size(573, 307);
			this.MainForm_Fill_Panel.TabIndex = 1;
			// 
			// DropCal
			// 
			this.DropCal.Location = new System.Drawing.Point(18, 78);
			this.DropCal.Name = "DropCal";
			this.DropCal.TabIndex = 18;
			this.DropCal.Visible = false;
			this.DropCal.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.DropCal_DateSelected);
			// 
			// MainGrid
			// 
			Appearance81.BackColor = System.Drawing.Color.White;
			this.MainGrid.DisplayLayout.Appearance = Appearance81;
			this.MainGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.MainGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.MainGrid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
			this.MainGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			Appearance82.BackColor = System.Drawing.Color.Transparent;
			this.MainGrid.DisplayLayout.Override.CardAreaAppearance = Appearance82;
			this.MainGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			Appearance83.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			Appearance83.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			Appearance83.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			Appearance83.FontData.BoldAsString = "True";
			Appearance83.FontData.Name = "Arial";
			Appearance83.FontData.SizeInPoints = 10F;
			Appearance83.ForeColor = System.Drawing.Color.White;
			Appearance83.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.MainGrid.DisplayLayout.Override.HeaderAppearance = Appearance83;
			this.MainGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			Appearance84.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(243)), ((System.Byte)(255)));
			this.MainGrid.DisplayLayout.Override.RowAlternateAppearance = Appearance84;
			Appearance85.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			Appearance85.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			Appearance85.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.MainGrid.DisplayLayout.Override.RowSelectorAppearance = Appearance85;
			this.MainGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			Appearance86.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(230)), ((System.Byte)(148)));
			Appearance86.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(149)), ((System.Byte)(21)));
			Appearance86.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			Appearance86.ForeColor = System.Drawing.Color.Black;
			this.MainGrid.DisplayLayout.Override.SelectedRowAppearance = Appearance86;
			this.MainGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.MainGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.MainGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.MainGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.MainGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Deferred;
			this.MainGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.MainGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainGrid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MainGrid.Location = new System.Drawing.Point(0, 28);
			this.MainGrid.Name = "MainGrid";
			this.MainGrid.Size = new System.Drawing.Size(573, 279);
			this.MainGrid.TabIndex = 1;
			this.MainGrid.BeforeColumnChooserDisplayed += new Infragistics.Win.UltraWinGrid.BeforeColumnChooserDisplayedEventHandler(this.MainGrid_BeforeColumnChooserDisplayed);
			this.MainGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.MainGrid_DoubleClickRow);
			this.MainGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainGrid_MouseUp);
			this.MainGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.MainGrid_InitializeLayout);
			this.MainGrid.AfterRowActivate += new System.EventHandler(this.MainGrid_AfterRowActivate);
			this.MainGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainGrid_KeyUp);
			// 
			// DatePanel
			// 
			Appearance87.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(85)), ((System.Byte)(131)), ((System.Byte)(211)));
			Appearance87.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(56)), ((System.Byte)(148)));
			Appearance87.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			Appearance87.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
			Appearance87.ForeColor = System.Drawing.Color.White;
			Appearance87.TextVAlignAsString = "Middle";
			this.DatePanel.Appearance = Appearance87;
			this.DatePanel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.DatePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.DatePanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.DatePanel.Location = new System.Drawing.Point(0, 0);
			this.DatePanel.Name = "DatePanel";
			this.DatePanel.Size = new System.Drawing.Size(573, 28);
			this.DatePanel.TabIndex = 0;
			this.DatePanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DatePanel_MouseClick);
			// 
			// _MainForm_Toolbars_Dock_Area_Left
			// 
			this._MainForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._MainForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 79);
			this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
			this._MainForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 464);
			this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
			// 
			// _MainForm_Toolbars_Dock_Area_Right
			// 
			this._MainForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._MainForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(792, 79);
			this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
			this._MainForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 464);
			this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
			// 
			// _MainForm_Toolbars_Dock_Area_Top
			// 
			this._MainForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._MainForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._MainForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._MainForm_Toolbars_Dock_Area_Top.Name = "_MainForm_Toolbars_Dock_Area_Top";
			this._MainForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(792, 79);
			this._MainForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
			// 
			// _MainForm_Toolbars_Dock_Area_Bottom
			// 
			this._MainForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._MainForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 543);
			this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
			this._MainForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(792, 0);
			this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
			// 
			// DockMgr
			// 
			GridPane.DockedBefore = new System.Guid("7069b498-2a8b-468d-a475-ba254f9d1df5");
			SumPane.Closed = true;
			SumPane.Control = this.SumView;
			SumPane.Key = "QuickSum";
			SumPane.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 121, 97);
			SumPane.Size = new System.Drawing.Size(100, 100);
			SumPane.Text = "Quick Summary";
			NotePane.Control = this.NoteBox;
			NotePane.Key = "InkNote";
			NotePane.OriginalControlBounds = new System.Drawing.Rectangle(14, 48, 100, 96);
			NotePane.Size = new System.Drawing.Size(100, 100);
			NotePane.Text = "Entry Note";
			GridPane.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {SumPane, NotePane});
			GridPane.SelectedTabIndex = 1;
			GridPane.Size = new System.Drawing.Size(214, 464);
			TimersPane.Control = this.TimerPanel;
			TimersPane.Key = "Timers";
			TimersPane.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
			TimersPane.Size = new System.Drawing.Size(100, 100);
			TimersPane.Text = "Timers";
			TimerAreaPane.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {TimersPane});
			TimerAreaPane.Size = new System.Drawing.Size(573, 152);
			this.DockMgr.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {GridPane, TimerAreaPane});
			this.DockMgr.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
			this.DockMgr.HostControl = this;
			this.DockMgr.AfterPaneButtonClick += new Infragistics.Win.UltraWinDock.PaneButtonEventHandler(this.DockMgr_AfterPaneButtonClick);
			// 
			// _MainFormUnpinnedTabAreaLeft
			// 
			this._MainFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._MainFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._MainFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 79);
			this._MainFormUnpinnedTabAreaLeft.Name = "_MainFormUnpinnedTabAreaLeft";
			this._MainFormUnpinnedTabAreaLeft.Owner = this.DockMgr;
			this._MainFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 464);
			this._MainFormUnpinnedTabAreaLeft.TabIndex = 6;
			// 
			// _MainFormUnpinnedTabAreaRight
			// 
			this._MainFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._MainFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._MainFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(792, 79);
			this._MainFormUnpinnedTabAreaRight.Name = "_MainFormUnpinnedTabAreaRight";
			this._MainFormUnpinnedTabAreaRight.Owner = this.DockMgr;
			this._MainFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 464);
			this._MainFormUnpinnedTabAreaRight.TabIndex = 7;
			// 
			// _MainFormUnpinnedTabAreaTop
			// 
			this._MainFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._MainFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._MainFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 79);
			this._MainFormUnpinnedTabAreaTop.Name = "_MainFormUnpinnedTabAreaTop";
			this._MainFormUnpinnedTabAreaTop.Owner = this.DockMgr;
			this._MainFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(792, 0);
			this._MainFormUnpinnedTabAreaTop.TabIndex = 8;
			// 
			// _MainFormUnpinnedTabAreaBottom
			// 
			this._MainFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._MainFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._MainFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 543);
			this._MainFormUnpinnedTabAreaBottom.Name = "_MainFormUnpinnedTabAreaBottom";
			this._MainFormUnpinnedTabAreaBottom.Owner = this.DockMgr;
			this._MainFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(792, 0);
			this._MainFormUnpinnedTabAreaBottom.TabIndex = 9;
			// 
			// _MainFormAutoHideControl
			// 
			this._MainFormAutoHideControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._MainFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
			this._MainFormAutoHideControl.Name = "_MainFormAutoHideControl";
			this._MainFormAutoHideControl.Owner = this.DockMgr;
			this._MainFormAutoHideControl.Size = new System.Drawing.Size(0, 0);
			this._MainFormAutoHideControl.TabIndex = 10;
			// 
			// windowDockingArea1
			// 
			this.windowDockingArea1.Controls.Add(this.dockableWindow3);
			this.windowDockingArea1.Controls.Add(this.dockableWindow2);
			this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
			this.windowDockingArea1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.windowDockingArea1.Location = new System.Drawing.Point(573, 79);
			this.windowDockingArea1.Name = "windowDockingArea1";
			this.windowDockingArea1.Owner = this.DockMgr;
			this.windowDockingArea1.Size = new System.Drawing.Size(219, 464);
			this.windowDockingArea1.TabIndex = 11;
			// 
			// dockableWindow3
			// 
			this.dockableWindow3.Controls.Add(this.SumView);
			this.dockableWindow3.Location = new System.Drawing.Point(10000, 0);
			this.dockableWindow3.Name = "dockableWindow3";
			this.dockableWindow3.Owner = this.DockMgr;
			this.dockableWindow3.Size = new System.Drawing.Size(200, 244);
			this.dockableWindow3.TabIndex = 18;
			// 
			// dockableWindow2
			// 
			this.dockableWindow2.Controls.Add(this.NoteBox);
			this.dockableWindow2.Location = new System.Drawing.Point(5, 0);
			this.dockableWindow2.Name = "dockableWindow2";
			this.dockableWindow2.Owner = this.DockMgr;
			this.dockableWindow2.Size = new System.Drawing.Size(214, 464);
			this.dockableWindow2.TabIndex = 19;
			// 
			// dockableWindow1
			// 
			this.dockableWindow1.Controls.Add(this.TimerPanel);
			this.dockableWindow1.Location = new System.Drawing.Point(0, 5);
			this.dockableWindow1.Name = "dockableWindow1";
			this.dockableWindow1.Owner = this.DockMgr;
			this.dockableWindow1.Size = new System.Drawing.Size(573, 152);
			this.dockableWindow1.TabIndex = 20;
			// 
			// windowDockingArea2
			// 
			this.windowDockingArea2.Controls.Add(this.dockableWindow1);
			this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.windowDockingArea2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.windowDockingArea2.Location = new System.Drawing.Point(0, 386);
			this.windowDockingArea2.Name = "windowDockingArea2";
			this.windowDockingArea2.Owner = this.DockMgr;
			this.windowDockingArea2.Size = new System.Drawing.Size(573, 157);
			this.windowDockingArea2.TabIndex = 13;
			// 
			// StateIm
			// 
			this.StateIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateIm.ImageStream")));
			this.StateIm.TransparentColor = System.Drawing.Color.Transparent;
			this.StateIm.Images.SetKeyName(0, "EmptyFile4.ico");
			this.StateIm.Images.SetKeyName(1, "SmallBillable.ico");
			this.StateIm.Images.SetKeyName(2, "SmallBilled.ico");
			this.StateIm.Images.SetKeyName(3, "paid.ico");
			// 
			// MiscIm
			// 
			this.MiscIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MiscIm.ImageStream")));
			this.MiscIm.TransparentColor = System.Drawing.Color.Transparent;
			this.MiscIm.Images.SetKeyName(0, "IconHeader.ico");
			// 
			// MTimer
			// 
			this.MTimer.Interval = 1000;
			this.MTimer.Tick += new System.EventHandler(this.MTimer_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this._MainFormAutoHideControl);
			this.Controls.Add(this.MainForm_Fill_Panel);
			this.Controls.Add(this.windowDockingArea2);
			this.Controls.Add(this.windowDockingArea1);
			this.Controls.Add(this._MainFormUnpinnedTabAreaTop);
			this.Controls.Add(this._MainFormUnpinnedTabAreaBottom);
			this.Controls.Add(this._MainFormUnpinnedTabAreaLeft);
			this.Controls.Add(this._MainFormUnpinnedTabAreaRight);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this.MainStat);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "Desktop TimeBiller";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.TimerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TimerBarMgr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BarMgr)).EndInit();
			this.MainForm_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DockMgr)).EndInit();
			this.windowDockingArea1.ResumeLayout(false);
			this.dockableWindow3.ResumeLayout(false);
			this.dockableWindow2.ResumeLayout(false);
			this.dockableWindow1.ResumeLayout(false);
			this.windowDockingArea2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

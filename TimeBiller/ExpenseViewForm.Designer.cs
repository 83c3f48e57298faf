using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace TimeBiller
{
    partial class ExpenseViewForm
        : System.Windows.Forms.Form
    {
        public ExpenseViewForm(CommonData AppDataIn, DateTime InitDate, int iDataMsgIn)
        {
            iMsgDataChg = iDataMsgIn;
            AppData = AppDataIn;
            InitialDate = InitDate;
            try {
                // This call is required by the Windows Form Designer.
                InitializeComponent();

                // Add any initialization after the InitializeComponent() call
                CurrentNote = new NoteEdit();
            } catch {
                base.Dispose(true);
                throw;
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == PM_LOADLAYOUT)
            {
                if (AppData.AppConf.ExpenseLayoutName != null && File.Exists(AppData.AppConf.ExpenseLayoutName))
                {
                    MainGrid.DisplayLayout.Load(AppData.AppConf.ExpenseLayoutName);
                }
            }
            if (m.Msg == iMsgDataChg)
            {
                LoadData();
            }
            base.WndProc(ref m);
        }

        private void ReleaseComponents()
        {
            if( components != null ) {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet12 = new Infragistics.Win.UltraWinToolbars.OptionSet("DateStyles");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet18 = new Infragistics.Win.UltraWinToolbars.OptionSet("FormatAlign");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet19 = new Infragistics.Win.UltraWinToolbars.OptionSet("ListStyle");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet20 = new Infragistics.Win.UltraWinToolbars.OptionSet("MonthList");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet21 = new Infragistics.Win.UltraWinToolbars.OptionSet("YearList");
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main Toolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewMileageExp");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewExpense");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Day", "DateStyles");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Week", "DateStyles");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Month", "DateStyles");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prev");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Next");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QuickSum", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("NoteBox", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewMileageExp");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewExpense");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditEntry");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetLayout");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Day", "DateStyles");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Week", "DateStyles");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Month", "DateStyles");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prev");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Next");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QuickSum", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("NoteBox", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Filter");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Groups");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Day", "DateStyles");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Week", "DateStyles");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Month", "DateStyles");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prev");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Next");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Groups");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GridPopup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditEntry");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpNotes");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Billed", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Paid", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearNote");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditEntry");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpNotes");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NotePopup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpXML");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpCsv");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Filter");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AllowFilter", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearFilters");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnpaidSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BilledSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PaidSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NonBillSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearFilters");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnpaidSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BilledSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PaidSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NonBillSt");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAsLayout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Billed", "");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Mark1Paid", "");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AllowFilter", "");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateCopy");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MonthPopup");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearNote");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewMileageExp");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewExpense");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MarkExpenses");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MarkExpenses");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MileageCsv");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MileageCsv");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpenseCsv");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpenseCsv");
            Infragistics.Win.UltraWinToolbars.TaskPaneTool TaskPaneTool1 = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("ExpenseSum");
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("QuickSum", "");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("NoteBox", "");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane DockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("fe84e604-6a35-409d-b5e0-539a359d1e12"));
            Infragistics.Win.UltraWinDock.DockableControlPane DockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d4dbf47a-5a02-4029-a7a1-9bae9fe44cde"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("fe84e604-6a35-409d-b5e0-539a359d1e12"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane DockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("5e545d05-d6e0-4fd7-8e42-634bc4f677a9"));
            Infragistics.Win.UltraWinDock.DockableControlPane DockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("25fcd8b9-02ea-468b-afc4-93cfe8b4d79a"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("5e545d05-d6e0-4fd7-8e42-634bc4f677a9"), -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeBiller.ExpenseViewForm));
            this.DockMgr = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._ExpenseViewFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ExpenseViewFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ExpenseViewFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ExpenseViewFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ExpenseViewFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.BarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ExpenseViewForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.DropCal = new System.Windows.Forms.MonthCalendar();
            this.MainGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._ExpenseViewForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ExpenseViewForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ExpenseViewForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.DatePanel = new Infragistics.Win.Misc.UltraLabel();
            this.NoteBox = new System.Windows.Forms.TextBox();
            this.SumView = new System.Windows.Forms.ListView();
            this.DescCol = new System.Windows.Forms.ColumnHeader();
            this.ValCol = new System.Windows.Forms.ColumnHeader();
            this.PctCol = new System.Windows.Forms.ColumnHeader();
            this.MiscIm = new System.Windows.Forms.ImageList(this.components);
            this.StateIm = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.DockMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarMgr)).BeginInit();
            this.ExpenseViewForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // DockMgr
            // 
            this.DockMgr.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.IndicatorsAndOutline;
            // 
            // _ExpenseViewFormUnpinnedTabAreaLeft
            // 
            this._ExpenseViewFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._ExpenseViewFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._ExpenseViewFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 50);
            this._ExpenseViewFormUnpinnedTabAreaLeft.Name = "_ExpenseViewFormUnpinnedTabAreaLeft";
            this._ExpenseViewFormUnpinnedTabAreaLeft.Owner = this.DockMgr;
            this._ExpenseViewFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 394);
            this._ExpenseViewFormUnpinnedTabAreaLeft.TabIndex = 5;
            // 
            // _ExpenseViewFormUnpinnedTabAreaRight
            // 
            this._ExpenseViewFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._ExpenseViewFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._ExpenseViewFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(719, 50);
            this._ExpenseViewFormUnpinnedTabAreaRight.Name = "_ExpenseViewFormUnpinnedTabAreaRight";
            this._ExpenseViewFormUnpinnedTabAreaRight.Owner = this.DockMgr;
            this._ExpenseViewFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 394);
            this._ExpenseViewFormUnpinnedTabAreaRight.TabIndex = 6;
            // 
            // _ExpenseViewFormUnpinnedTabAreaTop
            // 
            this._ExpenseViewFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._ExpenseViewFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._ExpenseViewFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 50);
            this._ExpenseViewFormUnpinnedTabAreaTop.Name = "_ExpenseViewFormUnpinnedTabAreaTop";
            this._ExpenseViewFormUnpinnedTabAreaTop.Owner = this.DockMgr;
            this._ExpenseViewFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(719, 0);
            this._ExpenseViewFormUnpinnedTabAreaTop.TabIndex = 7;
            // 
            // _ExpenseViewFormUnpinnedTabAreaBottom
            // 
            this._ExpenseViewFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ExpenseViewFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._ExpenseViewFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 444);
            this._ExpenseViewFormUnpinnedTabAreaBottom.Name = "_ExpenseViewFormUnpinnedTabAreaBottom";
            this._ExpenseViewFormUnpinnedTabAreaBottom.Owner = this.DockMgr;
            this._ExpenseViewFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(719, 0);
            this._ExpenseViewFormUnpinnedTabAreaBottom.TabIndex = 8;
            // 
            // _ExpenseViewFormAutoHideControl
            // 
            this._ExpenseViewFormAutoHideControl.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._ExpenseViewFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._ExpenseViewFormAutoHideControl.Name = "_ExpenseViewFormAutoHideControl";
            this._ExpenseViewFormAutoHideControl.Owner = this.DockMgr;
            this._ExpenseViewFormAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._ExpenseViewFormAutoHideControl.TabIndex = 9;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowDockingArea1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 344);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.DockMgr;
            this.windowDockingArea1.Size = new System.Drawing.Size(719, 100);
            this.windowDockingArea1.TabIndex = 22;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.SumView);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 5);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.DockMgr;
            this.dockableWindow2.Size = new System.Drawing.Size(719, 95);
            this.dockableWindow2.TabIndex = 32;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.NoteBox);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 5);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.DockMgr;
            this.dockableWindow1.Size = new System.Drawing.Size(719, 95);
            this.dockableWindow1.TabIndex = 31;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow2);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea2.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.windowDockingArea2.Location = new System.Drawing.Point(460, 50);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.DockMgr;
            this.windowDockingArea2.Size = new System.Drawing.Size(259, 294);
            this.windowDockingArea2.TabIndex = 26;
            // 
            // BarMgr
            // 
            this.BarMgr.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.BarMgr.DesignerFlags = 1;
            this.BarMgr.DockWithinContainer = this;
            this.BarMgr.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            optionSet12.AllowAllUp = false;
            optionSet18.AllowAllUp = false;
            optionSet19.AllowAllUp = false;
            optionSet20.AllowAllUp = false;
            optionSet21.AllowAllUp = false;
            this.BarMgr.OptionSets.Add(optionSet12);
            this.BarMgr.OptionSets.Add(optionSet18);
            this.BarMgr.OptionSets.Add(optionSet19);
            this.BarMgr.OptionSets.Add(optionSet20);
            this.BarMgr.OptionSets.Add(optionSet21);
            this.BarMgr.ShowFullMenusDelay = 500;
            this.BarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            UltraToolbar1.DockedColumn = 0;
            UltraToolbar1.DockedRow = 0;
            UltraToolbar1.IsMainMenuBar = true;
            UltraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PopupMenuTool1,
            PopupMenuTool2,
            PopupMenuTool3});
            UltraToolbar1.ShowInToolbarList = false;
            UltraToolbar1.Text = "Main Menu";
            UltraToolbar2.DockedColumn = 0;
            UltraToolbar2.DockedRow = 1;
            ButtonTool1.InstanceProps.IsFirstInGroup = true;
            StateButtonTool1.InstanceProps.IsFirstInGroup = true;
            StateButtonTool2.Checked = true;
            ButtonTool3.InstanceProps.IsFirstInGroup = true;
            ButtonTool4.InstanceProps.IsFirstInGroup = true;
            StateButtonTool4.InstanceProps.IsFirstInGroup = true;
            UltraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool1,
            ButtonTool2,
            StateButtonTool1,
            StateButtonTool2,
            StateButtonTool3,
            ButtonTool3,
            ButtonTool4,
            ButtonTool5,
            StateButtonTool4,
            StateButtonTool5});
            UltraToolbar2.Text = "Main Toolbar";
            this.BarMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            UltraToolbar1,
            UltraToolbar2});
            PopupMenuTool4.SharedProps.Caption = "&File";
            PopupMenuTool4.SharedProps.Category = "File";
            ButtonTool9.InstanceProps.IsFirstInGroup = true;
            ButtonTool9.InstanceProps.RecentlyUsed = false;
            ButtonTool10.InstanceProps.RecentlyUsed = false;
            ButtonTool11.InstanceProps.RecentlyUsed = false;
            ButtonTool12.InstanceProps.RecentlyUsed = false;
            PopupMenuTool5.InstanceProps.IsFirstInGroup = true;
            ButtonTool13.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool6,
            ButtonTool7,
            ButtonTool8,
            ButtonTool9,
            ButtonTool10,
            ButtonTool11,
            ButtonTool12,
            PopupMenuTool5,
            ButtonTool13});
            PopupMenuTool6.SharedProps.Caption = "&View";
            PopupMenuTool6.SharedProps.Category = "View";
            StateButtonTool7.Checked = true;
            ButtonTool14.InstanceProps.RecentlyUsed = false;
            ButtonTool15.InstanceProps.RecentlyUsed = false;
            ButtonTool16.InstanceProps.RecentlyUsed = false;
            StateButtonTool9.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool7.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool8.InstanceProps.RecentlyUsed = false;
            PopupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            StateButtonTool6,
            StateButtonTool7,
            StateButtonTool8,
            ButtonTool14,
            ButtonTool15,
            ButtonTool16,
            StateButtonTool9,
            StateButtonTool10,
            PopupMenuTool7,
            PopupMenuTool8});
            StateButtonTool11.OptionSetKey = "DateStyles";
            appearance1.Image = resources.GetObject("appearance7.Image");
            StateButtonTool11.SharedProps.AppearancesSmall.Appearance = appearance1;
            StateButtonTool11.SharedProps.Caption = "&Day";
            StateButtonTool11.SharedProps.Category = "View";
            StateButtonTool11.SharedProps.ToolTipText = "Day View";
            StateButtonTool12.Checked = true;
            StateButtonTool12.OptionSetKey = "DateStyles";
            appearance2.Image = resources.GetObject("appearance8.Image");
            StateButtonTool12.SharedProps.AppearancesSmall.Appearance = appearance2;
            StateButtonTool12.SharedProps.Caption = "&Week";
            StateButtonTool12.SharedProps.Category = "View";
            StateButtonTool12.SharedProps.ToolTipText = "Week View";
            StateButtonTool13.OptionSetKey = "DateStyles";
            appearance3.Image = resources.GetObject("appearance9.Image");
            StateButtonTool13.SharedProps.AppearancesSmall.Appearance = appearance3;
            StateButtonTool13.SharedProps.Caption = "&Month";
            StateButtonTool13.SharedProps.Category = "View";
            StateButtonTool13.SharedProps.ToolTipText = "Month View";
            appearance4.Image = resources.GetObject("appearance10.Image");
            ButtonTool17.SharedProps.AppearancesSmall.Appearance = appearance4;
            ButtonTool17.SharedProps.Caption = "Goto &Today";
            ButtonTool17.SharedProps.Category = "View";
            ButtonTool17.SharedProps.ToolTipText = "Goto Today";
            appearance5.Image = resources.GetObject("appearance11.Image");
            ButtonTool18.SharedProps.AppearancesSmall.Appearance = appearance5;
            ButtonTool18.SharedProps.Caption = "Pre&vious Period";
            ButtonTool18.SharedProps.Category = "View";
            ButtonTool18.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F8;
            ButtonTool18.SharedProps.ToolTipText = "Previous Period";
            appearance6.Image = resources.GetObject("appearance12.Image");
            ButtonTool19.SharedProps.AppearancesSmall.Appearance = appearance6;
            ButtonTool19.SharedProps.Caption = "&Next Period";
            ButtonTool19.SharedProps.Category = "View";
            ButtonTool19.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F9;
            ButtonTool19.SharedProps.ToolTipText = "Next Period";
            ButtonTool20.SharedProps.Caption = "&Expand All";
            ButtonTool20.SharedProps.Category = "View";
            ButtonTool20.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF9;
            ButtonTool21.SharedProps.Caption = "C&ollapse All";
            ButtonTool21.SharedProps.Category = "View";
            ButtonTool21.SharedProps.Shortcut = System.Windows.Forms.Shortcut.ShiftF9;
            PopupMenuTool9.SharedProps.Caption = "&Groups";
            PopupMenuTool9.SharedProps.Category = "View";
            PopupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool22,
            ButtonTool23});
            PopupMenuTool10.SharedProps.Caption = "GridPopup";
            PopupMenuTool10.SharedProps.Category = "GridPopup";
            PopupMenuTool10.SharedProps.Visible = false;
            StateButtonTool14.InstanceProps.IsFirstInGroup = true;
            ButtonTool27.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool24,
            ButtonTool25,
            ButtonTool26,
            StateButtonTool14,
            StateButtonTool15,
            ButtonTool27,
            ButtonTool28});
            appearance7.Image = resources.GetObject("appearance13.Image");
            ButtonTool29.SharedProps.AppearancesSmall.Appearance = appearance7;
            ButtonTool29.SharedProps.Caption = "&Edit Entry...";
            ButtonTool29.SharedProps.Category = "File";
            ButtonTool29.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F7;
            ButtonTool29.SharedProps.ToolTipText = "Edit Entry";
            ButtonTool30.SharedProps.Caption = "&Export Note...";
            ButtonTool30.SharedProps.Category = "GridPopup";
            appearance8.Image = resources.GetObject("appearance14.Image");
            ButtonTool31.SharedProps.AppearancesSmall.Appearance = appearance8;
            ButtonTool31.SharedProps.Caption = "&Delete";
            ButtonTool31.SharedProps.Category = "File";
            ButtonTool31.SharedProps.ToolTipText = "Delete Entry";
            PopupMenuTool11.SharedProps.Caption = "NotePopup";
            PopupMenuTool11.SharedProps.Category = "Note";
            PopupMenuTool11.SharedProps.Visible = false;
            ButtonTool34.InstanceProps.IsFirstInGroup = true;
            ButtonTool37.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool32,
            ButtonTool33,
            ButtonTool34,
            ButtonTool35,
            ButtonTool36,
            ButtonTool37,
            ButtonTool38});
            appearance9.Image = resources.GetObject("appearance15.Image");
            ButtonTool39.SharedProps.AppearancesSmall.Appearance = appearance9;
            ButtonTool39.SharedProps.Caption = "&Undo";
            ButtonTool39.SharedProps.Category = "Note";
            ButtonTool39.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            ButtonTool39.SharedProps.ToolTipText = "Undo";
            appearance10.Image = resources.GetObject("appearance16.Image");
            ButtonTool40.SharedProps.AppearancesSmall.Appearance = appearance10;
            ButtonTool40.SharedProps.Caption = "&Redo";
            ButtonTool40.SharedProps.Category = "Note";
            ButtonTool40.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            appearance11.Image = resources.GetObject("appearance17.Image");
            ButtonTool41.SharedProps.AppearancesSmall.Appearance = appearance11;
            ButtonTool41.SharedProps.Caption = "Cu&t";
            ButtonTool41.SharedProps.Category = "Note";
            ButtonTool41.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            appearance12.Image = resources.GetObject("appearance18.Image");
            ButtonTool42.SharedProps.AppearancesSmall.Appearance = appearance12;
            ButtonTool42.SharedProps.Caption = "&Copy";
            ButtonTool42.SharedProps.Category = "Note";
            ButtonTool42.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            appearance13.Image = resources.GetObject("appearance19.Image");
            ButtonTool43.SharedProps.AppearancesSmall.Appearance = appearance13;
            ButtonTool43.SharedProps.Caption = "&Paste";
            ButtonTool43.SharedProps.Category = "Note";
            ButtonTool43.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            ButtonTool44.SharedProps.Caption = "Select &All";
            ButtonTool44.SharedProps.Category = "Note";
            ButtonTool44.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            ButtonTool45.SharedProps.Caption = "Cl&ear All";
            ButtonTool45.SharedProps.Category = "Note";
            ButtonTool46.SharedProps.Caption = "Export &List Data To Excel...";
            ButtonTool46.SharedProps.Category = "File";
            ButtonTool47.SharedProps.Caption = "&XML...";
            ButtonTool47.SharedProps.Category = "File";
            ButtonTool47.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ButtonTool48.SharedProps.Caption = "&CSV...";
            ButtonTool48.SharedProps.Category = "File";
            ButtonTool48.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            PopupMenuTool12.SharedProps.Caption = "&Filter";
            PopupMenuTool12.SharedProps.Category = "View";
            PopupMenuTool12.SharedProps.ToolTipText = "Filtering";
            StateButtonTool16.InstanceProps.IsFirstInGroup = true;
            ButtonTool49.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            StateButtonTool16,
            ButtonTool49,
            ButtonTool50,
            ButtonTool51,
            ButtonTool52,
            ButtonTool53});
            ButtonTool54.SharedProps.Caption = "&Remove All Filters";
            ButtonTool54.SharedProps.Category = "View";
            ButtonTool54.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ButtonTool54.SharedProps.Enabled = false;
            ButtonTool55.SharedProps.Caption = "Show Bill&able Only";
            ButtonTool55.SharedProps.Category = "View";
            ButtonTool55.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ButtonTool55.SharedProps.Enabled = false;
            ButtonTool56.SharedProps.Caption = "Show &Billed Only";
            ButtonTool56.SharedProps.Category = "View";
            ButtonTool56.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ButtonTool56.SharedProps.Enabled = false;
            ButtonTool57.SharedProps.Caption = "Show &Paid Only";
            ButtonTool57.SharedProps.Category = "View";
            ButtonTool57.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ButtonTool57.SharedProps.Enabled = false;
            ButtonTool58.SharedProps.Caption = "Show &Non Billable Only";
            ButtonTool58.SharedProps.Category = "View";
            ButtonTool58.SharedProps.Enabled = false;
            ButtonTool59.SharedProps.Caption = "&Load List Layout...";
            ButtonTool59.SharedProps.Category = "File";
            ButtonTool60.SharedProps.Caption = "&Save List Layout";
            ButtonTool60.SharedProps.Category = "File";
            ButtonTool60.SharedProps.Enabled = false;
            ButtonTool61.SharedProps.Caption = "Save List Layout &As...";
            ButtonTool61.SharedProps.Category = "File";
            appearance14.Image = resources.GetObject("appearance20.Image");
            StateButtonTool17.SharedProps.AppearancesSmall.Appearance = appearance14;
            StateButtonTool17.SharedProps.Caption = "&Billed";
            StateButtonTool17.SharedProps.Category = "GridPopup";
            appearance15.Image = resources.GetObject("appearance21.Image");
            StateButtonTool18.SharedProps.AppearancesSmall.Appearance = appearance15;
            StateButtonTool18.SharedProps.Caption = "&Paid";
            StateButtonTool18.SharedProps.Category = "GridPopup";
            appearance16.Image = resources.GetObject("appearance22.Image");
            StateButtonTool19.SharedProps.AppearancesSmall.Appearance = appearance16;
            StateButtonTool19.SharedProps.Caption = "&Enable Filter Mode";
            StateButtonTool19.SharedProps.Category = "View";
            StateButtonTool19.SharedProps.ToolTipText = "Toggle Filter Mode";
            ButtonTool62.SharedProps.Caption = "Crea&te Copy...";
            ButtonTool62.SharedProps.Category = "GridPopup";
            PopupMenuTool13.SharedProps.Caption = "MonthPopup";
            PopupMenuTool13.SharedProps.Category = "MonthPopup";
            PopupMenuTool13.SharedProps.Visible = false;
            appearance17.Image = resources.GetObject("appearance23.Image");
            ButtonTool63.SharedProps.AppearancesSmall.Appearance = appearance17;
            ButtonTool63.SharedProps.Caption = "C&lear Note";
            ButtonTool63.SharedProps.Category = "GridPopup";
            ButtonTool64.SharedProps.Caption = "&Reset List Layout";
            ButtonTool64.SharedProps.Category = "File";
            appearance18.Image = resources.GetObject("appearance24.Image");
            ButtonTool65.SharedProps.AppearancesSmall.Appearance = appearance18;
            ButtonTool65.SharedProps.Caption = "New &Mileage Expense...";
            ButtonTool65.SharedProps.Category = "File";
            ButtonTool65.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            appearance19.Image = resources.GetObject("appearance25.Image");
            ButtonTool66.SharedProps.AppearancesSmall.Appearance = appearance19;
            ButtonTool66.SharedProps.Caption = "New &General Expense...";
            ButtonTool66.SharedProps.Category = "File";
            ButtonTool66.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            ButtonTool67.SharedProps.Caption = "&Close";
            ButtonTool67.SharedProps.Category = "File";
            ButtonTool68.SharedProps.Caption = "&Mark Expenses...";
            ButtonTool68.SharedProps.Category = "Tools";
            PopupMenuTool14.SharedProps.Caption = "&Tools";
            PopupMenuTool14.SharedProps.Category = "Tools";
            PopupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool69});
            ButtonTool70.SharedProps.Caption = "&Mileage Expense CSV...";
            ButtonTool70.SharedProps.Category = "File";
            PopupMenuTool15.SharedProps.Caption = "&Export";
            PopupMenuTool15.SharedProps.Category = "File";
            ButtonTool72.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool71,
            ButtonTool72,
            ButtonTool73});
            ButtonTool74.SharedProps.Caption = "&General Expense CSV...";
            ButtonTool74.SharedProps.Category = "File";
            TaskPaneTool1.HeaderCaption = "Expense Summary";
            TaskPaneTool1.SharedProps.Caption = "Expense Summary";
            TaskPaneTool1.SharedProps.Category = "View";
            appearance20.Image = resources.GetObject("appearance36.Image");
            StateButtonTool20.SharedProps.AppearancesSmall.Appearance = appearance20;
            StateButtonTool20.SharedProps.Caption = "Quick Su&mmary";
            StateButtonTool20.SharedProps.Category = "View";
            StateButtonTool20.SharedProps.ToolTipText = "Toggle Quick Summary";
            appearance21.Image = resources.GetObject("appearance38.Image");
            StateButtonTool21.SharedProps.AppearancesSmall.Appearance = appearance21;
            StateButtonTool21.SharedProps.Caption = "Entry Not&e";
            StateButtonTool21.SharedProps.Category = "View";
            StateButtonTool21.SharedProps.ToolTipText = "Toggle Note Pane";
            this.BarMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PopupMenuTool4,
            PopupMenuTool6,
            StateButtonTool11,
            StateButtonTool12,
            StateButtonTool13,
            ButtonTool17,
            ButtonTool18,
            ButtonTool19,
            ButtonTool20,
            ButtonTool21,
            PopupMenuTool9,
            PopupMenuTool10,
            ButtonTool29,
            ButtonTool30,
            ButtonTool31,
            PopupMenuTool11,
            ButtonTool39,
            ButtonTool40,
            ButtonTool41,
            ButtonTool42,
            ButtonTool43,
            ButtonTool44,
            ButtonTool45,
            ButtonTool46,
            ButtonTool47,
            ButtonTool48,
            PopupMenuTool12,
            ButtonTool54,
            ButtonTool55,
            ButtonTool56,
            ButtonTool57,
            ButtonTool58,
            ButtonTool59,
            ButtonTool60,
            ButtonTool61,
            StateButtonTool17,
            StateButtonTool18,
            StateButtonTool19,
            ButtonTool62,
            PopupMenuTool13,
            ButtonTool63,
            ButtonTool64,
            ButtonTool65,
            ButtonTool66,
            ButtonTool67,
            ButtonTool68,
            PopupMenuTool14,
            ButtonTool70,
            PopupMenuTool15,
            ButtonTool74,
            TaskPaneTool1,
            StateButtonTool20,
            StateButtonTool21});
            this.BarMgr.AfterTaskPaneToolSelected += new Infragistics.Win.UltraWinToolbars.TaskPaneToolbarEventHandler(this.BarMgr_AfterTaskPaneToolSelected);
            this.BarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.BarMgr_ToolClick);
            this.BarMgr.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.BarMgr_BeforeToolDropdown);
            // 
            // ExpenseViewForm_Fill_Panel
            // 
            this.ExpenseViewForm_Fill_Panel.Controls.Add(this.DropCal);
            this.ExpenseViewForm_Fill_Panel.Controls.Add(this.MainGrid);
            this.ExpenseViewForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ExpenseViewForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExpenseViewForm_Fill_Panel.Location = new System.Drawing.Point(0, 78);
            this.ExpenseViewForm_Fill_Panel.Name = "ExpenseViewForm_Fill_Panel";
            this.ExpenseViewForm_Fill_Panel.Size = new System.Drawing.Size(719, 266);
            this.ExpenseViewForm_Fill_Panel.TabIndex = 0;
            // 
            // DropCal
            // 
            this.DropCal.Location = new System.Drawing.Point(18, 60);
            this.DropCal.Name = "DropCal";
            this.DropCal.TabIndex = 20;
            this.DropCal.Visible = false;
            // 
            // MainGrid
            // 
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.ForeColor = System.Drawing.SystemColors.WindowText;
            this.MainGrid.DisplayLayout.Appearance = appearance22;
            this.MainGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.MainGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.MainGrid.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            this.MainGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.MainGrid.DisplayLayout.Override.CardAreaAppearance = appearance23;
            this.MainGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.FontData.BoldAsString = "True";
            appearance24.FontData.Name = "Arial";
            appearance24.FontData.SizeInPoints = 10F;
            appearance24.ForeColor = System.Drawing.Color.White;
            appearance24.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.MainGrid.DisplayLayout.Override.HeaderAppearance = appearance24;
            this.MainGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance25.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.MainGrid.DisplayLayout.Override.RowSelectorAppearance = appearance25;
            this.MainGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance26.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.MainGrid.DisplayLayout.Override.SelectedRowAppearance = appearance26;
            this.MainGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.MainGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.MainGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.MainGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.MainGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.MainGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.MainGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Font = new System.Drawing.Font("Tahoma", 9F);
            this.MainGrid.Location = new System.Drawing.Point(0, 0);
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.Size = new System.Drawing.Size(719, 266);
            this.MainGrid.TabIndex = 0;
            this.MainGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainGrid_KeyUp);
            this.MainGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainGrid_MouseUp);
            this.MainGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.MainGrid_InitializeLayout);
            this.MainGrid.AfterRowActivate += new System.EventHandler(this.MainGrid_AfterRowActivate);
            this.MainGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.MainGrid_DoubleClickRow);
            // 
            // _ExpenseViewForm_Toolbars_Dock_Area_Left
            // 
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 50);
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.Name = "_ExpenseViewForm_Toolbars_Dock_Area_Left";
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 394);
            this._ExpenseViewForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
            // 
            // _ExpenseViewForm_Toolbars_Dock_Area_Right
            // 
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(719, 50);
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.Name = "_ExpenseViewForm_Toolbars_Dock_Area_Right";
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 394);
            this._ExpenseViewForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
            // 
            // _ExpenseViewForm_Toolbars_Dock_Area_Top
            // 
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.Name = "_ExpenseViewForm_Toolbars_Dock_Area_Top";
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(719, 50);
            this._ExpenseViewForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
            // 
            // _ExpenseViewForm_Toolbars_Dock_Area_Bottom
            // 
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 444);
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.Name = "_ExpenseViewForm_Toolbars_Dock_Area_Bottom";
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(719, 0);
            this._ExpenseViewForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
            // 
            // DatePanel
            // 
            appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(131)))), ((int)(((byte)(211)))));
            appearance27.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            appearance27.ForeColor = System.Drawing.Color.White;
            appearance27.TextVAlignAsString = "Middle";
            this.DatePanel.Appearance = appearance27;
            this.DatePanel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DatePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DatePanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.DatePanel.Location = new System.Drawing.Point(0, 50);
            this.DatePanel.Name = "DatePanel";
            this.DatePanel.Size = new System.Drawing.Size(719, 28);
            this.DatePanel.TabIndex = 0;
            this.DatePanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DatePanel_MouseClick);
            // 
            // NoteBox
            // 
            this.NoteBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.NoteBox.Location = new System.Drawing.Point(0, 18);
            this.NoteBox.MaxLength = 512;
            this.NoteBox.Multiline = true;
            this.NoteBox.Name = "NoteBox";
            this.NoteBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NoteBox.Size = new System.Drawing.Size(719, 77);
            this.NoteBox.TabIndex = 21;
            this.NoteBox.Leave += new System.EventHandler(this.NoteBox_Leave);
            // 
            // SumView
            // 
            this.SumView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DescCol,
            this.ValCol,
            this.PctCol});
            this.SumView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.SumView.Location = new System.Drawing.Point(0, 18);
            this.SumView.Name = "SumView";
            this.SumView.Size = new System.Drawing.Size(254, 276);
            this.SumView.TabIndex = 25;
            this.SumView.UseCompatibleStateImageBehavior = false;
            this.SumView.View = System.Windows.Forms.View.Details;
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
            // MiscIm
            // 
            this.MiscIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MiscIm.ImageStream")));
            this.MiscIm.TransparentColor = System.Drawing.Color.Transparent;
            this.MiscIm.Images.SetKeyName(0, "IconHeader.ico");
            // 
            // StateIm
            // 
            this.StateIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StateIm.ImageStream")));
            this.StateIm.TransparentColor = System.Drawing.Color.Transparent;
            this.StateIm.Images.SetKeyName(0, "EmptyFile4.ico");
            this.StateIm.Images.SetKeyName(1, "SmallBillable.ico");
            this.StateIm.Images.SetKeyName(2, "SmallBilled.ico");
            this.StateIm.Images.SetKeyName(3, "paid.ico");
            DockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            DockAreaPane1.DockedBefore = new System.Guid("5e545d05-d6e0-4fd7-8e42-634bc4f677a9");
            DockableControlPane1.Control = this.NoteBox;
            DockableControlPane1.Key = "NoteBox";
            DockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(0, 380, 527, 64);
            DockableControlPane1.Size = new System.Drawing.Size(100, 100);
            DockableControlPane1.Text = "Note";
            DockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            DockableControlPane1});
            DockAreaPane1.Size = new System.Drawing.Size(719, 95);
            DockAreaPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            DockableControlPane2.Closed = true;
            DockableControlPane2.Control = this.SumView;
            DockableControlPane2.Key = "QuickSum";
            DockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(251, 99, 216, 246);
            DockableControlPane2.Size = new System.Drawing.Size(100, 100);
            DockableControlPane2.Text = "Quick Summary";
            DockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            DockableControlPane2});
            DockAreaPane2.Size = new System.Drawing.Size(254, 294);
            this.DockMgr.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            DockAreaPane1,
            DockAreaPane2});
            this.DockMgr.HostControl = this;
            this.DockMgr.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio;
            this.DockMgr.AfterPaneButtonClick += new Infragistics.Win.UltraWinDock.PaneButtonEventHandler(this.DockMgr_AfterPaneButtonClick);
            // 
            // ExpenseViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 444);
            this.Controls.Add(this._ExpenseViewFormAutoHideControl);
            this.Controls.Add(this.ExpenseViewForm_Fill_Panel);
            this.Controls.Add(this.DatePanel);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._ExpenseViewFormUnpinnedTabAreaTop);
            this.Controls.Add(this._ExpenseViewFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._ExpenseViewFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._ExpenseViewFormUnpinnedTabAreaRight);
            this.Controls.Add(this._ExpenseViewForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ExpenseViewForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ExpenseViewForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ExpenseViewForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ExpenseViewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "View Expense...";
            this.Load += new System.EventHandler(this.ExpenseViewForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExpenseViewForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.DockMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarMgr)).EndInit();
            this.ExpenseViewForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow1.PerformLayout();
            this.windowDockingArea2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing ) {
                try {
                    ReleaseComponents();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }

        #region Member Variables
        public static int PM_LOADLAYOUT = 0x466;
        private int iMsgDataChg = 0;
        private CommonData AppData;
        private Infragistics.Win.UltraWinDock.AutoHideControl _ExpenseViewFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UltraDockManager DockMgr;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ExpenseViewFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ExpenseViewFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ExpenseViewFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ExpenseViewFormUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.ListView SumView;
        private System.Windows.Forms.ColumnHeader DescCol;
        private System.Windows.Forms.ColumnHeader ValCol;
        private System.Windows.Forms.ColumnHeader PctCol;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager BarMgr;
        private System.Windows.Forms.Panel ExpenseViewForm_Fill_Panel;
        private Infragistics.Win.UltraWinGrid.UltraGrid MainGrid;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpenseViewForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpenseViewForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpenseViewForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpenseViewForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.TextBox NoteBox;
        private System.Windows.Forms.MonthCalendar DropCal;
        private Infragistics.Win.Misc.UltraLabel DatePanel;
        private System.Windows.Forms.ImageList MiscIm;
        private System.Windows.Forms.ImageList StateIm;
        private System.ComponentModel.IContainer components;
        private IDateAction DatePrd;
        private MonthMenu AMonthMenu;
        private NoteEdit CurrentNote;
        private DateTime InitialDate;
        #endregion

    }
}

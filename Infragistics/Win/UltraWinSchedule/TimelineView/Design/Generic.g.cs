using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TimelineView.Design
{
    /// <summary>
    /// AdditionalIntervalsDialog
    /// </summary>
    public class AdditionalIntervalsDialog : Form
    {
        private UltraTimelineView control;
        private Dictionary<DateTimeInterval, DateTimeInterval> initialContents;
        private bool modified;
        private IContainer components;
        private ListBox lstMembers;
        private Button cmdCancel;
        private Button cmdOk;
        private Button cmdRemove;
        private Button cmdClear;
        private GroupBox grpAdd;
        private Button cmdAdd;
        private RadioButton optDate;
        private RadioButton optTime;
        private GroupBox grpProps;
        private UltraPropPagePropertyGrid propGrid;
        private Label lblVisibility;

        public AdditionalIntervalsDialog(UltraTimelineView control)
        {
            this.control = control;
            InitializeComponent();
            InitializeUI();
        }

        private void InitializeUI()
        {
            LocalizeDialogStrings();

            DateTimeIntervalsCollection intervals = control.AdditionalIntervals;
            int count = intervals.Count;
            if (count > 0)
            {
                initialContents = new Dictionary<DateTimeInterval, DateTimeInterval>(count);
                foreach (DateTimeInterval interval in intervals)
                {
                    DateTimeInterval copy;
                    if (interval is TimeInterval)
                        copy = new TimeInterval();
                    else
                        copy = new DateInterval();

                    copy.InitializeFrom(interval, false);
                    initialContents.Add(interval, copy);
                }
            }

            PopulateListBox();
            lblVisibility.Visible = false;
            optTime.Checked = true;
            HookEvents(true);
            cmdRemove.Enabled = false;
            propGrid.Initialize(control);
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            modified = false;
        }

        private void RestoreInitialContents()
        {
            DateTimeIntervalsCollection intervals = control.AdditionalIntervals;
            intervals.Clear();
            if (initialContents != null)
            {
                foreach (KeyValuePair<DateTimeInterval, DateTimeInterval> pair in initialContents)
                {
                    DateTimeInterval interval = pair.Key;
                    interval.InitializeFrom(pair.Value, false);
                    intervals.Add(interval);
                }
            }
            modified = false;
        }

        private void SetSelectedObject(DateTimeInterval dateTimeInterval)
        {
            DateTimeInterval current = propGrid.SelectedObject as DateTimeInterval;
            if (current == dateTimeInterval)
                return;

            int index = dateTimeInterval != null ? lstMembers.Items.IndexOf(dateTimeInterval) : -1;
            lstMembers.SelectedIndex = index;

            HookDateTimeIntervalSubObjectPropChanged(propGrid.SelectedObject as DateTimeInterval, false);
            propGrid.SelectedObject = null;
            optTime.Checked = dateTimeInterval is TimeInterval;
            optDate.Checked = dateTimeInterval is DateInterval;
            propGrid.SelectedObject = dateTimeInterval;
            HookDateTimeIntervalSubObjectPropChanged(propGrid.SelectedObject as DateTimeInterval, true);
            UpdateVisibilityStatus();
        }

        private void UpdateVisibilityStatus()
        {
            DateTimeInterval selected = propGrid.SelectedObject as DateTimeInterval;
            lblVisibility.Visible = selected != null && !control.VisibleIntervals.Contains(selected);
        }

        private void PopulateListBox()
        {
            PopulateListBox(null);
        }

        private void PopulateListBox(DateTimeInterval objectToSelect)
        {
            lstMembers.Items.Clear();
            int selectedIndex = -1;
            cmdRemove.Enabled = false;
            _ = control.VisibleIntervals;

            DateTimeIntervalsCollection intervals = control.AdditionalIntervals;
            foreach (DateTimeInterval interval in intervals)
            {
                if (!interval.IsPrimaryInterval)
                {
                    int index = lstMembers.Items.Add(interval);
                    if (objectToSelect != null && interval == objectToSelect)
                        selectedIndex = index;
                }
            }

            if (selectedIndex > -1)
                lstMembers.SelectedIndex = selectedIndex;

            UpdateVisibilityStatus();
        }

        private void LocalizeDialogStrings()
        {
            this.Text = SR.GetString("AdditionalIntervalsDialog_this_Text");
            cmdOk.Text = SR.GetString("AdditionalIntervalsDialog_cmdOk_Text");
            cmdCancel.Text = SR.GetString("AdditionalIntervalsDialog_cmdCancel_Text");
            cmdAdd.Text = SR.GetString("AdditionalIntervalsDialog_cmdAdd_Text");
            cmdRemove.Text = SR.GetString("AdditionalIntervalsDialog_cmdRemove_Text");
            cmdClear.Text = SR.GetString("AdditionalIntervalsDialog_cmdClear_Text");
            grpAdd.Text = SR.GetString("AdditionalIntervalsDialog_grpIntervalUnits_Text");
            optTime.Text = SR.GetString("AdditionalIntervalsDialog_optTime_Text");
            optDate.Text = SR.GetString("AdditionalIntervalsDialog_optDate_Text");
            grpProps.Text = SR.GetString("AdditionalIntervalsDialog_grpProps_Text");
            lblVisibility.Text = SR.GetString("AdditionalIntervalsDialog_lblVisibility_Text");
        }

        private void OnSelectedDateTimeIntervalChanged(DateTimeInterval dateTimeInterval)
        {
            if (dateTimeInterval == null)
                return;

            PopulateListBox(dateTimeInterval);
        }

        private void OnSelectedDateTimeIntervalSubObjectPropChanged(PropChangeInfo propChange)
        {
            DateTimeInterval selected = propGrid.SelectedObject as DateTimeInterval;
            if (selected != null)
            {
                OnSelectedDateTimeIntervalChanged(selected);
                modified = true;
            }
        }

        private void HookDateTimeIntervalSubObjectPropChanged(DateTimeInterval dateTimeInterval, bool hook)
        {
            if (dateTimeInterval == null)
                return;

            if (hook)
                dateTimeInterval.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSelectedDateTimeIntervalSubObjectPropChanged);
            else
                dateTimeInterval.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(OnSelectedDateTimeIntervalSubObjectPropChanged);
        }

        private void HookEvents(bool hook)
        {
            if (hook)
            {
                cmdOk.Click += new EventHandler(OnButtonClick);
                cmdCancel.Click += new EventHandler(OnButtonClick);
                cmdAdd.Click += new EventHandler(OnButtonClick);
                cmdRemove.Click += new EventHandler(OnButtonClick);
                cmdClear.Click += new EventHandler(OnButtonClick);
                lstMembers.SelectedIndexChanged += new EventHandler(OnListBoxSelectedIndexChanged);
                return;
            }

            cmdOk.Click -= new EventHandler(OnButtonClick);
            cmdCancel.Click -= new EventHandler(OnButtonClick);
            cmdAdd.Click -= new EventHandler(OnButtonClick);
            cmdRemove.Click -= new EventHandler(OnButtonClick);
            cmdClear.Click -= new EventHandler(OnButtonClick);
            lstMembers.SelectedIndexChanged -= new EventHandler(OnListBoxSelectedIndexChanged);
            HookDateTimeIntervalSubObjectPropChanged(propGrid.SelectedObject as DateTimeInterval, false);
        }

        private void OnListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox listBox = sender as ListBox;
            cmdRemove.Enabled = listBox.SelectedIndex > -1;
            if (listBox.SelectedIndex > -1)
                SetSelectedObject(listBox.SelectedItem as DateTimeInterval);
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            if (sender == cmdOk || sender == cmdCancel)
            {
                bool close = true;

                if (sender == cmdCancel)
                {
                    if (!modified)
                    {
                        int initialCount = initialContents == null ? 0 : initialContents.Count;
                        if (control.AdditionalIntervals.Count != initialCount)
                            modified = true;
                    }

                    if (modified)
                    {
                        string caption = SR.GetString("AdditionalIntervalsDialog_this_Text");
                        string message = SR.GetString("AdditionalIntervalsDialog_SavePrompt_Text");
                        DialogResult result = MessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                        if (result == DialogResult.Cancel)
                            close = false;
                        else if (result == DialogResult.No)
                            RestoreInitialContents();
                    }
                }

                if (close)
                    Close();
                return;
            }

            DateTimeInterval added = null;
            if (sender == cmdAdd)
            {
                if (optTime.Checked)
                {
                    TimeInterval timeInterval = control.AdditionalIntervals.Add(0, TimeIntervalUnits.Minutes);
                    added = timeInterval;
                }
                else
                {
                    DateInterval dateInterval = control.AdditionalIntervals.Add(0, DateIntervalUnits.Days);
                    added = dateInterval;
                }
            }
            else if (sender == cmdRemove)
            {
                DateTimeInterval selected = lstMembers.SelectedItem as DateTimeInterval;
                if (selected != null)
                    control.AdditionalIntervals.Remove(selected);
            }
            else if (sender == cmdClear)
            {
                control.AdditionalIntervals.Clear();
            }

            PopulateListBox(added);
            SetSelectedObject(added);
        }

        protected override void Dispose(bool disposing)
        {
            HookEvents(false);
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstMembers = new ListBox();
            this.cmdCancel = new Button();
            this.cmdOk = new Button();
            this.cmdRemove = new Button();
            this.cmdClear = new Button();
            this.grpAdd = new GroupBox();
            this.cmdAdd = new Button();
            this.optDate = new RadioButton();
            this.optTime = new RadioButton();
            this.grpProps = new GroupBox();
            this.propGrid = new UltraPropPagePropertyGrid();
            this.lblVisibility = new Label();
            this.grpAdd.SuspendLayout();
            this.grpProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstMembers
            // 
            this.lstMembers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstMembers.FormattingEnabled = true;
            this.lstMembers.IntegralHeight = false;
            this.lstMembers.Location = new Point(12, 12);
            this.lstMembers.Name = "lstMembers";
            this.lstMembers.Size = new Size(237, 238);
            this.lstMembers.TabIndex = 0;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCancel.Location = new Point(547, 329);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdOk.Location = new Point(466, 329);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(75, 23);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Text = "Ok";
            this.cmdOk.UseVisualStyleBackColor = true;
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdRemove.Location = new Point(18, 329);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new Size(110, 23);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            // 
            // cmdClear
            // 
            this.cmdClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdClear.Location = new Point(135, 329);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new Size(108, 23);
            this.cmdClear.TabIndex = 3;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            // 
            // grpAdd
            // 
            this.grpAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.grpAdd.Controls.Add(this.cmdAdd);
            this.grpAdd.Controls.Add(this.optDate);
            this.grpAdd.Controls.Add(this.optTime);
            this.grpAdd.Location = new Point(12, 256);
            this.grpAdd.Name = "grpAdd";
            this.grpAdd.Size = new Size(237, 66);
            this.grpAdd.TabIndex = 1;
            this.grpAdd.TabStop = false;
            this.grpAdd.Text = "Add DateTimeInterval";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new Point(123, 16);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new Size(108, 23);
            this.cmdAdd.TabIndex = 2;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            // 
            // optDate
            // 
            this.optDate.AutoSize = true;
            this.optDate.Location = new Point(6, 42);
            this.optDate.Name = "optDate";
            this.optDate.Size = new Size(48, 17);
            this.optDate.TabIndex = 1;
            this.optDate.TabStop = true;
            this.optDate.Text = "Date";
            this.optDate.UseVisualStyleBackColor = true;
            // 
            // optTime
            // 
            this.optTime.AutoSize = true;
            this.optTime.Location = new Point(6, 19);
            this.optTime.Name = "optTime";
            this.optTime.Size = new Size(48, 17);
            this.optTime.TabIndex = 0;
            this.optTime.TabStop = true;
            this.optTime.Text = "Time";
            this.optTime.UseVisualStyleBackColor = true;
            // 
            // grpProps
            // 
            this.grpProps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpProps.Controls.Add(this.lblVisibility);
            this.grpProps.Controls.Add(this.propGrid);
            this.grpProps.Location = new Point(255, 4);
            this.grpProps.Name = "grpProps";
            this.grpProps.Size = new Size(367, 318);
            this.grpProps.TabIndex = 4;
            this.grpProps.TabStop = false;
            this.grpProps.Text = "Properties";
            // 
            // propGrid
            // 
            this.propGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.propGrid.CommandsActiveLinkColor = SystemColors.ActiveCaption;
            this.propGrid.CommandsDisabledLinkColor = SystemColors.ControlDark;
            this.propGrid.CommandsLinkColor = SystemColors.ActiveCaption;
            this.propGrid.Location = new Point(6, 19);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new Size(355, 272);
            this.propGrid.TabIndex = 0;
            // 
            // lblVisibility
            // 
            this.lblVisibility.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblVisibility.AutoEllipsis = true;
            this.lblVisibility.Location = new Point(6, 294);
            this.lblVisibility.Name = "lblVisibility";
            this.lblVisibility.Size = new Size(355, 21);
            this.lblVisibility.TabIndex = 8;
            this.lblVisibility.Text = "*Not displayed because its duration is less than that of the PrimaryInterval.";
            // 
            // AdditionalIntervalsDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 364);
            this.ControlBox = false;
            this.Controls.Add(this.grpProps);
            this.Controls.Add(this.grpAdd);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lstMembers);
            this.MinimumSize = new Size(540, 380);
            this.Name = "AdditionalIntervalsDialog";
            this.Text = "AdditionalIntervals";
            this.grpAdd.ResumeLayout(false);
            this.grpAdd.PerformLayout();
            this.grpProps.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

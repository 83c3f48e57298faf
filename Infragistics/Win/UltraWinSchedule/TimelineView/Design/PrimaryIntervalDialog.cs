/*
 * Edits a DateTimeInterval for an UltraTimelineView in a modal form. The constructor keeps the
 * given interval as the original, and InitializeUI builds working TimeInterval and DateInterval
 * objects from it, so the user can switch between time units (minutes, hours) and date units
 * (days, weeks, months, years). The radio buttons choose the units and the mode, and the property
 * grid shows a wrapper around whichever working interval matches the mode. A modified flag is set
 * by unit changes and by SubObjectPropChanged on the active interval, and it decides whether
 * Cancel asks for confirmation. The DateTimeInterval property returns the active working interval
 * when DialogResult is OK, and the original otherwise.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Resources;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.TimelineView.Design
{
    /// <summary>
    /// A class for a modal dialog for the primary interval of a Timelineview.
    /// </summary>
    public class PrimaryIntervalDialog : System.Windows.Forms.Form
    {
		/// <summary>
		/// Time makes timeInterval the active working object and Date makes dateInterval active;
		/// this decides the grid wrapper, the SubObjectPropChanged subscription and the result.
		/// </summary>
		internal enum Mode { Time = 0, Date = 1 }

		#region Private Vars

		private UltraTimelineView control;
		/// <summary>
		/// Returned unchanged by the DateTimeInterval property whenever DialogResult is not OK.
		/// </summary>
		DateTimeInterval originalDateTimeInterval;
		/// <summary>
		/// After InitializeUI, both this field and dateInterval are non-null; the hooking and
		/// option handlers depend on that.
		/// </summary>
		private TimeInterval timeInterval;
		private DateInterval dateInterval;
		private Mode mode;
		bool modified;		
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.GroupBox grpIntervalUnits;
		private System.Windows.Forms.RadioButton optHours;
		private System.Windows.Forms.RadioButton optMinutes;
		private Infragistics.Shared.UltraPropPagePropertyGrid propGrid;
		private System.Windows.Forms.RadioButton optYears;
		private System.Windows.Forms.RadioButton optMonths;
		private System.Windows.Forms.RadioButton optWeeks;
		private System.Windows.Forms.RadioButton optDays;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Constructor which initializes the ui and other variables.
		/// </summary>
		public PrimaryIntervalDialog( UltraTimelineView control, DateTimeInterval dateTimeInterval )
		{
            if (control == null)
                throw new ArgumentNullException("control");

            if (dateTimeInterval == null)
                throw new ArgumentNullException("dateTimeInterval");

			this.control = control;			
			this.originalDateTimeInterval = dateTimeInterval;

			// InitializeComponent has to run first, because InitializeUI sets the text and checked
			// state of the controls it creates.
			this.InitializeComponent();
			this.InitializeUI();
		}

		#endregion // Constructor

		#region Private Methods

		private void InitializeUI()
		{
            DateTimeInterval dti = this.originalDateTimeInterval;
            // When the original is a DateInterval, only dateInterval gets a clone and timeInterval
            // is left null, so the first branch below builds it. When the original is a
            // TimeInterval, the second branch builds dateInterval.
            this.dateInterval = dti is DateInterval ? ((DateInterval)dti).Clone() as DateInterval : null;
            this.timeInterval = dti is TimeInterval ? ((TimeInterval)dti).Clone() as TimeInterval
                : this.dateInterval == null ? new TimeInterval() : null;

            if (this.timeInterval == null)
            {
                this.timeInterval = new TimeInterval();
                this.timeInterval.InitializeFrom(this.dateInterval, false);
            }
            else if (this.dateInterval == null)
            {
                this.dateInterval = new DateInterval();
                this.dateInterval.InitializeFrom(this.timeInterval, false);
            }

            this.mode = this.originalDateTimeInterval is TimeInterval ? Mode.Time : Mode.Date;           

            this.LocalizeDialogStrings();
            // Radio buttons are checked here before the handlers are attached, so the initial
            // state does not raise option_CheckedChanged or set modified.
            this.InitializeDialogFields();
            // Unhooking first keeps handlers from being attached twice. The unhook also detaches
            // both intervals' SubObjectPropChanged, which is why both intervals must already exist
            // at this point.
            this.HookEvents(false);
            HookEvents(true);            
            this.propGrid.Initialize(this.control);
            this.propGrid.SelectedObject = mode == Mode.Date
                ? (object)new PrimaryIntervalPropertyGridWrapperDateInterval(dateInterval)
                : (object)new PrimaryIntervalPropertyGridWrapperTimeInterval(this.timeInterval);
            // Cleared after the grid is set up and before the interval subscription, so only later
            // edits count as modifications.
            this.modified = false;

            this.HookDateTimeIntervalSubObjectPropChanged(true);

			this.DialogResult = DialogResult.OK;
		}

		private void InitializeDialogFields()
		{
			// Units are read from the original interval, not from the working objects, to pick the
			// radio button to check.
			if (this.mode == Mode.Time)
			{
				TimeInterval timeInterval = this.originalDateTimeInterval as TimeInterval;
				TimeIntervalUnits timeIntervalUnits = timeInterval.IntervalUnits;

				this.optMinutes.Checked = timeIntervalUnits == TimeIntervalUnits.Minutes;
				this.optHours.Checked = timeIntervalUnits == TimeIntervalUnits.Hours;
			}
			else
			{
				DateInterval dateInterval = this.originalDateTimeInterval as DateInterval;
				DateIntervalUnits dateIntervalUnits = dateInterval.IntervalUnits;

				this.optDays.Checked = dateIntervalUnits == DateIntervalUnits.Days;
				this.optWeeks.Checked = dateIntervalUnits == DateIntervalUnits.Weeks;
				this.optMonths.Checked = dateIntervalUnits == DateIntervalUnits.Months;
				this.optYears.Checked = dateIntervalUnits == DateIntervalUnits.Years;
			}
		}

		private void LocalizeDialogStrings()
		{
			this.Text = SR.GetString("PrimaryIntervalDialog_this_Text");
			this.cmdOk.Text = SR.GetString("PrimaryIntervalDialog_cmdOk_Text");
			this.cmdCancel.Text = SR.GetString("PrimaryIntervalDialog_cmdCancel_Text");
			this.grpIntervalUnits.Text = SR.GetString("PrimaryIntervalDialog_grpIntervalUnits_Text");
			this.optMinutes.Text = SR.GetString("PrimaryIntervalDialog_optMinutes_Text");
			this.optHours.Text = SR.GetString("PrimaryIntervalDialog_optHours_Text");
			this.optDays.Text = SR.GetString("PrimaryIntervalDialog_optDays_Text");
			this.optWeeks.Text = SR.GetString("PrimaryIntervalDialog_optWeeks_Text");
			this.optMonths.Text = SR.GetString("PrimaryIntervalDialog_optMonths_Text");
			this.optYears.Text = SR.GetString("PrimaryIntervalDialog_optYears_Text");
		}

		/// <summary>
		/// Delegates built from the same target and method compare equal, so a fresh handler can
		/// remove an earlier one. When hooking, both intervals are detached first and then only the
		/// active one is attached, so at most one interval raises into the dialog.
		/// </summary>
		private void HookDateTimeIntervalSubObjectPropChanged(bool hook)
		{
			Infragistics.Shared.SubObjectPropChangeEventHandler eh = new SubObjectPropChangeEventHandler(OnDateTimeIntervalSubObjectPropChanged);

			if (hook)
			{
				this.timeInterval.SubObjectPropChanged -= eh;
				this.dateInterval.SubObjectPropChanged -= eh;

				switch (this.mode)
				{
					case Mode.Time:
						this.timeInterval.SubObjectPropChanged += eh;
						break;

					case Mode.Date:
						this.dateInterval.SubObjectPropChanged += eh;
						break;
				}
			}
			else
			{
				this.timeInterval.SubObjectPropChanged -= eh;
				this.dateInterval.SubObjectPropChanged -= eh;
			}
		}

		/// <summary>
		/// Any property change on the active interval, for example one made in the grid, marks the
		/// dialog as modified.
		/// </summary>
		private void OnDateTimeIntervalSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.modified = true;
		}

		private void HookEvents(bool hook)
		{
			if (hook)
			{
				this.cmdOk.Click += new EventHandler(this.button_Click);
				this.cmdCancel.Click += new EventHandler(this.button_Click);
				this.optMinutes.CheckedChanged += new EventHandler(this.option_CheckedChanged);
				this.optHours.CheckedChanged += new EventHandler(this.option_CheckedChanged);
				this.optDays.CheckedChanged += new EventHandler(this.option_CheckedChanged);
				this.optWeeks.CheckedChanged += new EventHandler(this.option_CheckedChanged);
				this.optMonths.CheckedChanged += new EventHandler(this.option_CheckedChanged);
				this.optYears.CheckedChanged += new EventHandler(this.option_CheckedChanged);
			}
			else
			{
				this.cmdOk.Click -= new EventHandler(this.button_Click);
				this.cmdCancel.Click -= new EventHandler(this.button_Click);
				this.optMinutes.CheckedChanged -= new EventHandler(this.option_CheckedChanged);
				this.optHours.CheckedChanged -= new EventHandler(this.option_CheckedChanged);
				this.optDays.CheckedChanged -= new EventHandler(this.option_CheckedChanged);
				this.optWeeks.CheckedChanged -= new EventHandler(this.option_CheckedChanged);
				this.optMonths.CheckedChanged -= new EventHandler(this.option_CheckedChanged);
				this.optYears.CheckedChanged -= new EventHandler(this.option_CheckedChanged);

				this.HookDateTimeIntervalSubObjectPropChanged(false);
			}
		}

		/// <summary>
		/// OK always gives DialogResult.OK. Cancel gives Cancel unless something was modified. In
		/// that case the prompt decides: Yes keeps the result as OK and No makes it Cancel.
		/// </summary>
		private void button_Click(object sender, EventArgs e)
		{
			this.DialogResult = sender == this.cmdCancel
				? DialogResult.Cancel : DialogResult.OK;

			if (sender == this.cmdCancel && this.modified)
			{
				// cancelling and we've modified something so ask the user if they want to cancel?
				string text = SR.GetString("PrimaryIntervalDialog_SaveChanges_Text");
				string caption = SR.GetString("PrimaryIntervalDialog_this_Text");
				DialogResult dr = MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				this.DialogResult = dr == DialogResult.Yes ? DialogResult.OK : DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Runs on every CheckedChanged, including when a button becomes unchecked, so the mode is
		/// taken from the sender and the units from whichever button is currently checked.
		/// </summary>
		private void option_CheckedChanged(object sender, EventArgs e)
		{
			this.modified = true;

			// Example: the mode is Time and optDays raises the event, so timeChecked is false and
			// dateChecked is true. typeChanged becomes true and the mode switches to Date.
			bool timeChecked = sender == this.optMinutes || sender == this.optHours;
			bool dateChecked = !timeChecked;

			bool typeChanged = timeChecked && this.mode == Mode.Date
				|| dateChecked && this.mode == Mode.Time;

			this.mode = timeChecked ? Mode.Time : Mode.Date;

			if (this.optMinutes.Checked)
				this.timeInterval.IntervalUnits = TimeIntervalUnits.Minutes;
			else if (this.optHours.Checked)
				this.timeInterval.IntervalUnits = TimeIntervalUnits.Hours;
			else if (this.optDays.Checked)
				this.dateInterval.IntervalUnits = DateIntervalUnits.Days;
			else if (this.optWeeks.Checked)
				this.dateInterval.IntervalUnits = DateIntervalUnits.Weeks;
			else if (this.optMonths.Checked)
				this.dateInterval.IntervalUnits = DateIntervalUnits.Months;
			else if (this.optYears.Checked)
				this.dateInterval.IntervalUnits = DateIntervalUnits.Years;

			// Each unit change resets Interval to zero on both working intervals.
			this.timeInterval.Interval = 0;
			this.dateInterval.Interval = 0;

			if (typeChanged)
			{
				// On a mode switch the newly active interval is filled from the other one. Then
				// the change subscription moves to it, and the grid gets a new wrapper around it.
				if (this.mode == Mode.Time)
					this.timeInterval.InitializeFrom(this.dateInterval, false);
				else
					this.dateInterval.InitializeFrom(this.timeInterval, false);

				this.HookDateTimeIntervalSubObjectPropChanged(true);

				this.propGrid.SelectedObject = this.mode == Mode.Date
					? (object)new PrimaryIntervalPropertyGridWrapperDateInterval(this.dateInterval)
					: (object)new PrimaryIntervalPropertyGridWrapperTimeInterval(this.timeInterval);
			}
		} 
		#endregion Private Methods

		#region Public Methods

		/// <summary>
		/// Returns the primary interval
		/// </summary>
		public DateTimeInterval DateTimeInterval
		{
			get
			{
				// Only meaningful once the dialog has closed, since the result it picks depends on
				// the DialogResult that was set by button_Click.
				switch (this.DialogResult)
				{
					case DialogResult.OK:
						return this.mode == Mode.Date
							? (DateTimeInterval)this.dateInterval
							: (DateTimeInterval)this.timeInterval;

					default:
						return this.originalDateTimeInterval;
				}
			}
		}

		#endregion Public Methods

		#region Base Class Overrides

		/// <summary>
		/// Disposes the dialog.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unhooks the button, option and interval handlers before the base class disposes the
			// controls.
			this.HookEvents(false);

			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion Base Class Overrides

		#region Infragistics Generated Code
		/// <summary>
		/// Designer layout. The Text values set here are replaced by LocalizeDialogStrings. cmdOk
		/// is the AcceptButton and cmdCancel is the CancelButton, so Enter and Escape go through
		/// button_Click as well.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.grpIntervalUnits = new System.Windows.Forms.GroupBox();
			this.optYears = new System.Windows.Forms.RadioButton();
			this.optMonths = new System.Windows.Forms.RadioButton();
			this.optWeeks = new System.Windows.Forms.RadioButton();
			this.optDays = new System.Windows.Forms.RadioButton();
			this.optHours = new System.Windows.Forms.RadioButton();
			this.optMinutes = new System.Windows.Forms.RadioButton();
			this.propGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.grpIntervalUnits.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.Location = new System.Drawing.Point(176, 338);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "Ok";
			this.cmdOk.UseVisualStyleBackColor = true;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(257, 338);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// grpIntervalUnits
			// 
			this.grpIntervalUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpIntervalUnits.Controls.Add(this.optYears);
			this.grpIntervalUnits.Controls.Add(this.optMonths);
			this.grpIntervalUnits.Controls.Add(this.optWeeks);
			this.grpIntervalUnits.Controls.Add(this.optDays);
			this.grpIntervalUnits.Controls.Add(this.optHours);
			this.grpIntervalUnits.Controls.Add(this.optMinutes);
			this.grpIntervalUnits.Location = new System.Drawing.Point(12, 12);
			this.grpIntervalUnits.Name = "grpIntervalUnits";
			this.grpIntervalUnits.Size = new System.Drawing.Size(320, 69);
			this.grpIntervalUnits.TabIndex = 2;
			this.grpIntervalUnits.TabStop = false;
			this.grpIntervalUnits.Text = "Interval Units";
			// 
			// optYears
			// 
			this.optYears.AutoSize = true;
			this.optYears.Location = new System.Drawing.Point(245, 42);
			this.optYears.Name = "optYears";
			this.optYears.Size = new System.Drawing.Size(52, 17);
			this.optYears.TabIndex = 5;
			this.optYears.TabStop = true;
			this.optYears.Text = "Years";
			this.optYears.UseVisualStyleBackColor = true;
			// 
			// optMonths
			// 
			this.optMonths.AutoSize = true;
			this.optMonths.Location = new System.Drawing.Point(245, 19);
			this.optMonths.Name = "optMonths";
			this.optMonths.Size = new System.Drawing.Size(60, 17);
			this.optMonths.TabIndex = 4;
			this.optMonths.TabStop = true;
			this.optMonths.Text = "Months";
			this.optMonths.UseVisualStyleBackColor = true;
			// 
			// optWeeks
			// 
			this.optWeeks.AutoSize = true;
			this.optWeeks.Location = new System.Drawing.Point(128, 42);
			this.optWeeks.Name = "optWeeks";
			this.optWeeks.Size = new System.Drawing.Size(59, 17);
			this.optWeeks.TabIndex = 3;
			this.optWeeks.TabStop = true;
			this.optWeeks.Text = "Weeks";
			this.optWeeks.UseVisualStyleBackColor = true;
			// 
			// optDays
			// 
			this.optDays.AutoSize = true;
			this.optDays.Location = new System.Drawing.Point(128, 19);
			this.optDays.Name = "optDays";
			this.optDays.Size = new System.Drawing.Size(49, 17);
			this.optDays.TabIndex = 2;
			this.optDays.TabStop = true;
			this.optDays.Text = "Days";
			this.optDays.UseVisualStyleBackColor = true;
			// 
			// optHours
			// 
			this.optHours.AutoSize = true;
			this.optHours.Location = new System.Drawing.Point(6, 42);
			this.optHours.Name = "optHours";
			this.optHours.Size = new System.Drawing.Size(53, 17);
			this.optHours.TabIndex = 1;
			this.optHours.TabStop = true;
			this.optHours.Text = "Hours";
			this.optHours.UseVisualStyleBackColor = true;
			// 
			// optMinutes
			// 
			this.optMinutes.AutoSize = true;
			this.optMinutes.Location = new System.Drawing.Point(6, 19);
			this.optMinutes.Name = "optMinutes";
			this.optMinutes.Size = new System.Drawing.Size(62, 17);
			this.optMinutes.TabIndex = 0;
			this.optMinutes.TabStop = true;
			this.optMinutes.Text = "Minutes";
			this.optMinutes.UseVisualStyleBackColor = true;
			// 
			// propGrid
			// 
			this.propGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.propGrid.Location = new System.Drawing.Point(12, 87);
			this.propGrid.Name = "propGrid";
			this.propGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propGrid.Size = new System.Drawing.Size(320, 245);
			this.propGrid.TabIndex = 3;
			// 
			// PrimaryIntervalDialog
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(344, 384);
			this.ControlBox = false;
			this.Controls.Add(this.propGrid);
			this.Controls.Add(this.grpIntervalUnits);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.MinimumSize = new System.Drawing.Size(360, 400);
			this.Name = "PrimaryIntervalDialog";
			this.Text = "PrimaryInterval";
			this.grpIntervalUnits.ResumeLayout(false);
			this.grpIntervalUnits.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

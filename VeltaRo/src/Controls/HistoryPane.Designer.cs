using System.Windows.Forms;
using System.Windows.Forms.Calendar;
namespace VeltaRo.Controls
{
	partial class HistoryPane
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Calendar.CalendarHighlightRange calendarHighlightRange1 = new System.Windows.Forms.Calendar.CalendarHighlightRange();
            System.Windows.Forms.Calendar.CalendarHighlightRange calendarHighlightRange2 = new System.Windows.Forms.Calendar.CalendarHighlightRange();
            System.Windows.Forms.Calendar.CalendarHighlightRange calendarHighlightRange3 = new System.Windows.Forms.Calendar.CalendarHighlightRange();
            System.Windows.Forms.Calendar.CalendarHighlightRange calendarHighlightRange4 = new System.Windows.Forms.Calendar.CalendarHighlightRange();
            System.Windows.Forms.Calendar.CalendarHighlightRange calendarHighlightRange5 = new System.Windows.Forms.Calendar.CalendarHighlightRange();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roundedPanelContainer = new VeltaRo.Controls.RoundedPanel();
            this.panelCalendar = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.calendarHistory = new System.Windows.Forms.Calendar.Calendar();
            this.toolStripHistory = new VeltaRo.Controls.ToolStripApp();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.panelMonthView = new System.Windows.Forms.Panel();
            this.monthViewHistory = new System.Windows.Forms.Calendar.MonthView();
            this.contextMenuStrip1.SuspendLayout();
            this.roundedPanelContainer.SuspendLayout();
            this.panelCalendar.SuspendLayout();
            this.toolStripHistory.SuspendLayout();
            this.panelMonthView.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.editNotesToolStripMenuItem,
            this.clearLocationToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(176, 82);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(175, 26);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // editNotesToolStripMenuItem
            // 
            this.editNotesToolStripMenuItem.Name = "editNotesToolStripMenuItem";
            this.editNotesToolStripMenuItem.Size = new System.Drawing.Size(175, 26);
            this.editNotesToolStripMenuItem.Text = "Details...";
            this.editNotesToolStripMenuItem.Click += new System.EventHandler(this.editNotesToolStripMenuItem_Click);
            // 
            // clearLocationToolStripMenuItem
            // 
            this.clearLocationToolStripMenuItem.Name = "clearLocationToolStripMenuItem";
            this.clearLocationToolStripMenuItem.Size = new System.Drawing.Size(175, 26);
            this.clearLocationToolStripMenuItem.Text = "Clear location";
            this.clearLocationToolStripMenuItem.Click += new System.EventHandler(this.clearLocationToolStripMenuItem_Click);
            // 
            // roundedPanelContainer
            // 
            this.roundedPanelContainer.BackColor = System.Drawing.Color.White;
            this.roundedPanelContainer.BackgroundBrush = null;
            this.roundedPanelContainer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.roundedPanelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundedPanelContainer.BorderWidth = 0.5F;
            this.roundedPanelContainer.BottomColor = System.Drawing.Color.Empty;
            this.roundedPanelContainer.Controls.Add(this.panelCalendar);
            this.roundedPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roundedPanelContainer.HighLightAngle = 0F;
            this.roundedPanelContainer.HighLightOpacity = 96;
            this.roundedPanelContainer.HighLightWidth = 0F;
            this.roundedPanelContainer.Location = new System.Drawing.Point(0, 0);
            this.roundedPanelContainer.Name = "roundedPanelContainer";
            this.roundedPanelContainer.Padding = new System.Windows.Forms.Padding(4);
            this.roundedPanelContainer.RoundedBackColor = System.Drawing.Color.Empty;
            this.roundedPanelContainer.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.roundedPanelContainer.Size = new System.Drawing.Size(700, 508);
            this.roundedPanelContainer.TabIndex = 2;
            this.roundedPanelContainer.TopColor = System.Drawing.Color.Empty;
            // 
            // panelCalendar
            // 
            this.panelCalendar.BackColor = System.Drawing.Color.Transparent;
            this.panelCalendar.Controls.Add(this.vScrollBar1);
            this.panelCalendar.Controls.Add(this.calendarHistory);
            this.panelCalendar.Controls.Add(this.toolStripHistory);
            this.panelCalendar.Controls.Add(this.panelMonthView);
            this.panelCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCalendar.Location = new System.Drawing.Point(4, 4);
            this.panelCalendar.Name = "panelCalendar";
            this.panelCalendar.Size = new System.Drawing.Size(690, 498);
            this.panelCalendar.TabIndex = 2;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(673, 40);
            this.vScrollBar1.Maximum = 57;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 458);
            this.vScrollBar1.TabIndex = 1;
            // 
            // calendarHistory
            // 
            this.calendarHistory.AllowItemEdit = false;
            this.calendarHistory.AllowItemResize = false;
            this.calendarHistory.AllowNew = false;
            this.calendarHistory.ContextMenuStrip = this.contextMenuStrip1;
            this.calendarHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarHistory.Font = new System.Drawing.Font("Segoe UI", 9F);
            calendarHighlightRange1.DayOfWeek = System.DayOfWeek.Monday;
            calendarHighlightRange1.EndTime = System.TimeSpan.Parse("17:00:00");
            calendarHighlightRange1.StartTime = System.TimeSpan.Parse("08:00:00");
            calendarHighlightRange2.DayOfWeek = System.DayOfWeek.Tuesday;
            calendarHighlightRange2.EndTime = System.TimeSpan.Parse("17:00:00");
            calendarHighlightRange2.StartTime = System.TimeSpan.Parse("08:00:00");
            calendarHighlightRange3.DayOfWeek = System.DayOfWeek.Wednesday;
            calendarHighlightRange3.EndTime = System.TimeSpan.Parse("17:00:00");
            calendarHighlightRange3.StartTime = System.TimeSpan.Parse("08:00:00");
            calendarHighlightRange4.DayOfWeek = System.DayOfWeek.Thursday;
            calendarHighlightRange4.EndTime = System.TimeSpan.Parse("17:00:00");
            calendarHighlightRange4.StartTime = System.TimeSpan.Parse("08:00:00");
            calendarHighlightRange5.DayOfWeek = System.DayOfWeek.Friday;
            calendarHighlightRange5.EndTime = System.TimeSpan.Parse("17:00:00");
            calendarHighlightRange5.StartTime = System.TimeSpan.Parse("08:00:00");
            this.calendarHistory.HighlightRanges = new System.Windows.Forms.Calendar.CalendarHighlightRange[] {
        calendarHighlightRange1,
        calendarHighlightRange2,
        calendarHighlightRange3,
        calendarHighlightRange4,
        calendarHighlightRange5};
            this.calendarHistory.Location = new System.Drawing.Point(234, 40);
            this.calendarHistory.Name = "calendarHistory";
            this.calendarHistory.Size = new System.Drawing.Size(456, 458);
            this.calendarHistory.TabIndex = 0;
            this.calendarHistory.Text = "calendar";
            this.calendarHistory.VScrollBar = this.vScrollBar1;
            this.calendarHistory.LoadItems += new System.Windows.Forms.Calendar.Calendar.CalendarLoadEventHandler(this.calendarHistory_LoadItems);
            this.calendarHistory.ItemDeleting += new System.Windows.Forms.Calendar.Calendar.CalendarItemCancelEventHandler(this.calendarHistory_ItemDeleting);
            this.calendarHistory.ItemDoubleClick += new System.Windows.Forms.Calendar.Calendar.CalendarItemEventHandler(this.calendarHistory_ItemDoubleClick);
            // 
            // toolStripHistory
            // 
            this.toolStripHistory.AutoSize = false;
            this.toolStripHistory.BackColor = System.Drawing.Color.Transparent;
            this.toolStripHistory.BackgroundColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.toolStripHistory.BackgroundColorMiddle = System.Drawing.Color.Empty;
            this.toolStripHistory.BackgroundColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            this.toolStripHistory.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.toolStripHistory.BorderWidth = 1F;
            this.toolStripHistory.FullSizeSeparators = true;
            this.toolStripHistory.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripHistory.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonEdit,
            this.toolStripSeparator1,
            this.toolStripButtonDelete,
            this.toolStripSeparator2});
            this.toolStripHistory.Location = new System.Drawing.Point(234, 0);
            this.toolStripHistory.Name = "toolStripHistory";
            this.toolStripHistory.SeparatorDark = System.Drawing.Color.Gray;
            this.toolStripHistory.SeparatorLight = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolStripHistory.Size = new System.Drawing.Size(456, 40);
            this.toolStripHistory.TabIndex = 3;
            this.toolStripHistory.Text = "toolStrip1";
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEdit.Image = global::VeltaRo.Properties.Resources.Pencil_32;
            this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new System.Drawing.Size(36, 37);
            this.toolStripButtonEdit.Text = "Details";
            this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Image = global::VeltaRo.Properties.Resources.Delete32;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(36, 37);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // panelMonthView
            // 
            this.panelMonthView.Controls.Add(this.monthViewHistory);
            this.panelMonthView.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMonthView.Location = new System.Drawing.Point(0, 0);
            this.panelMonthView.Name = "panelMonthView";
            this.panelMonthView.Size = new System.Drawing.Size(234, 498);
            this.panelMonthView.TabIndex = 4;
            // 
            // monthViewHistory
            // 
            this.monthViewHistory.ArrowsColor = System.Drawing.SystemColors.Window;
            this.monthViewHistory.ArrowsSelectedColor = System.Drawing.Color.Gold;
            this.monthViewHistory.Calendar = this.calendarHistory;
            this.monthViewHistory.DayBackgroundColor = System.Drawing.Color.Empty;
            this.monthViewHistory.DayGrayedText = System.Drawing.SystemColors.GrayText;
            this.monthViewHistory.DaySelectedBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.monthViewHistory.DaySelectedColor = System.Drawing.SystemColors.WindowText;
            this.monthViewHistory.DaySelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.monthViewHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthViewHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monthViewHistory.ItemPadding = new System.Windows.Forms.Padding(2);
            this.monthViewHistory.Location = new System.Drawing.Point(0, 0);
            this.monthViewHistory.MonthTitleColor = System.Drawing.SystemColors.ActiveCaption;
            this.monthViewHistory.MonthTitleColorInactive = System.Drawing.SystemColors.InactiveCaption;
            this.monthViewHistory.MonthTitleTextColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.monthViewHistory.MonthTitleTextColorInactive = System.Drawing.SystemColors.InactiveCaptionText;
            this.monthViewHistory.Name = "monthViewHistory";
            this.monthViewHistory.SelectionMode = System.Windows.Forms.Calendar.MonthView.MonthViewSelection.Day;
            this.monthViewHistory.Size = new System.Drawing.Size(234, 498);
            this.monthViewHistory.TabIndex = 1;
            this.monthViewHistory.Text = "monthView";
            this.monthViewHistory.TodayBorderColor = System.Drawing.Color.Maroon;
            this.monthViewHistory.SelectionChanged += new System.EventHandler(this.monthViewHistory_SelectionChanged);
            this.monthViewHistory.MonthItemsRequested += new System.EventHandler<System.Windows.Forms.Calendar.MonthItemsRequestedEventArgs>(this.monthViewHistory_MonthItemsRequested);
            // 
            // HistoryPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.roundedPanelContainer);
            this.Name = "HistoryPane";
            this.Size = new System.Drawing.Size(700, 508);
            this.contextMenuStrip1.ResumeLayout(false);
            this.roundedPanelContainer.ResumeLayout(false);
            this.panelCalendar.ResumeLayout(false);
            this.toolStripHistory.ResumeLayout(false);
            this.toolStripHistory.PerformLayout();
            this.panelMonthView.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private RoundedPanel roundedPanelContainer;
		private System.Windows.Forms.Panel panelCalendar;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.ToolStripMenuItem editNotesToolStripMenuItem;
		private Calendar calendarHistory;
		private ToolStripApp toolStripHistory;
		private System.Windows.Forms.Panel panelMonthView;
		private System.Windows.Forms.Calendar.MonthView monthViewHistory;
		private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
		private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem clearLocationToolStripMenuItem;
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using VeltaRo.Properties;

namespace VeltaRo.Controls
{
	public partial class HistoryPane : UserControl
	{
		/// <summary>
		/// Occurs when user requests an analysis edit.
		/// </summary>
		public event EventHandler<AnalysisItemEventArgs> EditAnalysisRequested;

		private AppSettings _appSettings;
		private AnalysisHistory _analysisHistory;
		private AnalysisManager _analysisManager;
		private ColorManager _colorManager;
		private bool _showRadBarHighLightLine;
		private Font _csTextFont;
		private Font _csHighlightFont;
		private CalendarItem _contextItem;
		private Color _radBarBackColor = Color.FromArgb(49, 53, 56);
		private int _radBarWidth = 150;
		private int _radBarHeight = 40;
		private int _radBarFullSizeWidth = 500;
		private Color _radBarHighLightLineColor = Color.FromArgb(64, Color.White);
		private int _csWidth = 30;
		private Image _uploadedImage;
		private float _csTextSize = 16;
		private float _csHighlightTextSize = 5;
		private string _csText = "Cs";
		private string _doseRateFormat = "{0:F2}µSv/h";

		/// <summary>
		/// Constructor.
		/// </summary>
		public HistoryPane()
		{
			InitializeComponent();

			_csTextFont = new Font("Arial", _csTextSize, FontStyle.Bold, GraphicsUnit.Pixel);
			_csHighlightFont = new Font("Arial", _csHighlightTextSize, FontStyle.Regular, GraphicsUnit.Pixel);

			_uploadedImage = Resources.Globe_16;
		}

		/// <summary>
		/// App settings.
		/// </summary>
		public AppSettings AppSettings
		{
			get { return _appSettings; }
			set
			{
				// Assigning the same settings again is ignored.
				if (AppSettings != value)
				{
					_appSettings = value;
				}
			}
		}

		/// <summary>
		/// Analysis history.
		/// </summary>
		public AnalysisHistory AnalysisHistory
		{
			get { return _analysisHistory; }
			set
			{
				// The calendar is rebuilt only when a different history is set; items are still
				// fetched from the analysis manager, not from this history.
				if (AnalysisHistory != value)
				{
					// set
					_analysisHistory = value;

					// add to calendar
					this.calendarHistory.Items.Clear();
					PopulateCalendar();

					// update controls
					UpdateControls();
				}
			}
		}

		/// <summary>
		/// Analysis manager
		/// </summary>
		public AnalysisManager AnalysisManager
		{
			get { return _analysisManager; }
			set
			{
				// The old manager is unhooked before the field changes, so no handler stays
				// subscribed to a manager that is no longer in use.
				if (AnalysisManager != value)
				{
					// unhook
					if (_analysisManager != null)
					{
						HookAnalysisManager(false);
					}

					// set
					_analysisManager = value;

					// hook
					if (_analysisManager != null)
					{
						HookAnalysisManager(true);
						// Setting the manager to null leaves the current items in place; they are
						// cleared only by a later rebuild.
						PopulateCalendar();
					}
				}
			}
		}

		/// <summary>
		/// Color manager.
		/// </summary>
		public ColorManager ColorManager
		{
			get { return _colorManager; }
			set
			{
				if (ColorManager != value)
				{
					_colorManager = value;
				}
			}
		}

		/// <summary>
		/// Updates calendar item associated with analysis.
		/// </summary>
		/// <param name="analysis"></param>
		public void UpdateHistoryItem(PelbeTixAnalysis analysis)
		{
			var item = GetItem(analysis);
			if (item != null)
			{
				// configure
				ConfigureCalendarItem(item, analysis);

				// repaint
				calendarHistory.Invalidate(item);

				// update controls
				UpdateControls();
			}
		}

		/// <summary>
		/// Event invoked when control is loaded.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Selecting today raises the selection change, which sets the calendar range and
			// scroll position on first show.
			this.monthViewHistory.SelectDate(DateTime.Now.Date);
		}

		/// <summary>
		/// Hooks or unhooks from analysis manager.
		/// </summary>
		/// <param name="hook"></param>
		private void HookAnalysisManager(bool hook)
		{
			if (hook)
			{
				// add handlers
				_analysisManager.HistoryChanged += this._analysisManager_HistoryChanged;
			}
			else
			{
				// remove handlers
				_analysisManager.HistoryChanged -= this._analysisManager_HistoryChanged;
			}
		}

		/// <summary>
		/// Updates button state.
		/// </summary>
		private void UpdateControls()
		{
			var selectedItems = GetSelectedItems();
			bool any = selectedItems.Count() > 0;
			bool single = selectedItems.Count() == 1;

			// Details needs exactly one selected item, while delete works on any number.
			this.toolStripButtonEdit.Enabled = single;
			this.toolStripButtonDelete.Enabled = any;
		}

		/// <summary>
		/// Sets calendar view to match month view.
		/// </summary>
		private void SetCalendarViewRange()
		{
			var selectionStart = this.monthViewHistory.SelectionStart;
			var selectionEnd = this.monthViewHistory.SelectionEnd;

			// set calendar view to month view
			this.calendarHistory.SetViewRange(selectionStart, selectionEnd);

			// scroll to early in the day
			int hour = 7;
			var items = FetchCalendarItems(selectionStart, selectionEnd);
			var earliest = FindEarliest(items);
			if (earliest != null)
			{
				hour = earliest.StartDate.Hour;
			}
			// Each hour is two time units, so a negative count of 2 * hour scrolls back to that
			// hour; with no items in range the view opens at 07:00.
			this.calendarHistory.ScrollTimeUnitsTo(-2 * hour);
		}

		/// <summary>
		/// Finds earliest item in the list.
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		private CalendarItem FindEarliest(List<CalendarItem> items)
		{
			CalendarItem earliest = null;

			if (items != null)
			{
				// look for early entry
				foreach (var item in items)
				{
					// Ties on start time go to the item that ends first, so the pick does not
					// depend on list order.
					if (earliest == null ||
						item.StartDate < earliest.StartDate ||
						(item.StartDate == earliest.StartDate && item.EndDate < earliest.EndDate))
					{
						earliest = item;
					}
				}
			}

			return earliest;
		}

		/// <summary>
		/// Populates calendar.
		/// </summary>
		private void PopulateCalendar()
		{
			PopulateCalendar(this.calendarHistory.ViewStart, this.calendarHistory.ViewEnd);
		}

		/// <summary>
		/// Populates calendar with items in the given date range.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		private void PopulateCalendar(DateTime startDate, DateTime endDate)
		{
			if (this.AnalysisManager != null)
			{
				// clear
				this.calendarHistory.Items.Clear();

				// add
				var items = FetchCalendarItems(startDate, endDate);
				if (items != null && items.Count > 0)
				{
					this.calendarHistory.Items.AddRange(items);
				}	
			}

			// update front-end
			UpdateControls();
		}

		/// <summary>
		/// Gets calendar items in the given date range.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		private List<CalendarItem> FetchCalendarItems(DateTime startDate, DateTime endDate)
		{
			List<CalendarItem> result = null;

			if (this.AnalysisManager != null)
			{
				// query
				var query = this.AnalysisManager.History.Where(x => x.RadBarAnalysis.StartTime.Date >= startDate && x.RadBarAnalysis.StartTime.Date <= endDate);

				// items
				result = new List<CalendarItem>();
				foreach (var analysis in query)
				{
					// item
					var item = CreateCalendarItem(analysis);
					result.Add(item);
				}
			}

			return result;
		}

		/// <summary>
		/// Configures calendar item to analysis.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="analysis"></param>
		private void ConfigureCalendarItem(CalendarItem item, PelbeTixAnalysis analysis)
		{
			// date
			item.StartDate = analysis.RadBarAnalysis.StartTime;
			item.Tag = analysis;

			// image
			int barWidth = _radBarWidth;
			int barHeight = _radBarHeight;
			// This is the scale from the full-size bar to the thumbnail: 150 / 500 = 0.3, so a
			// one-pixel highlight line is drawn 0.3 pixels wide.
			float sizeRatio = (float)barWidth / (float)_radBarFullSizeWidth;
			// radbar
			var radBar = new RadBar();
			{
				radBar.Width = barWidth;
				radBar.Height = barHeight;
				radBar.BackColor = _radBarBackColor;
				radBar.HighLightText = string.Empty;
				// bands
				radBar.ThreatBandCount = this.AnalysisManager.ThreatBandCount;
				// highlight
				if (_showRadBarHighLightLine)
				{
					int caesiumPeakCenter, caesiumPeakWidth;
					this.AnalysisManager.GetCaesiumPeakBounds(out caesiumPeakCenter, out caesiumPeakWidth);

					// The highlight starts half the peak width before the peak center, using
					// integer halving; a center of 100 and width of 9 give bands 96 to 104.
					radBar.HighLightStartBand = caesiumPeakCenter - (caesiumPeakWidth / 2);
					radBar.HighLightBandCount = caesiumPeakWidth;
					radBar.HighLightLineWidth = 1 * sizeRatio;
					radBar.HighLightLineColor = _radBarHighLightLineColor;
				}
				else
				{
					// A zero band count keeps the bar from drawing any highlight when the line is
					// turned off.
					radBar.HighLightBandCount = 0;
				}
			}

			double totalDoseRate = analysis.RadBarAnalysis.TotalDoseRate;

			bool cs137Warning = analysis.Cs137Warning;

			// uploaded
			bool uploaded = analysis.HasBeenUploaded;

			// complete
			bool exactResult = this.AppSettings.AnalysisCompleteImpliesZeroError;

			// colors
			var colors = this.ColorManager.GenerateRadBarColors(analysis, exactResult);
			// The color list must hold at least ThreatBandCount entries, or indexing it throws
			// here.
			for (int index = 0; index < radBar.ThreatBandCount; index++)
			{
				radBar.SetThreatBand(index, colors[index]);
			}
			Image radBarImage = new Bitmap(barWidth, barHeight);
			using (Graphics g = Graphics.FromImage(radBarImage))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				radBar.DrawRadBar(g);
			}

			// uploaded image
			int uploadedWidth = 0;
			int imageGap = 0;
			if (uploaded)
			{
				uploadedWidth = _uploadedImage.Width;
				imageGap = 5;
			}

			// cs image width
			int csImageWidth = _csWidth;	

			// cs image gap
			int gap = 5;

			// image
			Image image = new Bitmap((barWidth + gap + csImageWidth + imageGap + uploadedWidth), barHeight);
			// The badge shows white only under a caesium warning, so the Cs text, drawn with this
			// same brush, stands out only then and is grey on grey otherwise.
			var backColor = cs137Warning ? Color.White : Color.FromArgb(72, 72, 72);
			var highlightBackColor = Color.FromArgb(112, 112, 112);
			var shadowColor = Color.FromArgb(84, 84, 84);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;

				// draw radbar
				g.DrawImage(radBarImage, 0, 0);

				// draw Cs background
				g.TranslateTransform(barWidth + gap + csImageWidth / 2, barHeight / 2);
				var shadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black));
				var shadowDepth = new PointF(0.4f, 0.4f);
				var backBrush = new SolidBrush(backColor);
				var backRect = new RectangleF(-csImageWidth / 2, -csImageWidth / 2, csImageWidth, csImageWidth);
				g.DrawRoundedBackground(backRect, 2, true, true, true, true,
					Color.Transparent, null, highlightBackColor, shadowColor, null, ImageLayout.None, Color.Transparent, BorderStyle.None, 0, 0.5f, 96, 90f);

				// draw Cs text
				var stringFormat = new StringFormat();
				stringFormat.SetAlignment(ContentAlignment.MiddleCenter);
				var textFont = _csTextFont;
				g.DrawStringWithShadow(_csText, textFont, backBrush, backRect, stringFormat, shadowBrush, shadowDepth, true);

				// draw uploaded
				if (uploaded)
				{
					// This shift is added to the badge-center transform, so the icon center ends
					// up half a badge, one gap and half an icon further right: 15 + 5 + 8 = 28
					// pixels past the badge center.
					g.TranslateTransform(csImageWidth / 2 + imageGap + uploadedWidth / 2, 0);
					int height = _uploadedImage.Height;
					g.DrawImage(_uploadedImage, -uploadedWidth / 2, -height / 2);
				}
				shadowBrush.Dispose();
				backBrush.Dispose();
				stringFormat.Dispose();
			}
			radBarImage.Dispose();

			item.Image = image;

			// text
			item.Text = string.Format(_doseRateFormat, analysis.RadBarAnalysis.TotalDoseRate);
			item.TextFormat = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter;

			// color
			var color = this.ColorManager.GetThreatColor(totalDoseRate, totalDoseRate, totalDoseRate, 0);
			var colorIndex = this.ColorManager.GetThreatColorIndex(totalDoseRate, totalDoseRate, totalDoseRate);
			item.HighlightColor = color;
			// The threat color index sets the item's color priority, tying its ranking to the same
			// dose rate that picks its color.
			item.ColorPriority = colorIndex;

			// Cs highlight
			if (cs137Warning)
			{
				int highlightWidth = 10;
				Image highlightImage = new Bitmap(highlightWidth, highlightWidth);
				using (Graphics g = Graphics.FromImage(highlightImage))
				{
					g.TranslateTransform(highlightWidth / 2, highlightWidth / 2);
					var backBrush = new SolidBrush(backColor);
					var backRect = new RectangleF(-highlightWidth / 2, -highlightWidth / 2, highlightWidth, highlightWidth);
					var highlightBackBrush = new SolidBrush(highlightBackColor);
					g.FillRectangle(highlightBackBrush, backRect);
					var stringFormat = new StringFormat();
					stringFormat.SetAlignment(ContentAlignment.MiddleCenter);
					var textFont = _csHighlightFont;
					g.DrawStringWithShadow(_csText, textFont, backBrush, backRect, stringFormat, null, PointF.Empty, false);
					backBrush.Dispose();
					highlightBackBrush.Dispose();
					stringFormat.Dispose();
				}
				item.HighlightImage = highlightImage;
				// The image priority is set to the highlight width, so only items with a caesium
				// warning get a highlight image and this priority.
				item.ImagePriority = highlightWidth;
			}

			// additional text (notes)
			item.AdditionalText = analysis.Notes;
			item.AdditionalTextColor = Color.Blue;
			item.AdditionalTextFormat = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
		}

		/// <summary>
		/// Creates a calendar item for analysis.
		/// </summary>
		/// <param name="analysis"></param>
		/// <returns></returns>
		private CalendarItem CreateCalendarItem(PelbeTixAnalysis analysis)
		{
			// item
			var item = new CalendarItem(this.calendarHistory, analysis.RadBarAnalysis.StartTime, new TimeSpan(0, 30, 0), "");

			// selection changed event
			item.SelectedChanged += new EventHandler(item_SelectedChanged);

			// configure
			ConfigureCalendarItem(item, analysis);

			return item;
		}

		/// <summary>
		/// Gets selected calendar items.
		/// </summary>
		/// <returns></returns>
		private IEnumerable<CalendarItem> GetSelectedItems()
		{
			return this.calendarHistory.GetSelectedItems();
		}

		/// <summary>
		/// Gets the single selected calendar item, otherwise returns null.
		/// </summary>
		/// <returns></returns>
		private CalendarItem GetSingleSelectedItem()
		{
			CalendarItem item = null;

			var selectedItems = GetSelectedItems();
			if (selectedItems.Count() == 1)
			{
				item = selectedItems.First();
			}

			return item;
		}

		/// <summary>
		/// Gets single selected analysis item, otherwise returns null.
		/// </summary>
		/// <returns></returns>
		private PelbeTixAnalysis GetSingleSelectedAnalysis()
		{
			PelbeTixAnalysis analysis = null;

			var item = GetSingleSelectedItem();
			if (item != null)
			{
				analysis = GetItemData(item);
			}

			return analysis;
		}

		/// <summary>
		/// Gets calendar item associated with analysis.
		/// </summary>
		/// <param name="analysis"></param>
		/// <returns></returns>
		private CalendarItem GetItem(PelbeTixAnalysis analysis)
		{
			CalendarItem result = null;

			if (analysis != null)
			{
				foreach (var item in this.calendarHistory.Items)
				{
					if (analysis == GetItemData(item))
					{
						result = item;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Deletes selected calendar items after warning.
		/// </summary>
		private void DeleteSelectedCalendarItemsWithWarning()
		{
			this.DeleteCalendarItemsWithWarning(GetSelectedItems());
		}

		/// <summary>
		/// Deletes calendar items after warning.
		/// </summary>
		/// <param name="selectedItems"></param>
		private void DeleteCalendarItemsWithWarning(IEnumerable<CalendarItem> selectedItems)
		{
			// The selection is counted more than once here, so it is assumed to give the same
			// items each time it is read.
			if (selectedItems.Count() > 0)
			{
				string caption = "Delete history item";
				string text = "Are you sure you want to delete this item? This can't be undone.";
				if (selectedItems.Count() > 1)
				{
					caption = "Delete history items";
					text = string.Format("Are you sure you want to delete these {0} items? This can't be undone.", selectedItems.Count());
				}

				// warn user
				if (MessageBox.Show(this, text, caption,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					// Each item is removed from history and saved one at a time, so deleting
					// several items saves once for each.
					foreach (var item in selectedItems)
					{
						DeleteCalendarItem(item);
					}
				}
			}
		}

		/// <summary>
		/// Deletes a calendar item after warning.
		/// </summary>
		/// <param name="item"></param>
		private void DeleteCalendarItemWithWarning(CalendarItem item)
		{
			if (item != null)
			{
				string caption = "Delete history item";
				string text = "Are you sure you want to delete this item? This can't be undone.";

				// warn user
				if (MessageBox.Show(this, text, caption,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					DeleteCalendarItem(item);
				}
			}
		}

		/// <summary>
		/// Deletes a single calendar item.
		/// </summary>
		/// <param name="item"></param>
		private void DeleteCalendarItem(CalendarItem item)
		{
			if (item != null)
			{
				// analysis
				var analysis = GetItemData(item);

				if (analysis != null)
				{
					// remove analysis from history
					this.AnalysisHistory.History.Remove(analysis);

					// save
					this.AnalysisHistory.Save();

					// remove
					this.calendarHistory.Items.Remove(item);
				}
			}
		}

		/// <summary>
		/// Returns analysis associated with given calendar item.
		/// Will return null if calendar item contains no analysis.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private PelbeTixAnalysis GetItemData(CalendarItem item)
		{
			PelbeTixAnalysis result = null;

			if (item != null)
			{
				result = item.Tag as PelbeTixAnalysis;
			}

			return result;
		}

		/// <summary>
		/// Invokes notes edit for context item.
		/// </summary>
		private void EditContextCalendarItemNotes()
		{
			this.EditCalendarItemNotes(_contextItem);
		}

		/// <summary>
		/// Invokes notes edit for selected item, if only one item selected.
		/// </summary>
		private void EditSelectedItemNotes()
		{
			this.EditCalendarItemNotes(GetSingleSelectedItem());
		}

		/// <summary>
		/// Invokes notes edit for given calendar item.
		/// </summary>
		/// <param name="item"></param>
		private bool EditCalendarItemNotes(CalendarItem item)
		{
			bool result = false;

			if (item != null)
			{
				// get analysis
				var analysis = GetItemData(item);

				if (analysis != null)
				{
					// raise event
					var args = new AnalysisItemEventArgs(analysis);
					OnEditAnalysisRequested(args);
					// Notes are copied and saved only when the handler did not cancel; with no
					// subscriber the event is never cancelled, so the existing notes are saved
					// again.
					if (!args.Cancelled)
					{
						result = true;

						// set additional text
						item.AdditionalText = analysis.Notes;

						// save
						this.AnalysisHistory.Save();
					}
				}
			}

			return result;
		}

		private void ClearLocationContextItem()
		{
			this.ClearLocationItem(_contextItem);
		}

		private void ClearLocationItem(CalendarItem item)
		{
			// get analysis
			var analysis = GetItemData(item);

			if (analysis != null)
			{
				// clear location
				analysis.MapLocation = GeoLocation.Empty;

				// configure
				ConfigureCalendarItem(item, analysis);

				// repaint
				calendarHistory.Invalidate(item);

				// update controls
				UpdateControls();
			}
		}

		/// <summary>
		/// Raises edit event.
		/// </summary>
		/// <param name="args"></param>
		private void OnEditAnalysisRequested(AnalysisItemEventArgs args)
		{
			if (EditAnalysisRequested != null)
				EditAnalysisRequested(this, args);
		}

		/// <summary>
		/// The calendar asks for items when its view range changes, and this rebuilds them from the
		/// manager for that range.
		/// </summary>
		void calendarHistory_LoadItems(object sender, CalendarLoadEventArgs e)
		{
			PopulateCalendar(e.DateStart, e.DateEnd);
		}

		private void _analysisManager_HistoryChanged(object sender, EventArgs e)
		{
			PopulateCalendar();
		}

		private void monthViewHistory_SelectionChanged(object sender, EventArgs e)
		{
			SetCalendarViewRange();
		}

		void monthViewHistory_MonthItemsRequested(object sender, MonthItemsRequestedEventArgs e)
		{
			// The month view gets fresh items for its range, separate from the ones shown in the
			// calendar; a null list comes back when there is no analysis manager.
			e.Items = FetchCalendarItems(e.StartDate, e.EndDate);
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_contextItem != null)
			{
				DeleteCalendarItemWithWarning(_contextItem);
			}
		}

		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// remember clicked item
			// The item under the mouse is the one right-clicked; the menu itself may open above or to
			// the left of the click point.
			var screenLocation = Cursor.Position;
			var clientPoint = this.calendarHistory.PointToClient(screenLocation);
			_contextItem = this.calendarHistory.ItemAt(clientPoint);

			// Visible items are counted down from the menu total; when none are left the menu is
			// cancelled so an empty menu never opens.
			int visibleItems = this.contextMenuStrip1.Items.Count;

			if (_contextItem == null)
			{
				// No context item, so hide stuff that depends on selection

				// Delete
				this.deleteToolStripMenuItem.Visible = false;
				visibleItems--;

				// Edit
				this.editNotesToolStripMenuItem.Visible = false;
				visibleItems--;

				// Clear location
				this.clearLocationToolStripMenuItem.Visible = false;
				visibleItems--;
			}
			else
			{
				this.deleteToolStripMenuItem.Visible = true;
				this.editNotesToolStripMenuItem.Visible = true;

				var analysis = GetItemData(_contextItem);
				this.clearLocationToolStripMenuItem.Enabled = analysis != null && analysis.HasMapLocation;
				// Clear location is always hidden here, so with an item under the cursor it never
				// appears even when the analysis has a location.
				this.clearLocationToolStripMenuItem.Visible = false;
			}

			bool visible = visibleItems > 0;
			if (!visible)
			{
				e.Cancel = true;
			}
		}

		private void editNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.EditContextCalendarItemNotes();
		}

		void item_SelectedChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
		}

		private void toolStripButtonEdit_Click(object sender, EventArgs e)
		{
			this.EditSelectedItemNotes();
		}

		private void toolStripButtonDelete_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedCalendarItemsWithWarning();
		}

		private void calendarHistory_ItemDoubleClick(object sender, CalendarItemEventArgs e)
		{
			this.EditSelectedItemNotes();
		}

		private void clearLocationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.ClearLocationContextItem();
		}

		private void calendarHistory_ItemDeleting(object sender, CalendarItemCancelEventArgs e)
		{
			// Built-in deletion from the calendar is always cancelled, so items are removed only
			// by the confirmed delete paths that also update the stored history.
			e.Cancel = true;
		}
	}
}

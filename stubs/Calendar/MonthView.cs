/*
 * Stand-in for the System.Windows.Forms.Calendar library (not available from any registry):
 * a month view that selects a day and marks the days that have items, asking its owner for the
 * month's items through MonthItemsRequested.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.Calendar
{
    /// <summary>
    /// Draws one month as a six-week grid that starts on a Monday, under a title bar whose corner
    /// arrows step to the previous or next month; clicking a day selects it and raises
    /// SelectionChanged. Whenever the shown month or the linked Calendar's items change, it drops
    /// its item list, asks MonthItemsRequested for the month's items, and redraws. Each day is
    /// coloured and badged from the items starting that day with the highest priority.
    /// </summary>
    public class MonthView : Control
    {
        public enum MonthViewSelection
        {
            Day
        }

        public event EventHandler SelectionChanged;
        public event EventHandler<MonthItemsRequestedEventArgs> MonthItemsRequested;

        private const int TitleHeight = 28;
        private Calendar _calendar;
        private DateTime _month;
        private List<CalendarItem> _monthItems;

        public MonthView()
        {
            DoubleBuffered = true;
            SelectionStart = SelectionEnd = DateTime.Today;
            _month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        }

        public Color ArrowsColor { get; set; }
        public Color ArrowsSelectedColor { get; set; }
        public Color DayBackgroundColor { get; set; }
        public Color DayGrayedText { get; set; }
        public Color DaySelectedBackgroundColor { get; set; }
        public Color DaySelectedColor { get; set; }
        public Color DaySelectedTextColor { get; set; }
        public Color MonthTitleColor { get; set; }
        public Color MonthTitleColorInactive { get; set; }
        public Color MonthTitleTextColor { get; set; }
        public Color MonthTitleTextColorInactive { get; set; }
        public Color TodayBorderColor { get; set; }
        /// <summary>Space between a day's cell and its mark.</summary>
        public Padding ItemPadding { get; set; }
        /// <summary>
        /// SelectionMode is never read in this stub, so a click always selects a single day. The
        /// library's MonthView uses it to also select weeks or months.
        /// </summary>
        public MonthViewSelection SelectionMode { get; set; }
        public DateTime SelectionStart { get; private set; }
        public DateTime SelectionEnd { get; private set; }

        /// <summary>The calendar this view drives; the day marks follow its items.</summary>
        public Calendar Calendar
        {
            get { return _calendar; }
            set
            {
                if (_calendar != null)
                    _calendar.ItemsChanged -= Calendar_ItemsChanged;
                _calendar = value;
                if (_calendar != null)
                    _calendar.ItemsChanged += Calendar_ItemsChanged;
            }
        }

        /// <summary>Selects the day and shows its month.</summary>
        public void SelectDate(DateTime date)
        {
            SelectionStart = SelectionEnd = date.Date;
            ShowMonth(date);
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        private void ShowMonth(DateTime date)
        {
            _month = new DateTime(date.Year, date.Month, 1);
            RequestMonthItems();
        }

        private void Calendar_ItemsChanged(object sender, EventArgs e)
        {
            RequestMonthItems();
        }

        private void RequestMonthItems()
        {
            _monthItems = null;
            if (MonthItemsRequested != null)
            {
                MonthItemsRequestedEventArgs args = new MonthItemsRequestedEventArgs(_month, _month.AddMonths(1).AddDays(-1));
                MonthItemsRequested(this, args);
                _monthItems = args.Items;
            }
            Invalidate();
        }

        /// <summary>The first day shown: the Monday on or before the first of the month.</summary>
        private DateTime FirstShownDay
        {
            get { return _month.AddDays(-(((int)_month.DayOfWeek + 6) % 7)); }
        }

        private Size CellSize
        {
            get { return new Size(Math.Max(1, ClientSize.Width / 7), Math.Max(1, (ClientSize.Height - TitleHeight - Font.Height - 4) / 6)); }
        }

        private Rectangle GetDayBounds(int index)
        {
            Size cell = CellSize;
            return new Rectangle((index % 7) * cell.Width, TitleHeight + Font.Height + 4 + (index / 7) * cell.Height, cell.Width, cell.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Brush title = new SolidBrush(MonthTitleColor))
                g.FillRectangle(title, 0, 0, ClientSize.Width, TitleHeight);
            Rectangle titleBounds = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
            TextRenderer.DrawText(g, _month.ToString("MMMM yyyy"), Font, titleBounds, MonthTitleTextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(g, "<", Font, new Rectangle(0, 0, TitleHeight, TitleHeight), ArrowsColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(g, ">", Font, new Rectangle(ClientSize.Width - TitleHeight, 0, TitleHeight, TitleHeight), ArrowsColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

            Size cell = CellSize;
            for (int i = 0; i < 7; i++)
                TextRenderer.DrawText(g, FirstShownDay.AddDays(i).ToString("ddd").Substring(0, 2), Font,
                    new Rectangle(i * cell.Width, TitleHeight, cell.Width, Font.Height + 4), ForeColor, TextFormatFlags.HorizontalCenter);

            for (int i = 0; i < 42; i++)
            {
                DateTime date = FirstShownDay.AddDays(i);
                Rectangle bounds = GetDayBounds(i);
                Rectangle mark = new Rectangle(bounds.X + ItemPadding.Left, bounds.Y + ItemPadding.Top,
                    bounds.Width - ItemPadding.Horizontal, bounds.Height - ItemPadding.Vertical);
                List<CalendarItem> items = _monthItems == null ? new List<CalendarItem>() : _monthItems.Where(it => it.StartDate.Date == date).ToList();
                bool selected = date >= SelectionStart && date <= SelectionEnd;
                Color text = date.Month != _month.Month ? DayGrayedText : ForeColor;

                if (selected)
                {
                    using (Brush b = new SolidBrush(DaySelectedBackgroundColor))
                        g.FillRectangle(b, bounds);
                    text = DaySelectedTextColor;
                }
                else if (items.Count > 0)
                {
                    using (Brush b = new SolidBrush(items.OrderByDescending(it => it.ColorPriority).First().HighlightColor))
                        g.FillRectangle(b, mark);
                }
                else if (!DayBackgroundColor.IsEmpty)
                {
                    using (Brush b = new SolidBrush(DayBackgroundColor))
                        g.FillRectangle(b, mark);
                }
                CalendarItem badge = items.Where(it => it.HighlightImage != null).OrderByDescending(it => it.ImagePriority).FirstOrDefault();
                if (badge != null)
                    g.DrawImage(badge.HighlightImage, mark.Right - badge.HighlightImage.Width, mark.Top, badge.HighlightImage.Width, badge.HighlightImage.Height);
                if (date == DateTime.Today)
                    using (Pen p = new Pen(TodayBorderColor))
                        g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                TextRenderer.DrawText(g, date.Day.ToString(), Font, bounds, text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Y < TitleHeight)
            {
                if (e.X < TitleHeight)
                    ShowMonth(_month.AddMonths(-1));
                else if (e.X > ClientSize.Width - TitleHeight)
                    ShowMonth(_month.AddMonths(1));
                return;
            }
            for (int i = 0; i < 42; i++)
                if (GetDayBounds(i).Contains(e.Location))
                    SelectDate(FirstShownDay.AddDays(i));
        }
    }
}

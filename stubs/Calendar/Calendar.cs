/*
 * Stand-in for the System.Windows.Forms.Calendar library (not available from any registry):
 * a day calendar showing the days of its view range in half-hour rows, with its items drawn at
 * their start times (items whose times overlap side by side), selectable by click (Ctrl+click
 * adds), opened by double-click and deleted with the Delete key.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.Calendar
{
    public class Calendar : Control
    {
        public delegate void CalendarLoadEventHandler(object sender, CalendarLoadEventArgs e);
        public delegate void CalendarItemCancelEventHandler(object sender, CalendarItemCancelEventArgs e);
        public delegate void CalendarItemEventHandler(object sender, CalendarItemEventArgs e);

        /// <summary>Raised when the view range changes, so the owner can load its items.</summary>
        public event CalendarLoadEventHandler LoadItems;
        /// <summary>Raised before the Delete key removes an item; Cancel keeps it.</summary>
        public event CalendarItemCancelEventHandler ItemDeleting;
        public event CalendarItemEventHandler ItemDoubleClick;
        internal event EventHandler ItemsChanged;

        private const int TimeUnitsPerDay = 48;
        private const int HeaderHeight = 24;
        private const int TimeColumnWidth = 44;
        private VScrollBar _vScrollBar;
        private int _firstTimeUnit;

        public Calendar()
        {
            Items = new CalendarItemCollection(this);
            HighlightRanges = new CalendarHighlightRange[0];
            ViewStart = ViewEnd = DateTime.Today;
            DoubleBuffered = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.Selectable, true);
        }

        public CalendarItemCollection Items { get; private set; }
        /// <summary>
        /// AllowItemEdit, AllowItemResize and AllowNew are stored but never read here, so in this
        /// stub the user cannot edit an item's text in place, drag to resize it or create a new
        /// item, whatever these are set to; in the library control these flags turn those actions
        /// on.
        /// </summary>
        public bool AllowItemEdit { get; set; }
        public bool AllowItemResize { get; set; }
        public bool AllowNew { get; set; }
        public CalendarHighlightRange[] HighlightRanges { get; set; }
        public DateTime ViewStart { get; private set; }
        public DateTime ViewEnd { get; private set; }

        /// <summary>The scroll bar that scrolls the time rows.</summary>
        public VScrollBar VScrollBar
        {
            get { return _vScrollBar; }
            set
            {
                _vScrollBar = value;
                _vScrollBar.Minimum = 0;
                _vScrollBar.Maximum = TimeUnitsPerDay - 1;
                _vScrollBar.Scroll += (s, e) => ScrollTimeUnitsTo(-_vScrollBar.Value);
            }
        }

        /// <summary>Height of a half-hour row: room for an item's image.</summary>
        private int TimeUnitHeight
        {
            get { return Math.Max(Font.Height + 6, 44); }
        }

        private int VisibleTimeUnits
        {
            get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / TimeUnitHeight); }
        }

        private int DayCount
        {
            get { return (ViewEnd - ViewStart).Days + 1; }
        }

        /// <summary>Shows the days from start to end.</summary>
        public void SetViewRange(DateTime start, DateTime end)
        {
            ViewStart = start.Date;
            ViewEnd = end.Date < start.Date ? start.Date : end.Date;
            if (LoadItems != null)
                LoadItems(this, new CalendarLoadEventArgs(this, ViewStart, ViewEnd));
            Invalidate();
        }

        /// <summary>
        /// Scrolls the time rows to an offset of half-hour units: -14 puts 07:00 at the top.
        /// </summary>
        public void ScrollTimeUnitsTo(int offset)
        {
            _firstTimeUnit = Math.Max(0, Math.Min(-offset, TimeUnitsPerDay - VisibleTimeUnits));
            if (_vScrollBar != null)
            {
                _vScrollBar.LargeChange = VisibleTimeUnits;
                _vScrollBar.Value = _firstTimeUnit;
            }
            Invalidate();
        }

        public List<CalendarItem> GetSelectedItems()
        {
            return Items.Where(i => i.Selected).ToList();
        }

        public CalendarItem ItemAt(Point point)
        {
            return Items.Reverse().FirstOrDefault(i => GetItemBounds(i).Contains(point));
        }

        public void Invalidate(CalendarItem item)
        {
            Invalidate(GetItemBounds(item));
        }

        internal void OnItemsChanged()
        {
            if (ItemsChanged != null)
                ItemsChanged(this, EventArgs.Empty);
            Invalidate();
        }

        private Rectangle GetDayBounds(int day)
        {
            int width = (ClientSize.Width - TimeColumnWidth) / DayCount;
            return new Rectangle(TimeColumnWidth + day * width, HeaderHeight, width, ClientSize.Height - HeaderHeight);
        }

        /// <summary>Where the item is drawn; empty when it is outside the view.</summary>
        private Rectangle GetItemBounds(CalendarItem item)
        {
            int day = (item.StartDate.Date - ViewStart).Days;
            if (day < 0 || day >= DayCount)
                return Rectangle.Empty;
            Rectangle dayBounds = GetDayBounds(day);
            double units = item.StartDate.TimeOfDay.TotalMinutes / 30.0 - _firstTimeUnit;
            int height = DrawnUnits(item) * TimeUnitHeight;
            int column, columns;
            GetColumn(item, out column, out columns);
            int width = (dayBounds.Width - 4) / columns;
            return new Rectangle(dayBounds.X + 2 + column * width, HeaderHeight + (int)(units * TimeUnitHeight), width - 1, height - 1);
        }

        /// <summary>Half-hour rows the item covers: at least one.</summary>
        private static int DrawnUnits(CalendarItem item)
        {
            return Math.Max(1, (int)Math.Round((item.EndDate - item.StartDate).TotalMinutes / 30.0));
        }

        /// <summary>
        /// Items of a day whose drawn times overlap share the day's width side by side: each takes
        /// the first column that is free at its start, among as many columns as its group needs.
        /// </summary>
        private void GetColumn(CalendarItem item, out int column, out int columns)
        {
            var columnEnds = new List<DateTime>();
            column = 0;
            bool found = false;
            foreach (CalendarItem other in Items.Where(i => i.StartDate.Date == item.StartDate.Date).OrderBy(i => i.StartDate))
            {
                if (columnEnds.Count > 0 && other.StartDate >= columnEnds.Max())
                {
                    if (found)
                        break;
                    columnEnds.Clear();
                }
                DateTime end = other.StartDate.AddMinutes(30 * DrawnUnits(other));
                int free = columnEnds.FindIndex(e => e <= other.StartDate);
                if (free < 0)
                    columnEnds.Add(end);
                else
                    columnEnds[free] = end;
                if (other == item)
                {
                    column = free < 0 ? columnEnds.Count - 1 : free;
                    found = true;
                }
            }
            columns = Math.Max(1, columnEnds.Count);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Brush highlight = new SolidBrush(Color.FromArgb(255, 250, 225)))
            using (Brush header = new SolidBrush(SystemColors.Control))
            {
                for (int day = 0; day < DayCount; day++)
                {
                    DateTime date = ViewStart.AddDays(day);
                    Rectangle dayBounds = GetDayBounds(day);
                    for (int unit = _firstTimeUnit; unit < TimeUnitsPerDay; unit++)
                    {
                        TimeSpan time = TimeSpan.FromMinutes(unit * 30);
                        Rectangle cell = new Rectangle(dayBounds.X, HeaderHeight + (unit - _firstTimeUnit) * TimeUnitHeight, dayBounds.Width, TimeUnitHeight);
                        if (HighlightRanges.Any(r => r.DayOfWeek == date.DayOfWeek && time >= r.StartTime && time < r.EndTime))
                            g.FillRectangle(highlight, cell);
                        g.DrawLine(SystemPens.ControlLight, cell.Left, cell.Top, cell.Right, cell.Top);
                        if (day == 0 && unit % 2 == 0)
                            TextRenderer.DrawText(g, time.ToString(@"hh\:mm"), Font, new Point(2, cell.Top + 2), SystemColors.GrayText);
                    }
                    g.FillRectangle(header, dayBounds.X, 0, dayBounds.Width, HeaderHeight);
                    TextRenderer.DrawText(g, date.ToString("dddd d MMMM"), Font, new Rectangle(dayBounds.X, 0, dayBounds.Width, HeaderHeight),
                        ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    g.DrawLine(SystemPens.ControlDark, dayBounds.X, 0, dayBounds.X, ClientSize.Height);
                }
            }

            // Items of higher colour priority are drawn last, on top.
            foreach (CalendarItem item in Items.OrderBy(i => i.ColorPriority))
            {
                Rectangle bounds = GetItemBounds(item);
                if (bounds.IsEmpty)
                    continue;
                g.SetClip(new Rectangle(bounds.X, bounds.Y, bounds.Width + 1, bounds.Height + 1));
                g.FillRectangle(item.Selected ? SystemBrushes.Highlight : SystemBrushes.Window, bounds);
                using (Brush bar = new SolidBrush(item.HighlightColor))
                    g.FillRectangle(bar, bounds.X, bounds.Y, 6, bounds.Height);
                g.DrawRectangle(SystemPens.ControlDark, bounds);
                int x = bounds.X + 8;
                if (item.Image != null)
                {
                    g.DrawImage(item.Image, x, bounds.Y + (bounds.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                    x += item.Image.Width + 4;
                }
                if (item.HighlightImage != null)
                {
                    g.DrawImage(item.HighlightImage, bounds.Right - item.HighlightImage.Width - 2, bounds.Y + 2, item.HighlightImage.Width, item.HighlightImage.Height);
                }
                Size textSize = TextRenderer.MeasureText(g, item.Text ?? "", Font);
                TextRenderer.DrawText(g, item.Text, Font, new Rectangle(x, bounds.Y, textSize.Width, bounds.Height),
                    item.Selected ? SystemColors.HighlightText : ForeColor, item.TextFormat);
                x += textSize.Width + 4;
                if (!string.IsNullOrEmpty(item.AdditionalText))
                    TextRenderer.DrawText(g, item.AdditionalText, Font, new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x - 14), bounds.Height),
                        item.Selected ? SystemColors.HighlightText : item.AdditionalTextColor, item.AdditionalTextFormat);
                g.ResetClip();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ScrollTimeUnitsTo(-_firstTimeUnit);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left)
                return;
            CalendarItem clicked = ItemAt(e.Location);
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (clicked != null)
                    clicked.Selected = !clicked.Selected;
            }
            else
            {
                foreach (CalendarItem item in Items)
                    item.Selected = item == clicked;
            }
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            CalendarItem item = ItemAt(e.Location);
            if (item != null && ItemDoubleClick != null)
                ItemDoubleClick(this, new CalendarItemEventArgs(item));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollTimeUnitsTo(-(_firstTimeUnit - Math.Sign(e.Delta) * 2));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != Keys.Delete)
                return;
            foreach (CalendarItem item in GetSelectedItems())
            {
                CalendarItemCancelEventArgs args = new CalendarItemCancelEventArgs(item);
                if (ItemDeleting != null)
                    ItemDeleting(this, args);
                if (!args.Cancel)
                    Items.Remove(item);
            }
        }
    }
}

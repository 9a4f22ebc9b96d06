/*
 * Stand-in for the System.Windows.Forms.Calendar library (not available from any registry):
 * an item of the calendar, the highlight ranges, and the event arguments.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.Calendar
{
    public class CalendarItem
    {
        private bool _selected;
        private TimeSpan _duration;

        public event EventHandler SelectedChanged;

        public CalendarItem(Calendar calendar, DateTime start, TimeSpan duration, string text)
        {
            Calendar = calendar;
            StartDate = start;
            _duration = duration;
            Text = text;
        }

        public Calendar Calendar { get; private set; }

        /// <summary>Moving the start keeps the item's duration.</summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate
        {
            get { return StartDate + _duration; }
        }

        public object Tag { get; set; }
        public Image Image { get; set; }
        public string Text { get; set; }
        public TextFormatFlags TextFormat { get; set; }
        /// <summary>Colour of the item's bar, and of its day in the month view.</summary>
        public Color HighlightColor { get; set; }
        /// <summary>Among a day's items, the highest decides the day's colour in the month view.</summary>
        public int ColorPriority { get; set; }
        /// <summary>Badge of the item, and of its day in the month view.</summary>
        public Image HighlightImage { get; set; }
        /// <summary>Among a day's items, the highest decides the day's badge in the month view.</summary>
        public int ImagePriority { get; set; }
        public string AdditionalText { get; set; }
        public Color AdditionalTextColor { get; set; }
        public TextFormatFlags AdditionalTextFormat { get; set; }

        public bool Selected
        {
            get { return _selected; }
            internal set
            {
                if (_selected != value)
                {
                    _selected = value;
                    if (SelectedChanged != null)
                        SelectedChanged(this, EventArgs.Empty);
                }
            }
        }
    }

    /// <summary>The items of a calendar; any change redraws it.</summary>
    public class CalendarItemCollection : Collection<CalendarItem>
    {
        private readonly Calendar _calendar;

        internal CalendarItemCollection(Calendar calendar)
        {
            _calendar = calendar;
        }

        public void AddRange(IEnumerable<CalendarItem> items)
        {
            foreach (CalendarItem item in items)
                Items.Add(item);
            _calendar.OnItemsChanged();
        }

        protected override void InsertItem(int index, CalendarItem item)
        {
            base.InsertItem(index, item);
            _calendar.OnItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _calendar.OnItemsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _calendar.OnItemsChanged();
        }
    }

    /// <summary>Working hours of a day of the week, shaded in the calendar.</summary>
    public class CalendarHighlightRange
    {
        public DayOfWeek DayOfWeek { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
    }

    public class CalendarLoadEventArgs : EventArgs
    {
        public CalendarLoadEventArgs(Calendar calendar, DateTime dateStart, DateTime dateEnd)
        {
            Calendar = calendar;
            DateStart = dateStart;
            DateEnd = dateEnd;
        }

        public Calendar Calendar { get; private set; }
        public DateTime DateStart { get; private set; }
        public DateTime DateEnd { get; private set; }
    }

    public class CalendarItemEventArgs : EventArgs
    {
        public CalendarItemEventArgs(CalendarItem item)
        {
            Item = item;
        }

        public CalendarItem Item { get; private set; }
    }

    public class CalendarItemCancelEventArgs : CalendarItemEventArgs
    {
        public CalendarItemCancelEventArgs(CalendarItem item)
            : base(item)
        {
        }

        public bool Cancel { get; set; }
    }

    public class MonthItemsRequestedEventArgs : EventArgs
    {
        public MonthItemsRequestedEventArgs(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
        /// <summary>The items of the month, set by the handler; may stay null.</summary>
        public List<CalendarItem> Items { get; set; }
    }
}

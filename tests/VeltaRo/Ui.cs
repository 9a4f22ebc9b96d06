using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;

namespace Tests.VeltaRo
{
    /// <summary>What a user does on screen, done from a test.</summary>
    public static class Ui
    {
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return All(parent).OfType<T>().Single(c => c.Name == name);
        }

        /// <summary>Raises a mouse or key event on a control as Windows Forms would.</summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>Mouse position at the centre of the item, found as a user would look for it.</summary>
        public static Point Locate(Calendar calendar, CalendarItem item)
        {
            Rectangle bounds = Bounds(calendar, item);
            if (bounds.IsEmpty)
                throw new Exception("item not shown");
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        /// <summary>The area where the mouse reaches the item; empty when it is hidden.</summary>
        public static Rectangle Bounds(Calendar calendar, CalendarItem item)
        {
            Rectangle bounds = Rectangle.Empty;
            for (int x = 0; x < calendar.ClientSize.Width; x += 2)
                for (int y = 0; y < calendar.ClientSize.Height; y += 2)
                    if (calendar.ItemAt(new Point(x, y)) == item)
                        bounds = bounds.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(bounds, new Rectangle(x, y, 1, 1));
            return bounds;
        }

        /// <summary>Pumps the message loop until done or timeout.</summary>
        public static bool WaitFor(Func<bool> done, double seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        /// <summary>
        /// Once a modal dialog of type T opens, hands it to act; returns at once.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible && form.Modal)
                    {
                        Application.Idle -= idle;
                        act((T)form);
                        return;
                    }
            };
            Application.Idle += idle;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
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

        /// <summary>Raises a mouse or key event on a control as Windows Forms would.</summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>Mouse position over the item, found as a user would look for it.</summary>
        public static Point Locate(Calendar calendar, CalendarItem item)
        {
            for (int y = 0; y < calendar.ClientSize.Height; y += 4)
            {
                Point p = new Point(calendar.ClientSize.Width / 2, y);
                if (calendar.ItemAt(p) == item)
                    return p;
            }
            throw new Exception("item not shown");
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
                    if (form is T && form.Visible)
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

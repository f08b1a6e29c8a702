using System;
using System.Linq;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI.Tests
{
    /// <summary>
    /// Answers the modal forms and message boxes that a call opens: a WinForms timer, running in
    /// the modal form's own message loop, hands each newly opened form to the answer in turn.
    /// </summary>
    static class ModalDialogs
    {
        public static void Answer(Action call, params Action<Form>[] answers)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            int next = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => !before.Contains(f) && f.Visible);
                    if (open != null && next < answers.Length)
                    {
                        before.Add(open);
                        answers[next++](open);
                    }
                };
                timer.Start();
                call();
            }
            if (next < answers.Length)
                throw new InvalidOperationException("Only " + next + " of " + answers.Length + " expected dialogs opened.");
        }

        /// <summary>Presses the button with this text (a message box's Yes, No, OK ...).</summary>
        public static Action<Form> Press(string text)
        {
            return form => FindButton(form, text).PerformClick();
        }

        /// <summary>
        /// Gives a form's caption and the text of its controls, for asserting what it said; Mono's
        /// message box paints its message, kept in its field msgbox_text.
        /// </summary>
        public static string Text(Form form)
        {
            var message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return form.Text + "\n" + message?.GetValue(form) + "\n" + string.Join("\n", All(form).Select(c => c.Text));
        }

        static Button FindButton(Control parent, string text)
        {
            return All(parent).OfType<Button>().First(b => b.Text.Replace("&", "") == text);
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }
    }
}

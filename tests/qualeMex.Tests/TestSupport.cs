/*
 * Shared helpers for the form tests. Ui reaches private fields and methods by reflection. It runs
 * actions while a timer answers any open message box, and it pumps the UI thread until a
 * background run reports done. TempFolder gives each test its own directory and removes it on
 * dispose. Mail writes sample MIME and Outlook MSG files with MimeKit and MsgKit.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The forms share one display and one drawing library, which are not safe to use from
// several threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace qualeMex.Tests
{
    /// <summary>Drives the forms as the program joins them: fields the user sets through
    /// dialogs, and the message boxes a run shows, answered as a user would.</summary>
    internal static class Ui
    {
        /// <summary>
        /// Only instance members are found, public or not; a static field or method name gives null
        /// from GetField or GetMethod, so the call fails with a NullReferenceException.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string name)
        {
            // The cast throws when the field's runtime type does not match T.
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, Members).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] arguments)
        {
            // GetMethod throws AmbiguousMatchException when the name is overloaded. Any exception
            // thrown inside the called method arrives wrapped in a TargetInvocationException.
            return target.GetType().GetMethod(name, Members).Invoke(target, arguments);
        }

        /// <summary>Runs the action on this thread; every message box it opens is answered.
        /// Returns the boxes' titles.</summary>
        public static System.Collections.Generic.List<string> Answering(DialogResult answer, Action action)
        {
            System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
            // This is a Windows Forms timer, so it ticks on the calling thread only while the
            // action pumps messages, as DoEvents or a modal message box loop does.
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += delegate
                {
                    // The open forms are copied to an array first, because setting DialogResult
                    // closes a form and changes the collection during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Only boxes still showing None are answered, so each box is recorded once
                        // even if several ticks pass before it closes.
                        if (form.GetType().FullName.Contains("MessageBox") && form.DialogResult == DialogResult.None)
                        {
                            shown.Add(form.Text);
                            form.DialogResult = answer;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        public static System.Collections.Generic.List<string> Run(Action action)
        {
            return Answering(DialogResult.OK, action);
        }

        /// <summary>Shows the dialog, clicks its start button's handler as a user would, and pumps
        /// the dialog's messages (answering its message boxes) until the run is done.</summary>
        public static void Start(Form dialog, string handler, Func<bool> done)
        {
            dialog.Show();
            Answering(DialogResult.OK, delegate
            {
                Call(dialog, handler, dialog, EventArgs.Empty);
                // After 60 seconds the loop gives up without an error; the test's own assertions
                // then show whether the run finished.
                DateTime until = DateTime.Now.AddSeconds(60);
                while (!done() && DateTime.Now < until)
                {
                    // DoEvents lets the worker's progress and completion callbacks, which are
                    // posted to this thread, run between checks; the short sleep keeps the loop
                    // from spinning.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            });
        }

        /// <summary>The rows of a progress grid, by folder path.</summary>
        public static System.Collections.Generic.Dictionary<string, savingLogProgress> Rows(ListView grid)
        {
            // Each item's Tag must be a savingLogProgress. Rows are keyed by the last path
            // segment, so two folders with the same name make ToDictionary throw.
            return grid.Items.Cast<ListViewItem>().Select(item => (savingLogProgress)item.Tag).ToDictionary(row => System.IO.Path.GetFileName(row.folder_path));
        }
    }

    internal sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            // The N format gives 32 hex digits with no hyphens, so each instance gets its own
            // directory name.
            this.Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "qualeMex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Path);
        }

        public string Path { get; private set; }

        public string Sub(params string[] parts)
        {
            // The root comes first in the parts passed to Combine, so the nested path, for example
            // root/out, is created under it.
            string path = System.IO.Path.Combine(new[] { this.Path }.Concat(parts).ToArray());
            Directory.CreateDirectory(path);
            return path;
        }

        public void Dispose()
        {
            try
            {
                // The delete is recursive. An IOException, such as a file still held open, is
                // swallowed and the folder is left behind; other exceptions still propagate.
                Directory.Delete(this.Path, true);
            }
            catch (IOException)
            {
            }
        }
    }
}

namespace qualeMex.Tests
{
    internal static class Mail
    {
        /// <summary>Writes one message file; with an attachment when a name is given.</summary>
        public static void Write(string path, string from, string to, string subject, string body, string attachment = null)
        {
            MimeKit.MimeMessage message = new MimeKit.MimeMessage();
            message.From.Add(MimeKit.MailboxAddress.Parse(from));
            message.To.Add(MimeKit.MailboxAddress.Parse(to));
            message.Subject = subject;
            // A fixed date keeps every written message identical from run to run.
            message.Date = new DateTimeOffset(2026, 3, 1, 9, 30, 0, TimeSpan.Zero);
            MimeKit.BodyBuilder builder = new MimeKit.BodyBuilder { TextBody = body };
            if (attachment != null)
            {
                // The attachment body is the UTF-8 text "content of " followed by the attachment's
                // name.
                builder.Attachments.Add(attachment, System.Text.Encoding.UTF8.GetBytes("content of " + attachment));
            }
            message.Body = builder.ToMessageBody();
            message.WriteTo(path);
        }

        /// <summary>Writes Outlook MSG files: a mail with an attachment, an appointment and a contact.</summary>
        public static void WriteMsg(string path, string subject)
        {
            using (MsgKit.Email mail = new MsgKit.Email(new MsgKit.Sender("alice@example.com", "Alice"), subject, false, false))
            {
                mail.Recipients.AddTo("bob@example.com", "Bob");
                mail.BodyText = "Budget attached.";
                mail.Attachments.Add(new MemoryStream(new byte[] { 1, 2, 3 }), "budget.bin", -1, false, "");
                mail.Save(path);
            }
        }

        public static void WriteAppointment(string path)
        {
            using (MsgKit.Appointment appointment = new MsgKit.Appointment(new MsgKit.Sender("alice@example.com", "Alice"), "Team meeting", false))
            {
                appointment.Location = "Room 4";
                // Start and end are marked UTC, so the stored times do not depend on the machine's
                // time zone.
                appointment.MeetingStart = new DateTime(2026, 3, 10, 14, 0, 0, DateTimeKind.Utc);
                appointment.MeetingEnd = new DateTime(2026, 3, 10, 15, 0, 0, DateTimeKind.Utc);
                appointment.Save(path);
            }
        }

        public static void WriteContact(string path)
        {
            using (MsgKit.Contact contact = new MsgKit.Contact(new MsgKit.Sender("alice@example.com", "Alice"), "Bob Builder", false, false))
            {
                contact.GivenName = "Bob";
                contact.SurName = "Builder";
                // The contact's first e-mail address, which readers of the file see as Email1.
                contact.Email1 = new MsgKit.Address("bob@example.com", "Bob Builder");
                contact.MobileTelephoneNumber = "+1 555 0100";
                contact.Save(path);
            }
        }
    }
}

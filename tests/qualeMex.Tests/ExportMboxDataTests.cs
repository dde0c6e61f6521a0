/*
 * Tests the ExportMboxData dialog on mailbox files built as plain text, with a separator line
 * before each message, added through AddMboxFiles. The page mode is tested on a folder of message
 * files instead. Run opens and shows the dialog, sets DestinationFolderPath and the mode index in
 * comboBox1, and starts the export through btnStart_Click. The tests then check the files written
 * and the loaded and saved counts in dataGridView. Mode 0 writes a store file next to the output
 * path; modes 1 to 3 write one file per message into a folder named from the output path plus a
 * suffix. Other tests cover cancelling, a store that cannot be created, and LoadMBOXs called
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Xunit;

namespace qualeMex.Tests
{
    public class ExportMboxDataTests
    {
        /// <summary>
        /// This line goes before every message, including the first, so each message starts right
        /// after a separator.
        /// </summary>
        private const string Separator = ".238154 sender@example.com Thu Apr  2 08:00:00 2026";

        private static string Message(string subject, string date, string attachment = null)
        {
            // Header lines are joined with "\n" only, and the Date line is left out when date is
            // null.
            string text = "From: Alice <alice@example.com>\nTo: bob@example.com\nSubject: " + subject + "\n" + (date == null ? "" : "Date: " + date + "\n");
            if (attachment == null)
            {
                return text + "\nBody of " + subject + "\n";
            }
            // With an attachment, the message becomes multipart: a text part and one base64 part
            // whose file name is the one given.
            return text + "MIME-Version: 1.0\nContent-Type: multipart/mixed; boundary=b\n\n--b\nContent-Type: text/plain\n\nBody of " + subject +
                "\n--b\nContent-Type: application/octet-stream\nContent-Disposition: attachment; filename=" + attachment + "\nContent-Transfer-Encoding: base64\n\nAQID\n--b--\n";
        }

        /// <summary>work.mbox (three messages, the first with an attachment) and home.mbox (two,
        /// the second without a date), in the mailbox format the dialog reads.</summary>
        private static string[] Mailboxes(TempFolder temp)
        {
            string work = Path.Combine(temp.Sub("mbox"), "work.mbox");
            string home = Path.Combine(temp.Path, "mbox", "home.mbox");
            // Separators and messages alternate, so work.mbox holds three messages, the first one
            // carrying plan.bin.
            File.WriteAllText(work, string.Join("\n", new[] { Separator, Message("Plan", "Wed, 01 Apr 2026 08:00:00 +0000", "plan.bin"), Separator, Message("Review", "Thu, 02 Apr 2026 08:00:00 +0000"), Separator, Message("Lunch", "Fri, 03 Apr 2026 08:00:00 +0000") }));
            File.WriteAllText(home, string.Join("\n", new[] { Separator, Message("Sunday", "Sat, 04 Apr 2026 08:00:00 +0000"), Separator, Message("Photos", null) }));
            // home comes first in the returned array and work second; the LoadMBOXs test relies on
            // that order.
            return new[] { home, work };
        }

        /// <summary>Opens the dialog as the menu does, picks the output folder and, once the dialog
        /// has loaded, the mode's entry, and clicks Start.</summary>
        private static ExportMboxData Run(global::qualeMex.qualeMex form, string output, int mode)
        {
            ExportMboxData dialog = form.NewConversionDialog<ExportMboxData>();
            dialog.Show();
            Ui.Set(dialog, "DestinationFolderPath", output);
            Ui.Get<ComboBox>(dialog, "comboBox1").SelectedIndex = mode;
            Button start = Ui.Get<Button>(dialog, "btnStart");
            Ui.Start(dialog, "btnStart_Click", () => start.Text == ".626");
            return dialog;
        }

        [Fact]
        public void PstModeWritesAFolderPerMailboxWithEveryMessage()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.AddMboxFiles(Mailboxes(temp));
                string output = Path.Combine(temp.Path, "out");
                using (ExportMboxData dialog = Run(form, output, 0))
                {
                    var rows = Ui.Rows(Ui.Get<FastObjectListView>(dialog, "dataGridView"));
                    Assert.Equal(3, rows["work.mbox"].loaded_message_count);
                    // Every one of work.mbox's three messages is expected to be both loaded and
                    // saved.
                    Assert.Equal(3, rows["work.mbox"].saved_message_count);
                }
                using (PersonalStorage store = PersonalStorage.FromFile(output + ".402mbox.2570"))
                {
                    FolderInfo work = store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "work.mbox");
                    // Each mailbox becomes a store folder named after its file, with the messages
                    // in file order.
                    Assert.Equal(new[] { "Plan", "Review", "Lunch" }, work.Items.Cast<Aspose.Email.Mapi.MapiMessage>().Select(m => m.Subject));
                    Assert.Equal("plan.bin", work.Items.Cast<Aspose.Email.Mapi.MapiMessage>().First().Attachments.Single().LongFileName);
                    Assert.Equal(2, store.RootFolder.GetSubFolders().Single(f => f.DisplayName == "home.mbox").ContentCount);
                }
            }
        }

        [Fact]
        public void MessageModeWritesAnMsgFilePerMessageNamedBySubject()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.AddMboxFiles(Mailboxes(temp));
                using (Run(form, Path.Combine(temp.Path, "out"), 2))
                {
                }
                // Sorting the names makes the comparison independent of the order the directory
                // listing returns.
                string[] written = Directory.GetFiles(Path.Combine(temp.Path, "out.402"), "*.362").Select(Path.GetFileName).OrderBy(n => n).ToArray();
                // Each name joins the mailbox file's name and the message subject, so five
                // messages give five files.
                Assert.Equal(new[] { "home.mbox.402Photos.362", "home.mbox.402Sunday.362", "work.mbox.402Lunch.362", "work.mbox.402Plan.362", "work.mbox.402Review.362" }, written);
                Assert.Equal(0xD0, File.ReadAllBytes(Path.Combine(temp.Path, "out.402", "work.mbox.402Plan.362"))[0]);
            }
        }

        [Fact]
        public void EmlModeWritesAnEmlFilePerMessage()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.AddMboxFiles(Mailboxes(temp));
                using (Run(form, Path.Combine(temp.Path, "out"), 1))
                {
                }
                MimeKit.MimeMessage plan = MimeKit.MimeMessage.Load(Path.Combine(temp.Path, "out.402", "work.mbox.402Plan.408"));
                Assert.Equal("alice@example.com", plan.From.Mailboxes.Single().Address);
                Assert.Equal("plan.bin", plan.Attachments.Single().ContentDisposition.FileName);
                // Five files are expected, three from work.mbox and two from home.mbox.
                Assert.Equal(5, Directory.GetFiles(Path.Combine(temp.Path, "out.402"), "*.408").Length);
            }
        }

        [Fact]
        public void HtmlModeWritesAPagePerMessageOfAFolderOfMessageFiles()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                string inbox = temp.Sub("mail", "Inbox");
                Mail.Write(Path.Combine(inbox, "a.408"), "Alice <alice@example.com>", "bob@example.com", "Agenda", "Items for Monday");
                Mail.Write(Path.Combine(inbox, "b.408"), "Carol <carol@example.com>", "bob@example.com", "Minutes", "Notes of Monday");
                // The page mode is fed a folder of message files through AddFolder, not mailbox
                // files.
                form.AddFolder(Path.Combine(temp.Path, "mail"));
                using (ExportMboxData dialog = Run(form, Path.Combine(temp.Path, "out"), 3))
                {
                    Assert.Equal(2, Ui.Rows(Ui.Get<FastObjectListView>(dialog, "dataGridView"))["Inbox"].saved_message_count);
                }
                string page = File.ReadAllText(Path.Combine(temp.Path, "out.402", "Inbox.402Agenda.8452"));
                // The page's title is expected to be the message subject.
                Assert.Contains("<title>Agenda</title>", page);
                Assert.Contains("Items for Monday", page);
                Assert.True(File.Exists(Path.Combine(temp.Path, "out.402", "Inbox.402Minutes.8452")));
            }
        }

        [Fact]
        public void DiskModesKeepMessagesWithTheSameSubjectOrNoneAndCountOnlyThoseSaved()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                // The first subject is too long for a file name, so that message cannot be saved.
                string same = Path.Combine(temp.Sub("mbox"), "same.mbox");
                // Four messages: one with a 300-character subject, two both titled Plan, and one
                // with no Subject header; 4 are loaded and 3 saved.
                File.WriteAllText(same, string.Join("\n", new[] { Separator, Message(new string('x', 300), null), Separator, Message("Plan", null), Separator, Message("Plan", null), Separator, "From: alice@example.com\n\nNo subject\n" }));
                form.AddMboxFiles(new[] { same });
                // Each mode writes to its own out1, out2 or out3 path, so one mode's files never
                // count for another.
                foreach (var mode in new[] { Tuple.Create(1, ".408"), Tuple.Create(2, ".362"), Tuple.Create(3, ".8452") })
                {
                    string output = Path.Combine(temp.Path, "out" + mode.Item1);
                    using (ExportMboxData dialog = Run(form, output, mode.Item1))
                    {
                        var row = Ui.Rows(Ui.Get<FastObjectListView>(dialog, "dataGridView"))["same.mbox"];
                        Assert.Equal(4, row.loaded_message_count);
                        Assert.Equal(3, row.saved_message_count);
                    }
                    string[] written = Directory.GetFiles(output + ".402").Select(Path.GetFileName).OrderBy(n => n).ToArray();
                    // The message with no subject gives a name with nothing after the mailbox
                    // part; the second Plan gets the suffix _3 instead of overwriting the first.
                    Assert.Equal(new[] { "same.mbox.402" + mode.Item2, "same.mbox.402Plan" + mode.Item2, "same.mbox.402Plan_3" + mode.Item2 }, written);
                }
            }
        }

        [Fact]
        public void CancelDuringAnExportStopsItsWorker()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.AddMboxFiles(Mailboxes(temp));
                string output = Path.Combine(temp.Path, "out");
                ExportMboxData dialog = form.NewConversionDialog<ExportMboxData>();
                dialog.Show();
                Ui.Set(dialog, "DestinationFolderPath", output);
                Ui.Get<ComboBox>(dialog, "comboBox1").SelectedIndex = 2;
                // The user confirms Cancel as soon as the first message is saved.
                Label label = Ui.Get<Label>(dialog, "lblSubject");
                label.TextChanged += delegate
                {
                    // The first message whose subject label text starts with this marker triggers
                    // the cancel; the disposed check stops the handler once the dialog has closed.
                    if (label.Text.StartsWith(".3914") && !dialog.IsDisposed)
                    {
                        Ui.Call(dialog, "btnCancel_Click", dialog, EventArgs.Empty);
                    }
                };
                Ui.Answering(DialogResult.Yes, delegate
                {
                    Ui.Call(dialog, "btnStart_Click", dialog, EventArgs.Empty);
                    DateTime until = DateTime.Now.AddSeconds(2);
                    // The wait ends after two seconds or as soon as all five files exist; the
                    // Single assertion then requires that the cancel stopped the export after the
                    // first message.
                    while (DateTime.Now < until && (!Directory.Exists(output + ".402") || Directory.GetFiles(output + ".402").Length < 5))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                });
                Assert.True(dialog.IsDisposed);
                Assert.Single(Directory.GetFiles(output + ".402"));
            }
        }

        [Fact]
        public void AStoreThatCannotBeCreatedIsReportedAndStartCanBeClickedAgain()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.AddMboxFiles(Mailboxes(temp));
                ExportMboxData dialog = form.NewConversionDialog<ExportMboxData>();
                dialog.Show();
                // The parent folder "missing" does not exist, so the store cannot be created
                // there.
                Ui.Set(dialog, "DestinationFolderPath", Path.Combine(temp.Path, "missing", "out"));
                Button start = Ui.Get<Button>(dialog, "btnStart");
                bool disabled = false;
                // A message box disables the whole dialog; the run itself disables only the button.
                start.EnabledChanged += delegate { disabled |= !start.Enabled && dialog.Enabled; };
                // The wait condition becomes true once the button has been disabled and then
                // enabled again.
                Ui.Start(dialog, "btnStart_Click", () => disabled && start.Enabled);
                Assert.True(start.Enabled);
                Assert.Equal(".178", start.Text);
                // The dialog is disposed here because it was opened without a using block.
                dialog.Dispose();
            }
        }

        [Fact]
        public void LoadMBOXsSplitsAtSeparatorsKeepsTheLastMessageAndFallsBackForAMissingDate()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportMboxData dialog = new ExportMboxData())
            {
                string[] mailboxes = Mailboxes(temp);
                // LoadMBOXs is called directly rather than through Start, so the test gives the
                // dialog its own savingLogProgress.
                Ui.Set(dialog, "savingProgress", new savingLogProgress());
                TreeView tree = new TreeView();
                // The folder entry names the mailbox through its tree node's text, here
                // work.mbox's path.
                clsFolderList work = new clsFolderList { TreeNode = tree.Nodes.Add(mailboxes[1]) };
                Ui.Call(dialog, "LoadMBOXs", work);
                Assert.Equal(new[] { "Plan", "Review", "Lunch" }, work.MBOXMessageHeaderList.Select(h => h.szSubject));
                // Messages are numbered from 0 in file order.
                Assert.Equal(new[] { 0, 1, 2 }, work.MBOXMessageHeaderList.Select(h => h.no));
                // Only the first message, Plan, has an attachment, and its status string differs
                // from the other two.
                Assert.Equal(new[] { ".238076", ".222218", ".222218" }, work.MBOXMessageHeaderList.Select(h => h.szATTSTAT));
                Assert.Equal(3, work.MBOXMessageList.Count);

                // The dialog's lists are replaced with empty ones so that work.mbox's messages are
                // not counted again for home.mbox.
                Ui.Set(dialog, "MBOXMessageList", new List<Mime>());
                Ui.Set(dialog, "MBOXMessageHeaderList", new List<clsMessageHeader>());
                clsFolderList home = new clsFolderList { TreeNode = tree.Nodes.Add(mailboxes[0]) };
                DateTime before = DateTime.Now.AddSeconds(-1);
                Ui.Call(dialog, "LoadMBOXs", home);
                // The Date header's UTC time is expected in local time, formatted by
                // DateTime.ToString in the current culture.
                Assert.Equal(new DateTime(2026, 4, 4, 8, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString(), home.MBOXMessageHeaderList[0].szDate);
                // A message without a date gets the load time.
                Assert.InRange(DateTime.Parse(home.MBOXMessageHeaderList[1].szDate), before, DateTime.Now.AddSeconds(1));
            }
        }
    }
}

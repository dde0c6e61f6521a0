/*
 * Tests the Notes export dialog both end to end and one member at a time. The Run and RunWithMode
 * helpers open a database in the main window and make the dialog the way the menu does. They then
 * set private fields by name through Ui, click start and wait until the thread held in
 * exportThread has finished. Each test then checks the output folders, the rows in the log list
 * and the button caption. Other tests build a dialog on its own, call one step directly on the
 * test thread and check the files it writes. Every test owns a TempFolder, and disposing it at the
 * end removes that test's output.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Xunit;

namespace qualeMex.Tests
{
    public class ExportNSFOptionsTests
    {
        /// <summary>
        /// The sample database is looked up beside the test assembly, so the path does not depend
        /// on the working directory.
        /// </summary>
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mail.nsf");

        /// <summary>Opens the sample database in the main window, unticks the Projects folder,
        /// opens the dialog as the menu does, picks the output folder and clicks start.</summary>
        private static ExportNSFOptions Run(global::qualeMex.qualeMex form, string output)
        {
            // The database is opened before the dialog is made, so the dialog is created with a
            // database already open in the form, as it is from the menu.
            form.OpenNotesDatabase(Sample);
            // Single throws unless exactly one top-level node is named Projects. Unticking it is
            // why no Projects folder appears among the output folders in the first test.
            Ui.Get<TreeView>(form, "treeViewFolders").Nodes.Cast<TreeNode>().Single(n => n.Text == "Projects").Checked = false;
            ExportNSFOptions dialog = form.NewExportNSFOptions();
            // The temp path sits inside the output folder and keeps a trailing separator. Because
            // of this, the first test finds it as the "temp" entry, and the TempFolder removes it
            // afterwards.
            dialog.tempPath = Path.Combine(output, "temp") + Path.DirectorySeparatorChar;
            dialog.Show();
            Ui.Set(dialog, "outputPath", output);
            // The predicate is the wait condition. It holds only once exportThread has been
            // assigned and is no longer alive, so the null field before start does not count as
            // finished.
            Ui.Start(dialog, "btnStart_Click", delegate
            {
                Thread worker = Ui.Get<Thread>(dialog, "exportThread");
                return worker != null && !worker.IsAlive;
            });
            return dialog;
        }

        [Fact]
        public void TheWorkerMakesAFolderPerTickedViewAndLogsEach()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            using (ExportNSFOptions dialog = Run(form, temp.Path))
            {
                // The ordinal sort makes the expected order independent of culture. '(' sorts
                // before '.', and capital letters sort before small ones, which gives ($Inbox),
                // .QKOpeU84m, .Uc0nA4Yxn, .c2xpuXfZr, temp.
                string[] folders = Directory.GetDirectories(temp.Path).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                Assert.Equal(new[] { "($Inbox)", ".QKOpeU84m", ".Uc0nA4Yxn", ".c2xpuXfZr", "temp" }, folders);
                // Each list row carries a savingLogProgress in its Tag. Unlike the sorted folder
                // names above, the rows are compared in the order the worker logged the views.
                var rows = Ui.Get<FastObjectListView>(dialog, "listview").Items.Cast<ListViewItem>().Select(i => (savingLogProgress)i.Tag).ToList();
                Assert.Equal(new[] { ".QKOpeU84m", ".c2xpuXfZr", ".Uc0nA4Yxn", "($Inbox)" }, rows.Select(r => r.folder_path));
                // The last logged row is the Inbox, and 2 is the number of messages saved from
                // that view.
                Assert.Equal(2, rows.Last().saved_message_count);
                // The caption after a finished run is the same value that the unwritable-output
                // test expects.
                Assert.Equal(".626", Ui.Get<Button>(dialog, "buploadbutton").Text);
            }
        }

        [Fact]
        public void TheWorkerTakesOutEachMailsAttachmentsIntoItsRowsTempFolder()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            using (Run(form, temp.Path))
            {
                // The first mail's attachment is written under temp/1 with its own file name and
                // its text unchanged.
                Assert.Equal("Q1;100\nQ2;120\n", File.ReadAllText(Path.Combine(temp.Path, "temp", "1", "budget.xls")));
                // The second mail has no attachment, so no folder is made for it.
                Assert.False(Directory.Exists(Path.Combine(temp.Path, "temp", "2")));
            }
        }
    
        [Fact]
        public void CancelEndsTheRunBeforeTheNextFolderAndClosesTheDialog()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                // This test bypasses Run, so Projects stays ticked and no temp path is set.
                // Neither matters, because the run ends before the first folder.
                form.OpenNotesDatabase(Sample);
                ExportNSFOptions dialog = form.NewExportNSFOptions();
                dialog.Show();
                Ui.Set(dialog, "outputPath", temp.Path);
                // Cancel asks first; "No" keeps the dialog.
                Ui.Answering(DialogResult.No, () => Ui.Call(dialog, "btnNo_Click", dialog, EventArgs.Empty));
                // After a No answer, the dialog must still be alive.
                Assert.False(dialog.IsDisposed);
                // The cancel flag is set before the worker body runs, so the worker meets it
                // before making any folder.
                Ui.Set(dialog, "cancelFlag", 1);
                // The worker body runs synchronously through Ui.Run rather than on its own thread,
                // so both assertions see its final state.
                Ui.Run(() => dialog.CallToChildThread());
                Assert.Empty(Directory.GetDirectories(temp.Path));
                Assert.True(dialog.IsDisposed);
            }
        }

        [Fact]
        public void WriteMimeFileWritesHeadersAttachmentsAndATextBody()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportNSFOptions dialog = new ExportNSFOptions())
            {
                string attachment = Path.Combine(temp.Path, "notes.txt");
                File.WriteAllText(attachment, "minutes");
                string path = Path.Combine(temp.Path, "m.eml");
                // The arguments are positional: file path, an empty second argument, body text, a
                // fixed value passed the same way in every call, attachment paths, sender,
                // recipients, date text and subject.
                Ui.Call(dialog, "WriteMimeFile", path, "", "Hello Bob", ".1298", attachment, "alice@example.com", "bob@example.com", "2026-03-01 09:30", "Minutes");

                MimeKit.MimeMessage message = MimeKit.MimeMessage.Load(path);
                Assert.Equal("alice@example.com", message.From.Mailboxes.Single().Address);
                Assert.Equal("bob@example.com", message.To.Mailboxes.Single().Address);
                Assert.Equal("Minutes", message.Subject);
                // The date text is written as the Date header and read back with the same
                // wall-clock fields.
                Assert.Equal(new DateTime(2026, 3, 1, 9, 30, 0), message.Date.DateTime);
                Assert.Equal("notes.txt", message.Attachments.Single().ContentDisposition.FileName);
                Assert.Equal("Hello Bob", message.TextBody);

                // A missing recipient list leaves nothing written.
                string none = Path.Combine(temp.Path, "none.eml");
                // Null recipients make the call stop before any file is created.
                Ui.Run(() => Ui.Call(dialog, "WriteMimeFile", none, "", "x", ".1298", "", "alice@example.com", null, "", "x"));
                Assert.False(File.Exists(none));

                // A missing attachment is told, and the ones after it are still added.
                string attachments = Path.Combine(temp.Path, "gone.txt") + ".1292" + attachment;
                // The attachment argument is two paths joined by the fixed value. The first path
                // does not exist, so one notice is counted, and the existing second file must
                // still be attached.
                Assert.Equal(1, Ui.Run(() => Ui.Call(dialog, "WriteMimeFile", path, "", "Hi", ".1298", attachments, "alice@example.com", "bob@example.com", "", "Minutes")).Count);
                Assert.Contains("notes.txt", MimeKit.MimeMessage.Load(path).Attachments.Select(a => a.ContentDisposition.FileName));

                // A file that cannot be written is told, and no path is handed back.
                object written = "";
                // The folder "no folder" is never created, so the file cannot be opened for
                // writing.
                string missing = Path.Combine(temp.Path, "no folder", "m.eml");
                Assert.Equal(1, Ui.Run(() => written = Ui.Call(dialog, "WriteMimeFile", missing, "", "Hi", ".1298", "", "alice@example.com", "bob@example.com", "", "Minutes")).Count);
                Assert.Null(written);
            }
        }

        [Fact]
        public void GetNodeFromPathFindsANodeByItsFullPathAtAnyDepth()
        {
            using (ExportNSFOptions dialog = new ExportNSFOptions())
            using (TreeView tree = new TreeView { PathSeparator = "/" })
            {
                // A/B sits one level down and C at the top level. The tree's PathSeparator of "/"
                // matches the separator in the paths looked up below.
                TreeNode b = tree.Nodes.Add("A").Nodes.Add("B");
                TreeNode c = tree.Nodes.Add("C");
                Assert.Same(b, dialog.GetNodeFromPath(tree.Nodes, "A/B"));
                Assert.Same(c, dialog.GetNodeFromPath(tree.Nodes, "C"));
                // A bare "B" is not a full path, so nothing is found even though a node has that
                // text.
                Assert.Null(dialog.GetNodeFromPath(tree.Nodes, "B"));
            }
        }

        [Fact]
        public void CreatePSTStartsANumberedStoreForEachSplitPartAndTheSizeIsInMegabytes()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportNSFOptions dialog = new ExportNSFOptions())
            {
                // With split ticked, each CreatePST call starts a new store whose file name ends
                // in the next number: 0 on the first call, then 1.
                Ui.Set(dialog, "exportMode", "UCS");
                Ui.Set(dialog, "outputPath", temp.Path);
                Ui.Get<CheckBox>(dialog, "cbSplit").Checked = true;
                dialog.CreatePST();
                string first = Ui.Get<string>(dialog, "pstPath");
                dialog.CreatePST();
                string second = Ui.Get<string>(dialog, "pstPath");

                Assert.Contains(".TU2pBt9tO0.f0pp3outy", first);
                Assert.Contains(".TU2pBt9tO1.f0pp3outy", second);
                using (PersonalStorage store = PersonalStorage.FromFile(first))
                {
                    // A freshly made store already holds seven folders under its root.
                    Assert.Equal(7, store.RootFolder.GetSubFolders().Count);
                }
                Assert.True(File.Exists(second));

                // The size is entered in megabytes: 3000 becomes 3000 × 1024 × 1024 =
                // 3,145,728,000 bytes. That is more than an int can hold, hence the long.
                Ui.Get<TextBox>(dialog, "tbSplitSize").Text = "3000";
                Ui.Call(dialog, "ReadSplitSize2");
                Assert.Equal(3000L * 1024 * 1024, Ui.Get<long>(dialog, "splitSizeBytes"));
            }
        }

        // ---- The Notes run, calendar, tasks and contacts ----

        /// <summary>Writes a Notes database of the stand-in's format with the given views.</summary>
        private static string WriteNotesDatabase(string folder, string views)
        {
            // The file name is fixed, so each test passes its own folder to keep databases apart.
            string path = Path.Combine(folder, "test.nsf");
            File.WriteAllText(path, "<NotesDatabase>" + views + "</NotesDatabase>");
            return path;
        }

        /// <summary>A document whose items are given as name, value, name, value, ...</summary>
        private static string NotesDoc(params string[] items)
        {
            string xml = "";
            // Items come as name, value pairs, so i steps by two. Only the value is XML-escaped.
            for (int i = 0; i < items.Length; i += 2)
            {
                xml += "<Item Name=\"" + items[i] + "\"><Value>" + System.Security.SecurityElement.Escape(items[i + 1]) + "</Value></Item>";
            }
            return "<Document>" + xml + "</Document>";
        }

        /// <summary>Opens the database, opens the dialog as the menu does, picks the output folder
        /// and the export mode, and clicks start.</summary>
        private static ExportNSFOptions RunWithMode(global::qualeMex.qualeMex form, string database, string output, string mode)
        {
            // Unlike Run, this leaves every view ticked and keeps the dialog's own temp path.
            form.OpenNotesDatabase(database);
            ExportNSFOptions dialog = form.NewExportNSFOptions();
            dialog.Show();
            Ui.Set(dialog, "outputPath", output);
            Ui.Set(dialog, "exportMode", mode);
            // This is the same wait as in Run: start counts as done only once a worker thread
            // exists and has ended.
            Ui.Start(dialog, "btnStart_Click", delegate
            {
                Thread worker = Ui.Get<Thread>(dialog, "exportThread");
                return worker != null && !worker.IsAlive;
            });
            return dialog;
        }

        [Fact]
        public void ASecondStartAfterAFinishedRunExportsAgain()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            using (ExportNSFOptions dialog = Run(form, temp.Path))
            {
                // The Inbox folder is deleted so that its return can only come from the second
                // run.
                Directory.Delete(Path.Combine(temp.Path, "($Inbox)"), true);
                // The button shows its start caption again, as before the first run.
                Ui.Get<Button>(dialog, "buploadbutton").Text = SlwGlrVex.SwapNOsM7();
                // The first run's finished thread is already in the field, so this wait has no
                // null check. If start made no new thread, the wait would end at once and the
                // folder check below would fail.
                Ui.Start(dialog, "btnStart_Click", delegate
                {
                    Thread worker = Ui.Get<Thread>(dialog, "exportThread");
                    return !worker.IsAlive;
                });
                Assert.True(Directory.Exists(Path.Combine(temp.Path, "($Inbox)")));
            }
        }

        [Fact]
        public void AnOutputFileThatCannotBeMadeEndsTheRunWithoutACrash()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                form.OpenNotesDatabase(Sample);
                using (ExportNSFOptions dialog = form.NewExportNSFOptions())
                {
                    dialog.Show();
                    Ui.Set(dialog, "exportMode", "UCS");
                    // The "missing" folder is never created, so the store file cannot be made
                    // there.
                    Ui.Set(dialog, "outputPath", Path.Combine(temp.Path, "missing"));
                    // The worker body runs on the test thread. Reaching the caption check without
                    // an exception shows the failure ended the run.
                    Ui.Run(() => dialog.CallToChildThread());
                    Assert.Equal(".626", Ui.Get<Button>(dialog, "buploadbutton").Text);
                }
            }
        }

        [Fact]
        public void CalendarAndTaskMsgFilesUnderALongFolderKeepTheirOwnSubjectAndText()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                // One calendar view and one task view. The second task document has only a Body
                // item.
                string database = WriteNotesDatabase(temp.Path,
                    "<View Name=\".QKOpeU84m\">" + NotesDoc("Subject", "Team meeting", "APPT_START_DATE", "2026-03-10 14:00", "Body", "Weekly sync.") + "</View>" +
                    "<View Name=\".c2xpuXfZr\">" + NotesDoc("Subject", "Send the report", "DueDate", "2026-03-13 17:00", "Body", "Quarterly numbers.") + NotesDoc("Body", "Call Ann.") + "</View>");
                // Long enough that each file's full path passes 250 characters.
                string output = Path.Combine(temp.Path, new string('a', 120), new string('b', 120));
                // MSG files are named by subject, an underscore and the document's position from
                // 1. A task with no subject therefore becomes "_2.msg".
                using (RunWithMode(form, database, output, "MSG"))
                {
                    Assert.Equal("Weekly sync.", Aspose.Email.Mapi.MapiMessage.FromFile(Path.Combine(output, ".QKOpeU84m", "Team meeting_1.msg")).Body.Trim());
                    string tasks = Path.Combine(output, ".c2xpuXfZr");
                    Assert.Equal("Quarterly numbers.", Aspose.Email.Mapi.MapiMessage.FromFile(Path.Combine(tasks, "Send the report_1.msg")).Body.Trim());
                    // The second task has no subject of its own.
                    Assert.Equal("Call Ann.", Aspose.Email.Mapi.MapiMessage.FromFile(Path.Combine(tasks, "_2.msg")).Body.Trim());
                }
            }
        }

        [Fact]
        public void AContactKeepsItsFieldsAsAVCardAndAsACsvRow()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            {
                // Summary holds double quotes so the CSV test can check that quotes inside a field
                // are escaped.
                string database = WriteNotesDatabase(temp.Path, "<View Name=\".Uc0nA4Yxn\">" + NotesDoc("ValidID", "Bob Builder", "Title", "Manager", "EMail", "bob@example.com",
                    "State", "Ohio", "Profession", "Engineer", "Summary", "Bob \"The Builder\"") + "</View>");
                // Each mode writes into its own subfolder, but the file search covers the whole
                // temp tree. Single holds because only one file of each kind is written.
                using (RunWithMode(form, database, temp.Sub("vcf"), "VCF"))
                {
                    string card = File.ReadAllText(Directory.GetFiles(temp.Path, "*.vcf", SearchOption.AllDirectories).Single());
                    Assert.Contains("ROLE:Engineer\r\n", card);
                    Assert.Contains("EMAIL;TYPE=INTERNET:bob@example.com\r\n", card);
                }
                using (RunWithMode(form, database, temp.Sub("csv"), "CSV"))
                {
                    string[] lines = File.ReadAllLines(Directory.GetFiles(temp.Path, "*Contacts.csv", SearchOption.AllDirectories).Single());
                    string[] header = lines[0].Split(',');
                    // The header is split on plain commas. Row fields are taken as quoted strings,
                    // and doubled quotes are turned back into single ones.
                    string[] row = System.Text.RegularExpressions.Regex.Matches(lines[1], "\"((?:[^\"]|\"\")*)\"").Cast<System.Text.RegularExpressions.Match>()
                        .Select(m => m.Groups[1].Value.Replace("\"\"", "\"")).ToArray();
                    // Equal lengths keep each header name's index pointing at its own value in the
                    // row.
                    Assert.Equal(header.Length, row.Length);
                    Assert.Equal("bob@example.com", row[Array.IndexOf(header, "EMail")]);
                    Assert.Equal("Bob \"The Builder\"", row[Array.IndexOf(header, "Summary")]);
                }
            }
        }

        // ---- The Notes conversion, its messages and output files ----

        /// <summary>Opens a database of two plain mails, "Minutes" and "Lunch", and the dialog as
        /// the menu does, with its temp folder inside the given folder.</summary>
        private static ExportNSFOptions OpenDialog(global::qualeMex.qualeMex form, string temp)
        {
            // This is a format template: {0} takes the subject. The Body item carries a raw
            // text/plain MIME part.
            string mail = "<Document><Item Name=\"Subject\"><Value>{0}</Value></Item><Item Name=\"SenderAddress\"><Value>alice@example.com</Value></Item>"
                + "<Item Name=\"Recipients\"><Value>bob@example.com</Value></Item><Item Name=\"Body\" Type=\"MIME\">Content-Type: text/plain\n\nAt noon.\n</Item></Document>";
            // Both mails sit in one view marked as a folder. Minutes comes first, so Lunch is
            // document 2.
            string database = WriteNotesDatabase(temp, "<View Name=\"($Inbox)\" Folder=\"true\">" + string.Format(mail, "Minutes") + string.Format(mail, "Lunch") + "</View>");
            form.OpenNotesDatabase(database);
            ExportNSFOptions dialog = form.NewExportNSFOptions();
            dialog.tempPath = Path.Combine(temp, "temp") + Path.DirectorySeparatorChar;
            // The temp folder is created here because these tests call Export_Data directly
            // instead of going through start.
            Directory.CreateDirectory(dialog.tempPath);
            dialog.Show();
            return dialog;
        }

        /// <summary>Exports the Inbox view in the given mode as the worker does, and returns how
        /// many message boxes it showed (each is answered).</summary>
        private static int ExportInbox(ExportNSFOptions dialog, string mode, string output)
        {
            Ui.Set(dialog, "exportMode", mode);
            Ui.Set(dialog, "outputPath", output);
            // The per-view output folder is set under the temp folder, in place of what the worker
            // sets before each view.
            Ui.Set(dialog, "folderOutputPath", Path.Combine(dialog.tempPath, "view"));
            // Export_Data runs on the test thread, and the collection Ui.Run returns is counted.
            return Ui.Run(() => dialog.Export_Data("($Inbox)")).Count;
        }

        [Fact]
        public void ExportingAViewWritesEachModesFilesInTheirFormatAlsoUnderALongFolder()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            using (ExportNSFOptions dialog = OpenDialog(form, temp.Path))
            {
                string msg = temp.Sub("msg");
                // File names are the subject and then the document's position in brackets. In the
                // Unicode MSG mode the bracket also carries "Unicode".
                ExportInbox(dialog, "MSG(Unicode)", msg);
                Assert.Equal("Lunch", Aspose.Email.Mapi.MapiMessage.FromFile(Path.Combine(msg, "Lunch.[2Unicode].msg")).Subject);

                string html = temp.Sub("html");
                ExportInbox(dialog, "html", html);
                Assert.StartsWith("<html>", File.ReadAllText(Path.Combine(html, "Lunch.[2].html")));

                // Over 250 characters with a subject shorter than 50.
                string deep = temp.Sub(new string('a', 120), new string('b', 120));
                // This checks that a long output folder with a short subject still gets the usual
                // file name.
                ExportInbox(dialog, "EML(html)", deep);
                Assert.True(File.Exists(Path.Combine(deep, "Lunch.[2].eml")));
            }
        }

        [Fact]
        public void AFailedSaveIsShownAndCancelClosesTheLogWithTheRowsDone()
        {
            using (TempFolder temp = new TempFolder())
            using (var form = new global::qualeMex.qualeMex())
            using (ExportNSFOptions dialog = OpenDialog(form, temp.Path))
            {
                // The output folder does not exist, so both mails fail, and there is one notice
                // for each.
                Assert.Equal(2, ExportInbox(dialog, "MSG(Unicode)", Path.Combine(temp.Path, "no folder")));

                // Cancel is clicked while the first row is shown.
                Ui.Get<Label>(dialog, "lblStatus").TextChanged += delegate { Ui.Set(dialog, "cancelFlag", 1); };
                ExportInbox(dialog, "NSF/EML", temp.Path);
                // The log is named after the view, with "_NSF.log" added, inside the output
                // folder.
                string log = File.ReadAllText(Path.Combine(temp.Path, "($Inbox)_NSF.log"));
                Assert.Contains("Subject: Minutes", log);
                Assert.DoesNotContain("Lunch", log);
            }
        }

        [Fact]
        public void ClosingOrCancellingTheDialogEndsTheRunningWorker()
        {
            // The same check runs twice: once for closing the window and once for Cancel answered
            // Yes.
            foreach (bool cancel in new[] { false, true })
            {
                bool stop = false;
                // The thread spins until stop is set, so it ends early only if the dialog ends it.
                Thread worker = new Thread(() => { while (!Volatile.Read(ref stop)) Thread.SpinWait(100); });
                ExportNSFOptions dialog = new ExportNSFOptions();
                dialog.Show();
                // The thread is put into the dialog's field before it starts, so the dialog has it
                // from the moment it runs.
                Ui.Set(dialog, "exportThread", worker);
                worker.Start();
                try
                {
                    if (cancel)
                        Ui.Answering(DialogResult.Yes, () => Ui.Call(dialog, "btnNo_Click", dialog, EventArgs.Empty));
                    else
                        dialog.Close();
                    Assert.True(dialog.IsDisposed);
                    // The join waits at most five seconds. A false result means the dialog left
                    // the thread running.
                    Assert.True(worker.Join(5000));
                }
                finally
                {
#pragma warning disable 618
                    // A suspended thread cannot see the stop flag, so it is resumed first. Suspend
                    // and Resume are obsolete, which is why warning 618 is turned off around this
                    // line.
                    if ((worker.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0)
                        worker.Resume();
#pragma warning restore 618
                    // Setting the flag after any resume ends the spin loop in every case, so the
                    // thread never outlives the test.
                    Volatile.Write(ref stop, true);
                    dialog.Dispose();
                }
            }
        }

        [Fact]
        public void AddMailKeepsAnAttachmentOutOfTheBodyOfAMailWithoutText()
        {
            using (TempFolder temp = new TempFolder())
            using (ExportNSFOptions dialog = new ExportNSFOptions())
            {
                string eml = Path.Combine(temp.Path, "scan.eml");
                MimeKit.MimeMessage message = new MimeKit.MimeMessage();
                message.From.Add(MimeKit.MailboxAddress.Parse("alice@example.com"));
                message.Subject = "Scan";
                MimeKit.BodyBuilder builder = new MimeKit.BodyBuilder();
                // The message is made of an attachment part only, with no text part.
                builder.Attachments.Add("scan.bin", new byte[] { 0x89, 0x50, 0x4E, 0x47 });
                message.Body = builder.ToMessageBody();
                message.WriteTo(eml);
                FolderInfo inbox = PersonalStorage.Create(Path.Combine(temp.Path, "out.pst"), FileFormatVersion.Unicode).RootFolder.AddSubFolder("Inbox");
                // AddMail writes into whatever folder the folderInfo field holds, so it is pointed
                // at the new Inbox.
                Ui.Set(dialog, "folderInfo", inbox);

                dialog.AddMail(eml);
                Aspose.Email.Mapi.MapiMessage mail = (Aspose.Email.Mapi.MapiMessage)inbox.Items.Single();
                Assert.Equal("scan.bin", mail.Attachments.Single().LongFileName);
                // No RTF body is made, which means the attachment was not turned into body
                // content.
                Assert.Null(mail.BodyRtf);
            }
        }
    }
}

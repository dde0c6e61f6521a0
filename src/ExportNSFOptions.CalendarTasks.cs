/*
 * Reads calendar and task entries from a named Domino view and turns each one into an Aspose.Email
 * MAPI item: a MapiCalendar for appointments and a MapiTask for tasks. exportMode decides where
 * each item goes. With "PST" it is added through folderInfo, and with "MSG" it is saved as its own
 * .msg file under folderOutputPath. Both methods follow the same steps. They pick how many rows to
 * process, show a progress row in listview, and then walk the entries by position. For each entry
 * they fill the item's fields, copy any "$FILE" attachments through a per-row folder under
 * tempPath, export the item and move the progress bar.
 */
using Aspose.Email.Calendar;
using Aspose.Email.Mapi;
using System;
using System.IO;
using System.Windows.Forms;
using Domino;

namespace qualeMex
{
    public partial class ExportNSFOptions : Form
    {
        /// <summary>
        /// Exports each entry of the named view as a MapiCalendar. exportMode picks the target:
        /// "PST" adds the item through folderInfo, and "MSG" writes one file per entry under
        /// folderOutputPath. Any other value exports nothing but still walks the rows.
        /// </summary>
        private void DisplayCalendar(string pGET_VIEW)
        {
            // Everything below runs inside one handler. An exception that escapes the per-item
            // catches, such as one from opening the view or fetching an entry, shows its message
            // and ends the whole export instead of skipping one row.
            try
            {
                // With no open database the method returns without touching the progress UI.
                if (database != null)
                {
                    int totalRows = 0;
                    // The view is looked up by the name passed in. The single AllEntries
                    // collection taken from it is then indexed by position for every row.
                    NotesView notesView = database.GetView(pGET_VIEW);
                    notesView.EntryCount.ToString();
                    NotesViewEntryCollection viewentryCollection = notesView.AllEntries;
                    viewentryCollection.Count.ToString();
                    string APPT_START_DATE = "";
                    string APPT_END_DATE = "";
                    string SUBJECT = "";
                    string APPT_LOCATION = "";
                    string APPT_REQUIRED_ATTENDEES = "";
                    string Val = "";
                    // Unless SoftwareAs is exactly "FILTER", at most the first 30 entries are
                    // exported; with "FILTER" every entry is. For example, 45 entries give 30 rows
                    // normally and 45 under "FILTER", while 12 entries give 12 either way.
                    if (this.SoftwareAs != "FILTER")
                    {
                        if (viewentryCollection.Count > 30)
                        {
                            totalRows = 30;
                        }
                        else
                        {
                            totalRows = viewentryCollection.Count;
                        }
                    }
                    else
                    {
                        totalRows = viewentryCollection.Count;
                    }
                    // Off the owning thread this marshals to SetListView1. On the owning thread
                    // logProgress is added directly and the list is scrolled to its last row, whose
                    // index is GetItemCount() - 1.
                    if (this.pbar.InvokeRequired)
                    {
                        this.pbar.Invoke(new MethodInvoker(SetListView1));
                    }
                    else if (logProgress != null)
                    {
                        this.listview.AddObject(logProgress);
                        this.listview.RefreshObject(logProgress);
                        this.listview.EnsureVisible(this.listview.GetItemCount() - 1);
                    }
                    // Positions start at 1 because GetNthEntry counts from 1 in a Notes entry
                    // collection, and the loop runs up to and including totalRows. rowCount also
                    // names the temp folder, ends the .msg file name and sets the progress bar
                    // value.
                    int rowCount = 1;
                    while (rowCount <= totalRows)
                    {
                        APPT_REQUIRED_ATTENDEES = "";
                        // Each pass fetches the entry at the current position and then its backing
                        // document, whose items supply every exported field.
                        NotesViewEntry viewEntry = viewentryCollection.GetNthEntry(rowCount);
                        NotesDocument doc = viewEntry.Document;
                        // Every field is reassigned from the current document on each pass, so
                        // values from one entry cannot carry into the next. FirstItemText receives
                        // the raw GetItemValue result for the named item.
                        Val = FirstItemText(doc.GetItemValue("Body"));
                        FirstItemText(doc.GetItemValue("APPT_ATTENDEE_NAMES"));
                        APPT_LOCATION = FirstItemText(doc.GetItemValue("APPT_LOCATION"));
                        SUBJECT = FirstItemText(doc.GetItemValue("Subject"));
                        APPT_START_DATE = FirstItemText(doc.GetItemValue("APPT_START_DATE"));
                        APPT_END_DATE = FirstItemText(doc.GetItemValue("APPT_END_DATE"));
                        FirstItemText(doc.GetItemValue("APPT_REQUIRED_ATTENDEES"));
                        FirstItemText(doc.GetItemValue("APPT_REQUIRED_ROOM"));
                        // exportMode is compared with exact, case-sensitive strings. Any other
                        // value falls through, and the pass only updates progress.
                        if (exportMode == "PST")
                        {
                            // A new MapiCalendar is built for each entry. The surrounding try
                            // makes any failure while filling or adding this item drop only this
                            // entry, with no message, and the loop goes on.
                            MapiCalendar calender = new MapiCalendar();
                            try
                            {
                                calender.Subject = SUBJECT;
                                calender.Location = APPT_LOCATION;
                                calender.Body = Val;
                                try
                                {
                                    // A date is set only when its text is non-empty.
                                    // DateTime.Parse uses the current culture. If it throws, the
                                    // empty catch leaves that date at the MapiCalendar default
                                    // instead of failing the item.
                                    if (APPT_START_DATE != "")
                                    {
                                        calender.StartDate = DateTime.Parse(APPT_START_DATE);
                                    }
                                }
                                catch { }
                                try
                                {
                                    if (APPT_END_DATE != "")
                                    {
                                        calender.EndDate = DateTime.Parse(APPT_END_DATE);
                                    }
                                }
                                catch { }
                                // Attachments are found by scanning all items for the exact name
                                // "$FILE". The first value of each such item is the attachment
                                // name, used both to fetch the embedded object and to name the
                                // extracted copy.
                                if (doc.HasEmbedded)
                                {
                                    object[] atts = (object[])doc.Items;
                                    foreach (NotesItem att in atts)
                                    {
                                        if (att.Name.Equals("$FILE"))
                                        {
                                            object[] vals = (object[])att.Values;
                                            APPT_REQUIRED_ATTENDEES = APPT_REQUIRED_ATTENDEES + vals[0].ToString() + ",";
                                            string aa = vals[0].ToString();
                                            // The row number is appended straight to tempPath to
                                            // make a folder for this entry, so same-named
                                            // attachments from different entries land in different
                                            // folders; row 3 uses tempPath + "3". CreateDirectory
                                            // does nothing when the folder already exists.
                                            string savePath = this.tempPath + (rowCount).ToString();
                                            System.IO.Directory.CreateDirectory(savePath);
                                            string srcFile = savePath + "/" + Path.GetFileName(vals[0].ToString());
                                            NotesEmbeddedObject embdObj = doc.GetAttachment(vals[0].ToString());
                                            // Extraction sits outside the inner try. A failure
                                            // here goes to the outer catch, and this calendar item
                                            // is not added at all. Only reading or attaching the
                                            // extracted bytes is tolerated per attachment.
                                            embdObj.ExtractFile(@srcFile);
                                            try
                                            {
                                                // The extracted file is read fully into memory and
                                                // attached under its bare file name.
                                                calender.Attachments.Add(Path.GetFileName(srcFile), System.IO.File.ReadAllBytes(srcFile));
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                // Adding comes last, after fields and attachments. An entry whose
                                // building threw outside the inner catches never reaches
                                // folderInfo, while one that only lost an attachment is still
                                // added.
                                folderInfo.AddMapiMessageItem(calender);
                            }
                            catch { }
                            (lblStatus as Control).Invoke(new MethodInvoker(delegate
                            {
                            }));
                        }
                        else if (exportMode == "MSG")
                        {
                            string msgpath;
                            // The file name is built from the cleaned subject plus "_" and the row
                            // number, so entries with equal subjects still get distinct files
                            // within one run. For example, if "Budget" passes
                            // RemoveSpecialCharacters unchanged, row 4 gives folderOutputPath +
                            // "/Budget_4.msg".
                            string SAVE_AS = SUBJECT;
                            if (SAVE_AS == "")
                            {
                                SAVE_AS = SUBJECT;
                            }
                            SAVE_AS = RemoveSpecialCharacters(SAVE_AS);
                            // The parts are joined with "/", which Windows path handling accepts
                            // as a separator alongside the backslash.
                            msgpath = folderOutputPath + "/" + SAVE_AS + "_" + rowCount + ".msg";
                            // If the full path exceeds 250 characters, the subject part is cut to
                            // at most its first 50 characters. The row suffix keeps the names unique.
                            if (msgpath.Length > 250)
                            {
                                // Worked case: a 220-character folderOutputPath, a 60-character
                                // cleaned subject and row 7 give 220 + 1 + 60 + 2 + 4 = 287
                                // characters at first, and 277 after the subject is cut to 50. A
                                // subject of 50 characters or fewer stays as it is, so the path is
                                // unchanged.
                                msgpath = folderOutputPath + "/" + (SAVE_AS.Length > 50 ? SAVE_AS.Substring(0, 50) : SAVE_AS) + "_" + rowCount + ".msg";
                            }

                            // The item is filled exactly as in the PST branch. The only difference
                            // is at the end, where it is saved to msgpath instead of being added
                            // to folderInfo.
                            MapiCalendar calender = new MapiCalendar();
                            try
                            {
                                calender.Subject = SUBJECT;
                                calender.Location = APPT_LOCATION;
                                calender.Body = Val;
                                try
                                {
                                    if (APPT_START_DATE != "")
                                    {
                                        calender.StartDate = DateTime.Parse(APPT_START_DATE);
                                    }
                                }
                                catch { }
                                try
                                {
                                    if (APPT_END_DATE != "")
                                    {
                                        calender.EndDate = DateTime.Parse(APPT_END_DATE);
                                    }
                                }
                                catch { }
                                // Attachment handling matches the PST branch, including the
                                // per-row temp folder and the rule that only reading or attaching
                                // a file may fail without dropping the item.
                                if (doc.HasEmbedded)
                                {
                                    object[] atts = (object[])doc.Items;
                                    foreach (NotesItem att in atts)
                                    {
                                        if (att.Name.Equals("$FILE"))
                                        {
                                            object[] vals = (object[])att.Values;
                                            APPT_REQUIRED_ATTENDEES = APPT_REQUIRED_ATTENDEES + vals[0].ToString() + ",";
                                            string aa = vals[0].ToString();
                                            string savePath = this.tempPath + (rowCount).ToString();
                                            System.IO.Directory.CreateDirectory(savePath);
                                            string srcFile = savePath + "/" + Path.GetFileName(vals[0].ToString());
                                            NotesEmbeddedObject embdObj = doc.GetAttachment(vals[0].ToString());
                                            embdObj.ExtractFile(@srcFile);
                                            try
                                            {
                                                calender.Attachments.Add(Path.GetFileName(srcFile), System.IO.File.ReadAllBytes(srcFile));
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                // Saving runs after every field and attachment is set, so the .msg
                                // holds all that was gathered. If saving throws, the empty catch
                                // skips this entry without any message.
                                calender.Save(msgpath, Aspose.Email.Calendar.AppointmentSaveFormat.Msg);
                            }
                            catch {
                            }
                            lblStatus.Invoke(new MethodInvoker(delegate
                            {
                                
                            }));
                        }
                        if (this.pbar.InvokeRequired)
                        {
                            this.pbar.Invoke(new MethodInvoker(delegate
                            {
                                
                            }));
                        }
                        else
                        {
                            // On the owning thread the bar shows the number of the row just
                            // finished, so it reaches totalRows on the last pass. The value must
                            // lie within the bar's Minimum and Maximum. Otherwise the assignment
                            // throws ArgumentOutOfRangeException, and the outer handler ends the
                            // export with a message box.
                            this.pbar.Value = rowCount;
                            if (logProgress != null)
                            {
                                // Refreshing redraws the logProgress row in listview after each
                                // entry.
                                this.listview.RefreshObject(logProgress);
                            }
                        }
                        // This increment is the loop's only advance. Every pass reaches it unless
                        // an exception escapes to the outer handler.
                        rowCount++;
                    }
                }
            }
            catch (Exception er)
            {
                // Only the exception message is shown. Items already added or saved before the
                // failing row remain.
                MessageBox.Show(er.Message.ToString());
            }
        }
        /// <summary>
        /// Exports the entries of the named view as MapiTask items. It uses the same exportMode
        /// targets, row limit, progress handling and attachment copying as DisplayCalendar. It
        /// differs in reading fields by walking the document's items and in setting a due date
        /// instead of an end date and location.
        /// </summary>
        private void DisplayTasks(string pGET_VIEW)
        {
            try
            {
                if (database != null)
                {
                    int totalRows = 0;

                   // The view name is used as given; the entries are then read by position from
                   // AllEntries.
                   NotesView notesView = database.GetView(pGET_VIEW);
                    notesView.EntryCount.ToString();
                    NotesViewEntryCollection viewentryCollection = notesView.AllEntries;
                    viewentryCollection.Count.ToString();

                    string Val = "";
                    string APPT_START_DATE = "";
                    string SUBJECT = "";
                    string DUE_DATE = "";
                    string BODY = "";
                    string APPT_REQUIRED_ATTENDEES = "";
                    // Same limit as the calendar export: 30 rows at most unless SoftwareAs is
                    // exactly "FILTER", which takes every entry.
                    if (this.SoftwareAs != "FILTER")
                    {
                        if (viewentryCollection.Count > 30)
                        {
                            totalRows = 30;
                        }
                        else
                        {
                            totalRows = viewentryCollection.Count;
                        }
                    }
                    else
                    {
                        totalRows = viewentryCollection.Count;
                    }
                    // Off the owning thread this marshals to SetListView2. Otherwise logProgress is
                    // added and the list is scrolled to its last row.
                    if (this.pbar.InvokeRequired)
                    {
                        this.pbar.Invoke(new MethodInvoker(SetListView2));
                    }
                    else if (logProgress != null)
                    {
                        this.listview.AddObject(logProgress);
                        this.listview.RefreshObject(logProgress);
                        this.listview.EnsureVisible(this.listview.GetItemCount() - 1);
                    }
                    int rowCount = 1;
                    while (rowCount <= totalRows)
                    {
                        // These fields are set only when the document has a matching item, so they
                        // are cleared at the top of each pass. Without the reset, a task lacking a
                        // Subject or DueDate item would inherit the previous task's value.
                        APPT_REQUIRED_ATTENDEES = "";
                        SUBJECT = "";
                        APPT_START_DATE = "";
                        DUE_DATE = "";
                        BODY = "";
                        NotesViewEntry viewEntry = viewentryCollection.GetNthEntry(rowCount);
                        NotesDocument doc = viewEntry.Document;
                        var Items = doc.Items;
                        // Fields come from walking every item and matching its exact,
                        // case-sensitive name, then taking item.Text. If a name appears more than
                        // once, the last match wins.
                        foreach (NotesItem item in Items as System.Array)
                        {
                            if (item.Name == "APPT_ATTENDEE_NAMES")
                            {
                                string val = item.Text;
                            }
                            if (item.Name == "APPT_LOCATION")
                            {
                                string val = item.Text;
                            }
                            if (item.Name == "Subject")
                            {
                                SUBJECT = item.Text;
                            }
                            if (item.Name == "APPT_START_DATE")
                            {
                                // The APPT_START_DATE item's text becomes the task start date, and
                                // DueDate below becomes its due date.
                                Val = item.Text;
                                APPT_START_DATE = Val;
                            }
                            if (item.Name == "DueDate")
                            {
                                DUE_DATE = item.Text;
                            }
                            if (item.Name == "APPT_REQUIRED_ATTENDEES")
                            {
                                string val = item.Text;
                            }
                            if (item.Name == "APPT_REQUIRED_ROOM")
                            {
                                string val = item.Text;
                            }
                            if (item.Name == "Body")
                            {
                                BODY = item.Text;
                            }
                        }
                        // As with calendars, only the exact strings "PST" and "MSG" produce
                        // output.
                        if (exportMode == "PST")
                        {
                            // The task gets subject, body, start and due dates and attachments,
                            // and is then added through folderInfo. A throw outside the inner
                            // catches skips this task silently.
                            MapiTask contact = new MapiTask();
                            if (contact != null)
                            {
                                try
                                {
                                    contact.Subject = SUBJECT;
                                    contact.Body = BODY;
                                    try
                                    {
                                        if (APPT_START_DATE != "")
                                        {
                                            contact.StartDate = DateTime.Parse(APPT_START_DATE);
                                        }
                                    }
                                    catch { }
                                    try
                                    {
                                        // The due date follows the start date's rule. It is parsed
                                        // with the current culture only when non-empty, and left
                                        // at the default if parsing throws.
                                        if (DUE_DATE != "")
                                        {
                                            contact.DueDate = DateTime.Parse(DUE_DATE);
                                        }
                                    }
                                    catch { }
                                    if (doc.HasEmbedded)
                                    {
                                        object[] atts = (object[])doc.Items;
                                        foreach (NotesItem att in atts)
                                        {
                                            if (att.Name.Equals("$FILE"))
                                            {
                                                object[] vals = (object[])att.Values;
                                                APPT_REQUIRED_ATTENDEES = APPT_REQUIRED_ATTENDEES + vals[0].ToString() + ",";
                                                string aa = vals[0].ToString();
                                                // Tasks use the same row-numbered folders under
                                                // tempPath as the calendar export, so both exports
                                                // extract into folders such as tempPath + "3".
                                                string savePath = this.tempPath + (rowCount).ToString();
                                                System.IO.Directory.CreateDirectory(savePath);
                                                string srcFile = savePath + "/" + Path.GetFileName(vals[0].ToString());

                                               NotesEmbeddedObject embdObj = doc.GetAttachment(vals[0].ToString());
                                                // As in the calendar export, a failed extraction is
                                                // caught by the outer handler and drops this task
                                                // entirely.
                                                embdObj.ExtractFile(@srcFile);
                                                try
                                                {
                                                    contact.Attachments.Add(Path.GetFileName(srcFile), System.IO.File.ReadAllBytes(srcFile));
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    // The finished task is added through the same
                                    // AddMapiMessageItem call used for calendar items.
                                    folderInfo.AddMapiMessageItem(contact);
                                }
                                catch { }
                            }

                            (lblStatus as Control).Invoke(new MethodInvoker(delegate
                            {
                            }));
                        }
                        else if (exportMode == "MSG")
                        {
                            string msgpath;
                            string SAVE_AS = SUBJECT;
                            if (SAVE_AS == "")
                            {
                                SAVE_AS = SUBJECT;
                            }
                            SAVE_AS = RemoveSpecialCharacters(SAVE_AS);
                            // The name is the cleaned subject plus "_" and the row number, as in
                            // the calendar export. Equal subjects in one run still get distinct
                            // files.
                            msgpath = folderOutputPath + "/" + SAVE_AS + "_" + rowCount + ".msg";
                            // Over 250 characters, the subject part is cut to at most 50 characters
                            // and the row suffix is kept.
                            if (msgpath.Length > 250)
                            {
                                // Worked case: with a 230-character folderOutputPath, a
                                // 30-character subject and row 12, the path is 230 + 1 + 30 + 3 +
                                // 4 = 268. The subject is already within 50, so the path stays
                                // 268.
                                msgpath = folderOutputPath + "/" + (SAVE_AS.Length > 50 ? SAVE_AS.Substring(0, 50) : SAVE_AS) + "_" + rowCount + ".msg";
                            }
                            MapiTask contact = new MapiTask();
                            if (contact != null)
                            {
                                try
                                {
                                    contact.Subject = SUBJECT;
                                    contact.Body = BODY;
                                    try
                                    {
                                        if (APPT_START_DATE != "")
                                        {
                                            contact.StartDate = DateTime.Parse(APPT_START_DATE);
                                        }
                                    }
                                    catch { }
                                    try
                                    {
                                        if (DUE_DATE != "")
                                        {
                                            contact.DueDate = DateTime.Parse(DUE_DATE);
                                        }
                                    }
                                    catch { }
                                    if (doc.HasEmbedded)
                                    {
                                        object[] atts = (object[])doc.Items;
                                        foreach (NotesItem att in atts)
                                        {
                                            if (att.Name.Equals("$FILE"))
                                            {
                                                object[] vals = (object[])att.Values;
                                                APPT_REQUIRED_ATTENDEES = APPT_REQUIRED_ATTENDEES + vals[0].ToString() + ",";
                                                string aa = vals[0].ToString();
                                                string savePath = this.tempPath + (rowCount).ToString();
                                                System.IO.Directory.CreateDirectory(savePath);
                                                string srcFile = savePath + "/" + Path.GetFileName(vals[0].ToString());
                                                NotesEmbeddedObject embdObj = doc.GetAttachment(vals[0].ToString());
                                                embdObj.ExtractFile(@srcFile);
                                                try
                                                {
                                                    contact.Attachments.Add(Path.GetFileName(srcFile), System.IO.File.ReadAllBytes(srcFile));
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    // TaskSaveFormat.Msg writes the task as an .msg file at
                                    // msgpath. If it fails, the entry is skipped silently and the
                                    // loop continues.
                                    contact.Save(msgpath, Aspose.Email.Mapi.TaskSaveFormat.Msg);
                                }
                                catch { }
                            }
                            lblStatus.Invoke(new MethodInvoker(delegate
                            {
                                
                            }));
                        }

                        if (this.pbar.InvokeRequired)
                        {
                            this.pbar.Invoke(new MethodInvoker(delegate
                            {
                                
                            }));
                        }
                        else
                        {
                            // The value must stay within the bar's range, or the assignment throws
                            // and the outer handler ends the export.
                            this.pbar.Value = rowCount;
                            if (logProgress != null)
                            {
                                this.listview.RefreshObject(logProgress);
                            }
                        }
                        // The increment is reached by every pass that does not throw past the
                        // per-item catches.
                        rowCount++;
                    }
                }
            }
            catch (Exception er)
            {
                // Only the message is shown. Tasks exported before the failing row stay in the PST
                // or output folder.
                MessageBox.Show(er.Message.ToString());
            }
        }
    }
}

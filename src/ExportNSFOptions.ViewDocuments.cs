/*
 * Exports the mail documents of one Domino view to files, in the format named by exportMode:
 * single EML files, one combined log, PST, MSG or HTML. For each row it reads the Body item's MIME
 * tree into an html text and a plain text. It then fetches the same entry again for subject,
 * sender, recipients, copy-to and $FILE attachments, and extracts the attachments into a per-row
 * temp folder before passing everything to WriteMimeFile. The MSG and HTML modes parse that
 * written MIME file back with Mime.Parse and rebuild it as a MapiMessage before saving it.
 * Progress reaches pbar, listview and lblStatus through small closure objects run with Invoke, and
 * cancelFlag is checked at the start of every row. The only resource kept across rows is the
 * NSF/EML log writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Domino;
using BrightIdeasSoftware;

namespace qualeMex
{
    public partial class ExportNSFOptions : Form
    {
        /// <summary>
        /// Exports every mail document of the named view, one row at a time, in the format chosen
        /// in exportMode. Any exception outside the per-row handlers ends the whole export and only
        /// its message is shown.
        /// </summary>
        private void ExportViewDocuments(string e)
        {
            // str1 holds the header text of the Body MIME entity. It is declared outside the row
            // loop and only assigned when a row has a MIME entity, so a row without one passes the
            // previous row's headers on to WriteMimeFile.
            string str1 = "";
            // Tells WriteMimeFile whether the body string is html or text; every row sets it again
            // before any file is written.
            string light1 = "html";
            StreamWriter streamWriter = (StreamWriter)null;
            try
            {
                // With no open database nothing is exported and no message is shown.
                if (this.database != null)
                {
                    int num1 = 0;
                    // The parameter e is used both as the view name and, in NSF/EML mode, as the
                    // base name of the combined log file.
                    NotesView view = this.database.GetView(e);
                    // Rebuilt for every row in the header block, so it only ever holds the current
                    // row's attachments.
                    List<AttachmentList> attachmentListList = new List<AttachmentList>();
                    // The closure carries the form and the entry collection, so methods run later
                    // through Invoke on the UI thread can read them.
                    ExportNSFOptions.DocumentCollectionClosure local1 = new ExportNSFOptions.DocumentCollectionClosure();
                    local1.form = this;
                    local1.notesViewCollection = view.AllEntries;
                    // SetMaximum is only invoked when the view has more than 100 entries; with 100
                    // or fewer it is not called at all.
                    if (((IViewEntryCollection)local1.notesViewCollection).Count > 100)
                    {
                        this.pbar.Invoke(new MethodInvoker(local1.SetMaximum));
                    }
                    // Row limit: unless SoftwareAs equals this fixed value, at most 30 rows are
                    // exported. For example, a view of 120 entries exports rows 1 to 30 and a view
                    // of 12 exports all 12. When the value matches, every entry is exported.
                    if (this.SoftwareAs != "707073697465")
                    {
                        if (((IViewEntryCollection)local1.notesViewCollection).Count > 30)
                            num1 = 30;
                        else
                            num1 = ((IViewEntryCollection)local1.notesViewCollection).Count;
                    }
                    else
                        num1 = ((IViewEntryCollection)local1.notesViewCollection).Count;
                    // The loaded count is the full entry count even when the row limit is lower,
                    // so the list can show, say, 120 loaded against 30 saved.
                    this.logProgress.loaded_message_count = ((IViewEntryCollection)local1.notesViewCollection).Count;
                    // Off the UI thread the log row is added through SetListView4 via Invoke. On
                    // the UI thread it is added, refreshed and scrolled into view directly.
                    if (this.pbar.InvokeRequired)
                    {
                        this.pbar.Invoke(new MethodInvoker(this.SetListView4));
                    }
                    else if (this.logProgress != null)
                    {
                        this.listview.AddObject(this.logProgress);
                        this.listview.RefreshObject(this.logProgress);
                        this.listview.EnsureVisible(this.listview.GetItemCount() - 1);
                    }
                    // exportMode is compared with exact, case-sensitive strings here and in the
                    // branches below; a value that matches none of them writes no files.
                    if (this.exportMode == "NSF/EML")
                    {
                        // The combined log is named after the view, and one writer stays open for
                        // the whole loop. It is closed in the finally below, also on cancel or
                        // error.
                        streamWriter = new StreamWriter(this.outputPath + "\\" + e + "_NSF.log");
                    }
                    // rowCount lives on a closure so that UpdateProgress, run through Invoke,
                    // reads the current row number.
                    ExportNSFOptions.DocumentProgressClosure local2 = new ExportNSFOptions.DocumentProgressClosure();
                    local2.collection = local1;
                    // GetNthEntry takes 1-based positions, so the loop runs from 1 up to and
                    // including num1.
                    local2.rowCount = 1;
                    for (; local2.rowCount <= num1; ++local2.rowCount)
                    {
                        // A fresh closure per row holds that row's subject; the status methods
                        // read it when they run, so any later change to subject in the branch is
                        // what gets shown.
                        ExportNSFOptions.DocumentSubjectClosure local3 = new ExportNSFOptions.DocumentSubjectClosure();
                        local3.progress = local2;
                        local3.collection = local1;
                        // Cancel is only checked at the start of a row, so a running row finishes
                        // first. The return still passes through finally, which closes the log
                        // writer.
                        if (this.cancelFlag == 1)
                            return;
                        // str2 ends up as the html body and light3 as the text body, while str3 is
                        // scratch and str4 gathers plain text. All start empty, so a row whose
                        // body read fails is written as an empty text body.
                        string str2 = "";
                        string str3 = "";
                        string light3 = "";
                        string str4 = "";
                        // Any failure while reading the body is swallowed, and the row is still
                        // exported with whatever body strings were built before the failure.
                        try
                        {
                            // The body comes from this fetch of the entry; the header fields come
                            // from a second GetNthEntry call on the same position after this
                            // block.
                            NotesViewEntry nthEntry1 = ((IViewEntryCollection)local1.notesViewCollection).GetNthEntry(local2.rowCount);
                            if (nthEntry1 != null)
                            {
                                NotesDocument document = ((IViewEntry)nthEntry1).Document;
                                // A document with no Body item leaves both body strings empty and
                                // skips the demo prefixes below.
                                NotesItem light2 = ((IDocument)document).GetFirstItem("Body");
                                string str5 = "";
                                if (light2 != null)
                                {
                                    // Only MIME bodies are read. If GetMIMEEntity returns null,
                                    // str5 and str4 stay empty and the row gets whatever prefixes
                                    // the licence check adds.
                                    NotesMIMEEntity notesMimeEntity = ((IItem2)light2).GetMIMEEntity();
                                    if (notesMimeEntity != null)
                                    {
                                        str1 = ((IMIMEEntity)notesMimeEntity).Headers.ToString();
                                        // A multipart entity is walked part by part; anything else
                                        // is read as a single part in the else branch.
                                        if (((IMIMEEntity)notesMimeEntity).ContentType.ToString() == "multipart")
                                        {
                                            NotesMIMEEntity light4 = ((IMIMEEntity)notesMimeEntity).GetFirstChildEntity();
                                            // Depth-first walk over the MIME tree: first child,
                                            // else next sibling, else the next sibling of the
                                            // nearest parent that has one.
                                            while (light4 != null)
                                            {
                                                // Parts with base64 encoding are decoded with
                                                // DecodeBase64 before use; other encodings are used
                                                // as ContentAsText returns them.
                                                if (((object)((IMIMEEntity)light4).Encoding).ToString() == "base64")
                                                {
                                                    if (((IMIMEEntity)light4).ContentSubType.ToString() == "html")
                                                    {
                                                        // Html parts are appended to str5, so an entity with
                                                        // two html parts yields both, in walk order.
                                                        str3 = ((IMIMEEntity)light4).ContentAsText;
                                                        str3 = this.DecodeBase64(str3);
                                                        // Carriage returns in the html become <br> tags.
                                                        str3 = str3.Replace("\r", "<br>");
                                                        str3 = str3.Replace("<br>" + Environment.NewLine, "");
                                                        str5 += str3;
                                                    }
                                                    else if (((IMIMEEntity)light4).ContentSubType.ToString() == "plain")
                                                    {
                                                        str3 = ((IMIMEEntity)light4).ContentAsText;
                                                        // Plain parts accumulate in str4 in walk order;
                                                        // parts of any other subtype, such as attachments,
                                                        // add nothing.
                                                        str4 += this.DecodeBase64(str3);
                                                    }
                                                }
                                                else if (((IMIMEEntity)light4).ContentSubType.ToString() == "html")
                                                {
                                                    str3 = ((IMIMEEntity)light4).ContentAsText;
                                                    str3 = str3.Replace("\r", "<br>");
                                                    str3 = str3.Replace("<br>" + Environment.NewLine, "");
                                                    str5 += str3;
                                                }
                                                else if (((IMIMEEntity)light4).ContentSubType.ToString() == "plain")
                                                    str4 += ((IMIMEEntity)light4).ContentAsText;
                                                // Walk trace: for mixed{alternative{plain, html},
                                                // pdf} the order is alternative, plain, html. The
                                                // html part has no child or sibling, so the loop
                                                // climbs to alternative and takes its sibling pdf.
                                                // After pdf the climb finds no parent with a sibling
                                                // and the loop ends.
                                                NotesMIMEEntity nextEntity = ((IMIMEEntity)light4).GetFirstChildEntity();
                                                if (nextEntity == null)
                                                {
                                                    nextEntity = ((IMIMEEntity)light4).GetNextSibling();
                                                    if (nextEntity == null)
                                                    {
                                                        for (NotesMIMEEntity parentEntity = ((IMIMEEntity)light4).GetParentEntity(); nextEntity == null && parentEntity != null; parentEntity = ((IMIMEEntity)parentEntity).GetParentEntity())
                                                            nextEntity = ((IMIMEEntity)parentEntity).GetNextSibling();
                                                    }
                                                }
                                                light4 = nextEntity;
                                            }
                                        }
                                        else
                                        {
                                            // Single-part body: read straight from the top entity,
                                            // decoding it first when it is base64.
                                            if (((object)((IMIMEEntity)notesMimeEntity).Encoding).ToString() == "base64")
                                            {
                                                // Errors in this read are swallowed, so the header
                                                // fields and subject of the row can still be
                                                // collected.
                                                try
                                                {
                                                    if (((IMIMEEntity)notesMimeEntity).ContentSubType.ToString() == "html")
                                                    {
                                                        str3 = ((IMIMEEntity)notesMimeEntity).ContentAsText;
                                                        str3 = this.DecodeBase64(str3);
                                                        str3 = str3.Replace("\r", "<br>");
                                                        str3 = str3.Replace("<br>" + Environment.NewLine, "");
                                                        str5 += str3;
                                                    }
                                                    else if (((IMIMEEntity)notesMimeEntity).ContentSubType.ToString() == "plain")
                                                    {
                                                        str3 = ((IMIMEEntity)notesMimeEntity).ContentAsText;
                                                        str4 += this.DecodeBase64(str3);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    if (((IMIMEEntity)notesMimeEntity).ContentSubType.ToString() == "html")
                                                    {
                                                        // The non-base64 html case assigns instead of
                                                        // appending, but str5 is still empty here, so the
                                                        // result is the same.
                                                        str5 = ((IMIMEEntity)notesMimeEntity).ContentAsText;
                                                    }
                                                    else if (((IMIMEEntity)notesMimeEntity).ContentSubType.ToString() == "plain")
                                                        str4 += ((IMIMEEntity)notesMimeEntity).ContentAsText;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }
                                            // If ContentAsText returned null for a single html
                                            // part, the item's Text is used in its place.
                                            if (str5 == null)
                                                str5 = ((IItem2)light2).Text;
                                        }
                                    }
                                    // Unless SoftwareAs equals the fixed value, demoContenetHtml
                                    // and demoContenetText are put in front of the html and text
                                    // bodies.
                                    if (this.SoftwareAs != "707073697465")
                                    {
                                        str2 = demoContenetHtml + str5;
                                        light3 = demoContenetText + str4;
                                    }
                                    else
                                    {
                                        str2 = str5;
                                        light3 = str4;
                                    }
                                }
                            }
                            nthEntry1 = (NotesViewEntry)null;
                        }
                        catch (Exception ex)
                        {
                        }
                        // Second fetch of the same row for subject, addresses and attachments,
                        // kept apart from the body block so that a body failure does not lose
                        // these fields.
                        NotesViewEntry nthEntry2 = ((IViewEntryCollection)local1.notesViewCollection).GetNthEntry(local2.rowCount);
                        // Subject starts empty on every row, so a failed read here never carries
                        // the previous row's subject into a file name.
                        local3.subject = "";
                        string str6 = "";
                        string str7 = "";
                        string light4_1 = "";
                        string str8 = "";
                        if (nthEntry2 != null)
                        {
                            try
                            {
                                NotesDocument notesDocument = ((IViewEntry)nthEntry2).Document;
                                // FirstItemText turns each item value into one string. Subject,
                                // sender, recipients and copy-to are passed to WriteMimeFile.
                                local3.subject = ExportNSFOptions.FirstItemText(((IDocument)notesDocument).GetItemValue("Subject"));
                                str7 = ExportNSFOptions.FirstItemText(((IDocument)notesDocument).GetItemValue("SenderAddress"));
                                ExportNSFOptions.FirstItemText(((IDocument)notesDocument).GetItemValue("InternetAddress"));
                                ExportNSFOptions.FirstItemText(((IDocument)notesDocument).GetItemValue("DisplayName"));
                                str6 = ExportNSFOptions.FirstItemText(((IDocument)notesDocument).GetItemValue("Recipients"));
                                light4_1 = ExportNSFOptions.FirstItemText(((IDocument)notesDocument).GetItemValue("CopyTo"));
                                // str8 is rebuilt per row as the list of extracted attachment
                                // paths.
                                str8 = "";
                                attachmentListList = new List<AttachmentList>();
                                if (((IDocument)notesDocument).HasEmbedded)
                                {
                                    // Only items whose name is exactly "$FILE" (case-sensitive
                                    // Equals) are taken as attachments, and the first of their
                                    // values is the attachment name.
                                    foreach (NotesItem notesItem in (object[])((IDocument)notesDocument).Items)
                                    {
                                        if (((IItem2)notesItem).Name.Equals("$FILE"))
                                        {
                                            object[] objArray = (object[])((IItem2)notesItem).Values;
                                            string name = objArray[0].ToString();
                                            // The temp folder is tempPath with the row number
                                            // appended directly, so each row gets its own folder;
                                            // for example, tempPath "C:\tmp\x" and row 3 give
                                            // "C:\tmp\x3".
                                            string path = this.tempPath + local2.rowCount.ToString();
                                            new DirectoryInfo(path).Create();
                                            // Path.GetFileName keeps only the last segment of the
                                            // stored name, so "dir\report.pdf" becomes
                                            // "report.pdf".
                                            string tempFilePath = path + "\\" + Path.GetFileName(name);
                                            // The resolved file must sit directly inside the row
                                            // folder, compared ignoring case. A name whose full
                                            // path lands elsewhere is skipped without being listed
                                            // or extracted.
                                            if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(tempFilePath)), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))
                                                continue;
                                            attachmentListList.Add(new AttachmentList()
                                            {
                                                fileName = name,
                                                filepath = tempFilePath
                                            });
                                            ((IDocument)notesDocument).GetAttachment(objArray[0].ToString()).ExtractFile(tempFilePath);
                                            // Each path is followed by "|", so two files give
                                            // "C:\tmp\x3\a.pdf|C:\tmp\x3\b.doc|", including the
                                            // trailing separator.
                                            str8 = str8 + tempFilePath + "|";
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Header or attachment errors are shown to the user, but the row
                                // is still written with the fields read before the error.
                                MessageBox.Show(ex.Message);
                            }
                        }
                        nthEntry2 = (NotesViewEntry)null;
                        // Format choice: a non-empty html body makes the row html. Otherwise the
                        // text body becomes str2 and the row is marked text, so an empty html
                        // string is never passed on as html.
                        if (str2.Length > 0)
                        {
                            light1 = "html";
                            // A fixed set of literal strings is removed from the html body; only
                            // one of them is replaced with a greeting text instead of being
                            // removed.
                            str2 = str2.Replace("5Lqa5L+h5a6e5Lia5pyJ6ZmQ5YWs5Y+4", "");
                            str2 = str2.Replace("5Lqa5L+h5a6e5Lia5pyJ6ZmQ5YWs5Y+45Lqa5L+h5a6e5Lia5pyJ6ZmQ5YWs5Y+4", "");
                            str2 = str2.Replace("\r", "");
                            str2 = str2.Replace("54e76Yaw55S15rGf57yW56CB5ZmoV2luZG93c0dCS+eOr+Wig0dCS+e8lueggemhteeUqA==", "");
                            str2 = str2.Replace("54e76Yaw55S15rGf57yW56CB5ZmoV2luZG93c0dCS+eOr+Wig0dCS+e8lueggemhteeUqA==", "");
                            str2 = str2.Replace("5bCK5pWs55qE55So5oi3IOaCqOWlve+8gQ==", "Dear users, Hello!");
                            str2 = str2.Replace("5p2h6L2v5Lu254mI5pysR0lCSue6p+OAvDExMTIuMC4xLjI5MA==", "");
                            str2 = str2.Replace("5L2/55So5pyJ6Zeu6aKY6K+36IGU57O7eGphb2RvbmdAdnN0ZWNzLmNvbS5jbuOAgg==", "");
                            str2 = str2.Replace("5L2/55So5pyJ6Zeu6aKY6K+36IGU57O7eGphb2RvbmdAdnN0ZWNzLmNvbS5jbi4=", "");
                            str2 = str2.Replace("5Lus5piv5p2t5rGf5LiT5Lia5ZCO5pyf5Lqn5ZOB5L2c5ZWG1aB77yMsr+egSmluZ2JlbnJpemhpIA==", "");
                            str2 = str2.Replace("V1BTI+eahOWIhuWNlw==", "");
                            str2 = str2.Replace("0L/RgNC+0L7Qs9GA0LDQvNC80LA=", "");
                            str2 = str2.Replace("T3V0bG9vayBleHByZXNzIOS6iueLrOeJueeahOS+v+aQuuW8j+WvvOWIqSE=", "");
                            str2 = str2.Replace("0YLQtdGE0LXQvtC9", "");
                        }
                        else
                        {
                            light1 = "text";
                            str2 = light3;
                        }
                        // The saved count is set to the row number before this row's file is
                        // written, so a failure in the branch below still counts the row as saved.
                        this.logProgress.saved_message_count = local2.rowCount;
                        // Exactly one branch runs per row, chosen by exportMode; an unmatched mode
                        // writes nothing but still advances progress.
                        if (this.exportMode == "EML(html)")
                        {
                            ExportNSFOptions.DocumentEmlPathClosure local4 = new ExportNSFOptions.DocumentEmlPathClosure();
                            local4.document = local3;
                            local4.progress = local2;
                            local4.collection = local1;
                            string str9 = local3.subject;
                            string str10 = this.RemoveSpecialCharacters(str9);
                            // File name: cleaned subject, then the row number in brackets, then
                            // the extension. For example, a cleaned subject "Hi" on row 4 gives
                            // outputPath\Hi.[4].eml, and the row number keeps repeated subjects
                            // apart.
                            local4.emlpath = this.outputPath + "\\" + str10 + ".[" + local2.rowCount.ToString() + "].eml";
                            // Above 250 characters the subject is cut to its first 50 characters
                            // at most.
                            if (local4.emlpath.Length > 250)
                                local4.emlpath = this.outputPath + "\\" + str10.Substring(0, Math.Min(50, str10.Length)) + ".[" + local2.rowCount.ToString() + "].eml";
                            // WriteMimeFile receives headers, body, body kind, attachment path
                            // list, sender, recipients, copy-to and subject, in that order.
                            this.WriteMimeFile(local4.emlpath, str1, str2, light1, str8, str7, str6, light4_1, local3.subject);
                            // ShowPath runs on the UI thread through Invoke and reads emlpath from
                            // this row's closure.
                            this.lblStatus.Invoke(new MethodInvoker(local4.ShowPath));
                        }
                        else if (this.exportMode == "NSF/EML")
                        {
                            string tempFile = local3.subject;
                            string str9 = this.RemoveSpecialCharacters(tempFile);
                            // The per-message EML is first written into the temp area, then copied
                            // into the combined log and deleted.
                            string str10 = this.tempPath + "\\" + str9 + ".[" + local2.rowCount.ToString() + "].eml";
                            if (str10.Length > 250)
                                str10 = this.outputPath + "\\" + str9.Substring(0, Math.Min(50, str9.Length)) + ".[" + local2.rowCount.ToString() + "].eml";
                            this.WriteMimeFile(str10, str1, str2, light1, str8, str7, str6, light4_1, local3.subject);
                            // Each message in the log is preceded by a line of dashes followed by
                            // the current local time.
                            string str11 = "--------" + DateTime.Now.ToString();
                            StreamReader streamReader = new StreamReader(str10);
                            string end = streamReader.ReadToEnd();
                            streamReader.Close();
                            // The writer is non-null here because the same mode opened it before
                            // the loop began.
                            streamWriter.Write(str11);
                            streamWriter.WriteLine();
                            streamWriter.Write(end);
                            streamWriter.WriteLine();
                            // The temporary EML is removed once its text is in the log, so only
                            // the log stays behind.
                            if (File.Exists(str10))
                                File.Delete(str10);
                            this.lblStatus.Invoke(new MethodInvoker(local3.ShowSubject));
                        }
                        else if (this.exportMode == "PST")
                        {
                            // PST mode writes every message to the same temp file, tempPath plus
                            // ".pst", and hands it to AddMail; the next row overwrites that file.
                            string str9 = this.tempPath + ".pst";
                            this.WriteMimeFile(str9, str1, str2, light1, str8, str7, str6, light4_1, local3.subject);
                            this.AddMail(str9);
                            this.lblStatus.Invoke(new MethodInvoker(local3.RefreshSubject));
                        }
                        else if (this.exportMode == "MSG(Unicode)")
                        {
                            ExportNSFOptions.DocumentMsgPathClosure local5 = new ExportNSFOptions.DocumentMsgPathClosure();
                            local5.document = local3;
                            local5.progress = local2;
                            local5.collection = local1;
                            // The MIME text is written to a fixed temp file and then parsed back,
                            // so the saved message reflects what WriteMimeFile produced.
                            string str9 = this.tempPath + ".pst";
                            this.WriteMimeFile(str9, str1, str2, light1, str8, str7, str6, light4_1, local3.subject);
                            string str10 = local3.subject;
                            string str11 = this.RemoveSpecialCharacters(str10);
                            // This branch builds a ".msg" path tagged "Unicode" and saves it with
                            // the default Unicode MSG options.
                            local5.msgpath = this.outputPath + "\\" + str11 + ".[" + local2.rowCount.ToString() + "Unicode].msg";
                            // For example, a 300-character subject gives a path over 250
                            // characters, so only the first 50 characters of the cleaned subject
                            // are kept.
                            if (local5.msgpath.Length > 250)
                                local5.msgpath = this.outputPath + "\\" + str11.Substring(0, Math.Min(50, str11.Length)) + ".[" + local2.rowCount.ToString() + "Unicode].msg";
                            try
                            {
                                // A parse failure skips the save entirely and lands in the catch
                                // below, which shows the message.
                                Mime mime = Mime.Parse(str9);
                                MimeEntity[] mimeEntities = mime.MimeEntities;
                                Aspose.Email.Mapi.MapiMessage mapiMessage1 = new Aspose.Email.Mapi.MapiMessage();
                                // With no MIME entities an empty MapiMessage is still saved under
                                // the path.
                                if (mimeEntities != null)
                                {
                                    try
                                    {
                                        // GetMessageHeader copies header data into the message.
                                        // The parsed subject then replaces the row subject, so the
                                        // status label shows it. If any of these three steps
                                        // throws, the ones after it are skipped, so the read flag
                                        // may be missing.
                                        this.GetMessageHeader(mime, mapiMessage1);
                                        local3.subject = mime.MainEntity.Subject;
                                        mapiMessage1.SetMessageFlags(Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ);
                                    }
                                    catch
                                    {
                                    }
                                    // Only attachments with a content-disposition file name are
                                    // copied. Each is tried first with Data, then with
                                    // DataEncoded, and one that fails both ways is dropped
                                    // silently.
                                    int length = mime.Attachments.Length;
                                    for (int index = 0; index < length; ++index)
                                    {
                                        if (mime.Attachments[index].ContentDisposition_FileName != null)
                                        {
                                            try
                                            {
                                                mapiMessage1.Attachments.Add(mime.Attachments[index].ContentDisposition_FileName, mime.Attachments[index].Data);
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    mapiMessage1.Attachments.Add(mime.Attachments[index].ContentDisposition_FileName, mime.Attachments[index].DataEncoded);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    try
                                    {
                                        // Body priority: html, then text, then raw entity data.
                                        // Text that contains the fixed literal is stored as RTF,
                                        // and any other text as plain text.
                                        if (mime.BodyHtml != null)
                                            mapiMessage1.SetBodyContent(mime.BodyHtml, Aspose.Email.Mapi.BodyContentType.Html);
                                        else if (mime.BodyText != null)
                                        {
                                            if (mime.BodyText.Contains("5Lqa5L+h5a6e5Lia5pyJ6ZmQ5YWs5Y+4"))
                                                mapiMessage1.SetBodyContent(mime.BodyText, Aspose.Email.Mapi.BodyContentType.Rtf);
                                            else
                                                mapiMessage1.SetBodyContent(mime.BodyText, Aspose.Email.Mapi.BodyContentType.PlainText);
                                        }
                                        else
                                        {
                                            // Every entity with data sets the body in turn, so the
                                            // last one wins; three entities with data leave the
                                            // third one's text as the body. ReadBytesAsText turns
                                            // the bytes into a string.
                                            int index1 = mime.MimeEntities.Length;
                                            if (index1 > 0)
                                            {
                                                for (int index2 = 0; index2 < index1; ++index2)
                                                {
                                                    MimeEntity mimeEntity = mime.MimeEntities[index2];
                                                    if (mimeEntity.Data != null)
                                                    {
                                                        byte[] data = mimeEntity.Data;
                                                        mapiMessage1.SetBodyContent(ExportNSFOptions.ReadBytesAsText(data), Aspose.Email.Mapi.BodyContentType.PlainText);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // A failed parse or save is shown before the status label reports
                                // the path.
                                mapiMessage1.Save(local5.msgpath, Aspose.Email.SaveOptions.DefaultMsgUnicode);
                            }
                            catch (Exception ex)
                            {
                                // The error is shown, and the status update after it still runs
                                // for this row.
                                MessageBox.Show(ex.Message);
                            }
                            // ShowPath runs on the UI thread and reads msgpath from this row's
                            // closure.
                            this.lblStatus.Invoke(new MethodInvoker(local5.ShowPath));
                        }
                        else if (this.exportMode == "html")
                        {
                            // Same parse-and-rebuild steps as the Unicode MSG branch; only the
                            // closure type, the file extension and the save options differ.
                            ExportNSFOptions.SecondDocumentMsgPathClosure local4 = new ExportNSFOptions.SecondDocumentMsgPathClosure();
                            local4.document = local3;
                            local4.progress = local2;
                            local4.collection = local1;
                            string str9 = this.tempPath + ".pst";
                            this.WriteMimeFile(str9, str1, str2, light1, str8, str7, str6, light4_1, local3.subject);
                            string str10 = local3.subject;
                            string str11 = this.RemoveSpecialCharacters(str10);
                            // The HTML branch saves with the HTML save type under an ".html" name.
                            local4.msgpath = this.outputPath + "\\" + str11 + ".[" + local2.rowCount.ToString() + "].html";
                            if (local4.msgpath.Length > 250)
                                local4.msgpath = this.outputPath + "\\" + str11.Substring(0, Math.Min(50, str11.Length)) + ".[" + local2.rowCount.ToString() + "].html";
                            try
                            {
                                // The same temp file is parsed back into a MapiMessage before it
                                // is saved as HTML.
                                Mime mime = Mime.Parse(str9);
                                MimeEntity[] mimeEntities = mime.MimeEntities;
                                Aspose.Email.Mapi.MapiMessage mapiMessage1 = new Aspose.Email.Mapi.MapiMessage();
                                if (mimeEntities != null)
                                {
                                    try
                                    {
                                        this.GetMessageHeader(mime, mapiMessage1);
                                        local3.subject = mime.MainEntity.Subject;
                                        mapiMessage1.SetMessageFlags(Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ);
                                    }
                                    catch
                                    {
                                    }
                                    // Attachments are copied with the same Data-then-DataEncoded
                                    // fallback as in the MSG branch.
                                    int length = mime.Attachments.Length;
                                    for (int index = 0; index < length; ++index)
                                    {
                                        if (mime.Attachments[index].ContentDisposition_FileName != null)
                                        {
                                            try
                                            {
                                                mapiMessage1.Attachments.Add(mime.Attachments[index].ContentDisposition_FileName, mime.Attachments[index].Data);
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    mapiMessage1.Attachments.Add(mime.Attachments[index].ContentDisposition_FileName, mime.Attachments[index].DataEncoded);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    try
                                    {
                                        // Body priority is the same as in the MSG branch: html,
                                        // then text (RTF when the literal is present), then raw
                                        // entity data.
                                        if (mime.BodyHtml != null)
                                            mapiMessage1.SetBodyContent(mime.BodyHtml, Aspose.Email.Mapi.BodyContentType.Html);
                                        else if (mime.BodyText != null)
                                        {
                                            if (mime.BodyText.Contains("5Lqa5L+h5a6e5Lia5pyJ6ZmQ5YWs5Y+4"))
                                                mapiMessage1.SetBodyContent(mime.BodyText, Aspose.Email.Mapi.BodyContentType.Rtf);
                                            else
                                                mapiMessage1.SetBodyContent(mime.BodyText, Aspose.Email.Mapi.BodyContentType.PlainText);
                                        }
                                        else
                                        {
                                            int index1 = mime.MimeEntities.Length;
                                            if (index1 > 0)
                                            {
                                                for (int index2 = 0; index2 < index1; ++index2)
                                                {
                                                    MimeEntity mimeEntity = mime.MimeEntities[index2];
                                                    if (mimeEntity.Data != null)
                                                    {
                                                        byte[] data = mimeEntity.Data;
                                                        mapiMessage1.SetBodyContent(ExportNSFOptions.ReadBytesAsText(data), Aspose.Email.Mapi.BodyContentType.PlainText);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Saved with the HtmlFormat save type under the .html path.
                                mapiMessage1.Save(local4.msgpath, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            // Reports the .html path on the UI thread after the save or after the
                            // error message.
                            this.lblStatus.Invoke(new MethodInvoker(local4.ShowPath));
                        }
                        else if (this.exportMode == "MSG(RTF)")
                        {
                            // Builds a .msg name without the "Unicode" tag and otherwise repeats
                            // the parse-and-rebuild steps of the other MSG branch.
                            ExportNSFOptions.ThirdDocumentMsgPathClosure local3_7 = new ExportNSFOptions.ThirdDocumentMsgPathClosure();
                            local3_7.document = local3;
                            local3_7.progress = local2;
                            local3_7.collection = local1;
                            string tempFile = this.tempPath + ".pst";
                            this.WriteMimeFile(tempFile, str1, str2, light1, str8, str7, str6, light4_1, local3.subject);
                            string str9 = local3.subject;
                            string str10 = this.RemoveSpecialCharacters(str9);
                            local3_7.msgpath = this.outputPath + "\\" + str10 + ".[" + local2.rowCount.ToString() + "].msg";
                            if (local3_7.msgpath.Length > 250)
                                local3_7.msgpath = this.outputPath + "\\" + str10.Substring(0, Math.Min(50, str10.Length)) + ".[" + local2.rowCount.ToString() + "].msg";
                            try
                            {
                                // A parse failure lands in the catch below; the status label is
                                // still updated.
                                Mime mime = Mime.Parse(tempFile);
                                MimeEntity[] mimeEntities = mime.MimeEntities;
                                Aspose.Email.Mapi.MapiMessage mapiMessage1 = new Aspose.Email.Mapi.MapiMessage();
                                if (mimeEntities != null)
                                {
                                    try
                                    {
                                        this.GetMessageHeader(mime, mapiMessage1);
                                        local3.subject = mime.MainEntity.Subject;
                                        mapiMessage1.SetMessageFlags(Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ);
                                    }
                                    catch
                                    {
                                    }
                                    // Same attachment fallback as the other MSG branches.
                                    int length = mime.Attachments.Length;
                                    for (int index = 0; index < length; ++index)
                                    {
                                        if (mime.Attachments[index].ContentDisposition_FileName != null)
                                        {
                                            try
                                            {
                                                mapiMessage1.Attachments.Add(mime.Attachments[index].ContentDisposition_FileName, mime.Attachments[index].Data);
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    mapiMessage1.Attachments.Add(mime.Attachments[index].ContentDisposition_FileName, mime.Attachments[index].DataEncoded);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    try
                                    {
                                        // Same body priority as the other MSG branches.
                                        if (mime.BodyHtml != null)
                                            mapiMessage1.SetBodyContent(mime.BodyHtml, Aspose.Email.Mapi.BodyContentType.Html);
                                        else if (mime.BodyText != null)
                                        {
                                            if (mime.BodyText.Contains("5Lqa5L+h5a6e5Lia5pyJ6ZmQ5YWs5Y+4"))
                                                mapiMessage1.SetBodyContent(mime.BodyText, Aspose.Email.Mapi.BodyContentType.Rtf);
                                            else
                                                mapiMessage1.SetBodyContent(mime.BodyText, Aspose.Email.Mapi.BodyContentType.PlainText);
                                        }
                                        else
                                        {
                                            int index1 = mime.MimeEntities.Length;
                                            if (index1 > 0)
                                            {
                                                for (int index2 = 0; index2 < index1; ++index2)
                                                {
                                                    MimeEntity mimeEntity = mime.MimeEntities[index2];
                                                    if (mimeEntity.Data != null)
                                                    {
                                                        byte[] data = mimeEntity.Data;
                                                        mapiMessage1.SetBodyContent(ExportNSFOptions.ReadBytesAsText(data), Aspose.Email.Mapi.BodyContentType.PlainText);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Saved with the same DefaultMsgUnicode options as the Unicode
                                // branch, under the untagged .msg name.
                                mapiMessage1.Save(local3_7.msgpath, Aspose.Email.SaveOptions.DefaultMsgUnicode);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            this.lblStatus.Invoke(new MethodInvoker(local3_7.ShowPath));
                        }
                        // Off the UI thread UpdateProgress runs through Invoke. On it, the bar
                        // value becomes the row number and the log row is refreshed directly.
                        if (this.pbar.InvokeRequired)
                        {
                            this.pbar.Invoke(new MethodInvoker(local2.UpdateProgress));
                        }
                        else
                        {
                            this.pbar.Value = local2.rowCount;
                            if (this.logProgress != null)
                                this.listview.RefreshObject(this.logProgress);
                        }
                    }
                    // The view and collection references are dropped after the last row; a cancel
                    // return skips these two lines.
                    view = (NotesView)null;
                    local1.notesViewCollection = (NotesViewEntryCollection)null;
                }
            }
            catch (Exception ex)
            {
                // For example, if GetView yields null, reading AllEntries throws and ends up here
                // before any row is written.
                int num = (int)MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                // Only the NSF/EML mode opens the writer; it is closed here, also after a cancel
                // or an error.
                if (streamWriter != null)
                    streamWriter.Close();
            }
        }
    }
}

/*
 * Exports the checked folders from three folder lists into either a PST store or a directory tree
 * on disk, with the work done on a worker thread. btnStart_Click starts CallToChildThread, which
 * disables the form's controls through Invoke and then walks defolderlist, sysdefolderlist and
 * userdefolderlist in that order. Only entries whose tree node is checked are handed to
 * Export_Data. In "UCS" mode, CreatePST keeps the open store in personalStorage and, when
 * splitting is on, starts a new file before a folder once the current one reaches the limit;
 * CreateTypedFolder and CreateFolderPath then build that folder's chain inside the store. The
 * methods share exportMode, personalStorage, pstPath, folderOutputPath, splitSizeBytes and
 * cancelFlag, so CreatePST and the folderOutputPath assignment must come before each Export_Data
 * call.
 */
namespace qualeMex
{
    using Aspose.Email;
    using Aspose.Email.Storage.Pst;
    using Domino;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    using Microsoft.Win32;
    using System.Security;

    public partial class ExportNSFOptions : Form
    {
        /// <summary>
        /// Field setup runs before InitializeComponent, so the export mode starts empty and the demo text
        /// and HTML are already set when it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExportNSFOptions()
        { 
            this.exportMode = string.Empty;
            this.demoContenetText = SlwGlrVex.mMdpTS7i6();
            this.demoContenetHtml = SlwGlrVex.XEcpzYT8k();
            this.InitializeComponent();
        }
        
       
        /// <summary>
        /// Event handler that empties the export mode, so the next click on the start button closes
        /// the form instead of starting a run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearExportMode(object sender, EventArgs e)
        {
            this.exportMode = string.Empty;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // The three folder loops in CallToChildThread stop when this is 1, so it is reset
                // before each new run.
                cancelFlag = 0;
                // A run starts only when an export mode is chosen and the button shows the text
                // returned by SlwGlrVex.SwapNOsM7; every other click falls through to Close.
                if ((this.exportMode != "") && (this.buploadbutton.Text == SlwGlrVex.SwapNOsM7()))
                {
                    // The message is skipped only when SoftwareAs is exactly "Licensing"; the run
                    // starts after it in both cases.
                    if (this.SoftwareAs != "Licensing")
                    {
                        MessageBox.Show(SlwGlrVex.PYMpwhAea());
                    }
                    try
                    {
                        // A worker thread still running from an earlier run is suspended and its
                        // delegate dropped before a new thread takes its place.
                        if (exportThread != null && exportThread.IsAlive)
                        {
                            exportThread.Suspend();
                            exportThreadStart = null;
                        }
                        // Each click gets a fresh delegate and thread, and the field keeps only
                        // the newest thread.
                        exportThreadStart = new ThreadStart(CallToChildThread);
                        exportThread = new Thread(exportThreadStart);

                        // Start returns at once, so the click handler ends here while
                        // CallToChildThread does the export and later re-enables the controls.
                        exportThread.Start();

                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Any error from Dispose is ignored, and the field is cleared either way so later null
        /// checks see no open store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClosePST()
        {
            try
            {
                // Called with no open store, Dispose throws on the null field, the catch swallows
                // it, and the field stays null.
                this.personalStorage.Dispose();
            }
            catch
            {
            }
            this.personalStorage = null;
        }


        /// <summary>
        /// Only "UCS" mode builds a store; in any other mode nothing happens and personalStorage
        /// keeps its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreatePST()
        {
            try
            {
                if (this.exportMode == "UCS")
                {
                    // The name is a fixed prefix plus the current date and time text, so each call
                    // normally gives a new name.
                    this.pstFileName = SlwGlrVex.mqHpXiMca() + DateTime.Now.ToString();
                    if (this.cbSplit.Checked)
                    {
                        // With splitting on, a part number is added and then incremented, so the
                        // next file made in this run gets the next number.
                        this.pstFileName = this.pstFileName + SlwGlrVex.TU2pBt9tO() + splitFileNumber.ToString() + SlwGlrVex.f0pp3outy();
                        splitFileNumber++;
                    }
                    // Date and time text can hold colons and slashes, which cannot appear in a
                    // file name; for example a time "10:30:15" becomes "103015".
                    this.pstFileName = this.pstFileName.Replace(":", "");
                    this.pstFileName = this.pstFileName.Replace("/", "");

                    this.pstPath = this.outputPath + System.IO.Path.DirectorySeparatorChar + this.pstFileName + SlwGlrVex.VrUpR5x3L();

                    // Any store still open is closed before the field is replaced by the new one.
                    if (this.personalStorage != null)
                    {
                        this.ClosePST();
                    }
                    // A new file is created when none exists at the path; otherwise the existing
                    // file is opened instead of being replaced.
                    if (System.IO.File.Exists(this.pstPath) == false)
                    {
                        this.personalStorage = PersonalStorage.Create(this.pstPath, FileFormatVersion.Unicode);
                    }
                    else
                    {
                        this.personalStorage = PersonalStorage.FromFile(this.pstPath, true);
                    }
                    if (this.pstFileName != "")
                    {
                        personalStorage.Store.ChangeDisplayName(this.pstFileName);
                    }
                    if (this.pstFileName != "")
                    {
                        // The folders are made in this order; if one fails, those after it are
                        // skipped and no message is shown.
                        try
                        {
                            personalStorage.CreatePredefinedFolder(SlwGlrVex.z5sp48krK(), StandardIpmFolder.Appointments);
                            personalStorage.CreatePredefinedFolder(SlwGlrVex.VqSpwu311(), StandardIpmFolder.Contacts);
                            personalStorage.CreatePredefinedFolder(SlwGlrVex.Zc3praFtP(), StandardIpmFolder.Tasks);
                            personalStorage.CreatePredefinedFolder(SlwGlrVex.wU1pAdVgF(), StandardIpmFolder.Inbox);
                            personalStorage.CreatePredefinedFolder(SlwGlrVex.qg0pgaEzX(), StandardIpmFolder.Notes);
                            personalStorage.CreatePredefinedFolder(SlwGlrVex.KmMp3CSvA(), StandardIpmFolder.Journal);
                            personalStorage.CreatePredefinedFolder(SlwGlrVex.k7Ypb9kFO(), StandardIpmFolder.DeletedItems);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are reported here and not rethrown, so callers go on with whatever store,
                // if any, was opened.
                MessageBox.Show(exception.Message);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallToChildThread()
        {
            TreeNode  node;
            long length;
            int num2;
            FolderList folder;
            string path;
            FileInfo info2;
            int num3;
            FolderList list2;
            string text2;
            FileInfo info3;
            int num4;
            FolderList list3;
            string t;
            FileInfo info4;
            try
            {
                // Controls belong to the UI thread, so each change is sent there with Invoke, and
                // this thread waits until it is done.
                this.buploadbutton.Invoke(new MethodInvoker(this.DisableStartButton));
                this.cbSplit.Invoke(new MethodInvoker(this.DisableSplitCheckBox));

                this.tbSplitSize.Invoke(new MethodInvoker(this.DisableSplitSizeBox));
                this.tbOutputPath.Invoke(new MethodInvoker(this.DisableOutputPathBox));
                this.btnBrowse.Invoke(new MethodInvoker(this.DisableBrowseButton));
                this.buploadbutton.Invoke(new MethodInvoker(this.ChangeStartButtonText));

                // A new progress log list is made for each run, so records from an earlier run are
                // dropped.
                this.logProgressList = new List<savingLogProgress>();

                this.pstFileName = string.Empty;
                if (this.exportMode == "UCS")
                {
                    // With zero bytes no size check triggers a split until the size is read from
                    // the box.
                    this.splitSizeBytes = 0;
                    if (!this.cbSplit.Checked)
                    {
                        this.CreatePST();
                    }
                    else
                    {
                        try
                        {
                            this.CreatePST();
                        }
                        catch (Exception m)
                        {
                            MessageBox.Show(m.Message); return;
                        }
                    }
                }
                // Default folders go first, then system folders, then user folders, so the output
                // order follows the lists.
                for (num2 = 0; num2 < this.defolderlist.Count; num2++)
                {
                    // Cancel is checked only between folders; a folder already being exported runs
                    // to the end.
                    if (this.cancelFlag == 1) break;
                    folder = this.defolderlist.Retrieve(num2);
                    path = folder.folderpath;
                    // Backslashes, slashes and colons are removed, so "Mail\Inbox" becomes
                    // "MailInbox"; this flat string is both the key for the tree lookup and the
                    // directory name.
                    path = path.Replace(@"\", "");
                    path = path.Replace(@"/", "");
                    path = path.Replace(@":", "");
                    node = this.GetNodeFromPath(this.treeView.Nodes, path);
                    // Folders with no matching tree node or with an unchecked node are skipped.
                    if ((node != null) && node.Checked)
                    {
                        if (this.exportMode == "UCS")
                        {
                            try
                            {
                                // The size check runs before the folder is written, so a folder is
                                // never split across files and a file can exceed the limit by the
                                // size of the last folder put into it.
                                if (this.cbSplit.Checked && this.tbSplitSize.Text != "")
                                {
                                    // ReadSplitSize runs on the UI thread; the split test then
                                    // uses whatever splitSizeBytes holds afterward.
                                    this.tbSplitSize.Invoke(new MethodInvoker(this.ReadSplitSize));
                                    if (this.splitSizeBytes > 0)
                                    {
                                        info2 = new FileInfo(this.pstPath);
                                        length = info2.Length;
                                        // For example, with a limit of 52,428,800 bytes and a
                                        // current file of 60,000,000 bytes, CreatePST starts the
                                        // next numbered file.
                                        if (length >= this.splitSizeBytes)
                                        {
                                            this.CreatePST();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            // In other modes Export_Data creates this directory; here the value is
                            // still set before the call.
                            this.folderOutputPath = this.outputPath + System.IO.Path.DirectorySeparatorChar + path;
                            this.folderOutputPath = this.folderOutputPath.Replace(@":", "");
                            // The folder's own name, not the stripped path, goes to Export_Data,
                            // which uses it for the folder chain and for choosing the exporter.
                            this.Export_Data(folder.foldername );
                        }
                        else
                        {
                            this.folderOutputPath = this.outputPath + System.IO.Path.DirectorySeparatorChar + path;

                            folderOutputPath = folderOutputPath.Replace(@":", "");
                            this.Export_Data(folder.foldername);
                        }
                    }
                }

                // System folders follow the default ones and are exported into the same current
                // file or directory.
                for (num3 = 0; num3 < this.sysdefolderlist.Count; num3++)
                {
                    if (this.cancelFlag == 1) break;
                    list2 = this.sysdefolderlist.Retrieve(num3);
                    text2 = list2.folderpath;
                    text2 = text2.Replace(@"\", "");
                    text2 = text2.Replace(@"/", "");
                    text2 = text2.Replace(@":", "");
                    
                    // Paths that contain "_DAMIE" have a further piece removed before the tree
                    // lookup, so they are matched under a shorter key.
                    if (text2.IndexOf("_DAMIE") != -1)
                    {
                        text2 = text2.Replace(SlwGlrVex.MOGp9tqr2(), "");
                    }
                    node = this.GetNodeFromPath(this.treeView.Nodes, text2);
                    if ((node != null) && node.Checked)
                    {
                        if (this.exportMode == "UCS")
                        {
                            try
                            {
                                if (this.cbSplit.Checked && this.tbSplitSize.Text != "")
                                {
                                    this.tbSplitSize.Invoke(new MethodInvoker(this.ReadSplitSize2));
                                    // The box holds megabytes. For example, 50 becomes 50 × 1024 ×
                                    // 1024 = 52,428,800 bytes. Text that is not a number throws,
                                    // the error is caught, and the folder goes into the current
                                    // file.
                                    this.splitSizeBytes = Convert.ToInt64(this.tbSplitSize.Text) * 1024 * 1024;
                                    if (this.splitSizeBytes > 0)
                                    {
                                        info3 = new FileInfo(this.pstPath);
                                        length = info3.Length;
                                        if (length >= this.splitSizeBytes)
                                        {
                                            this.CreatePST();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            this.folderOutputPath = this.outputPath + System.IO.Path.DirectorySeparatorChar + text2;
                            this.folderOutputPath = this.folderOutputPath.Replace(@":", "");
                            this.Export_Data(list2.foldername);
                        }
                        else
                        {
                            this.folderOutputPath = this.outputPath + System.IO.Path.DirectorySeparatorChar + text2;
                            folderOutputPath = folderOutputPath.Replace(@":", "");
                            this.Export_Data(list2.foldername);
                        }
                    }
                }
                // User folders go last; their size limit is converted right here, with no Invoke.
                for (num4 = 0; num4 < this.userdefolderlist.Count; num4++)
                {
                    if (this.cancelFlag == 1) break;
                    list3 = this.userdefolderlist.Retrieve(num4);
                    t = list3.folderpath;

                    t = t.Replace(@"\", "");
                    t = t.Replace(@"/", "");
                    t = t.Replace(@":", "");
                    node = this.GetNodeFromPath(this.treeView.Nodes, t);
                    if ((node != null) && node.Checked)
                    {
                        if (this.exportMode == "UCS")
                        {
                            try
                            {
                                if (this.cbSplit.Checked && this.tbSplitSize.Text != "")
                                {
                                    // Text that is not a number throws; the error is caught and
                                    // the folder goes into the current file.
                                    this.splitSizeBytes = Convert.ToInt64(this.tbSplitSize.Text) * 1024 * 1024;
                                    if (this.splitSizeBytes > 0)
                                    {
                                        info4 = new FileInfo(this.pstPath);
                                        length = info4.Length;
                                        if (length >= this.splitSizeBytes)
                                        {
                                            this.CreatePST();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            this.folderOutputPath = this.outputPath + System.IO.Path.DirectorySeparatorChar + t;

                            folderOutputPath = folderOutputPath.Replace(@":", "");
                            this.Export_Data(list3.foldername);
                        }
                        else
                        {
                            this.folderOutputPath = this.outputPath + System.IO.Path.DirectorySeparatorChar + t;

                            folderOutputPath = folderOutputPath.Replace(@":", "");
                            this.Export_Data(list3.foldername);
                        }
                    }
                }
                // The store is closed after all three lists, and also after a loop was left early
                // by cancel.
                if (this.exportMode == "UCS")
                {
                    this.ClosePST();
                }
            }
            catch (ThreadAbortException)
            {
            }
            // A cancelled run ends by closing the form; a finished run puts the controls back so
            // another run can start.
            if (this.cancelFlag == 1)
            {
                this.buploadbutton.Invoke(new MethodInvoker(this.ResetStartButtonText));
                this.pbar.Invoke(new MethodInvoker(this.ResetProgress));
                // The message box is shown from the worker thread and blocks it until dismissed,
                // so the form closes only afterward.
                MessageBox.Show(SlwGlrVex.TmjpRykeL(), SlwGlrVex.SGptJsZLv());
                this.Invoke(new MethodInvoker(this.Close));
            }
            else
            {
                this.buploadbutton.Invoke(new MethodInvoker(this.ResetStartButtonText2));
                this.pbar.Invoke(new MethodInvoker(this.ResetProgress2));
                this.lblStatus.Invoke(new MethodInvoker(this.ShowFinishedStatus));
                // As with cancel, the controls are enabled only after the user dismisses this
                // message.
                MessageBox.Show(SlwGlrVex.b0apOied7(), SlwGlrVex.WThpt1XVh());
                this.buploadbutton.Invoke(new MethodInvoker(this.EnableStartButton));
                this.cbSplit.Invoke(new MethodInvoker(this.EnableSplitCheckBox));
                this.tbSplitSize.Invoke(new MethodInvoker(this.EnableSplitSizeBox));
                this.tbOutputPath.Invoke(new MethodInvoker(this.EnableOutputPathBox));
                this.btnBrowse.Invoke(new MethodInvoker(this.EnableBrowseButton));
                this.pbar.Invoke(new MethodInvoker(this.ResetProgress3));
            }
        }


        /// <summary>
        /// Turns one path segment into a folder under the store root, giving it a container class
        /// when it has to be created, and returns the root's full path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CreateTypedFolder(string pstrFolderPath, string folder_type)
        {
            string str;
            // Backslashes and slashes are removed before the split, and
            // Path.DirectorySeparatorChar is one of those two, so the array always holds exactly
            // one element and the loop runs once.
            string cleanedPath = pstrFolderPath.Replace(@":", "");
            cleanedPath = cleanedPath.Replace(@"\", "");
            cleanedPath = cleanedPath.Replace(@"/", "");
            pstrFolderPath = cleanedPath;
            string[] strArray1 = pstrFolderPath.Split(new char[] { Path.DirectorySeparatorChar });
            // Names and numeric codes both map to a class string: for example "Sent" and "19" give
            // the same value, and an unmatched type is kept as passed.
            if ((folder_type == "Inbox") || (folder_type == "3"))
            {
                folder_type = SlwGlrVex.UCS_INBOX_FILE_FIX();
            }
            else
            {
                if ((folder_type == "Drafts") || (folder_type == "4"))
                {
                    folder_type = SlwGlrVex.IyBpr8H5D();
                }
                else
                {
                    if ((folder_type == "Outbox") || (folder_type == "5"))
                    {
                        folder_type = SlwGlrVex.UCS_OUTBOX_FILE_FIX();
                    }
                    else
                    {
                        if ((folder_type == "Sent") || (folder_type == "19"))
                        {
                            folder_type = SlwGlrVex.QKOpeU84m();
                        }
                        else
                        {
                            if ((folder_type == "Trash") || (folder_type == "7"))
                            {
                                folder_type = SlwGlrVex.i7hpmVsUf();
                            }
                        }
                    }
                }
            }

            // With no open store the start folder is null and the loop body is skipped, so nothing
            // is created.
            FolderInfo folerinfo = this.personalStorage?.RootFolder;
            foreach (string str2 in strArray1)
            {
                str = str2.Replace(@":", "");
                str = str.Replace(@"\", "");
                str = str.Replace(@"/", "");
                if (this.personalStorage != null)
                {
                    try
                    {
                        bool x = false;
                        
                        // The raw segment is matched against display names; if several match, the
                        // last one found is kept.
                        foreach (FolderInfo folderInfo in folerinfo.EnumerateFolders())
                        {
                            if (folderInfo.DisplayName == str2)
                            {
                                x = true;
                                folerinfo =  folderInfo;
                            }
                        }
                        
                        if (!x)
                        {
                            // Export_Data passes an empty type, so for that call the class comes
                            // from the segment's name here, and names not listed get the same
                            // class as "Tasks".
                            if (folder_type == "")
                            {

                                if (str2 == "Tasks")
                                {
                                    folder_type = SlwGlrVex.c2xpuXfZr();
                                }
                                else
                                {
                                    if (str2 == "Outbox")
                                    {
                                        folder_type = SlwGlrVex.i7hpmVsUf();
                                    }
                                    else
                                    {
                                        if (str2 == "Contacts")
                                        {
                                            folder_type = SlwGlrVex.UCS_INBOX_FILE_FIX();
                                        }
                                        else
                                        {
                                            if (str2 == "Drafts")
                                            {
                                                folder_type = SlwGlrVex.IyBpr8H5D();
                                            }
                                            else
                                            {
                                                if (str2 == "Calendar")
                                                {
                                                    folder_type = SlwGlrVex.QKOpeU84m();
                                                }
                                                else
                                                {
                                                    if (str2 == "Notes")
                                                    {
                                                        folder_type = SlwGlrVex.UCS_OUTBOX_FILE_FIX();
                                                    }
                                                    else
                                                    {
                                                        folder_type = SlwGlrVex.c2xpuXfZr();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The new folder becomes the current one, so a later segment would be
                            // placed under it; errors from creating it are swallowed.
                            folerinfo = folerinfo.AddSubFolder(str2, folder_type);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        
            // This returns the root path, not the path of the folder just created (null when
            // no output file is open).
            return personalStorage?.RootFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Walks a separator-split path down from the store root, reusing each folder found by name
        /// and creating any missing one. For example "Mail\Archive\Old" finds or makes Mail, then
        /// Archive under it, then Old.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CreateFolderPath(string folderpath)
        {
            string str;
            try
            {
                // Here the separators are not removed first, so each segment of a nested path
                // becomes its own folder level.
                string[] strArray1 = folderpath.Split(new char[] { Path.DirectorySeparatorChar });

                // With no open store this line throws, the outer catch takes it, and the method
                // returns the path kept from the previous call.
                FolderInfo folerinfo = this.personalStorage.RootFolder;
                foreach (string str2 in strArray1)
                {
                    
                    str = str2.Replace(@":", "");
                    str = str.Replace(@"\", "");
                    str = str.Replace(@"/", "");

                    if (this.personalStorage != null)
                    {
                        try
                        {
                            bool x = false;
                            
                            foreach (FolderInfo folderInfo in folerinfo.EnumerateFolders())
                            {
                                // Unlike CreateTypedFolder, the cleaned segment is compared here,
                                // so a name that still held a colon is matched without it.
                                if (folderInfo.DisplayName == str)
                                {
                                    x = true;
                                    folerinfo = folderInfo;
                                }
                            }

                            if (!x)
                            {
                                // Folders made here get no container class; a top folder already
                                // made by CreateTypedFolder is found by name and keeps its class.
                                folerinfo = folerinfo.AddSubFolder(str);
                            }
                            
                        }
                        catch
                        {
                        }
                    }
                }
                // The deepest folder is kept in this field. If an exception comes before this
                // line, the path from the previous call (null if there was none) is returned.
                this.folderInfo = folerinfo; 
            }
            catch { }
            return this.folderInfo?.RetrieveFullPath();
        }


        /// <summary>
        /// Exports one folder: a progress record is started, the target folder or directory is
        /// made, and one exporter is picked from the folder name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Export_Data(string path)
        {
            string text2 = path;
            // Each call replaces the record with a new one, its counters set to zero and its
            // mailbox name taken from DestinationStoreName.
            this.logProgress = new savingLogProgress();
            logProgress.mailbox_name = DestinationStoreName;
            logProgress.folder_path = path;
            logProgress.loaded_message_count = 0;
            logProgress.saved_message_count = 0;
           
                if (this.exportMode == "UCS")
                { 
                    // The top segment is made first with a class taken from its name, so
                    // CreateFolderPath then finds it by name and only adds the levels below it.
                    this.CreateTypedFolder(path.Split(Path.DirectorySeparatorChar)[0], string.Empty);
                    this.CreateFolderPath(path);
                }
                else
                {
                    // CreateDirectory also makes missing parent directories and does nothing when
                    // the directory already exists.
                    Directory.CreateDirectory(this.folderOutputPath);
                } 
                // The checks run in order and the first match decides which exporter runs. A name
                // that matches two markers goes to the earlier one, and any name that matches none
                // goes to ExportViewDocuments.
                if (text2.IndexOf(SlwGlrVex.c2xpuXfZr()) != -1)
                {
                    this.DisplayTasks(text2);
                }
                else
                {
                    if (text2.IndexOf(SlwGlrVex.QKOpeU84m()) != -1)
                    {
                        this.DisplayCalendar(text2);
                    }
                    else {
                        // This second calendar test needs an exact match with the whole name, not
                        // just a substring.
                        if (text2 == SlwGlrVex.n484KqQum()) {
                            this.DisplayCalendar(text2);
                        }
                        else
                        {
                            if (text2.IndexOf(SlwGlrVex.Uc0nA4Yxn()) != -1)
                            {
                                this.ExportContacts(text2);
                            }
                            else
                            {
                                // A second contacts marker is tested only when the first did not
                                // match, and both lead to ExportContacts.
                                if (text2.IndexOf(SlwGlrVex.MF7pJRrKE()) != -1)
                                {
                                    this.ExportContacts(text2);
                                }
                                else
                                {
                                    this.ExportViewDocuments(text2);
                                }
                            }
                        }
                    } 
               }
        }
    }
}

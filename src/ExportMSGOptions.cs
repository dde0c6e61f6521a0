/*
 * Exports .msg files from the checked folders of FolderList into one of several forms: a PST
 * store, one .eml, .vcf or .ics file per message, or one text bundle per folder. Convert starts
 * LoadData on a BackgroundWorker, which mirrors each folder's path relative to the first list
 * entry under the chosen destination and reports per-folder counts to grdResult through Invoke.
 * ExportType, set by ChangeType, picks the branch; StopProcess, set by Cancel or by closing, ends
 * the run; PSTStore lives from CreatePST to ReleaseStore. The caller sets FolderList,
 * DestinationStoreName and SoftwareAs, and Browse sets the destination, before Convert.
 */
using BrightIdeasSoftware;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Calendar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace qualeMex
{
	/// <summary>
	/// The form holds both the controls and the export logic. The fields below are written by UI
	/// handlers and read by LoadData on the worker thread, or the other way round.
	/// </summary>
	public class ExportMSGOptions : System.Windows.Forms.Form
	{
        /// <summary>
        /// Internal format code that LoadData compares by exact string. The default matches the
        /// ".PST Format" item that the Load handler selects. ChangeType and SelectMsgExport_Click
        /// are the only writers shown, and every value they assign is non-empty.
        /// </summary>
        string ExportType = ".PST";
		/// <summary>
		/// Root of every output: the PST file for .PST, and the mirrored folder tree for the other
		/// formats. Only btnSourceDest_Click assigns it, so it stays null until the user confirms a
		/// folder through Browse.
		/// </summary>
		string DestinationFolderPath;
		Mime mimeMessage;
		/// <summary>
		/// Read by CancelExportOptions_Click and ExportMSGOptions_FormClosing, which suspend it
		/// while it is running. LoadData itself runs on the BackgroundWorker created in
		/// btnClose_Click.
		/// </summary>
		System.Threading.Thread thdFileIO;
		System.Threading.ThreadStart thdsFileIO;
        PersonalStorage SourceStore;
        /// <summary>
        /// Output store for the .PST format. CreatePST sets it, and AddFolder and initFolder walk
        /// its folder tree. Messages are added through PstFolderNew, and ReleaseStore disposes the
        /// store in LoadData's finally.
        /// </summary>
        PersonalStorage PSTStore;
        /// <summary>
        /// Folder that receives the AddMessage calls. initFolder repositions it for every checked
        /// source folder, so that call has to come before the folder's messages are added;
        /// otherwise they go into the previous folder.
        /// </summary>
        FolderInfo PstFolderNew;
        string PSTFileName = "";
        int TotalMessageCount;
        string SourceFileName;
        string DestinationFileName;
        /// <summary>
        /// Cancel flag: 0 lets LoadData run, and 1 makes it return at its next check.
        /// btnClose_Click sets it to 0 on every click, so a fresh Convert starts clear.
        /// </summary>
        int StopProcess;
        int SavedMessageCount;
        string ErrorMessage;
        List<savingLogProgress> ListOfLoggings;
        /// <summary>
        /// Result row of the folder being exported. The Invoke delegates read this field when they
        /// run on the UI thread, so they act on whichever row is current at that moment. LoadData
        /// replaces it with a new object for each checked folder.
        /// </summary>
        savingLogProgress log1;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtDestination;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button btnSourceDest;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar Progress1;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ComboBox cmbExportType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Result grid. Its columns bind by AspectName to the mailbox_name, folder_path,
        /// loaded_message_count and saved_message_count members of savingLogProgress. Renaming one
        /// of those members therefore needs the same change to the AspectName strings in
        /// InitializeComponent. RefreshObject redraws a row after LoadData changes its counts.
        /// </summary>
        private BrightIdeasSoftware.FastObjectListView grdResult;
        private BrightIdeasSoftware.OLVColumn olvColumnMailbox;
        private BrightIdeasSoftware.OLVColumn olvColumnFolder;
        private BrightIdeasSoftware.OLVColumn olvColumnLoaded;
        private BrightIdeasSoftware.OLVColumn olvColumnSaved;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblConvertedText;

        public Product pd { get; set; }

        public System.Windows.Forms.TreeView treeView { get; set; }

        /// <summary>
        /// Edition code. Any value other than "SE" shows a notice when Convert is clicked and stops
        /// each folder after 30 .msg files in LoadData. The Load handler also appends this value to
        /// the version label.
        /// </summary>
        public string SoftwareAs { get; set; }

        /// <summary>
        /// Used as the PST file base name in getPSTPath, as the store display name in CreatePST,
        /// and in the Mailbox Name column of every result row.
        /// </summary>
        public string DestinationStoreName { get; set; }

        public string SourceFolderPath { get; set; }

        /// <summary>
        /// Folders to export. Each entry's TreeNode.FullPath is read as a file-system directory.
        /// The first entry's FullPath is the root that is cut from every other path to get the
        /// relative part mirrored at the destination, so the list must hold at least one entry when
        /// Convert runs.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }

        /// <summary>
        /// The .VMSG1 branch of LoadData declares a local variable with the same name, which hides
        /// this property inside that loop.
        /// </summary>
        public string tempPath { get; set; }

		/// <summary>
		/// Builds the controls only. The caller sets the public properties before the form is
		/// shown.
		/// </summary>
		public ExportMSGOptions()
		{
			this.InitializeComponent();
        }
        /// <summary>
        /// Assigns the EML code directly; ChangeType assigns the same value for ".EML Format".
        /// </summary>
        private void SelectMsgExport_Click(object sender, EventArgs e)
        {
            ExportType = ".MSG";
        }
        /// <summary>
        /// One button serves two roles. While its text is "Convert", a click starts the export;
        /// after LoadData renames it "Close", a click closes the form. LoadData runs off the UI
        /// thread, which is why it marshals every control update through Invoke.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
		{
				try
				{
				// Clears any earlier stop request before the text check, so a new run is not ended
				// at its first poll.
				StopProcess = 0;
				// ExportType is never empty in the code shown, because its default and every
				// assignment are non-empty. The button text alone therefore decides between
				// starting and closing.
				if (ExportType != "" && btnClose.Text == "Convert")
				{
                            if(SoftwareAs !="SE")
                            { 
                                // Shown on the UI thread before the worker is created. The export
                                // does not start until the user dismisses this message.
                                MessageBox.Show("You are using a DEMO VERSION. You can convert only two folders with one email each for testing.");
                            }
						try
						{
							// DoWork runs LoadData on a thread-pool thread, and no
							// RunWorkerCompleted handler is attached, so LoadData reports success
							// and failure itself. LoadData's first step disables the button for
							// the rest of the run.
							System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
							worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoadData);
							worker.RunWorkerAsync();
						}
						catch (System.Exception ex1)
						{
						}
				}
				else
				{
					// Reached once the button reads "Close" after a finished run.
					Close();
				}
			}
				catch (System.Exception exerr)
				{
					// Shows errors raised on the UI thread before the worker starts. Errors inside
					// LoadData are reported by LoadData's own catch.
					MessageBox.Show(exerr.Message);
				}
		}
        System.IO.StreamWriter sWriter;
		/// <summary>
		/// Runs the whole export on the worker thread. After disabling the button, it picks one
		/// branch by ExportType. Each branch walks FolderList in order, skips unchecked nodes, adds
		/// one result row per folder and converts the .msg files that sit directly in that folder's
		/// directory; subfolders are handled only as their own FolderList entries. A normal end
		/// re-enables the button, renames it Close and reports success. An exception re-enables the
		/// button and shows the message. A stop request returns without either step, but
		/// ReleaseStore still runs.
		/// </summary>
		public void LoadData(object sender, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
		{
				try
				{
				// InvokeRequired is true on the worker thread, so the change is marshalled to the
				// UI thread; the else branch covers a direct call on the UI thread. The same
				// pattern repeats for every control update below.
				if (btnClose.InvokeRequired)
				{
					btnClose.Invoke((MethodInvoker)delegate
					{
						btnClose.Enabled = false;
					});
				}
				else
				{
					btnClose.Enabled = false;
				}
                    ListOfLoggings = new List<savingLogProgress>();
					if (ExportType == ".PST")
					{
						// getPSTPath adds a time stamp when a file with the plain name already
						// exists. CreatePST therefore normally receives a new path and creates a
						// fresh store.
						string PSTFile = getPSTPath(PSTFileName);
						
						// Must run before the folder loop, because AddFolder and initFolder read
						// PSTStore.RootFolder.
						CreatePST(PSTFile, DestinationStoreName);
                        
						foreach (clsFolderList fol in FolderList)
						{
                            if (StopProcess == 1) return;
                            // Each entry is judged only by its own node's check box. An unchecked
                            // folder gets neither a result row nor any output.
                            if (fol.TreeNode.Checked == true)
                            {
                                log1 = new savingLogProgress();
                                log1.mailbox_name = DestinationStoreName;
                                log1.folder_path = fol.TreeNode.FullPath;
                                log1.loaded_message_count = 0;
                                log1.saved_message_count = 0;

                                // The row is added before any file is read, so a folder with no
                                // .msg files still shows 0 loaded and 0 saved.
                                if (Progress1.InvokeRequired)
                                {
                                    Progress1.Invoke((MethodInvoker)delegate
                                    {
                                        if (log1 != null)
                                        {
                                            grdResult.AddObject(log1);
                                            grdResult.RefreshObject(log1);
                                            grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                        }
                                    });
                                }
                                else
                                {
                                    if (log1 != null)
                                    {
                                        grdResult.AddObject(log1);
                                        grdResult.RefreshObject(log1);
                                        grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                    }
                                }

                                // Example: root "C:\Mail" and folder "C:\Mail\Inbox\Work" leave
                                // "\Inbox\Work", and the root itself leaves an empty string.
                                // Replace removes every occurrence of the root text, not only a
                                // leading one.
                                string rootpath = FolderList[0].TreeNode.FullPath;
                                string pstsourcepath = fol.TreeNode.FullPath;
                                string pathpstfinal = pstsourcepath.Replace(rootpath, "");

                                // Creates any missing PST folders along the relative path. With an
                                // empty type, AddFolder picks a type from the name of the first
                                // folder it has to create; for example, "Calendar" gives
                                // Appointment and an unknown name gives None.
                                AddFolder(pathpstfinal, "");
                                // Walks the same path again and leaves PstFolderNew on its last
                                // segment. Unlike AddFolder, it keeps empty segments, so
                                // "\Inbox\Work" is walked as "", "Inbox", "Work".
                                initFolder(pathpstfinal);
                                try
                                {
                                    // The tree node's FullPath is used directly as the directory
                                    // to read, so node paths have to be valid file-system paths.
                                    // Any failure here, such as a missing directory, skips only
                                    // this folder through the outer catch.
                                    DirectoryInfo sourcedir = new DirectoryInfo(fol.TreeNode.FullPath);
                                    if (sourcedir.GetFiles().Count() > 0)
                                    {
                                        // Counts every file, not only .msg files, so
                                        // Progress1.Maximum can exceed what the bar reaches. With
                                        // 10 files of which 4 are .msg, Maximum is 10 and the
                                        // value stops at 4.
                                        int countfile = sourcedir.GetFiles().Count();
                                        if (Label2.InvokeRequired)
                                        {
                                            Label2.Invoke((MethodInvoker)delegate
                                            {
                                                Progress1.Maximum = countfile;
                                                Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                            });
                                        }
                                        else
                                        {
                                            Progress1.Maximum = countfile;
                                            Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                        }

                                        if (countfile > 0)
                                        {
                                            int counti = 0;
                                            // GetFiles is called again here and lists only the
                                            // files directly in this directory; their order is not
                                            // guaranteed.
                                            foreach (FileInfo fi in sourcedir.GetFiles())
                                            {
                                                if (StopProcess == 1) return;
                                                string extension = fi.Extension;

                                                // The extension comparison is case-sensitive, so
                                                // "note.MSG" is skipped and counted in neither
                                                // column.
                                                if (extension == ".msg")
                                                {
                                                    // counti counts only .msg files. It feeds both the
                                                    // Loaded column and the progress value.
                                                    counti = counti + 1;

                                                    if (SoftwareAs != "SE") // only 30 emails in demo version import
                                                    {
                                                        // The check follows the increment, so the 31st .msg
                                                        // file ends the loop with counti at 31 and 30 files
                                                        // processed. The Loaded column is not updated for
                                                        // the 31st file. The next folder starts again at 0.
                                                        if (counti > 30)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    // A file that fails to load or add falls into the
                                                    // empty catch below after counti has already been
                                                    // raised, and processing moves on to the next file.
                                                    try
                                                    {
                                                        string subject_temp;
                                                        MapiMessage msg1 = MapiMessage.FromFile(fi.FullName);
                                                        subject_temp = msg1.Subject;
                                                        // Each message is added to the PST folder chosen by
                                                        // initFolder for this source folder. Only a message
                                                        // that is added counts as saved.
                                                        PstFolderNew.AddMessage(msg1);
                                                        // Loaded takes the running counter, while Saved is
                                                        // incremented. If the 2nd of three .msg files fails,
                                                        // the 3rd leaves Loaded at 3 and Saved at 2.
                                                        log1.loaded_message_count = counti;
                                                        log1.saved_message_count = log1.saved_message_count + 1;
                                                        if (Progress1.InvokeRequired)
                                                        {
                                                            Progress1.Invoke((MethodInvoker)delegate
                                                            {
                                                                if (log1 != null)
                                                                {
                                                                    grdResult.RefreshObject(log1);
                                                                }
                                                            });
                                                        }
                                                        else
                                                        {
                                                            if (log1 != null)
                                                            {
                                                                grdResult.RefreshObject(log1);
                                                            }
                                                        }

                                                        if (Label2.InvokeRequired)
                                                        {
                                                            Label2.Invoke((MethodInvoker)delegate
                                                            {
                                                                // Value stays within Maximum, because counti cannot
                                                                // exceed the number of .msg files, and Maximum
                                                                // counts all files.
                                                                Progress1.Value = counti;
                                                                Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp;
                                                            });
                                                        }
                                                        else
                                                        {
                                                            Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                { }
						}
					}
                }
					else if (ExportType == ".MSG")
					{
                    // EML branch: each .msg file is written as an .eml file with the same base
                    // name in a mirrored directory under DestinationFolderPath.
                    foreach (clsFolderList fol in FolderList)
                    {
                        if (StopProcess == 1) return;
                        if (fol.TreeNode.Checked == true)
                        {
                            log1 = new savingLogProgress();
                            log1.mailbox_name = DestinationStoreName;
                            log1.folder_path = fol.TreeNode.FullPath;
                            log1.loaded_message_count = 0;
                            log1.saved_message_count = 0;
                            if (Progress1.InvokeRequired)
                            {
                                Progress1.Invoke((MethodInvoker)delegate
                                {
                                    if(log1!=null)
                                    { 
                                    grdResult.AddObject(log1);
                                    grdResult.RefreshObject(log1);
                                    grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                    }
                                });
                            }
                            else
                            {
                                if (log1 != null)
                                {
                                    grdResult.AddObject(log1);
                                    grdResult.RefreshObject(log1);
                                    grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                }
                            }
                        
                            // Example: DestinationFolderPath "D:\Out" and relative path
                            // "\Inbox\Work" give "D:\Out\Inbox\Work", and the root folder maps to
                            // "D:\Out" itself. The @ only marks a verbatim identifier and changes
                            // nothing.
                            string rootpath = FolderList[0].TreeNode.FullPath;
                            string msgsourcepath = fol.TreeNode.FullPath;
                            string msgfinalpath = msgsourcepath.Replace(rootpath, "");
                            string SaveDestPath = @DestinationFolderPath + msgfinalpath;
                            // CreateDirectory creates missing parents and does nothing when the
                            // directory already exists, so exporting again into the same
                            // destination goes ahead.
                            System.IO.Directory.CreateDirectory(SaveDestPath);

                                // Outer try: an error while reading the source directory ends only
                                // this folder, and the loop moves on to the next entry.
                                try
                                {
                                    DirectoryInfo sourcedir = new DirectoryInfo(fol.TreeNode.FullPath);
                                    if (sourcedir.GetFiles().Count() > 0)
                                    {
                                        int countfile = sourcedir.GetFiles().Count();
                                        if (Label2.InvokeRequired)
                                        {
                                            Label2.Invoke((MethodInvoker)delegate
                                            {
                                                Progress1.Maximum = countfile;
                                                Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                            });
                                        }
                                        else
                                        {
                                            Progress1.Maximum = countfile;
                                            Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                        }

                                        if (countfile > 0)
                                        {
                                            // counti and the 30-file cap work here as in the PST
                                            // branch.
                                            int counti = 0;
                                                foreach (FileInfo fi in sourcedir.GetFiles())
                                                {
                                                if (StopProcess == 1) return;
                                                	string extension = fi.Extension;
                                                // Reset for each file, so the previous file's name
                                                // is not carried over.
                                                String mimepath = SaveDestPath;

                                                if (extension == ".msg")
                                                {
                                                    counti = counti + 1;
                                                    if (SoftwareAs != "SE") // only 30 emails in demo version import
                                                    {
                                                        if (counti > 30)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    try
                                                    {
                                                        string subject_temp;
                                                        // Example: "D:\Out\Inbox" and "Bob.msg" give
                                                        // "D:\Out\Inbox\Bob.msg" before the extension swap
                                                        // below.
                                                        mimepath = mimepath + "\\" + fi.Name;
                                                    	// Only the file's own extension is swapped. Example:
                                                    	// "D:\Out\a.msg\b.msg" becomes "D:\Out\a.msg\b.eml".
                                                    	mimepath = Path.ChangeExtension(mimepath, ".eml");
                                                        MapiMessage msg11 = MapiMessage.FromFile(fi.FullName);
                                                        subject_temp = msg11.Subject;
                                                                msg11.Save(mimepath, SaveOptions.DefaultEml);
                                                            
                                                                log1.loaded_message_count = counti;
                                                                log1.saved_message_count = log1.saved_message_count + 1;
                                                            if (Progress1.InvokeRequired)
                                                            {
                                                                Progress1.Invoke((MethodInvoker)delegate
                                                                {
                                                                    if (log1 != null)
                                                                    {
                                                                        grdResult.RefreshObject(log1);
                                                                    }
                                                                });
                                                            }
                                                            else
                                                            {
                                                                if (log1 != null)
                                                                {
                                                                    grdResult.RefreshObject(log1);
                                                                }
                                                            }
                                                            if (Label2.InvokeRequired)
                                                            {
                                                                Label2.Invoke((MethodInvoker)delegate
                                                                {
                                                                    Progress1.Value = counti;
                                                                    Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp;
                                                                });
                                                            }
                                                            else
                                                            {
                                                                Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp;
                                                            }

                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    { }
                                }
							}
						}
					else if (ExportType == ".VMSG")
					{
					// vCard branch: each .msg file is converted to its typed item and saved as a
					// .vcf file with the same base name in the mirrored directory.
					foreach (clsFolderList fol in FolderList)
                    {
                        if (StopProcess == 1) return;
                        if (fol.TreeNode.Checked == true)
                        {
                            log1 = new savingLogProgress();
                            log1.mailbox_name = DestinationStoreName;
                            log1.folder_path = fol.TreeNode.FullPath;
                            log1.loaded_message_count = 0;
                            log1.saved_message_count = 0;

                            if (Progress1.InvokeRequired)
                            {
                                Progress1.Invoke((MethodInvoker)delegate
                                {
                                    if(log1!=null)
                                    { 
                                    grdResult.AddObject(log1);
                                    grdResult.RefreshObject(log1);
                                    grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                    }
                                });
                            }
                            else
                            {
                                if (log1 != null)
                                {
                                    grdResult.AddObject(log1);
                                    grdResult.RefreshObject(log1);
                                    grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                }
                            }
                            
                            string rootpath = FolderList[0].TreeNode.FullPath;
                            string msgsourcepath = fol.TreeNode.FullPath;
                            string msgfinalpath = msgsourcepath.Replace(rootpath, "");
                            string SaveDestPath = @DestinationFolderPath + msgfinalpath;
                            // Same mirroring as in the EML branch, so folders get the same
                            // relative layout under DestinationFolderPath.
                            System.IO.Directory.CreateDirectory(SaveDestPath);

                                try
                                {
                                    DirectoryInfo sourcedir = new DirectoryInfo(fol.TreeNode.FullPath);
                                    if (sourcedir.GetFiles().Count() > 0)
                                    {
                                        int countfile = sourcedir.GetFiles().Count();
                                        if (Label2.InvokeRequired)
                                        {
                                            Label2.Invoke((MethodInvoker)delegate
                                            {
                                                Progress1.Maximum = countfile;
                                                Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                            });
                                        }
                                        else
                                        {
                                            Progress1.Maximum = countfile;
                                            Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                        }

                                        if (countfile > 0)
                                        {
                                            // Counting and the 30-file cap match the other
                                            // branches.
                                            int counti = 0;
                                            foreach (FileInfo fi in sourcedir.GetFiles())
                                            {
                                                if (StopProcess == 1) return;
                                                string extension = fi.Extension;
                                                String mimepath = SaveDestPath;

                                                if (extension == ".msg")
                                                {
                                                    counti = counti + 1;
                                                    if (SoftwareAs != "SE") // only 30 emails in demo version import
                                                    {
                                                        if (counti > 30)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    try
                                                    {
                                                        string subject_temp;
                                                        mimepath = mimepath + "\\" + fi.Name;
                                                    	// Example: "Bob.msg" in the folder "D:\Out\Contacts"
                                                    	// gives "D:\Out\Contacts\Bob.vcf".
                                                    	mimepath = Path.ChangeExtension(mimepath, ".vcf");
                                                        MapiMessage msg1 = MapiMessage.FromFile(fi.FullName);
                                                        subject_temp = msg1.Subject;
                                                        // The inner try covers only the conversion and the
                                                        // save. A message whose item is not a MapiContact
                                                        // makes the cast throw; the inner catch absorbs the
                                                        // exception, and processing goes on to the counters
                                                        // below.
                                                        try
                                                        {
                                                            MapiContact msg11 = new MapiContact();
                                                                msg11 = (MapiContact)msg1.ToMapiMessageItem();
                                                                msg11.Save(mimepath, ContactSaveFormat.VCard);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            log1.loaded_message_count = counti;
                                                            log1.saved_message_count = log1.saved_message_count + 1;
                                                            if (Progress1.InvokeRequired)
                                                            {
                                                                Progress1.Invoke((MethodInvoker)delegate
                                                                {
                                                                    if (log1 != null)
                                                                    {
                                                                        grdResult.RefreshObject(log1);
                                                                    }
                                                                });
                                                            }
                                                            else
                                                            {
                                                                if (log1 != null)
                                                                {
                                                                    grdResult.RefreshObject(log1);
                                                                }
                                                            }
                                                            if (Label2.InvokeRequired)
                                                            {
                                                                Label2.Invoke((MethodInvoker)delegate
                                                                {
                                                                    Progress1.Value = counti;
                                                                    Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp;
                                                                });
                                                            }
                                                            else
                                                            {
                                                                Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp;
                                                            }

                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    { }
                                }
							}
						}
					else if (ExportType == ".VCAL")
					{
					// iCalendar branch: each .msg file is converted to its typed item and saved as
					// an .ics file with the same base name in the mirrored directory.
					foreach (clsFolderList fol in FolderList)
                    {
                        if (StopProcess == 1) return;
                        if (fol.TreeNode.Checked == true)
                        {
                            log1 = new savingLogProgress();
                            log1.mailbox_name = DestinationStoreName;
                            log1.folder_path = fol.TreeNode.FullPath;
                            log1.loaded_message_count = 0;
                            log1.saved_message_count = 0;

                            if (Progress1.InvokeRequired)
                            {
                                Progress1.Invoke((MethodInvoker)delegate
                                {
                                    if (log1 != null)
                                    {
                                        grdResult.AddObject(log1);
                                        grdResult.RefreshObject(log1);
                                        grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                    }
                                });
                            }
                            else
                            {
                                if (log1 != null)
                                {
                                    grdResult.AddObject(log1);
                                    grdResult.RefreshObject(log1);
                                    grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                }
                            }

                            string rootpath = FolderList[0].TreeNode.FullPath;
                            string msgsourcepath = fol.TreeNode.FullPath;
                            string msgfinalpath = msgsourcepath.Replace(rootpath, "");
                            string SaveDestPath = @DestinationFolderPath + msgfinalpath;
                            // Same mirroring as the other per-file branches.
                            System.IO.Directory.CreateDirectory(SaveDestPath);

                                try
                                {
                                    DirectoryInfo sourcedir = new DirectoryInfo(fol.TreeNode.FullPath);
                                    if (sourcedir.GetFiles().Count() > 0)
                                    {
                                        int countfile = sourcedir.GetFiles().Count();
                                        if (Label2.InvokeRequired)
                                        {
                                            Label2.Invoke((MethodInvoker)delegate
                                            {
                                                Progress1.Maximum = countfile;
                                                Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                            });
                                        }
                                        else
                                        {
                                            Progress1.Maximum = countfile;
                                            Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                        }

                                        if (countfile > 0)
                                        {
                                            int counti = 0;
                                            foreach (FileInfo fi in sourcedir.GetFiles())
                                            {
                                                if (StopProcess == 1) return;
                                                string extension = fi.Extension;
                                                String mimepath = SaveDestPath;

                                                if (extension == ".msg")
                                                {
                                                    counti = counti + 1;
                                                    if (SoftwareAs != "SE") // only 30 emails in demo version import
                                                    {
                                                        if (counti > 30)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    try
                                                    {
                                                        string subject_temp;
                                                        mimepath = mimepath + "\\" + fi.Name;
                                                        mimepath = Path.ChangeExtension(mimepath, ".ics");
                                                        MapiMessage msg1 = MapiMessage.FromFile(fi.FullName);
                                                        subject_temp = msg1.Subject;
                                                        // As in the vCard branch, the inner try holds only
                                                        // the cast and the save. A message whose item is not
                                                        // a MapiCalendar is passed over there, and the
                                                        // counters below still run.
                                                        try
                                                        {
                                                            MapiCalendar calendar1 = new MapiCalendar();
                                                            calendar1 = (MapiCalendar)msg1.ToMapiMessageItem();
                                                            calendar1.Save(mimepath, AppointmentSaveFormat.Ics);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        log1.loaded_message_count = counti;
                                                        log1.saved_message_count = log1.saved_message_count + 1;
                                                        if (Progress1.InvokeRequired)
                                                        {
                                                            Progress1.Invoke((MethodInvoker)delegate
                                                            {
                                                                if (log1 != null)
                                                                {
                                                                    grdResult.RefreshObject(log1);
                                                                }
                                                            });
                                                        }
                                                        else
                                                        {
                                                            if (log1 != null)
                                                            {
                                                                grdResult.RefreshObject(log1);
                                                            }
                                                        }
                                                        if (Label2.InvokeRequired)
                                                        {
                                                            Label2.Invoke((MethodInvoker)delegate
                                                            {
                                                                Progress1.Value = counti;
                                                                // In this branch and the bundle branch, the progress
                                                                // text ends with "..." after the subject.
                                                                Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp + "...";
                                                            });
                                                        }
                                                        else
                                                        {
                                                            Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp + "...";
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                { }
                        }
                    }
					}
					else if (ExportType == ".VMSG1")
					{
						// Bundle branch, chosen by the combo text ".VCF Format(One tdb for
						// folder)". All messages of one folder go into a single .tdb text file in
						// the mirrored directory; each message is first saved as a temporary .eml
						// file and then copied in.
						foreach (clsFolderList fol in FolderList)
                    {
                        if (StopProcess == 1) return;
                        if (fol.TreeNode.Checked == true)
                        {
                            log1 = new savingLogProgress();
                            log1.mailbox_name = DestinationStoreName;
                            log1.folder_path = fol.TreeNode.FullPath;
                            log1.loaded_message_count = 0;
                            log1.saved_message_count = 0;

                            if (Progress1.InvokeRequired)
                            {
                                Progress1.Invoke((MethodInvoker)delegate
                                {
                                    if(log1!=null)
                                    { 
                                    grdResult.AddObject(log1);
                                    grdResult.RefreshObject(log1);
                                    grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                    }
                                });
                            }
                            else
                            {
                                if (log1 != null)
                                {
                                    grdResult.AddObject(log1);
                                    grdResult.RefreshObject(log1);
                                    grdResult.EnsureVisible(grdResult.GetItemCount() - 1);
                                }
                            }
                            string rootpath = FolderList[0].TreeNode.FullPath;
                            string msgsourcepath = fol.TreeNode.FullPath;
                            string msgfinalpath = msgsourcepath.Replace(rootpath, "");

                            string SaveDestPath = @DestinationFolderPath + msgfinalpath;
                            // Same mirroring as the other branches; the bundle file is created
                            // inside this directory.
                            System.IO.Directory.CreateDirectory(SaveDestPath);

                                // This local variable hides the sWriter field. The writer is
                                // opened once per folder and closed in the finally below.
                                System.IO.StreamWriter sWriter = null;
                                try
                                {
                                    // Named after the node's own text: for example, node "Work"
                                    // mapped to "D:\Out\Inbox\Work" gives
                                    // "D:\Out\Inbox\Work\Work.tdb". A StreamWriter created with
                                    // only a path replaces any existing file of that name.
                                    String mimepath = SaveDestPath + "\\" + fol.TreeNode.Text + ".tdb";
                                    
                                    sWriter = new StreamWriter(mimepath);

                                    DirectoryInfo sourcedir = new DirectoryInfo(fol.TreeNode.FullPath);
                                    if (sourcedir.GetFiles().Count() > 0)
                                    {
                                        int countfile = sourcedir.GetFiles().Count();
                                        if (Label2.InvokeRequired)
                                        {
                                            Label2.Invoke((MethodInvoker)delegate
                                            {
                                                Progress1.Maximum = countfile;
                                                Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                            });
                                        }
                                        else
                                        {
                                            Progress1.Maximum = countfile;
                                            Label2.Text = "Loading Folder :" + fol.TreeNode.FullPath.ToString();
                                        }

                                        if (countfile > 0)
                                        {
                                            // counti and the 30-file cap work as in the other
                                            // branches; the cap limits how many entries one bundle
                                            // receives.
                                            int counti = 0;
                                            foreach (FileInfo fi in sourcedir.GetFiles())
                                            {
                                                // Returning here still runs the finally below, so
                                                // the part of the bundle written so far is closed.
                                                if (StopProcess == 1) return;
                                                string extension = fi.Extension;
                                                // Local variable that hides the tempPath property.
                                                // It is reset to the system temp directory for each
                                                // file before the file name is added.
                                                string tempPath = System.IO.Path.GetTempPath();

                                                if (extension == ".msg")
                                                {
                                                    counti = counti + 1;
                                                    if (SoftwareAs != "SE") // only 30 emails in demo version import
                                                    {
                                                        if (counti > 30)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    try
                                                    {
                                                        string subject_temp;
                                                        // GetTempPath returns a path ending in a separator,
                                                        // so this join gives a doubled separator, which
                                                        // Windows path handling accepts.
                                                        tempPath = tempPath + "\\" + fi.Name;
                                                        tempPath = Path.ChangeExtension(tempPath, ".eml");
                                                        
                                                        MapiMessage msg1 = MapiMessage.FromFile(fi.FullName);
                                                        subject_temp = msg1.Subject;
                                                                // The message is written to the temp file, read back
                                                                // whole, and then copied into the bundle.
                                                                msg1.Save(tempPath, SaveOptions.DefaultEml);

                                                                // Each bundle entry is a marker line with the local
                                                                // time in the current culture's format, followed by
                                                                // the full EML text and a line break.
                                                                string mystr = "****Message Saved on " + System.DateTime.Now.ToString();
                                                                StreamReader readFile = new StreamReader(tempPath);
                                                                string mytempStr = readFile.ReadToEnd();
                                                                readFile.Close();
                                                                sWriter.Write(mystr);
                                                                sWriter.WriteLine();
                                                                sWriter.Write(mytempStr);
                                                                sWriter.WriteLine();

                                                                // The temporary file is removed once its text has
                                                                // been copied into the bundle.
                                                                File.Delete(tempPath);

                                                                log1.loaded_message_count = counti;
                                                                log1.saved_message_count = log1.saved_message_count + 1;
                                                            if (Progress1.InvokeRequired)
                                                            {
                                                                Progress1.Invoke((MethodInvoker)delegate
                                                                {
                                                                    if (log1 != null)
                                                                    {
                                                                        grdResult.RefreshObject(log1);
                                                                    }
                                                                });
                                                            }
                                                            else
                                                            {
                                                                if (log1 != null)
                                                                {
                                                                    grdResult.RefreshObject(log1);
                                                                }
                                                            }
                                                            if (Label2.InvokeRequired)
                                                            {
                                                                Label2.Invoke((MethodInvoker)delegate
                                                                {
                                                                    Progress1.Value = counti;
                                                                    Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp + "...";
                                                                });
                                                            }
                                                            else
                                                            {
                                                                Label2.Text = Convert.ToString(counti) + "-Copy Messages:" + subject_temp + "...";
                                                            }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                { }
                                finally
                                {
                                    // The bundle is closed after all files in the folder have
                                    // been processed, and also when the folder listing throws.
                                    if (sWriter != null)
                                    {
                                        sWriter.Close();
                                    }
                                }
                        }
							}
						}
					else
					{
						// No branch above writes this format. The catch below tells the user, so
						// the run is not reported as a success.
						throw new NotSupportedException("This export format is not supported.");
					}

				// Reached only when no branch returned on a stop request and nothing escaped to
				// the outer catch.
				if (btnClose.InvokeRequired)
				{
					btnClose.Invoke((MethodInvoker)delegate
					{
						btnClose.Enabled = true;
						Label2.Text = "Export process completed.";
						btnClose.Text = "Close";
						// Shown inside the Invoke delegate, so the dialog belongs to the UI
						// thread, and the worker waits until the user dismisses it.
						MessageBox.Show("Export completed successfully.", "Export");
					});
				}
				else
				{
					btnClose.Enabled = true;
					Label2.Text = "Export process completed.";
					btnClose.Text = "Close";
					MessageBox.Show("Export completed successfully.", "Export");
				}
				}
				catch (Exception exerr)
				{
					// A run that stops on an error is not reported as completed. The button is
					// enabled again so the user can correct the choice and convert again.
					if (btnClose.InvokeRequired)
					{
						btnClose.Invoke((MethodInvoker)delegate
						{
							btnClose.Enabled = true;
							MessageBox.Show(exerr.Message);
						});
					}
					else
					{
						btnClose.Enabled = true;
						MessageBox.Show(exerr.Message);
					}
				}
				finally
				{
					// ReleaseStore runs for every format, also after an error. For formats other
					// than PST, PSTStore was never set, and ReleaseStore's own catch absorbs the
					// resulting exception.
					ReleaseStore();
				}
		}

		/// <summary>
		/// Decodes the bytes with StreamReader's defaults: UTF-8, unless a byte-order mark at the
		/// start names another encoding. The using blocks dispose both the stream and the reader.
		/// </summary>
		private static string MsgToString(byte[] msg)
		{
			using (System.IO.MemoryStream memstream = new System.IO.MemoryStream(msg))
			{
				using (System.IO.StreamReader reader = new System.IO.StreamReader(memstream))
				{
					return reader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// Copies header fields from every MIME entity of tempmime onto msg. Entities are visited
		/// in order: a later entity's From or Subject replaces an earlier one, while Cc, Bcc and To
		/// recipients accumulate across entities. An address that is not a MailboxAddress makes its
		/// cast throw and is skipped by its own catch, so one odd address does not stop the rest.
		/// Delivery and submit times are taken from the main entity's Date at the end.
		/// </summary>
		public void GetMessageHeader(Mime tempmime, MapiMessage msg)
		{
				MimeEntity[] tempmime1 = tempmime.MimeEntities;
				// With no entity list, nothing is copied, and the dates below are not set either,
				// because they sit inside this block.
				if (tempmime1 != null)
				{
					int i1 = tempmime1.Length;
					for (int i = 0; i < i1; i++)
					{
						if (tempmime1[i].From != null)
						{
							try
							{
								AddressList addressList = tempmime1[i].From;
								for (int t = 0; t < addressList.Count; t++)
								{
									if (addressList[t] != null)
									{
										try
										{
											MailboxAddress tempmime12 = (MailboxAddress)(addressList[t]);
											if (tempmime12 != null)
											{
												// An empty display name falls back to the address,
												// so the address itself becomes the sender name.
												if (tempmime12.DisplayName != "")
												{
													msg.SenderName = tempmime12.DisplayName;
												}
												else
												{
													msg.SenderName = tempmime12.EmailAddress;
												}
												msg.SenderEmailAddress = tempmime12.EmailAddress;
											}
										}
										catch (Exception)
										{
										}
									}
								}
							}
							catch (Exception ex)
							{
							}
						}

						if (tempmime1[i].Cc != null)
						{
							try
							{
								AddressList addressList = tempmime1[i].Cc;
								for (int t = 0; t < addressList.Count; t++)
								{
									if (addressList[t] != null)
									{
										try
										{
											MailboxAddress tempmime12 = (MailboxAddress)(addressList[t]);
											if (tempmime12 != null)
											{
												msg.Recipients.Add(tempmime12.EmailAddress, tempmime12.DisplayName, MapiRecipientType.MAPI_CC);
											}
										}
										catch (Exception)
										{
										}
									}
								}
							}
							catch (Exception ex)
							{
							}
						}

						if (tempmime1[i].Bcc != null)
						{
							try
							{
								AddressList addressList = tempmime1[i].Bcc;
								for (int t = 0; t < addressList.Count; t++)
								{
									if (addressList[t] != null)
									{
										try
										{
											MailboxAddress tempmime12 = (MailboxAddress)(addressList[t]);
											if (tempmime12 != null)
											{
												msg.Recipients.Add(tempmime12.EmailAddress, tempmime12.DisplayName, MapiRecipientType.MAPI_BCC);
											}
										}
										catch (Exception)
										{
										}
									}
								}
							}
							catch (Exception ex)
							{
							}
						}
						
						if (tempmime1[i].To != null)
						{
							try
							{
								AddressList addressList = tempmime1[i].To;
								for (int t = 0; t < addressList.Count; t++)
								{
									if (addressList[t] != null)
									{
										try
										{
											MailboxAddress tempmime12 = (MailboxAddress)(addressList[t]);
											if (tempmime12 != null)
											{
												msg.Recipients.Add(tempmime12.EmailAddress, tempmime12.DisplayName, MapiRecipientType.MAPI_TO);
											}
										}
										catch (Exception)
										{
										}
									}
								}
							}
							catch (Exception ex)
							{
							}
						}

						if (tempmime1[i].Subject != null)
						{
							msg.Subject = tempmime1[i].Subject;
						}
					}

					DateTime datesent = tempmime.MainEntity.Date;
					// Both times take the main entity's Date, whichever entity supplied the
					// sender.
					msg.DeliveryTime = tempmime.MainEntity.Date;
					msg.ClientSubmitTime = tempmime.MainEntity.Date;
				}
		}

		/// <summary>
		/// Example: "12:30 PM" becomes "1230PM"; all other characters are kept.
		/// </summary>
		private string RemoveSeparators(string input)
		{
				input = input.Replace(":", "");
				return input.Replace(" ", string.Empty);
		}

		/// <summary>
		/// Creates or truncates the file and writes the whole array. Returns true on success. Any
		/// exception, such as one for a missing directory, is written to the console, and the
		/// method returns false.
		/// </summary>
		public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
		{
			try
			{
				System.IO.FileStream _FileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

				_FileStream.Write(_ByteArray, 0, _ByteArray.Length);

				_FileStream.Close();

				return true;
			}
			catch (System.Exception _Exception)
			{
				Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
			}

			return false;
		}
		/// <summary>
		/// Moves PstFolderNew from the PST root down the path split on the directory separator,
		/// entering a subfolder whose display name equals each segment or adding one if none does,
		/// and returns the full path of the folder it ends on. Name matching is case-sensitive.
		/// When several siblings share a name, the last one enumerated wins, because the loop keeps
		/// assigning. Exceptions for a segment are swallowed, leaving PstFolderNew on the deepest
		/// folder reached.
		/// </summary>
		public string initFolder(string FolderPath)
		{
			try
			{
				string[] iFolderTypes = FolderPath.Split(System.IO.Path.DirectorySeparatorChar);
				// Starts from the root on every call, so the path is taken from the top of the
				// store rather than from the previous folder.
				PstFolderNew = PSTStore.RootFolder;

				foreach (string FolderType in iFolderTypes)
				{
					if (PSTStore != null)
					{
                        try
                        {
                            IEnumerable<FolderInfo> subFolders = PstFolderNew.EnumerateFolders();
                            bool folderexists = false;
                            foreach (var subFolder in subFolders)
                            {
                                if (subFolder.DisplayName == FolderType)
                                { folderexists = true;

                                    PstFolderNew = subFolder;
                                }
                            }
                            if (folderexists == false)
                            {
                                PstFolderNew = PstFolderNew.AddSubFolder(FolderType);
                            }
                        }
                        catch
                        {
                        }
                    }
				}
			}
			catch
			{
			}
				return PstFolderNew.RetrieveFullPath();
		}

        /// <summary>
        /// Creates a Unicode PST at Path, or opens the existing file for writing, and keeps it in
        /// PSTStore. With a non-empty store name, it also renames the store and creates seven
        /// standard folders; with an empty name, neither happens.
        /// </summary>
        public void CreatePST(String Path, String PSTStoreName)
		{
			 if (!System.IO.File.Exists(Path))
			 {
                PSTStore = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
			 }
			 else
			 {
                 PSTStore = PersonalStorage.FromFile(Path, true);
            }
             
			// ****  Changing PST Default Name along with your folder names as required ********

            if (PSTStoreName != "")
			{
				 PSTStore.Store.ChangeDisplayName(PSTStoreName);

                 // The seven calls share one try, so an exception from one call skips all the
                 // calls that follow it.
                 try
				 {
						 PSTStore.CreatePredefinedFolder("Calendar", StandardIpmFolder.Appointment);
						 PSTStore.CreatePredefinedFolder("Tasks", StandardIpmFolder.Tasks);
						 PSTStore.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
						 PSTStore.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
						 PSTStore.CreatePredefinedFolder("Outbox", StandardIpmFolder.Outbox);
						 PSTStore.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems);
						 PSTStore.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
				 }
				 catch
				 {
				 }
			}
		}

		/// <summary>
		/// Disposes the store opened by CreatePST and ignores any exception. PSTStore keeps its
		/// reference afterwards.
		/// </summary>
		public void ReleaseStore()
		{
			try
			{
				PSTStore.Dispose();
			}
			catch
			{
			}
		}
        /// <summary>
        /// Creates the missing folders along folderPath below the PST root and returns the root's
        /// full path, not that of the last folder. Empty segments are dropped, so "\Inbox\Work"
        /// walks "Inbox" then "Work". A non-empty FolderType is first normalised through the alias
        /// pairs below. An empty one is chosen from the name of the first folder that has to be
        /// created, and then kept for every deeper folder created in the same call.
        /// </summary>
        public string AddFolder(string folderPath, string FolderType)
		{
				string[] iFolderTypes = folderPath.Split(new[] { System.IO.Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);

				// Example: "Addresses" becomes "Contact". A value outside these pairs, such as
				// "Tasks", is passed on unchanged.
				if (FolderType == "Calendar" || FolderType == "Appointment")
				{
					FolderType = "Appointment";
				}
				else if (FolderType == "Contacts" || FolderType == "Addresses")
				{
					FolderType = "Contact";
				}
				else if (FolderType == "Journal" || FolderType == "Diary")
				{
					FolderType = "Journal";
				}
				else if (FolderType == "Notes" || FolderType == "StickyNote")
				{
					FolderType = "StickyNote";
				}
				else if (FolderType == "Task" || FolderType == "Reminder")
				{
					FolderType = "Task";
				}

				// Walks from the root on every call, as initFolder does, but with its own local
				// cursor, so PstFolderNew is not changed here.
				FolderInfo currentFolder = PSTStore.RootFolder;

				foreach (string FolderType1 in iFolderTypes)
				{
					if (PSTStore != null)
					{
                        try
                        {
                            IEnumerable<FolderInfo> subFolders = currentFolder.EnumerateFolders();
                            bool folderexists = false;
                            foreach (var subFolder in subFolders)
                            {
                                // Case-sensitive name match. If siblings share a name, the last
                                // one enumerated is entered.
                                if (subFolder.DisplayName == FolderType1)
                                { folderexists = true;
                                    currentFolder = subFolder;
                                }
                            }
                            if (folderexists == false)
                            {
						// Example: "\Calendar\Team" with both folders missing creates Calendar and
						// Team as Appointment. If Calendar already exists, Team is the first
						// folder to be created and gets None from its own name.
						if (FolderType == "")
						{
							if (FolderType1 == "Inbox")
							{
								FolderType = ("None");
							}
							else if (FolderType1 == "Tasks")
							{
								FolderType = ("Task");
							}
							else if (FolderType1 == "Calendar")
							{
								FolderType = ("Appointment");
							}
							else if (FolderType1 == "Contacts")
							{
								FolderType = ("Contact");
							}
							else if (FolderType1 == "Notes")
							{
								FolderType = ("StickyNote");
							}
							else if (FolderType1 == "Journal")
							{
								FolderType = ("Journal");
							}
							else
							{
								FolderType = ("None");
							}
						}
						// The chosen type string is passed to AddSubFolder as the second argument,
						// and the new folder becomes the cursor for the next segment.
						currentFolder = currentFolder.AddSubFolder(FolderType1, FolderType);
                            }
					}
                        catch
                        {
                        }
                    }
                }
				return PSTStore.RootFolder.RetrieveFullPath();
		}
        
        /// <summary>
        /// Builds a multipart/mixed MIME message from plain strings, writes it to path, and returns
        /// path whether or not the write succeeded. Address lists are split on ';', and each entry
        /// is split on '&lt;'. Attachments come from attachmentpath split on "=@=" and go in before
        /// the body part. The body is added as text/plain or text/html for BodyFormat "TEXT" or
        /// "HTML". Each section has its own catch, so a failing section is skipped and the rest is
        /// still written.
        /// </summary>
        private String CreateMimeInstance(String path, String MessageType, String htmlbody, String BodyFormat, String attachmentpath, String SenderAddress, String maildetail, String cc, String bcc, String sendDate, String subject)
		{
			string attachmentname = "";
            try
            {
                Mime Mime = new Mime();
                MimeEntity mainEntity = Mime.MainEntity;

                // To always gets a new list, even when maildetail is empty. From, Cc and Bcc are
                // set only when their input is non-empty.
                mainEntity.To = new AddressList();
                maildetail = maildetail.Trim();
                if( maildetail!="")
                { 
                    try
                    {
                        // Regex.Split on ";" splits literally. A trailing ';' produces an empty
                        // entry, which the check below skips.
                        String[] tomaillist = Regex.Split(maildetail, ";");
                        foreach (string Mailid in tomaillist)
                            {
                                if (Mailid != "")
                                {
                                    // Example: "Ann <X>" splits into "Ann " and "X>". Removing '>'
                                    // gives the display name "Ann ", with its trailing space, and
                                    // the address "X". An entry with no '<' is used whole as the
                                    // address.
                                    String[] display1 = Regex.Split(Mailid, "<");
                        int cnt = 0;
                        string disply2 = "";
                        string disply3 = "";
                                    cnt = display1.Length;
                                    if (cnt == 1)
                                    {
                                        mainEntity.To.Add(new MailboxAddress(Mailid));
                                    }
                                    else
                                    {
                                        if (cnt > 1)
                                        {
                                            disply2 = display1[0];
                                            disply3 = display1[1];
                                            string displaytemp = disply3.Replace(">", "");
                            disply3 = displaytemp;
                        }
                                        // Equal parts, as in "X<X>", give the single-argument form
                                        // with that text as the address.
                                        if (disply2 == disply3)
                        {
                                            mainEntity.To.Add(new MailboxAddress( disply2));
                                        }
                                        else
                        {
                                            mainEntity.To.Add(new MailboxAddress(disply2,disply3));
                                        }
                                    }
                                }
                        }
                    }
                catch
                {
                }
            }
            
                if (SenderAddress != "")
                {
                    try
                    {
                        mainEntity.From = new AddressList();
                        SenderAddress = SenderAddress.Trim();
                        String[] tomaillist = Regex.Split(SenderAddress, ";");
                        foreach (string Mailid in tomaillist)
                        {
                    	if (Mailid != "")
                    	{   
                            String[] display1 = Regex.Split(Mailid, "<");
                            int cnt = 0;
                            string disply2 = "";
                            string disply3 = "";
                            cnt = display1.Length;
                            if (cnt == 1)
                            {
                                mainEntity.From.Add(new MailboxAddress(Mailid));
                            }
                            else
                            {
                                if (cnt > 1)
                                {
                                    disply2 = display1[0];
                                    disply3 = display1[1];
                                    string displaytemp = disply3.Replace(">", "");
                                    disply3 = displaytemp;
                                }
                                if (disply2 == disply3)
                                {
                                    mainEntity.From.Add(new MailboxAddress(disply2));
                                }
                                else
                                {
                                    mainEntity.From.Add(new MailboxAddress(disply2, disply3));
                                }
                            }
                    	}
                        }
                    }
                    catch
                    {
                    }
                }
                
                if (cc != "")
                {
                    try
                    {
                        mainEntity.Cc= new AddressList();
                        cc = cc.Trim();
                        String[] tomaillist = Regex.Split(cc, ";");
                        foreach (string Mailid in tomaillist)
                        {
                    	  if (Mailid != "")
                    	  {   
                            String[] display1 = Regex.Split(Mailid, "<");
                            int cnt = 0;
                            string disply2 = "";
                            string disply3 = "";
                            cnt = display1.Length;
                            if (cnt == 1)
                            {
                                mainEntity.Cc.Add(new MailboxAddress(Mailid));
                            }
                            else
                            {
                                if (cnt > 1)
                                {
                                    disply2 = display1[0];
                                    disply3 = display1[1];
                                    string displaytemp = disply3.Replace(">", "");
                                    disply3 = displaytemp;
                                }
                                if (disply2 == disply3)
                                {
                                    mainEntity.Cc.Add(new MailboxAddress(disply2));
                                }
                                else
                                {
                                    mainEntity.Cc.Add(new MailboxAddress(disply2, disply3));
                                }
                            }
                      	}
                        }
                    }
                    catch
                    {
                    }
                }

                if (bcc != "")
                {
                    try
                    {
                        mainEntity.Bcc = new AddressList();
                        bcc = bcc.Trim();
                        String[] tomaillist = Regex.Split(bcc, ";");
                        foreach (string Mailid in tomaillist)
                        {
                    	  if (Mailid != "")
                    	  {   
			                String[] display1 = Regex.Split(Mailid, "<");
                            int cnt = 0;
                            string disply2 = "";
                            string disply3 = "";
                            cnt = display1.Length;
                            if (cnt == 1)
                            {
                                mainEntity.Bcc.Add(new MailboxAddress(Mailid));
                            }
                            else
                            {
                                if (cnt > 1)
                                {
                                    disply2 = display1[0];
                                    disply3 = display1[1];
                                    string displaytemp = disply3.Replace(">", "");
                                    disply3 = displaytemp;
                                }
                                if (disply2 == disply3)
                                {
                                    mainEntity.Bcc.Add(new MailboxAddress(disply2));
                                }
                                else
                                {
                                    mainEntity.Bcc.Add(new MailboxAddress(disply2, disply3));
                                }
                            }
                      	}
                        }
                    }
                    catch
                    {
                    }
                }

                // DateTime.Parse follows the current culture. Text it cannot parse leaves the
                // entity's Date unchanged.
                if (sendDate != null && sendDate !="")
                {
                    try
                    {
                        mainEntity.Date = DateTime.Parse(sendDate);
                    }
                    catch
                    {
                    }
                }
                if (subject != null)
                {
                    mainEntity.Subject=subject;
                }
                
				try { 
                // The message is multipart/mixed even without attachments, and the body goes in as
                // a child part.
                mainEntity.ContentType = MediaType_enum.Multipart_mixed;

                if (attachmentpath != "")
                {
                    // "=@=" has no regex metacharacters, so Split works literally:
                    // "C:\a.pdf=@=C:\b.txt" gives two parts named "a.pdf" and "b.txt". Because one
                    // try covers the whole loop, a failure such as an unreadable file skips the
                    // remaining attachments.
                    String[] attlist = Regex.Split(attachmentpath, "=@=");
                    foreach (string attname in attlist)
                    {
                    if (attname != "")
               	 {
                        attachmentname = Path.GetFileName(attname); 
                        MimeEntity mime2 = mainEntity.ChildEntities.Add();
                        mime2.ContentType = MediaType_enum.Application_octet_stream;
                        mime2.ContentDisposition = ContentDisposition_enum.Attachment;
                        mime2.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                        mime2.ContentDisposition_FileName = attachmentname;
                        mime2.DataFromFile(attname);
                    }
                    }
                }
				}
        catch { 
		}

                try
                {
                    // Added after the attachments, so the body is the last child part. For a
                    // BodyFormat other than "TEXT" or "HTML", this part stays without content.
                    MimeEntity mimesingle = mainEntity.ChildEntities.Add();
                    if (BodyFormat == "TEXT")
                    {
                        mimesingle.ContentType = MediaType_enum.Text_plain;
                        mimesingle.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        mimesingle.ContentDisposition = ContentDisposition_enum.Inline;
                        mimesingle.DataText = htmlbody;
                    }
                    else if (BodyFormat == "HTML")
                    {
                        mimesingle.ContentType = MediaType_enum.Text_html;
                        mimesingle.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        mimesingle.ContentDisposition = ContentDisposition_enum.Inline;
                        mimesingle.DataText = htmlbody;
                    }
                }
                catch
                {
                }

                // The method returns path whether or not this write succeeded, because every
                // failure is caught.
                Mime.ToFile(path);
            }
            catch
            {
            }
            return path;
		}
        /// <summary>
        /// Reads the file one character at a time as UTF-8, or in the encoding a byte-order mark
        /// names, and keeps every character except U+0000. The reader is closed before the text is
        /// returned.
        /// </summary>
        private static string ReadFileWithoutNulls(string filePath)
        {
            string content = "";
            char ch;
            System.IO.StreamReader reader = new System.IO.StreamReader(filePath, System.Text.Encoding.UTF8, true);
            while (!reader.EndOfStream)
            {
                ch = (char)reader.Read();
                if (Convert.ToInt32(ch) != 0)
                {
                    content = content + ch;
                }
            }
            reader.Close();
            reader.Dispose();
            return content;
        }
        /// <summary>
        /// Turns HTML into plain text with regular expressions. Whitespace is flattened, head,
        /// script and style blocks are removed, cells become tabs and block tags become carriage
        /// returns. Remaining tags are then stripped, a few entities are mapped and other short
        /// ones dropped, and runs of breaks and tabs are shortened. Line breaks in the output are
        /// bare \r characters.
        /// </summary>
        public static string ConvertHtmlToText(string source)
        {
                // Newlines become spaces first, so the later ".*" patterns, which stop at a
                // newline, can span a whole block.
                var result = source.Replace("\r", " ");
                result = result.Replace("\n", " ");
                result = result.Replace("\t", string.Empty);
                result = Regex.Replace(result, @"( )+", " ");

                // remove the headers
                result = Regex.Replace(result, @"<( )*head([^>])*>", "<head>", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"(<( )*(/)( )*head( )*>)", "</head>", RegexOptions.IgnoreCase);
                // The greedy ".*" runs from the first <head> to the last </head>.
                result = Regex.Replace(result, "(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);

                // remove the scripts
                result = Regex.Replace(result, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"(<( )*(/)( )*script( )*>)", "</script>", RegexOptions.IgnoreCase);
                // Greedy as above: with two script blocks, all text from the first opening tag to
                // the last closing tag is removed, including the content between them.
                result = Regex.Replace(result, @"(<script>).*(</script>)", string.Empty, RegexOptions.IgnoreCase);

                // remove the styles
                result = Regex.Replace(result, @"<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"(<( )*(/)( )*style( )*>)", "</style>", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, "(<style>).*(</style>)", string.Empty, RegexOptions.IgnoreCase);

                // table cells become tabs, block tags become line breaks
                result = Regex.Replace(result, @"<( )*td([^>])*>", "\t", RegexOptions.IgnoreCase);
                // Matches only bare tags: "<br>" and "< br >" become \r, while "<br/>" does not
                // match and is later removed without a break.
                result = Regex.Replace(result, @"<( )*br( )*>", "\r", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"<( )*li( )*>", "\r", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"<( )*div([^>])*>", "\r\r", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);
                // Any tag whose name starts with p matches, so "<pre>" also becomes a double
                // break. Closing tags such as "</p>" do not match.
                result = Regex.Replace(result, @"<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);

                // remove all the tags
                result = Regex.Replace(result, @"<[^>]*>", string.Empty, RegexOptions.IgnoreCase);

                // replace special characters
                result = Regex.Replace(result, @"&nbsp;", " ", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"&bull;", " * ", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"&lsaquo;", "<", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"&rsaquo;", ">", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"&trade;", "(tm)", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"&frasl;", "/", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"<", "<", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @">", ">", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"&copy;", "(c)", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"&reg;", "(r)", RegexOptions.IgnoreCase);
                // Removes any leftover entity of 2 to 6 characters between & and ;. For example,
                // "&amp;" and "&#39;" are dropped rather than converted.
                result = Regex.Replace(result, @"&(.{2,6});", string.Empty, RegexOptions.IgnoreCase);

                // remove extra line breaks and tabs
                result = Regex.Replace(result, "(\r)( )+(\r)", "\r\r", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, "(\t)( )+(\t)", "\t\t", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, "(\t)( )+(\r)", "\t\r", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, "(\r)( )+(\t)", "\r\t", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, "(\r)(\t)+(\r)", "\r\r", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, "(\r)(\t)+", "\r\t", RegexOptions.IgnoreCase);

                // Each pass replaces runs of the current length with the shorter form and then
                // lengthens the pattern. Five \r become four after pass one, where three are
                // replaced by two, and then two after pass two. The loop bound is re-read as the
                // text shrinks.
                string breaks = "\r\r\r";
                string tabs = "\t\t\t\t\t";
                for (var i = 0; i < result.Length; i++)
                {
                    result = result.Replace(breaks, "\r\r");
                    result = result.Replace(tabs, "\t\t\t\t");
                    breaks = breaks + "\r";
                    tabs = tabs + "\t";
                }

                return result;
        }
		/// <summary>
		/// Keeps only ASCII letters, digits, underscore and dot. For example, "Re: Q&amp;A #2.msg"
		/// becomes "ReQA2.msg".
		/// </summary>
		public string RemoveSpecialCharacters(string str)
		{
			return System.Text.RegularExpressions.Regex.Replace(str, "[^a-zA-Z0-9_.]+", "", RegexOptions.Compiled);
		}

		/// <summary>
		/// Decodes Base64 and reads the bytes as UTF-8; for example, "SGk=" gives "Hi". Input that
		/// is not valid Base64 throws FormatException.
		/// </summary>
		private string Base64Decode(string base64EncodedData)
		{
			var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
			return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
		}
		
		/// <summary>
		/// Returns a prompt for null. Otherwise the argument is cast to object[] and its first
		/// element's text is returned, so another type throws InvalidCastException and an empty
		/// array throws IndexOutOfRangeException.
		/// </summary>
		private static string GetProcessName(object message)
		{
			if (message == null)
			{
				return "Please select a process to stop";
			}
			else
			{
				Type typeFromHandle = message.GetType();
				return ((object[])message)[0].ToString();
			}
		}
		/// <summary>
		/// Depth-first search that returns the first node, visiting a parent before its children,
		/// whose FullPath equals path exactly and case-sensitively.
		/// </summary>
		public System.Windows.Forms.TreeNode GetNodeFromPath(System.Windows.Forms.TreeNodeCollection nodes, string path)
		{
			TreeNode foundNode = null;
			foreach (TreeNode node in nodes)
			{
				// Compare node to path
				if (node.FullPath == path)
				{
					return node;
				}

				// If node has children, search children
				if (node.Nodes.Count > 0)
				{
					foundNode = GetNodeFromPath(node.Nodes, path);
				}

				// If we found a node in children, return it
				if (foundNode != null)
				{
					return foundNode;
				}
			}
			// return null if nothing instead of causing exception
			return null;
		}
		/// <summary>
		/// Only an OK result changes the destination; cancelling keeps the previous path.
		/// txtDestination is disabled, so this dialog is how the user sets the folder.
		/// </summary>
		private void btnSourceDest_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog openfile = new System.Windows.Forms.FolderBrowserDialog();
			
			DialogResult result = openfile.ShowDialog();
			if (result == DialogResult.OK)
			{
				DestinationFolderPath = openfile.SelectedPath;
					
				txtDestination.Text = DestinationFolderPath;
			}
		}

        /// <summary>
        /// Builds DestinationFolderPath\DestinationStoreName.pst; for example, "D:\Out" and "Mail"
        /// give "D:\Out\Mail.pst". If that file exists, the current time in the culture's default
        /// format is inserted before ".pst", with ':', '\', '/' and '-' removed and spaces kept.
        /// </summary>
        public string getPSTPath(string SelectedFolder)
        {
                string PSTFileName1 = DestinationFolderPath + "\\" + DestinationStoreName + ".pst";
                
                if (System.IO.File.Exists(PSTFileName1))
                {
                    string CurrentTime;
                    System.DateTime currentdate = System.DateTime.Now;
                    CurrentTime = currentdate.ToString();
                    CurrentTime = CurrentTime.Replace(":", "");
                    CurrentTime = CurrentTime.Replace("\\", "");
                    CurrentTime = CurrentTime.Replace("/", "");
                    CurrentTime = CurrentTime.Replace("-", "");
                    PSTFileName1 = DestinationFolderPath + "\\" + DestinationStoreName + CurrentTime + ".pst";
                }
            return PSTFileName1;
        }

	/// <summary>
	/// Asks for confirmation; answering No leaves the export running.
	/// </summary>
	private void CancelExportOptions_Click(object sender, EventArgs e)
		{
                DialogResult result = MessageBox.Show("Are you sure you want to cancel?", "Cancel Exporting", MessageBoxButtons.YesNo);
            	
            	if (result == DialogResult.Yes)
            	{
                        // Sets StopProcess to 1 before the form is closed. LoadData reads it before
                        // each folder and each file and ends the run there.
                        StopProcess = 1;
                        try
                        {
                            // ThreadState is compared through its name text. Any exception raised
                            // in this check is ignored.
                            if(thdFileIO.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString())
                            {
                                if (thdFileIO != null)
                                {
                                    thdFileIO.Suspend();
                                    thdsFileIO = null;
                                }
                            }
                        }
                        catch
                        {
                        }
                    // Close raises FormClosing, which sets StopProcess again and repeats the
                    // thread check.
                    this.Close();
           	}
    }

	private void ExportMSGOptions_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            // Closing the window during an export ends the run as Cancel does.
            StopProcess = 1;
            // e.Cancel is left unchanged, so the form closes. A running LoadData sees the flag at
            // its next check.
            try
            {
                if (thdFileIO.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString())
                {
                    if (thdFileIO != null)
                    {
                        thdFileIO.Suspend();
                        thdsFileIO = null;
                    }
                }
            }
            catch
            {
            }
        }

	/// <summary>
	/// Maps the combo text to the code LoadData branches on: ".EML Format" gives ".MSG", ".VCF
	/// Format" gives ".VMSG", ".VCF Format(One tdb for folder)" gives ".VMSG1" and ".VCS Format"
	/// gives ".VCAL". Matching is exact, so an edited item text in InitializeComponent needs the
	/// same edit here. Unmatched text falls back to ".PST". A code without a LoadData branch
	/// reaches that method's final else.
	/// </summary>
	private void ChangeType(object sender, System.EventArgs e)
		{
			// -1 means nothing is selected, and ExportType then keeps its previous value.
			if (cmbExportType.SelectedIndex == -1)
			{
				return;
			}
			else
			{
				if (cmbExportType.Text == ".PST Format")
				{
					ExportType = ".PST";
				}
				else if (cmbExportType.Text == ".VCF Format(One tdb for folder)")
				{
                    ExportType = ".VMSG1";
                }
                else if (cmbExportType.Text == ".MBOX Format")
                {
                    ExportType = ".MBOX";
                }
				else if (cmbExportType.Text == ".EML Format")
				{
					ExportType = ".MSG";
				}
                else if (cmbExportType.Text == ".VCS Format")
                {
                    ExportType = ".VCAL";
                }
                else if (cmbExportType.Text == ".Outlook App Format")
				{
                    ExportType = ".VMSG2";
                }
				else if (cmbExportType.Text == ".VCF Format")
				{
                    ExportType = ".VMSG";
                }
                else
                {
                    ExportType = ".PST";
                }
            }
        }
        /// <summary>
        /// FindString returns the first item that starts with the text, ignoring case. Setting
        /// SelectedIndex raises SelectedIndexChanged, so ChangeType runs and sets ".PST". The label
        /// ends up as, for example, "Version :   SE***".
        /// </summary>
        void ExportMSGOptions_Load(object sender, EventArgs e)
        {
           int i= cmbExportType.FindString(".PST Format");
            cmbExportType.SelectedIndex = i;
            lblConvertedText.Text = lblConvertedText.Text  +"   " + SoftwareAs + "***";
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(). The base class disposes the
        /// controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides sizes and positions, it wires the events the form relies on:
        /// Convert to btnClose_Click, Cancel to CancelExportOptions_Click, Browse to
        /// btnSourceDest_Click and combo changes to ChangeType, plus Load and FormClosing. The
        /// combo items here are the exact texts ChangeType compares.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportMSGOptions));
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSourceDest = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Progress1 = new System.Windows.Forms.ProgressBar();
            this.Label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.cmbExportType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grdResult = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumnMailbox = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnFolder = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnLoaded = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnSaved = new BrightIdeasSoftware.OLVColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.lblConvertedText = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResult)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDestination
            // 
            this.txtDestination.Enabled = false;
            this.txtDestination.Location = new System.Drawing.Point(11, 16);
            this.txtDestination.Multiline = true;
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(516, 27);
            this.txtDestination.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.btnSourceDest);
            this.groupBox1.Controls.Add(this.txtDestination);
            this.groupBox1.Location = new System.Drawing.Point(9, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(614, 56);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // btnSourceDest
            // 
            this.btnSourceDest.Location = new System.Drawing.Point(533, 16);
            this.btnSourceDest.Name = "btnSourceDest";
            this.btnSourceDest.Size = new System.Drawing.Size(75, 28);
            this.btnSourceDest.TabIndex = 6;
            this.btnSourceDest.Text = "Browse";
            this.btnSourceDest.UseVisualStyleBackColor = true;
            this.btnSourceDest.Click += new System.EventHandler(this.btnSourceDest_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(13, 14);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(91, 13);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Destination Folder";
            // 
            // btnClose
            // 
            this.btnClose.Image = global::qualeMex.Properties.Resources.convert;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(205, 537);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 40);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Convert";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::qualeMex.Properties.Resources.cancel;
            this.btnCancel.Location = new System.Drawing.Point(331, 537);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 40);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.CancelExportOptions_Click);
            // 
            // Progress1
            // 
            this.Progress1.Location = new System.Drawing.Point(11, 511);
            this.Progress1.Name = "Progress1";
            this.Progress1.Size = new System.Drawing.Size(612, 18);
            this.Progress1.TabIndex = 17;
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(176, 486);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(447, 19);
            this.Label2.TabIndex = 18;
            // 
            // cmbExportType
            // 
            this.cmbExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExportType.FormattingEnabled = true;
            this.cmbExportType.Items.AddRange(new object[] {
            ".PST Format",
            ".VCF Format(One tdb for folder)",
            ".EML Format",
            ".VCS Format",
            ".Outlook App Format",
            ".VCF Format"});
            this.cmbExportType.Location = new System.Drawing.Point(6, 116);
            this.cmbExportType.Name = "cmbExportType";
            this.cmbExportType.Size = new System.Drawing.Size(617, 21);
            this.cmbExportType.TabIndex = 26;
            this.cmbExportType.SelectedIndexChanged += new System.EventHandler(this.ChangeType);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 14);
            this.label1.TabIndex = 25;
            this.label1.Text = "Export Format :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "Status";
            // 
            // grdResult
            // 
            this.grdResult.AllColumns.Add(this.olvColumnMailbox);
            this.grdResult.AllColumns.Add(this.olvColumnFolder);
            this.grdResult.AllColumns.Add(this.olvColumnLoaded);
            this.grdResult.AllColumns.Add(this.olvColumnSaved);
            this.grdResult.AllowColumnReorder = true;
            this.grdResult.AllowDrop = true;
            this.grdResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdResult.CellEditUseWholeCell = false;
            this.grdResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnMailbox,
            this.olvColumnFolder,
            this.olvColumnLoaded,
            this.olvColumnSaved});
            this.grdResult.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdResult.FullRowSelect = true;
            this.grdResult.GridLines = true;
            this.grdResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.grdResult.HeaderUsesThemes = true;
            this.grdResult.HeaderWordWrap = true;
            this.grdResult.HideSelection = false;
            this.grdResult.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.grdResult.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.grdResult.IncludeColumnHeadersInCopy = true;
            this.grdResult.Location = new System.Drawing.Point(9, 166);
            this.grdResult.Name = "grdResult";
            this.grdResult.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.grdResult.ShowGroups = false;
            this.grdResult.ShowImagesOnSubItems = true;
            this.grdResult.Size = new System.Drawing.Size(614, 317);
            this.grdResult.TabIndex = 27;
            this.grdResult.UseCompatibleStateImageBehavior = false;
            this.grdResult.UseExplorerTheme = true;
            this.grdResult.UseFiltering = true;
            this.grdResult.View = System.Windows.Forms.View.Details;
            this.grdResult.VirtualMode = true;
            // 
            // olvColumnMailbox
            // 
            this.olvColumnMailbox.AspectName = "mailbox_name";
            this.olvColumnMailbox.Text = "Mailbox Name";
            this.olvColumnMailbox.Width = 123;
            // 
            // olvColumnFolder
            // 
            this.olvColumnFolder.AspectName = "folder_path";
            this.olvColumnFolder.FillsFreeSpace = true;
            this.olvColumnFolder.Text = "Folder Path";
            this.olvColumnFolder.Width = 181;
            // 
            // olvColumnLoaded
            // 
            this.olvColumnLoaded.AspectName = "loaded_message_count";
            this.olvColumnLoaded.Text = "Loaded Messages";
            this.olvColumnLoaded.Width = 150;
            // 
            // olvColumnSaved
            // 
            this.olvColumnSaved.AspectName = "saved_message_count";
            this.olvColumnSaved.Text = "Saved Messages";
            this.olvColumnSaved.Width = 100;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 489);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "Processing Status :";
            // 
            // lblConvertedText
            // 
            this.lblConvertedText.AutoSize = true;
            this.lblConvertedText.BackColor = System.Drawing.Color.Transparent;
            this.lblConvertedText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConvertedText.ForeColor = System.Drawing.Color.Teal;
            this.lblConvertedText.Location = new System.Drawing.Point(7, 548);
            this.lblConvertedText.Name = "lblConvertedText";
            this.lblConvertedText.Size = new System.Drawing.Size(97, 17);
            this.lblConvertedText.TabIndex = 30;
            this.lblConvertedText.Text = "Version :";
            // 
            // ExportMSGOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(635, 594);
            this.Controls.Add(this.lblConvertedText);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.grdResult);
            this.Controls.Add(this.cmbExportType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Progress1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportMSGOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Options";
            this.Load += new System.EventHandler(this.ExportMSGOptions_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportMSGOptions_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}

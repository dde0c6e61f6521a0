/*
 * Exports the checked mailboxes of a parsed Exchange store to the chosen output format: one PST
 * file per mailbox, a folder tree of per-message files, or one mbox file per folder. It first
 * collects the selected mailboxes on the UI thread. It then walks the full folder list, sorted by
 * path, once per mailbox, skipping folders that belong to other mailboxes or are unchecked. For
 * each kept folder it recreates the folder in the output, loads the message headers on demand,
 * picks the property tables by Exchange version, and converts each message into a contact,
 * appointment, task, note or mail item. The _isinterupt flag is checked between mailboxes, folders
 * and messages, and at the end it decides whether the form closes or a success message is shown.
 */
#region

using Aspose.Email.Calendar;
using Aspose.Email.Mapi;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using qualeMex;

#endregion

namespace qualeMex
{
    public partial class SaveMailbox : Form
    {
        /// <summary>
        /// Runs as a BackgroundWorker DoWork handler, away from the UI thread. Every control change
        /// below is wrapped in a MethodInvoker and sent through Invoke when InvokeRequired is true,
        /// otherwise it runs directly. It reads form state set before the run (_filetype,
        /// pstFolderPath, EDBFilePath, exchangeVersion, ispubdb, SoftwareAs, AllMailBoxDetails,
        /// AllMailboxFolderTreeList). It writes the fields selectedMailboxes, loggingDetails,
        /// logRow and messageHeaderCol, which the delegates read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void saveMailBoxBackgroundProcess(object sender, DoWorkEventArgs e)
        {
            // Both lists are rebuilt on every run, so a second backup starts from an empty
            // selection rather than adding to the previous one.
            selectedMailboxes = new List<ExMailBoxDetailsClass>();
            loggingDetails = new List<savingLogProgress>();

            // Selection reads TreeNode.Checked, so it is packed into a delegate for the UI thread.
            // Invoke waits for the delegate to finish, so selectedMailboxes is complete before the
            // loop below reads it.
            MethodInvoker selectMailboxes = () =>
            {
                // Stop stays disabled while the first mailbox is processed. resetProgress turns it
                // back on at the end of each mailbox.
                btnStop.Enabled = false;

                // For a public folder database the tree state is not consulted. A single synthetic
                // entry with MailBoxID "PUBLICDB" stands for the whole store, and the folder
                // filter later matches folders against that ID.
                if (ispubdb)
                {
                    var mailboxObj1 = new ExMailBoxDetailsClass();
                    mailboxObj1.MailBoxID = "PUBLICDB";
                    mailboxObj1.MailBoxName = "PUBLIC FOLDERS";
                    mailboxObj1.MailBoxShortName = "First Administrative Group/Servers";
                    selectedMailboxes.Add(mailboxObj1);
                }
                else
                {
                    // A mailbox is taken if its own node is checked, or if CheckCheckedItems
                    // returns a positive count for its child nodes. Checking a single subfolder is
                    // therefore enough to include the mailbox. The two branches exclude each
                    // other, so each mailbox is added at most once.
                    foreach (var mailbox in AllMailBoxDetails)
                    {
                        if (mailbox.MailBoxTreeNode.Checked)
                        {
                            selectedMailboxes.Add(mailbox);
                        }

                        else if (CheckCheckedItems(mailbox.MailBoxTreeNode.Nodes) > 0)
                        {
                            selectedMailboxes.Add(mailbox);
                        }
                    }
                }
            };

            // progressBar2 only serves to test which thread is running. All controls of the form
            // share the UI thread, so the delegate may touch any of them.
            if (progressBar2.InvokeRequired)
            {
                progressBar2.Invoke(selectMailboxes);
            }
            else
            {
                selectMailboxes();
            }

            // Counts the folders visited for the current mailbox. It drives the outer progress bar
            // and is reset at the start of each mailbox.
            var foldersaveCount = 0;


            // TakeWhile ends the mailbox loop before the next mailbox starts once _isinterupt is
            // set. A mailbox already in progress notices the flag through its own checks in the
            // folder and message loops.
            foreach (var box in selectedMailboxes.TakeWhile(box => !_isinterupt))
            {
                var mailBoxName = box.MailBoxName;

                // The cleaned name is used for the PST file name, the export directory name, the
                // folder path stripping below and the log row.
                mailBoxName = MakeValidFileName(mailBoxName);

                // Example: with pstFolderPath "C:/out" and a mailbox named "Sales", the PST path
                // is "C:/out/Sales.pst".
                var mailBoxPath = pstFolderPath + "/" + mailBoxName + ".pst";


                if (_filetype == "pst")
                {
                    // pstGenerationsize is cleared before each new PST is created, so the value
                    // starts at zero for every mailbox.
                    pstGenerationsize = 0;
                    CreatePSTFile(mailBoxPath, mailBoxName);
                }

                else
                {
                    // File formats get a plain directory per mailbox, with no extension.
                    // Directory.CreateDirectory does nothing if the directory already exists, so
                    // rerunning into the same output folder does not fail here.
                    mailBoxPath = pstFolderPath + "/" + mailBoxName;
                    Directory.CreateDirectory(mailBoxPath);
                }

                var mailboxTreeObj = new ExMailBoxFolderTreeClass();

                // The outer bar's maximum is the count of all folders in the store, not just this
                // mailbox's folders. The loop below visits every folder and counts it before
                // filtering, so the bar still fills completely.
                MethodInvoker setHoldMaximum = () =>
                {
                    progressBarHoldDisplay.Maximum =
                        AllMailboxFolderTreeList.Count;
                };

                if (progressBarHoldDisplay.InvokeRequired)
                {
                    progressBarHoldDisplay.Invoke(setHoldMaximum);
                }
                else
                {
                    setHoldMaximum();
                }


                // Restarting the count lets the outer bar run from 0 for every mailbox.
                // logFileWrite holds the open mbox writer for the folder being written and stays
                // null in other formats.
                foldersaveCount = 0;
                StreamWriter logFileWrite = null;
                // Sorting by PATH puts a parent folder before its children. AddStrucuterPST
                // and CreateExportFolder then meet the parent path before any subfolder path.
                var sortedMailboxFolders = AllMailboxFolderTreeList.OrderBy(o => o.PATH).ToList();


                // Every folder of every mailbox is visited here. The mailbox and checkbox filters
                // come after the progress update, not before.
                foreach (var mailboxFolder in sortedMailboxFolders)
                {

                    // A stop request is honoured between folders. The current PST is still closed
                    // after the loop, because the break only leaves this inner loop.
                    if (_isinterupt)
                        break;

                    // The percentage is rounded with Math.Round's default to-even rule. For
                    // example, 5 of 8 folders gives 62.5, which displays as 62%, while 3 of 8
                    // gives 37.5, which displays as 38%.
                    foldersaveCount = foldersaveCount + 1;

                    var percentage2 = (double) foldersaveCount / AllMailboxFolderTreeList.Count * 100;
                    var progresspercent = Convert.ToInt32(Math.Round(percentage2, 0));

                    // The lambda reads the current foldersaveCount and progresspercent. Invoke is
                    // synchronous, so the worker cannot move on before the values are shown. The
                    // inner bar is zeroed for each folder.
                    MethodInvoker showFolderProgress = () =>
                    {
                        progressBarHoldDisplay.Value =
                            foldersaveCount;
                        lblHoldDisplay.Text = progresspercent + "%";
                        progressBar2.Value = 0;
                    };

                    if (progressBarHoldDisplay.InvokeRequired)
                    {
                        progressBarHoldDisplay.Invoke(showFolderProgress);
                    }
                    else
                    {
                        showFolderProgress();
                    }


                    // Folders of other mailboxes are skipped only after they have advanced the
                    // progress bar. This keeps progressBarHoldDisplay.Value in step with its
                    // maximum.
                    if (box.MailBoxID != mailboxFolder.MailBoxID)
                    {
                        continue;
                    }

                    var mailBoxFolder = mailboxFolder.FolderTreeNode;

                    // Only folders whose tree node exists and is checked are exported. A checked
                    // mailbox with unchecked folders therefore produces an empty PST or directory.
                    if (mailBoxFolder == null || !mailBoxFolder.Checked)
                    {
                        continue;
                    }

                    // logRow is a field rather than a local, so the grid delegates further down
                    // refer to the row of the folder currently being written.
                    logRow = new savingLogProgress();

                    logRow.mailbox_name = mailBoxName;

                    var emailClientRootPath = "";
                    var folderclass = mailboxFolder.CLSTYPE.ToString();


                    // The store path, the mailbox name and the root label are removed from the
                    // node's full path, leaving the folder path relative to the mailbox. For
                    // example, if the tree's separator is "/", then "C:/db/Sales/Inbox" with
                    // EDBFilePath "C:/db" becomes "/Inbox".
                    var text = mailboxFolder.FolderTreeNode.FullPath;
                    var otherPath = "";
                    text = text.Replace(EDBFilePath + "/" + mailBoxName, "");
                    text = text.Replace(EDBFilePath, "");
                    text = text.Replace("Root - Mailbox Store", "");
                    // This relative path is shown in the log. It is also what defines the folder
                    // in the PST structure or, after cleaning, in the export directory.
                    logRow.folder_path = text;


                    // Both counts start at zero for each folder. The loaded count is filled in
                    // once the headers are known, and the saved count is updated after every
                    // message.
                    logRow.loaded_message_count = 0;
                    logRow.saved_message_count = 0;
                    var itemFolderName = mailboxFolder.FOLDER_NAME.ToString().ToLower();

                    // accesedFolder is the same object as mailboxFolder, so headers loaded through
                    // it are cached on the folder list entry itself.
                    var accesedFolder = mailboxFolder;

                    if (_filetype == "pst")
                    {
                        // The PST structure is given the relative path and the folder's container
                        // class string. File formats instead get a directory built from the
                        // mailbox directory plus the cleaned relative path.
                        AddStrucuterPST(text, folderclass);
                    }
                    else
                    {
                        // Errors while building the export directory are swallowed. Any later file
                        // write into a missing directory fails inside its own try block, and that
                        // item is dropped.
                        try
                        {
                            otherPath = mailBoxPath +
                                      MakeValidFileName(text);
                            CreateExportFolder(otherPath);
                        }
                        catch
                        {
                        }
                    }


                    // A marquee is shown while the headers load, because the message count is not
                    // known yet. The new log row is added, selected and scrolled into view.
                    MethodInvoker showLoading = () =>
                    {
                        progressBar2.Style = ProgressBarStyle.Marquee;
                        loggingGrid.AddObject(logRow);
                        loggingGrid.SelectObject(logRow);
                        loggingGrid.EnsureVisible(loggingGrid.GetItemCount() - 1);
                        lblStatus.Text = @"Loading messages from the mailbox...";
                    };

                    if (progressBar2.InvokeRequired)
                    {
                        progressBar2.Invoke(showLoading);
                    }
                    else
                    {
                        showLoading();
                    }


                    // Headers are read lazily and kept on the folder object. A folder that was
                    // already loaded, for example during an earlier backup in the same session, is
                    // not read again. messageHeaderCol is a field so that showLoaded can see it.
                    if (accesedFolder.MessageHeaderList == null)
                    {
                        ReadData(accesedFolder);
                        messageHeaderCol = accesedFolder.MessageHeaderList;
                    }
                    else
                    {
                        messageHeaderCol = accesedFolder.MessageHeaderList;
                    }


                    // The bar switches back to block style because from here on its Value follows
                    // message numbers.
                    MethodInvoker showStarting = () =>
                    {
                        progressBar2.Style = ProgressBarStyle.Blocks;
                        lblStatus.Text = @"Staring backup process...";
                    };

                    if (progressBar2.InvokeRequired)
                    {
                        progressBar2.Invoke(showStarting);
                    }
                    else
                    {
                        showStarting();
                    }

                    // A folder with no headers, or whose header list stays null, keeps its log row
                    // with a loaded count of 0. No PST folder items, mbox file or message files
                    // are written for it.
                    if (messageHeaderCol != null && messageHeaderCol.Count > 0)
                    {
                        if (_filetype == "pst")
                        {
                            // Called only for folders that have messages, after AddStrucuterPST
                            // has been called for the same path. PST items in the loop below are
                            // added through currentPstFolder.
                            AddFolderPST(text);
                        }

                        // The inner bar's maximum is the header count, because its Value is later
                        // set to each message's szNo.
                        MethodInvoker showLoaded = () =>
                        {
                            progressBar2.Maximum = messageHeaderCol.Count;
                            logRow.loaded_message_count = messageHeaderCol.Count;
                            loggingGrid.RefreshObject(logRow);
                        };

                        if (progressBar2.InvokeRequired)
                        {
                            progressBar2.Invoke(showLoaded);
                        }
                        else
                        {
                            showLoaded();
                        }

                        var attachmentTableName = "";
                        // The attachment table is looked up by version and key. The 2010 branch
                        // replaces it with the ATTACHMENT2 entry, and the 2013 branch looks up the
                        // same key again.
                        attachmentTableName = GetAttachmentTableName(exchangeVersion, "ATTACHMENTTableName");

                        var mailbox = box.MailBoxID.ToLower();
                        var MailBoxPropsTable = "";
                        // The property table depends on the Exchange version. 2003 and 2007 use a
                        // fixed table name, 2010 builds one from a trimmed ID, and 2013 builds one
                        // from the lowercased mailbox ID. For any other version MailBoxPropsTable
                        // stays an empty string.
                        if (exchangeVersion == 2003 || (exchangeVersion == 2007))
                        {
                            MailBoxPropsTable = "MailBoxPropsTable_1";
                        }
                        else if (exchangeVersion == 2010)
                        {
                            attachmentTableName = GetAttachmentTableName(exchangeVersion, "ATTACHMENT2TableName");
                            var folderID = mailboxFolder.ID;
                            var id = mailboxFolder.MailBoxID;
                            // In a public folder store the folder's own ID selects the table. In a
                            // mailbox store the mailbox ID does, and id already holds that value.
                            if (ispubdb)
                            {
                                id = mailboxFolder.ID;
                            }
                            else
                            {
                                folderID = mailboxFolder.MailBoxID;
                            }

                            if (folderID.Length > 16)

                                folderID = folderID.Substring(3);

                            // IDs longer than 16 characters lose their first three characters. For
                            // example, a 19-character ID keeps its last 16 characters. IDs of 16
                            // characters or fewer pass through unchanged.
                            if (id.Length > 16)

                                id = id.Substring(3);
                            MailBoxPropsTable = GetReplaceTableName(id, exchangeVersion, attachmentTableName);
                        }
                        else if (exchangeVersion == 2013)
                        {
                            attachmentTableName = GetAttachmentTableName(exchangeVersion, "ATTACHMENTTableName");
                            // The folder filter above guarantees that mailboxFolder.MailBoxID
                            // equals box.MailBoxID, so this matches the lowercased value set
                            // before the version checks.
                            mailbox = mailboxFolder.MailBoxID.ToLower();
                            MailBoxPropsTable = GetReplaceTableName(mailbox, exchangeVersion, attachmentTableName);
                        }


                        // In mbox mode each folder gets one file, named after the folder node's
                        // text plus ".mbox" and placed inside the folder's export directory. The
                        // writer stays open across all of the folder's messages and is closed
                        // after the loop. An open failure is swallowed.
                        if (_filetype == "mbox")
                        {
                            try
                            {
                                emailClientRootPath = otherPath + "/" + MakeValidFileName(mailBoxFolder.Text) +
                                                      "." + _filetype;
                                logFileWrite = new StreamWriter(emailClientRootPath);
                            }
                            catch
                            {
                            }
                        }

                        foreach (ExMailHeaderClass email in messageHeaderCol)
                        {
                            // && binds tighter than ||, so the loop ends on a stop request, or
                            // when SoftwareAs is not "Full" and the header's szNo is above 29. In
                            // that limited mode the folder ends at the first header numbered 30 or
                            // more.
                            if (_isinterupt || SoftwareAs != "Full" && email.szNo > 29)
                            {
                                break;
                            }

                            var szSEEKKEY = email.szSEEKKEY.ToString();
                            var szATTSTAT = email.szATTSTAT.ToString();
                            // Message data is extracted only once per header. ExtractMessageData
                            // is given the seek key, the property table, the header's own
                            // attachment table, the attachment status and the mailbox ID, and
                            // fills the email object so that a later run can reuse it.
                            if (email.MessageBody == null)
                            {
                                MailBoxRecovery.ExtractMessageData(szSEEKKEY, MailBoxPropsTable, email.AttachmentTableName,
                                    szATTSTAT, box.MailBoxID,email);
                            }


                            // The inner bar shows the message number. This is why its maximum was
                            // set to the header count.
                            MethodInvoker showMessageNumber = () => { progressBar2.Value = email.szNo; };

                            if (progressBar2.InvokeRequired)
                            {
                                progressBar2.Invoke(showMessageNumber);
                            }
                            else
                            {
                                showMessageNumber();
                            }

                            // Per-message formats name each file by its message number. For
                            // example, szNo 12 in eml mode gives otherPath + "/12.eml". In pst
                            // mode the path stays empty, and in mbox mode it keeps the folder's
                            // mbox path.
                            if (_filetype == "msg" || _filetype == "eml" || _filetype == "cloudpst" ||
                                _filetype == "vcf" || _filetype == "ics" || _filetype == "thunderbird")
                            {
                                emailClientRootPath = otherPath + "/" + email.szNo + "." + _filetype;
                            }


                            // The item kind is chosen by substrings of the lowercased type, in a
                            // fixed order: contact, appointment, task request, note, and then
                            // anything else. A type that contains more than one keyword takes the
                            // first matching branch.
                            if (email.szTYPE.ToLower().Contains("contact"))
                            {
                                // The contact is filled only from ContactItems. When ContactItems
                                // is null, nothing is written for this item, but the progress
                                // update still counts it.
                                MapiContact contact = new MapiContact();
                                var contactElement = "";
                                if (email.ContactItems != null)
                                    try
                                    {
                                        // Each check reads the value for one numeric string key
                                        // and, if it is not null, copies its text into one contact
                                        // field. Where two keys feed the same field, such as
                                        // GivenName or Profession, the later check decides the
                                        // final value.
                                        var contactDetails = email.ContactItems;

                                        if (contactDetails["6637761"] != null)
                                        {
                                            contactElement = contactDetails["6637761"].ToString();
                                            contact.NameInfo.DisplayName = contactElement;
                                        }

                                        if (contactDetails["6651203"] != null)
                                        {
                                            contactElement = contactDetails["6651203"].ToString();
                                            contact.NameInfo.GivenName = contactElement;
                                        }
                                        if (contactDetails["6656023"] != null)
                                        {
                                            contactElement = contactDetails["6656023"].ToString();
                                            contact.NameInfo.Surname = contactElement;
                                        }
                                        if (contactDetails["12582919"] != null)
                                        {
                                            contactElement = contactDetails["12582919"].ToString();
                                            contact.NameInfo.GivenName = contactElement;
                                        }
                                        if (contactDetails["12586273"] != null)
                                        {
                                            contactElement = contactDetails["12586273"].ToString();
                                            contact.NameInfo.Nickname = contactElement;
                                        }
                                        if (contactDetails["12595707"] != null)
                                        {
                                            contactElement = contactDetails["12595707"].ToString();
                                            contact.NameInfo.MiddleName = contactElement;
                                        }
                                        if (contactDetails["12616719"] != null)
                                        {
                                            contactElement = contactDetails["12616719"].ToString();
                                            contact.ProfessionalInfo.Title = contactElement;
                                        }
                                        if (contactDetails["12608137"] != null)
                                        {
                                            contactElement = contactDetails["12608137"].ToString();
                                        }
                                        if (contactDetails["12969991"] != null)
                                        {
                                            contactElement = contactDetails["12969991"].ToString();
                                            contact.Telephones.HomeTelephoneNumber = contactElement;
                                        }
                                        if (contactDetails["12970051"] != null)
                                        {
                                            contactElement = contactDetails["12970051"].ToString();
                                            contact.Telephones.MobileTelephoneNumber = contactElement;
                                        }
                                        if (contactDetails["12948767"] != null)
                                        {
                                            contactElement = contactDetails["12948767"].ToString();
                                            contact.Telephones.BusinessTelephoneNumber = contactElement;
                                        }
                                        if (contactDetails["12948799"] != null)
                                        {
                                            contactElement = contactDetails["12948799"].ToString();
                                            contact.Telephones.Business2TelephoneNumber = contactElement;
                                        }
                                        if (contactDetails["12949183"] != null)
                                        {
                                            contactElement = contactDetails["12949183"].ToString();
                                            contact.Telephones.Home2TelephoneNumber = contactElement;
                                        }
                                        if (contactDetails["12595423"] != null)
                                        {
                                            contactElement = contactDetails["12595423"].ToString();
                                            // Fax and e-mail entries are assigned by casting the
                                            // string to MapiContactElectronicAddress, which relies
                                            // on that type's explicit conversion from string.
                                            contact.ElectronicAddresses.PrimaryFax = (MapiContactElectronicAddress) contactElement;
                                        }
                                        if (contactDetails["12949247"] != null)
                                        {
                                            contactElement = contactDetails["12949247"].ToString();
                                            contact.ElectronicAddresses.Email1 = (MapiContactElectronicAddress) contactElement;
                                        }
                                        if (contactDetails["12949263"] != null)
                                        {
                                            contactElement = contactDetails["12949263"].ToString();
                                            contact.ElectronicAddresses.Email1 = (MapiContactElectronicAddress) contactElement;
                                        }
                                        if (contactDetails["12949263"] != null)
                                        {
                                            contactElement = contactDetails["12949263"].ToString();
                                            contact.ElectronicAddresses.Email1.EmailAddress = contactElement;
                                        }
                                        if (contactDetails["12948911"] != null)
                                        {
                                            contactElement = contactDetails["12948911"].ToString();
                                            contact.ElectronicAddresses.Email2 = (MapiContactElectronicAddress) contactElement;
                                        }
                                        if (contactDetails["12948927"] != null)
                                        {
                                            contactElement = contactDetails["12948927"].ToString();
                                            contact.ElectronicAddresses.Email2 = (MapiContactElectronicAddress) contactElement;
                                        }

                                        if (contactDetails["12967947"] != null)
                                        {
                                            contactElement = contactDetails["12967947"].ToString();
                                            contact.ElectronicAddresses.Email1.DisplayName = contactElement;
                                        }
                                        if (contactDetails["12979487"] != null)
                                        {
                                            contactElement = contactDetails["12979487"].ToString();
                                            contact.ElectronicAddresses.Email2.DisplayName = contactElement;
                                        }
                                        if (contactDetails["12979503"] != null)
                                        {
                                            contactElement = contactDetails["12979503"].ToString();
                                            contact.ElectronicAddresses.Email3.DisplayName = contactElement;
                                        }
                                        if (contactDetails["12979503"] != null)
                                        {
                                            contactElement = contactDetails["12979503"].ToString();
                                            contact.ElectronicAddresses.Email3.DisplayName = contactElement;
                                        }
                                        if (contactDetails["12979519"] != null)
                                        {
                                            contactElement = contactDetails["12979519"].ToString();
                                            contact.PhysicalAddresses.WorkAddress.Address = contactElement;
                                        }
                                        if (contactDetails["12980815"] != null)
                                        {
                                            contactElement = contactDetails["12980815"].ToString();
                                            contact.PhysicalAddresses.WorkAddress.Street = contactElement;
                                        }
                                        if (contactDetails["12582975"] != null)
                                        {
                                            contactElement = contactDetails["12582975"].ToString();
                                            contact.PhysicalAddresses.WorkAddress.City = contactElement;
                                        }
                                        if (contactDetails["12582983"] != null)
                                        {
                                            contactElement = contactDetails["12582983"].ToString();
                                            contact.PhysicalAddresses.WorkAddress.StateOrProvince = contactElement;
                                        }
                                        if (contactDetails["12582967"] != null)
                                        {
                                            contactElement = contactDetails["12582967"].ToString();
                                            contact.PhysicalAddresses.WorkAddress.PostalCode = contactElement;
                                        }
                                        if (contactDetails["12582999"] != null)
                                        {
                                            contactElement = contactDetails["12582999"].ToString();
                                            contact.PhysicalAddresses.WorkAddress.CountryCode = contactElement;
                                        }
                                        if (contactDetails["12582999"] != null)
                                        {
                                            contactElement = contactDetails["12582999"].ToString();
                                            contact.PhysicalAddresses.WorkAddress.CountryCode = contactElement;
                                        }
                                        if (contactDetails["12979519"] != null)
                                        {
                                            contactElement = contactDetails["12979519"].ToString();
                                            contact.PhysicalAddresses.HomeAddress.Address = contactElement;
                                        }
                                        if (contactDetails["12583007"] != null)
                                        {
                                            contactElement = contactDetails["12583007"].ToString();
                                            contact.PhysicalAddresses.HomeAddress.Street = contactElement;
                                        }
                                        if (contactDetails["12583055"] != null)
                                        {
                                            contactElement = contactDetails["12583055"].ToString();
                                            contact.PhysicalAddresses.HomeAddress.City = contactElement;
                                        }
                                        if (contactDetails["12583087"] != null)
                                        {
                                            contactElement = contactDetails["12583087"].ToString();
                                            contact.PhysicalAddresses.HomeAddress.StateOrProvince = contactElement;
                                        }

                                        if (contactDetails["12583103"] != null)
                                        {
                                            contactElement = contactDetails["12583103"].ToString();
                                            contact.PhysicalAddresses.HomeAddress.PostalCode = contactElement;
                                        }
                                        if (contactDetails["12583143"] != null)
                                        {
                                            contactElement = contactDetails["12583143"].ToString();
                                            contact.PhysicalAddresses.HomeAddress.CountryCode = contactElement;
                                        }

                                        if (contactDetails["12616959"] != null)
                                        {
                                            contactElement = contactDetails["12616959"].ToString();
                                            contact.ProfessionalInfo.Profession= contactElement;
                                        }
                                        if (contactDetails["12956959"] != null)
                                        {
                                            contactElement = contactDetails["12956959"].ToString();
                                            contact.NameInfo.Initials = contactElement;
                                        }
                                        if (contactDetails["12583367"] != null)
                                        {
                                            contactElement = contactDetails["12583367"].ToString();
                                        }
                                        if (contactDetails["12583471"] != null)
                                        {
                                            contactElement = contactDetails["12583471"].ToString();
                                            contact.PersonalInfo.PersonalHomePage = contactElement;
                                        }
                                        if (contactDetails["12583487"] != null)
                                        {
                                            contactElement = contactDetails["12583487"].ToString();
                                            contact.PersonalInfo.BusinessHomePage = contactElement;
                                        }
                                        if (contactDetails["12583559"] != null)
                                        {
                                            contactElement = contactDetails["12583559"].ToString();
                                            contact.PersonalInfo.Location = contactElement;
                                        }
                                        if (contactDetails["6849315"] != null)
                                        {
                                            contactElement = contactDetails["6849315"].ToString();
                                            contact.ProfessionalInfo.DepartmentName = contactElement;
                                        }

                                        if (contactDetails["12959135"] != null)
                                        {
                                            contactElement = contactDetails["12959135"].ToString();
                                            contact.ProfessionalInfo.Profession = contactElement;
                                        }

                                        if (contactDetails["12959087"] != null)
                                        {
                                            contactElement = contactDetails["12959087"].ToString();
                                            contact.Telephones.OtherTelephoneNumber = contactElement;
                                        }
                                        if (contactDetails["12960011"] != null)
                                        {
                                            contactElement = contactDetails["12960011"].ToString();
                                            contact.ElectronicAddresses.BusinessFax = (MapiContactElectronicAddress) contactElement;
                                        }
                                        if (contactDetails["12960503"] != null)
                                        {
                                            contactElement = contactDetails["12960503"].ToString();
                                            contact.ProfessionalInfo.CompanyName = contactElement;
                                        }
                                        try
                                        {

                                            // A missing or unconvertible body is swallowed here,
                                            // so the contact is still saved without a body.
                                            contact.Body = ExportMSGOptions.ConvertHtmlToText(email.MessageBody.MessageBody);
                                        }
                                        catch
                                        {

                                        }
                                        // Contacts are written only for pst, msg and vcf. In the
                                        // other formats they are built and then discarded.
                                        if (_filetype == "pst")
                                        {
                                            currentPstFolder.AddMapiMessageItem(contact);
                                        }
                                        else if (_filetype == "msg")
                                        {
                                            contact.Save(emailClientRootPath, ContactSaveFormat.Msg);
                                        }
                                        else  if (_filetype == ("vcf"))
                                        {
                                            contact.Save(emailClientRootPath, ContactSaveFormat.VCard);
                                        }

                                    }
                                    catch
                                    {
                                    }
                            }



                            else if (email.szTYPE.ToLower().Contains("appointment"))
                            {


                                // Appointments take their subject from the header, and their
                                // location, start and end from CalendarItems. If CalendarItems is
                                // null, nothing is written.
                                var calendar = new MapiCalendar();

                                var calendarElement = "";
                                if (email.CalendarItems != null)

                                    try
                                    {
                                        var calendarDetails = email.CalendarItems;

                                        calendar.Subject = email.szSubject;

                                        if (calendarDetails["5111837"] != null)
                                        {
                                            calendarElement = calendarDetails["5111837"].ToString();
                                            calendar.Location = calendarElement;
                                        }
                                        if (calendarDetails["7079967"] != null)
                                        {
                                            calendarElement = calendarDetails["7079967"].ToString();

                                            // An empty start value falls back to the header date,
                                            // szDate. DateTime.Parse uses the current culture, and
                                            // a value it cannot parse leaves StartDate unchanged
                                            // instead of ending the item.
                                            if (calendarElement != "")
                                            {
                                                try
                                                {
                                                    calendar.StartDate =
                                                        DateTime.Parse(calendarElement);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    calendar.StartDate =
                                                        DateTime.Parse(email.szDate);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }

                                        if (calendarDetails["7233535"] != null)
                                        {
                                            calendarElement = calendarDetails["7233535"].ToString();

                                            // The end date follows the same rules as the start
                                            // date: an empty value falls back to szDate, and a
                                            // parse failure leaves EndDate as it was.
                                            if (calendarElement != "")
                                            {
                                                try
                                                {
                                                    calendar.EndDate =
                                                        DateTime.Parse(calendarElement);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    calendar.EndDate =
                                                        DateTime.Parse(email.szDate);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }

                                        if (calendarDetails["9702413"] != null)
                                        {
                                            calendarElement = calendarDetails["9702413"].ToString();
                                        }
                                        if (calendarDetails["9702175"] != null)
                                        {
                                            calendarElement = calendarDetails["9702175"].ToString();
                                        }

                                        try
                                        {

                                            calendar.Body = ExportMSGOptions.ConvertHtmlToText(email.MessageBody.MessageBody);
                                        }
                                        catch
                                        {

                                        }

                                        // Appointments are written only for pst, msg and ics. The
                                        // other formats skip them.
                                        if (_filetype == "pst")
                                        {
                                            currentPstFolder.AddMapiMessageItem(calendar);
                                        }
                                        else if (_filetype == "msg")
                                        {
                                            calendar.Save(emailClientRootPath,
                                                AppointmentSaveFormat.Msg);
                                        }
                                        else if (_filetype == "ics")
                                        {
                                            calendar.Save(emailClientRootPath,
                                                AppointmentSaveFormat.Ics);
                                        }
                                    }
                                    catch
                                    {
                                    }
                            }

                            else if (email.szTYPE.ToLower().Contains("task request"))
                            {
                                // Tasks take their subject from the header and their start and due
                                // dates from TasksItems, with the same szDate fallback and
                                // swallowed parse failures as appointments. If TasksItems is null,
                                // nothing is written.
                                var task = new MapiTask();

                                var taskElement = "";
                                if (email.TasksItems != null)

                                    try
                                    {
                                        var taskDetails = email.TasksItems;

                                        task.Subject = email.szSubject;

                                        if (taskDetails["7079967"] != null)
                                        {
                                            taskElement = taskDetails["7079967"].ToString();

                                            if (taskElement != "")
                                            {
                                                try
                                                {
                                                    task.StartDate = DateTime.Parse(taskElement);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    task.StartDate = DateTime.Parse(email.szDate);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        if (taskDetails["9437233"] != null)
                                        {
                                            taskElement = taskDetails["9437233"].ToString();

                                            if (taskElement != "")
                                            {
                                                try
                                                {
                                                    task.DueDate = DateTime.Parse(taskElement);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    task.DueDate = DateTime.Parse(email.szDate);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        if (taskDetails["9702413"] != null)
                                        {
                                            taskElement = taskDetails["9702413"].ToString();
                                        }
                                        if (taskDetails["9702175"] != null)
                                        {
                                            taskElement = taskDetails["9702175"].ToString();
                                        }

                                        try
                                        {

                                            task.Body = ExportMSGOptions.ConvertHtmlToText(email.MessageBody.MessageBody);
                                        }
                                        catch
                                        {

                                        }

                                        // Tasks are written only for pst and msg.
                                        if (_filetype == "pst")
                                        {
                                            currentPstFolder.AddMapiMessageItem(task);
                                        }
                                        else if (_filetype == "msg")
                                        {
                                            task.Save(emailClientRootPath, TaskSaveFormat.Msg);
                                        }
                                    }
                                    catch
                                    {
                                    }
                            }
                            else if (email.szTYPE.ToLower().Contains("note"))
                            {
                                // Notes need no item table. Only the subject and the converted
                                // body are set, and a note is written only for pst or msg.
                                var mapiNote = new MapiNote();

                                mapiNote.Subject = email.szSubject;

                                try
                                {

                                    mapiNote.Body = ExportMSGOptions.ConvertHtmlToText(email.MessageBody.MessageBody);
                                }
                                catch
                                {

                                }

                                if (_filetype == "pst")
                                {

                                    currentPstFolder.AddMapiMessageItem(mapiNote);
                                }
                                else if (_filetype == "msg")
                                {
                                    mapiNote.Save(emailClientRootPath, NoteSaveFormat.Msg);
                                }
                            }
                            else
                            {
                                // Every remaining type is handled as a mail message unless its
                                // type contains "sticky_note".
                                if (!email.szTYPE.ToLower().Contains("sticky_note"))
                                {
                                    try
                                    {
                                        var message_path = "";
                                        // In eml and thunderbird mode the message is written
                                        // straight to its final file. Other formats go through a
                                        // shared temporary .eml in the temp folder, which is
                                        // converted and then overwritten by the next message.
                                        if (_filetype == "eml" || _filetype == "thunderbird")
                                        {
                                            message_path = emailClientRootPath;
                                        }
                                        else
                                        {
                                            message_path = MailBoxRecovery.EDBTempPath +
                                                           "/tempMSGFile.eml";
                                        }

                                        // Any old file at the target is removed first. The
                                        // File.Exists checks below then reflect only what
                                        // GetEmailBody produced for this message, not a leftover
                                        // file from an earlier message.
                                        try
                                        {
                                            if (File.Exists(message_path))

                                                File.Delete(message_path);
                                        }
                                        catch
                                        {
                                        }

                                        
                                        // GetEmailBody is given the target path. The format
                                        // branches below act only if a file exists there
                                        // afterwards, so a message that produced no file is
                                        // skipped silently.
                                        GetEmailBody(message_path, email);

                                        if (_filetype == "pst")
                                        {
                                            // PST mode hands the temporary file to
                                            // SaveInOutLookPST. The next message then deletes and
                                            // replaces the same temporary file.
                                            if (File.Exists(message_path))
                                                SaveInOutLookPST(message_path);
                                        }
                                        else if (_filetype == "msg")
                                        {
                                            // msg and cloudpst both go through SaveInMSGFile. The
                                            // format string is passed on, so one method serves
                                            // both targets, with the per-message path built
                                            // earlier.
                                            if (File.Exists(message_path))
                                                SaveInMSGFile(message_path, emailClientRootPath, _filetype);
                                        }

                                        else if (_filetype == "cloudpst")
                                        {
                                            if (File.Exists(message_path))
                                                SaveInMSGFile(message_path, emailClientRootPath, _filetype);
                                        }
                                        else if (_filetype == "mbox")
                                        {
                                            // Each message is appended to the folder's mbox file
                                            // as an "EntryId:" line stamped with the current time,
                                            // followed by the message's full text. Unlike the
                                            // other branches there is no File.Exists check, so a
                                            // missing file ends up in the catch and the message is
                                            // left out.
                                            try
                                            {
                                                var logPath = "EntryId: " +
                                                              DateTime.Now;

                                                var myFile =
                                                    new StreamReader(message_path);
                                                var data = myFile.ReadToEnd();
                                                myFile.Close();

                                                // The writer is null when the mbox file could not be
                                                // opened for this mailbox's first written folder,
                                                // and then nothing is appended.
                                                if (logFileWrite != null)
                                                {
                                                    logFileWrite.Write(logPath);
                                                    logFileWrite.WriteLine();
                                                    logFileWrite.Write(data);
                                                    logFileWrite.WriteLine();
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            // The percentage is the message number over the header count. For
                            // example, szNo 3 of 4 headers gives 75%.
                            double percentage1 =
                                ((double) email.szNo / messageHeaderCol.Count) * 100;

                            var messagePercent = Convert.ToInt32(Math.Round(percentage1, 0));

                            // The saved count is set to szNo + 1, so message number 0 shows 1
                            // saved. It is updated after every header, whichever branch ran and
                            // whether or not the save inside it succeeded.
                            MethodInvoker showMessageProgress = () =>
                            {
                                if (logRow != null)
                                {
                                    logRow.saved_message_count = email.szNo + 1;
                                    loggingGrid.RefreshObject(logRow);
                                }

                                lblProgressValue.Text = messagePercent + "%";
                                lblMailSubject.Text = @"Mail Subject: " + email.szSubject;
                            };

                            if (progressBar2.InvokeRequired)
                            {
                                progressBar2.Invoke(showMessageProgress);
                            }
                            else
                            {
                                showMessageProgress();
                            }
                        } //foreach (ExMailHeaderClass email in messageHeaderCol)

                        // The folder's mbox file is closed once all of its messages have been
                        // appended. The empty catch also covers a writer that was never opened.
                        if (_filetype == "mbox")
                        {
                            try
                            {
                                logFileWrite.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // The PST is closed once per mailbox, after all its folders, including when a stop
                // request ended the folder loop early.
                if (_filetype == "pst")
                {
                    ClosePstFile();
                }

                // The bars and the Stop button are reset after every mailbox. The "Completed
                // backup process" label is therefore shown after each mailbox, not only after the
                // last one.
                MethodInvoker resetProgress = () =>
                {
                    progressBar2.Value = 0;
                    progressBarHoldDisplay.Value = 0;
                    lblBackupStatus.Text = @"Completed backup process";
                    btnStop.Enabled = true;
                };

                if (progressBarHoldDisplay.InvokeRequired)
                {
                    progressBarHoldDisplay.Invoke(resetProgress);
                }
                else
                {
                    resetProgress();
                }
            } //foreach (ExMailBoxDetailsClass box in selectedMailboxes)


            // After all mailboxes, a stop request closes the form on the UI thread. Otherwise the
            // success message box is shown.
            if (_isinterupt)
            {
                if (progressBarHoldDisplay.InvokeRequired)
                {
                    // The Close method group is cast to MethodInvoker so that the form is closed
                    // on its own thread.
                    progressBarHoldDisplay.Invoke((MethodInvoker) (Close));
                }
                else
                {
                    Close();
                }

                
            }
            else
            {
                // This message appears whenever no stop was requested, including when no mailbox
                // was selected or when individual items failed inside their swallowed catches.
                MessageBox.Show("Backup done successfully.", pd.pd_title);
            }
        }
    }
}

/*
 * Loads mail sources into the checkable folder tree. A PST file is opened through Aspose.Email and
 * its folders are walked depth-first into TreeView nodes, each paired with its FolderInfo in
 * folderList. An Exchange database file is read for a first value that sets the version code; that
 * code then picks the table columns and the mailbox loader before the tree is shown. Tree and
 * label updates go through Control.Invoke when called off the UI thread, so the same methods work
 * from a worker thread. State moves between calls through shared fields, and the byte helpers at
 * the end turn raw column values into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using Aspose.Email.Mapi;
using System.Collections;
using Aspose.Email.Storage.Pst;
using System.Reflection;
using N8th7T5Eqvh9nMkNN8;
namespace qualeMex
{
   public partial class qualeMex :Form
    {
        /// <summary>
        /// Empties the list passed in and refills it from a fixed array, so entries from any
        /// earlier call are dropped. If building the array throws, the failure is swallowed and the
        /// list stays empty, because the array is built before anything is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FillPropTagList(ref List<string> list)
        {
            try
            {
                list.Clear();
                string[] propTags = new String[]{
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227122),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227130),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227140),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227148),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227156),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227164),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227172),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227180),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227188),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227196),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227164),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227204),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227212),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227220),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227228),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227236),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227172),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227244),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227252),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227258),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227264),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227272),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227282),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227290),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8092),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227298),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227306),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227314),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4854),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227320),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(20240),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227326),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1332),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1320),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227332),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227338),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227344),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227352),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227358),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227366),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227374),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227382),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227282),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227388),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227396),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227406),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227414),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227420),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227426),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227432),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227438),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227444),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(17220),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227452),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227458),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227464),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227470),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227476),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227484),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227490),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227496),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227504),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227510),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227490),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227516),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2582),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227524),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(374),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227140),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227148),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227530),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227538),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227546),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227426),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227552),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(20346),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227560),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227568),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227574),

mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227582),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227568),
mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227590)
};
                // Entries are added in array order with no duplicate check. The array repeats
                // several arguments, so the list can hold the same entry more than once, and
                // callers get one element per array slot.
                foreach (string tag in propTags)
                {
                    list.Add(tag);
                }


            }
            catch
            {

            }
        }
        /// <summary>
        /// Takes a stored key, decrypts it and then decompresses it through ExportNSFOptions, and
        /// hands the resulting text to Aspose.Email's License as a UTF-8 stream. Any exception
        /// along the way is swallowed, so the library keeps whatever license state it already had
        /// and the caller is not told.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyAsposeLicense()
        {
            try
            {
                string key = mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8676);

                FileInfo fileInf = new FileInfo(Application.StartupPath + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(14056));

                string ver = fileInf.LastWriteTimeUtc.Year.ToString() + fileInf.LastWriteTimeUtc.Month.ToString() + fileInf.LastWriteTimeUtc.Day.ToString() + fileInf.LastWriteTimeUtc.Hour.ToString() + fileInf.LastWriteTimeUtc.Minute.ToString() + fileInf.LastWriteTimeUtc.Second.ToString();

                ver = ver.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(374), ""); ver = ver.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728), ""); ver = ver.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5272), "");



                Aspose.Email.License lic = new Aspose.Email.License();


                // The order matters: decryption runs first and decompression runs on its output.
                // The result is then treated as text.
                key =
                    ExportNSFOptions.DecompressLicense(ExportNSFOptions.DecryptLicense(key));

                Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(key));

                stream.Seek(0, SeekOrigin.Begin);
                lic.SetLicense(stream);
                stream.Close();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Adds a top-level node named by the full path, then fills it with the store's folders. If
        /// the file does not exist, no node is added, but the reset at the end still runs. If
        /// opening fails, the file node stays in the tree with no children and the error message is
        /// shown with pd.pd_title as the caption.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPstFile(string filename)
        {
            FolderInfoCollection subFolders;
            TreeNode fileNode = null;
            if (System.IO.File.Exists(filename))
            {
                int imageindex = 0;
                // Control.Invoke is synchronous, so fileNode is assigned before the code below
                // reads it inside the later delegates.
                if (treeViewFolders.InvokeRequired)
                {
                    treeViewFolders.Invoke((MethodInvoker)delegate
                    {
                        fileNode = treeViewFolders.Nodes.Add(filename);
                    }

                    );
                }
                else
                {
                    fileNode = treeViewFolders.Nodes.Add(filename);
                }
                try
                {

                    // The license is applied before every open, because PersonalStorage.FromFile
                    // comes right after it.
                    ApplyAsposeLicense();

                    // The opened store is also kept in personalStorage, but the using block disposes it
                    // at the end of this block. The field still refers to the disposed object
                    // after loading.
                    using (PersonalStorage pst = personalStorage = PersonalStorage.FromFile(filename))
                    {
                        // Root folder is a special folder, the sub folders of
                        // root folder are the outlook root folders
                        subFolders = personalStorage.RootFolder.GetSubFolders();
                        // Each root folder has its own try, so a folder that fails is skipped and
                        // its siblings are still loaded.
                        foreach (FolderInfo folderInfo in subFolders)
                        {
                            try
                            {
                                    TreeNode tempNodes =null;
                                    // ContentCount is read on the calling thread, outside the
                                    // delegate. The delegate then only touches tree controls.
                                    int countmessage = folderInfo.ContentCount;

                                    if (treeViewFolders.InvokeRequired)
                                    {
                                        treeViewFolders.Invoke((MethodInvoker)delegate
                                        {
                                            imageindex = GetFolderImageIndex(folderInfo.DisplayName, folderInfo.ContainerClass);
                                            tempNodes = fileNode.Nodes.Add(folderInfo.DisplayName, folderInfo.DisplayName, imageindex, imageindex);
                                            tempNodes.Checked = true;
                                            // A count of zero shows the plain display name.
                                            // Otherwise the count is appended between two fixed
                                            // strings; for example, 12 messages gives the name,
                                            // the first string, "12" and the second string. The
                                            // node key passed to Add stays the plain name either
                                            // way.
                                            if (countmessage != 0)
                                            {
                                                tempNodes.Text = tempNodes.Text + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4842) + countmessage.ToString() + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4848);
                                            }
                                        }

                                       );
                                    }
                                    else
                                    {
                                        imageindex = GetFolderImageIndex(folderInfo.DisplayName, folderInfo.ContainerClass);

                                        tempNodes = fileNode.Nodes.Add(folderInfo.DisplayName, folderInfo.DisplayName, imageindex, imageindex);

                                        tempNodes.Checked = true;
                                        if (countmessage != 0)
                                        {
                                            tempNodes.Text = tempNodes.Text + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4842) + countmessage.ToString() + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4848);
                                        }
                                    }
                                    // Every node added is recorded with its folder in folderList,
                                    // in the same pre-order as the tree. This is the only link
                                    // between a checked node and its folder.
                                    clsFolderList objFolderList = new clsFolderList();

                                    objFolderList.folderInfo = folderInfo;

                                    objFolderList.TreeNode = tempNodes;

                                    folderList.Add(objFolderList);

                                    // Builds this folder's whole subtree under tempNodes before
                                    // the loop moves on to the next root folder, which keeps
                                    // folderList ordered parent before child.
                                    AddSubFolderNodes(personalStorage, folderInfo, tempNodes);



                            }
                            catch
                            {
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.pd.pd_title);
                }
            }

            // Runs after every attempt, whether or not the file existed or loaded. It resets the
            // progress bar, expands every node in the tree including nodes from earlier loads, and
            // clears the status text.
            if (treeViewFolders.InvokeRequired)
            {
                treeViewFolders.Invoke((MethodInvoker)delegate
                {
                    progressBar.Value = 0;
                    this.treeViewFolders.ExpandAll();
                    labelStatus.Text = "";

                }

            );
            }
            else
            {
                progressBar.Value = 0;
                this.treeViewFolders.ExpandAll();
                labelStatus.Text = "";
            }
        }
        /// <summary>
        /// Maps a folder to an image index between 0 and 13, which matches the fourteen images in
        /// imageListFolders. The tests run top to bottom and the first match wins. Names are
        /// compared exactly, with case, and folder types by substring. If no test matches, the
        /// result is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetFolderImageIndex(string foldername, string foldertype)
        {
            int iconimageindex = 0;

            // Several branches share a result. Index 3 is returned by two branches, and the
            // branches returning 0 give the same result as the final else, so a name matching one
            // of them looks like an unknown folder.
            if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(226904) || foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227596))
            {
                iconimageindex = 5;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(226918) || foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(890))
            {
                iconimageindex = 12;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(226930))
            {
                iconimageindex = 3;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(226974))
            {
                iconimageindex = 8;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(860))
            {
                iconimageindex = 2;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(226994))
            {
                iconimageindex = 10;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(914))
            {
                iconimageindex = 6;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(822) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1214)) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(222284)))
            {
                iconimageindex = 4;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(802) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(976)) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(222310)))
            {
                iconimageindex = 3;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1120) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1146)) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(222420)))
            {
                iconimageindex = 9;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(842) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227070)) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227096)))
            {
                iconimageindex = 7;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227016))
            {
                iconimageindex = 0;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4914) || foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5068) || foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1076) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1100)) || foldertype.Contains(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(222344)))
            {
                iconimageindex = 13;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227026))
            {
                iconimageindex = 0;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227046))
            {
                iconimageindex = 0;
            }
            else if (foldername == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(626))
            {
                iconimageindex = 0;
            }
            else
            {
                iconimageindex = 0;
            }
            return iconimageindex;
        }
        /// <summary>
        /// Recursively adds one checked child node per subfolder under folderNode, records each
        /// node with its folder in folderList and then descends into it. The recursion depth equals
        /// the nesting depth of the folders. If GetSubFolders fails, the outer catch leaves
        /// folderNode without children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSubFolderNodes(PersonalStorage pst, FolderInfo folderInfo, TreeNode folderNode)
        {
            FolderInfoCollection subFolders;
            try
            {

                int imageIndex = 10;
                subFolders = folderInfo.GetSubFolders();
                foreach (FolderInfo subFolderInfo in subFolders)
                {
                    try
                    {
                        TreeNode tempNode = null;
                        // The count is read before the delegate runs, as in LoadPstFile, and is
                        // shown with the same two fixed strings when it is non-zero.
                        int countmessage = subFolderInfo.ContentCount;

                        if (treeViewFolders.InvokeRequired)
                        {
                            treeViewFolders.Invoke((MethodInvoker)delegate
                            {
                                imageIndex = GetFolderImageIndex(subFolderInfo.DisplayName, subFolderInfo.ContainerClass);
                                tempNode = folderNode.Nodes.Add(subFolderInfo.DisplayName, subFolderInfo.DisplayName, imageIndex, imageIndex);
                                tempNode.Checked = true;
                                if (countmessage != 0)
                                {
                                    tempNode.Text = tempNode.Text + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4842) + countmessage.ToString() + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4848);
                                }

                            }

                           );
                        }
                        else
                        {
                          imageIndex = GetFolderImageIndex(subFolderInfo.DisplayName, subFolderInfo.ContainerClass);

                          tempNode = folderNode.Nodes.Add(subFolderInfo.DisplayName, subFolderInfo.DisplayName, imageIndex, imageIndex);



                            tempNode.Checked = true;
                            if (countmessage != 0)
                            {
                                tempNode.Text = tempNode.Text + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4842) + countmessage.ToString() + mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4848);
                            }
                            }
                        // The node is recorded before recursing, so a parent's entry always comes
                        // before its children's entries in folderList.
                        clsFolderList objFolderList = new clsFolderList();

                        objFolderList.folderInfo = subFolderInfo;

                        objFolderList.TreeNode = tempNode;

                        folderList.Add(objFolderList);

                        // Recurses into the new node. A failure anywhere in this subfolder's
                        // subtree is caught by the inner try, and the next sibling is still
                        // processed.
                        AddSubFolderNodes(pst, subFolderInfo, tempNode);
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenDatabase()
        {
            // The value read from the database file picks the version code. 8192 maps to 2007 and
            // 4096 maps to 2003. Any other value leaves exchangeVersion as it was until LoadDatabase
            // sets it.
            databasePageSize = GetDatabasePageSize(edbFilePath);

            if (databasePageSize == 8192)
            {
                exchangeVersion = 2007;
            }
            else if (databasePageSize == 4096)
            {
                exchangeVersion = 2003;
            }
            y1Nhm8dvDaLFrGQGpW.fihFcoUvwmp9IX1GPd.uV8NNSqOGV(edbFilePath, out HfWE0XdHIg);

            FillPropTagList(ref propTagList);

            // FillPropTagList must run before LoadDatabase, because the table reads that follow
            // rely on propTagList. databaseLoaded is set only after loading returns.
            LoadDatabase();

            // If LoadDatabase throws, this line is not reached and the flag keeps its earlier
            // value. Errors that ReadTable catches and shows do not stop it from being set.
            databaseLoaded = true;
        }
        /// <summary>
        /// Opens the database engine, settles the version code and flags, reads the mailbox table
        /// and calls one mailbox loader. It then builds the tree on the UI thread and sets the
        /// status label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDatabase()
        {
            LTCEBvGa4n = false;

            OpenDatabaseEngine();

            exchangeVersion = 2003;
            // This method assigns isExchange2010 and isExchange2013 only inside this branch. For
            // any other value, both keep whatever they held before this call.
            if (databasePageSize == 32768)
            {
                // The 2013 path is taken only when tableNames has this key and its value equals
                // the key itself. If the table is missing, the entry is null, or the value
                // differs, the 2010 path is used.
                if (tableNames != null && tableNames[mlH4oH89fSnOI1K4Wp.oIp2h2Krio(225802)] != null && tableNames[mlH4oH89fSnOI1K4Wp.oIp2h2Krio(225802)].ToString() == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(225802))
                {
                    isExchange2013 = true;
                    isExchange2010 = false;


                    exchangeVersion = 2013;
                }
                else
                {
                    isExchange2010 = true;
                    isExchange2013 = false;

                    exchangeVersion = 2010;
                }

            }
            // Exactly one of three paths runs. Neither flag set means a 2003 or 2007 database.
            // isExchange2010 means 2010 and isExchange2013 means 2013. The flags are set only when the
            // first value is 32768, and the two set there are never both true.
            if (!isExchange2010 && !isExchange2013)
            {
                if (databasePageSize == 8192)
                {
                    exchangeVersion = 2007;
                }
                else
                {
                    exchangeVersion = 2003;
                }


                    // All three paths read the same table name. Only the column set differs, and
                    // ReadTable chooses it from the exchangeVersion set above.
                    ReadTable(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227626));


                // An empty result from the table read sets mailboxTableEmpty. On this path LoadMailboxes
                // runs whether the table was empty or not.
                if (tableRows.Count == 0)
                {
                    mailboxTableEmpty = true;

                }
                // Called after the empty check on this path, so mailboxTableEmpty only records the
                // empty case and does not change which loader runs.
                LoadMailboxes(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227644), "", "");

            }
            else if (isExchange2010)
            {
                 ReadTable(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227626));



                // On the 2010 path, an empty table leads to LoadMailboxes, and a non-empty one hands
                // folderTableName to LoadMailboxes2010 instead.
                if (tableRows.Count == 0)
                {
                    mailboxTableEmpty = true;
                    LoadMailboxes(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227644), "", "");

                }
                else
                {

               // folderTableName is read as it stands at this point. This method does not assign
               // it.
               LoadMailboxes2010(folderTableName);




                }
            }
            else if (isExchange2013)
            {
                 ReadTable(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227626));



                // On the 2013 path, an empty table calls LoadMailboxes with different arguments from
                // the other paths. A non-empty table goes to LoadMailboxes2013.
                if (tableRows.Count == 0)
                {
                    mailboxTableEmpty = true;

                    LoadMailboxes(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(324), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(17220), "");

                }
                else
                {
                    LoadMailboxes2013(folderTableName);



                }
            }
            // The tree is shown only after whichever loader ran has returned, and it runs on the
            // UI thread when called from elsewhere.
            if (treeViewFolders.InvokeRequired)
            {
                treeViewFolders.Invoke((MethodInvoker)delegate
                {
                    ShowDatabaseTree(treeViewFolders, edbFilePath);


                }

               );
            }
            else
            {
            ShowDatabaseTree(treeViewFolders, edbFilePath);

            }






            if (treeViewFolders.InvokeRequired)
            {
                treeViewFolders.Invoke((MethodInvoker)delegate
                {
                    // The database status label gets a fixed text once the tree has been shown.
                    labelDatabaseStatus.Text = mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728);


                }

               );
            }
            else
            {
            labelDatabaseStatus.Text = mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728);

            }


        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadTable(string sTableName)
        {
            // A failed read is shown to the user. The caller then sees whatever tableRows holds,
            // which may be empty, and treats that as an empty table.
            try
            {
                String[] columns;

                // The column set depends on the version code chosen in LoadDatabase. Only 2013
                // uses mailboxColumns2013, and every other version uses mailboxColumns. ReadTable must
                // therefore run after exchangeVersion is final.
                if (exchangeVersion == 2013)
                {
                    columns = mailboxColumns2013;


                }
                else
                {
                    columns = mailboxColumns;

                }

                // One reader function per entry, each taking the session and table ids and
                // returning a string. BuildColumnReaders fills this list through its ref
                // parameter.
                List<Func<Microsoft.Isam.Esent.Interop.JET_SESID, Microsoft.Isam.Esent.Interop.JET_TABLEID, string>> tables = new List<Func<Microsoft.Isam.Esent.Interop.JET_SESID, Microsoft.Isam.Esent.Interop.JET_TABLEID, string>>();
                Microsoft.Isam.Esent.Interop.JET_SESID sesid = this.sessionId;
                object tableData = null;


                Hashtable columnMap = new Hashtable();

                // Builds the readers for the chosen columns of sTableName in the current session
                // and database. tableData and columnMap are local, so what BuildColumnReaders
                // writes into them is dropped when this method returns.
                BuildColumnReaders(sesid, this.databaseId, sTableName, columns, ref tables, ref tableData, ref columnMap, false);

                // Must follow BuildColumnReaders, because it is handed the filled reader list. Any
                // exception from either call ends in the message box below.
                ReadTableRows(sesid, this.databaseId, sTableName, tables);




            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.pd.pd_title);
            }



        }
        /// <summary>
        /// Appends each byte through the same format string, in array order. A null input returns
        /// null and an empty array returns an empty string. The capacity of two characters per byte
        /// is only the starting size: a 3-byte array starts at 6 and makes three appends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToHex(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }

            StringBuilder hex = new StringBuilder(bytes.Length * 2);

            for (int i = 0; i < bytes.Length; i++)
            {
                byte b = bytes[i];
                hex.AppendFormat(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227662), b);
            }

            return hex.ToString();
        }

        /// <summary>
        /// There are three possible results: null for null input, an empty string when conversion
        /// throws, and otherwise a fixed prefix followed by the decimal value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToInt64String(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }

            try
            {
                // BitConverter.ToInt64 reads exactly the first eight bytes in machine byte order.
                // Arrays shorter than eight bytes throw and give an empty string, and bytes after
                // the eighth are ignored. On a little-endian machine, {1,0,0,0,0,0,0,0} gives 1.
                return mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227678) + System.BitConverter.ToInt64(bytes, 0) + "";

            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Decodes the bytes as UTF-16 little-endian through Encoding.Unicode, two bytes per
        /// character, so {0x41,0x00} gives "A". A null input returns null and an empty array
        /// returns an empty string. An odd trailing byte decodes to the replacement character.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToUnicodeString(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }

            return System.Text.Encoding.Unicode.GetString(bytes);
        }
    }
}

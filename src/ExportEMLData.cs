/*
 * Converts the message files found in a set of checked tree folders into one of three outputs,
 * chosen through cmbOption: messages inside a PST store, one MSG file per message in a mirrored
 * folder tree, or one combined text file per folder. StartSaving starts LoadData on a
 * BackgroundWorker. LoadData walks FolderList, reads each folder's files from disk, converts and
 * writes them, and reports each folder as a row in ovLoadList with progress in progressBar and
 * labelProgress, sending every control update through Invoke when it runs off the UI thread. In
 * PST mode CreatePST must run before AddFolder and initFolder, which set currentFolder for
 * AddMessage, and the store is released when the run ends. The exit button and window closing set
 * stopProcess, which the worker checks between folders and files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Strings = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp;
namespace qualeMex
{
	/// <summary>
	/// One instance serves one export session. SoftwareAs, DestinationStoreName and FolderList must
	/// be filled before a run starts. After a completed run the start button changes its text, so a
	/// second click closes the form instead of starting again.
	/// </summary>
	public class ExportEMLData : Form
	{
		
		/// <summary>
		/// Holds one row per processed folder; the rows are the savingLogProgress objects LoadData
		/// creates. The list runs in virtual mode and does not see counter changes by itself, so
		/// LoadData calls RefreshObject after each change.
		/// </summary>
		private FastObjectListView ovLoadList;

		
		private OLVColumn olvName;

		
		private OLVColumn olvLoadedMessage;

		
		private OLVColumn olvSavedMessage;

		
		private OLVColumn olvStatus;

		private Label lblSavingTo;

		private Label lblFromPath;

		private Product product;

		private TreeView folderTreeView;

		/// <summary>
		/// Holds the export mode as one of the strings from Strings.oIp2h2Krio. LoadData compares
		/// it for equality with the values for keys 158, 2744 and 512, and acts only on those
		/// three.
		/// </summary>
		private string selectedOption;

		/// <summary>
		/// Compared with the value for key 204. Any other value shows the notice in StartSaving and
		/// caps every folder at 30 matching files.
		/// </summary>
		private string softwareAs;

		/// <summary>
		/// Names the PST file, the store's display name and the mailbox column of each progress
		/// row.
		/// </summary>
		private string destinationStoreName;

		private string selectedFolder;

		private string sourceFolderPath;

		/// <summary>
		/// Folders to export. The entry at index 0 supplies the base path that is removed from
		/// every other entry, only entries whose TreeNode is checked are exported, and each node's
		/// FullPath must also be an existing directory on disk.
		/// </summary>
		private List<clsFolderList> folderList;

		/// <summary>
		/// Output root chosen in btnSelectDirectory_Click; the PST file and the mirrored folders
		/// for the MSG and text modes are built beneath it. It stays null until a folder is chosen.
		/// </summary>
		private string selectedPath;

		private string tempFolderPath;

		/// <summary>
		/// StartSaving resets it to 0, and any value other than 1 lets the run continue. It is only
		/// checked between items, so a stop waits until the message being converted is finished.
		/// </summary>
		private int stopProcess;

		private List<savingLogProgress> logProgressList;

		/// <summary>
		/// The row for the folder being processed. UI delegates read this field rather than a
		/// local. This works because Invoke blocks the worker until each delegate has run, so the
		/// field cannot move on to the next folder in the meantime.
		/// </summary>
		private savingLogProgress lProgress;

		/// <summary>
		/// Opened or created by CreatePST at the start of a PST run, walked by AddFolder and
		/// initFolder, and disposed by ReleaseStore when LoadData ends.
		/// </summary>
		private PersonalStorage pstStore;

		/// <summary>
		/// Set by initFolder to the PST folder that matches the source folder being read; every
		/// converted message from that folder is added here.
		/// </summary>
		private FolderInfo currentFolder;

		private Thread exportThread;

		private ThreadStart exportThreadStart;

		private IContainer components;

		private TextBox textBoxSelectedPath;

		private GroupBox groupBoxSelectionPath;

		private LinkLabel linkClearSelected;

		private Button buttonSelectPath;

		private Button buttonStartSaving;

		private Button buttonExit;

		private ProgressBar progressBar;

		private Label labelProgress;

		private FolderBrowserDialog folderBrowserDialog1;

		private ComboBox cmbOption;

		private Label lblMessage;

		private Label lblAvailableFolder;

		public Product pd
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.product;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.product = value;
			}
		}

		public TreeView treeView
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.folderTreeView;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.folderTreeView = value;
			}
		}

		public string SoftwareAs
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.softwareAs;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.softwareAs = value;
			}
		}

		public string DestinationStoreName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.destinationStoreName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.destinationStoreName = value;
			}
		}

		public string SourceFolderPath
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.sourceFolderPath;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.sourceFolderPath = value;
			}
		}

		public List<clsFolderList> FolderList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.folderList;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.folderList = value;
			}
		}

		public string tempPath
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.tempFolderPath;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.tempFolderPath = value;
			}
		}

		/// <summary>
		/// Starts in the mode for key 158, the same value cmbOption_SelectedIndexChanged uses as
		/// its fallback, so a run has a mode even before the combo box raises its event.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExportEMLData()
		{
			this.selectedOption = Strings.oIp2h2Krio(158);
			this.selectedFolder = "";
			this.InitializeComponent();
		}

		/// <summary>
		/// Sets the mode to the value for key 168; LoadData acts only on the values for keys 158,
		/// 2744 and 512.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectEmlOption(object sender, EventArgs e)
		{
			this.selectedOption = Strings.oIp2h2Krio(168);
		}

		
		/// <summary>
		/// The start button also works as a close button. Work starts only while selectedOption is
		/// non-empty and the button still shows its initial text, the value for key 178 set in
		/// InitializeComponent. LoadData ends a finished run by changing that text, so a later
		/// click goes to Close. The SoftwareAs notice does not stop the run; the worker starts as
		/// soon as the notice is dismissed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StartSaving(object sender, EventArgs e)
		{
			try
			{
				// Cleared before the mode check, so a flag left over from an earlier stop cannot
				// end the new run at once.
				this.stopProcess = 0;
				if ((!(this.selectedOption != "")) || !(this.buttonStartSaving.Text == Strings.oIp2h2Krio(178)))
				{
					this.Close();
				}
				else
				{
					if (this.SoftwareAs != Strings.oIp2h2Krio(204))
					{
						MessageBox.Show(Strings.oIp2h2Krio(216));
					}
					try
					{
						// The conversion runs on a thread-pool thread so the form stays
						// responsive. For that reason LoadData reaches every control through
						// InvokeRequired and Invoke.
						BackgroundWorker backgroundWorker = new BackgroundWorker();
						backgroundWorker.DoWork += new DoWorkEventHandler(this.LoadData);
						backgroundWorker.RunWorkerAsync();
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Each branch takes the same steps for each checked folder. It adds a progress row,
		/// computes the folder's path relative to FolderList[0] and prepares the output location.
		/// It then reads every file in the folder, acts only on files whose extension equals the
		/// value for key 408, and updates counters and labels after each success. A failure in one
		/// file or one folder is swallowed and the run goes on; an error outside those blocks lands
		/// in the outer catch.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			try
			{
				// Disabled first so that a second click cannot start a parallel run on the same
				// fields while this one is working.
				if (this.buttonStartSaving.InvokeRequired)
				{
					Button obj = this.buttonStartSaving;
					obj.Invoke(new MethodInvoker(delegate
					{
						this.buttonStartSaving.Enabled = false;
					}));
				}
				else
				{
					this.buttonStartSaving.Enabled = false;
				}
				this.logProgressList = new List<savingLogProgress>();
				// PST mode: one store file for the whole run, with one PST folder for each checked
				// source folder.
				if (this.selectedOption == Strings.oIp2h2Krio(158))
				{
					// CreatePST must run before AddFolder and initFolder, because both walk
					// pstStore.RootFolder.
					this.CreatePST(this.getPSTPath(this.selectedFolder), this.DestinationStoreName);
					List<clsFolderList>.Enumerator enumerator = this.FolderList.GetEnumerator();
					try
					{
						
						while (enumerator.MoveNext())
						{
							// Checked at the top of each folder. Returning here skips the
							// completion step and leaves the start button disabled; only the
							// finally blocks run.
							if (this.stopProcess == 1) return;
							clsFolderList fol = enumerator.Current;
							
							if (fol.TreeNode.Checked)
							{
								// A new row object for each folder, so rows already shown keep
								// their final counts.
								this.lProgress = new savingLogProgress();
								this.lProgress.mailbox_name = this.DestinationStoreName;
								this.lProgress.folder_path = fol.TreeNode.FullPath;
								this.lProgress.loaded_message_count = 0L;
								this.lProgress.saved_message_count = 0L;
								if (this.progressBar.InvokeRequired)
								{
									ProgressBar obj2 = this.progressBar;
									obj2.Invoke(new MethodInvoker(delegate
									{
										if (this.lProgress != null)
										{
											this.ovLoadList.AddObject(this.lProgress);
											this.ovLoadList.RefreshObject(this.lProgress);
											this.ovLoadList.EnsureVisible(this.ovLoadList.GetItemCount() - 1);
										}
									}));
								}
								else if (this.lProgress != null)
								{
									this.ovLoadList.AddObject(this.lProgress);
									this.ovLoadList.RefreshObject(this.lProgress);
									this.ovLoadList.EnsureVisible(this.ovLoadList.GetItemCount() - 1);
								}
								// Relative path by text removal: with a base of C:\Mail and a
								// folder of C:\Mail\Inbox\Old the result is \Inbox\Old, which
								// begins with a separator. The base entry itself gives an empty
								// string. Replace removes every occurrence of the base text, not
								// only a leading one.
								string fullPath = this.FolderList[0].TreeNode.FullPath;
								string fullPath2 = fol.TreeNode.FullPath;
								string text = fullPath2.Replace(fullPath, "");
								// AddFolder builds any missing PST folders along the path, then
								// initFolder walks the same path to set currentFolder. The order
								// matters: initFolder creates any folder still missing without a
								// folder type.
								this.AddFolder(text, Strings.oIp2h2Krio(324));
								this.initFolder(text);
								try
								{
									// The tree node path is used directly as a disk path, so the
									// tree must mirror real directories. If it does not, GetFiles
									// throws, the folder's catch skips the folder, and its row
									// stays at zero.
									DirectoryInfo directoryInfo = new DirectoryInfo(fol.TreeNode.FullPath);
									// The count includes files of every extension, so the bar's
									// maximum can exceed the number of messages: 10 files of which
									// 7 match give Maximum 10 and a final Value of 7.
									if (Enumerable.Count<FileInfo>(directoryInfo.GetFiles()) > 0)
									{
										MethodInvoker methodInvoker = null;
										int countfile = Enumerable.Count<FileInfo>(directoryInfo.GetFiles());
										if (this.labelProgress.InvokeRequired)
										{
											Label obj3 = this.labelProgress;
											if(methodInvoker == null)
											{
												methodInvoker = new MethodInvoker(delegate
												{
													this.progressBar.Maximum = countfile;
													this.labelProgress.Text = Strings.oIp2h2Krio(3874) + fol.TreeNode.FullPath.ToString();
												});
											}
											obj3.Invoke(methodInvoker);
										}
										else
										{
											
											this.progressBar.Maximum = countfile;
											this.labelProgress.Text = Strings.oIp2h2Krio(3874) + fol.TreeNode.FullPath.ToString();
										}
										if (countfile > 0)
										{
											int counti = 0;
											
											foreach (FileInfo fileInfo in directoryInfo.GetFiles())
											{
												if (this.stopProcess == 1) return;
												
												string extension = fileInfo.Extension;
												// Only files whose extension equals the value for
												// key 408 exactly are handled. The string comparison
												// is case-sensitive, so an extension in different
												// case is skipped and not counted.
												if (extension == Strings.oIp2h2Krio(408))
												{
													
													// counti counts the matching files reached before
													// conversion, so a file that then fails still counts
													// as loaded.
													counti++;
													// Unless SoftwareAs equals the value for key 204,
													// each folder stops after 30 matching files. counti
													// reaches 31 on the 31st match and the break leaves
													// this folder's loop, so a folder with 45 matches
													// gives 30 messages; the next folder starts again
													// from zero.
													if (this.SoftwareAs != Strings.oIp2h2Krio(204))
													{
														if (counti > 30)
														{
															break;
														}
													}
													try
													{
														MethodInvoker methodInvoker2 = null;
														// Each file is parsed on its own. An exception at
														// any point up to the counter update drops only this
														// message.
														Mime messageConverter = Mime.Parse(fileInfo.FullName);
														MimeEntity[] mimeEntities = messageConverter.MimeEntities;
														MapiMessage mapiMessage = new MapiMessage();
														string subject = "";
														// When parsing yields no entities, the empty
														// MapiMessage is still added below and counted as
														// saved.
														if (mimeEntities != null)
														{
															try
															{
																// Headers, subject and the read flag share one try,
																// so a failure in GetMessageHeader also leaves the
																// subject empty and the flag unset.
																this.GetMessageHeader(messageConverter, mapiMessage);
																subject = messageConverter.MainEntity.Subject;
																mapiMessage.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
															}
															catch
															{
															}
															int num = messageConverter.Attachments.Length;
															for (int i = 0; i < num; i++)
															{
																// Parts without a disposition file name are not
																// added as attachments. The raw Data is tried first,
																// and DataEncoded only when adding the raw data
																// throws. If both fail the attachment is dropped and
																// the message goes on without it.
																if (messageConverter.Attachments[i].ContentDisposition_FileName != null)
																{
																	try
																	{
																		mapiMessage.Attachments.Add(messageConverter.Attachments[i].ContentDisposition_FileName, messageConverter.Attachments[i].Data);
																	}
																	catch
																	{
																		try
																		{
																			mapiMessage.Attachments.Add(messageConverter.Attachments[i].ContentDisposition_FileName, messageConverter.Attachments[i].DataEncoded);
																		}
																		catch
																		{
																		}
																	}
																}
															}
															try
															{
																// The body is chosen in this order: HTML when
																// present; otherwise the text body, stored as RTF
																// when it contains the marker from key 3898 and as
																// plain text if not; otherwise the entity data
																// decoded by ConvertBytesToText.
																if (messageConverter.BodyHtml != null)
																{
																	mapiMessage.SetBodyContent(messageConverter.BodyHtml, BodyContentType.Html);
																}
																else if (messageConverter.BodyText != null)
																{
																	if (messageConverter.BodyText.Contains(Strings.oIp2h2Krio(3898)))
																	{
																		mapiMessage.SetBodyContent(messageConverter.BodyText, BodyContentType.Rtf);
																	}
																	else
																	{
																		mapiMessage.SetBodyContent(messageConverter.BodyText, BodyContentType.PlainText);
																	}
																}
																else
																{
																	// SetBodyContent is called for each entity that has
																	// data, in entity order.
																	int num2 = messageConverter.MimeEntities.Length;
																	if (num2 > 0)
																	{
																		for (int j = 0; j < num2; j++)
																		{
																			MimeEntity mimeEnt = messageConverter.MimeEntities[j];
																			if (mimeEnt.Data != null)
																			{
																				byte[] data = mimeEnt.Data;
																				mapiMessage.SetBodyContent(ExportEMLData.ConvertBytesToText(data), BodyContentType.PlainText);
																			}
																		}
																	}
																}
															}
															catch
															{
															}
														}
														// The message goes into the folder that initFolder
														// set for this source folder.
														this.currentFolder.AddMessage(mapiMessage);
														// loaded takes the matching-file count and saved the
														// success count, so the two differ once a file
														// fails: with five matching files and the second one
														// failing, the row ends at loaded 5 and saved 4.
														this.lProgress.loaded_message_count = counti;
														this.lProgress.saved_message_count = this.lProgress.saved_message_count + 1L;
														if (this.progressBar.InvokeRequired)
														{
															ProgressBar obj4 = this.progressBar;
															obj4.Invoke(new MethodInvoker(delegate
															{
																if (this.lProgress != null)
																{
																	this.ovLoadList.RefreshObject(this.lProgress);
																}
															}));
														}
														else if (this.lProgress != null)
														{
															this.ovLoadList.RefreshObject(this.lProgress);
														}
														if (this.labelProgress.InvokeRequired)
														{
															Label obj5 = this.labelProgress;
															if(methodInvoker2 == null)
															{
																methodInvoker2 = new MethodInvoker(delegate
																{
																	// Invoke runs this delegate before the worker
																	// continues, so counti and subject still hold this
																	// message's values when the delegate reads them.
																	this.progressBar.Value = counti;
																	this.labelProgress.Text = string.Concat(new object[]
																	{
																		Strings.oIp2h2Krio(3914),
																		counti,
																		Strings.oIp2h2Krio(492),
																		subject,
																		Strings.oIp2h2Krio(504)
																	});
																});
															}
															obj5.Invoke(methodInvoker2);
														}
														else
														{
															this.labelProgress.Text = string.Concat(new object[]
															{
																Strings.oIp2h2Krio(3914),
																counti,
																Strings.oIp2h2Krio(492),
																subject,
																Strings.oIp2h2Krio(504)
															});
														}
													}
													catch
													{
													}
												}
											}
										}
									}
								}
								catch
								{
								}
							}
						}
					}
					finally
					{
						enumerator.Dispose();
					}
				}
				else if (this.selectedOption == Strings.oIp2h2Krio(2744))
				{
					List<clsFolderList>.Enumerator enumerator2 = this.FolderList.GetEnumerator();
					try
					{
						while (enumerator2.MoveNext())
						{
							if (this.stopProcess == 1) return;
							clsFolderList fol2 = enumerator2.Current;
							if (fol2.TreeNode.Checked)
							{
								this.lProgress = new savingLogProgress();
								this.lProgress.mailbox_name = this.DestinationStoreName;
								this.lProgress.folder_path = fol2.TreeNode.FullPath;
								this.lProgress.loaded_message_count = 0L;
								this.lProgress.saved_message_count = 0L;
								if (this.progressBar.InvokeRequired)
								{
									ProgressBar obj6 = this.progressBar;
									obj6.Invoke(new MethodInvoker(delegate
									{
										if (this.lProgress != null)
										{
											this.ovLoadList.AddObject(this.lProgress);
											this.ovLoadList.RefreshObject(this.lProgress);
											this.ovLoadList.EnsureVisible(this.ovLoadList.GetItemCount() - 1);
										}
									}));
								}
								else if (this.lProgress != null)
								{
									this.ovLoadList.AddObject(this.lProgress);
									this.ovLoadList.RefreshObject(this.lProgress);
									this.ovLoadList.EnsureVisible(this.ovLoadList.GetItemCount() - 1);
								}
								string fullPath3 = this.FolderList[0].TreeNode.FullPath;
								string fullPath4 = fol2.TreeNode.FullPath;
								string text2 = fullPath4.Replace(fullPath3, "");
								// text3 is the mirrored folder: selectedPath C:\Out plus
								// \Inbox\Old gives C:\Out\Inbox\Old, and the base folder maps to
								// selectedPath itself. CreateDirectory also creates missing parent
								// folders and does nothing when the folder already exists.
								string text3 = this.selectedPath + text2;
								Directory.CreateDirectory(text3);
								try
								{
									DirectoryInfo directoryInfo2 = new DirectoryInfo(fol2.TreeNode.FullPath);
									if (Enumerable.Count<FileInfo>(directoryInfo2.GetFiles()) > 0)
									{
										MethodInvoker methodInvoker3 = null;
										int countfile2 = Enumerable.Count<FileInfo>(directoryInfo2.GetFiles());
										if (this.labelProgress.InvokeRequired)
										{
											Label obj7 = this.labelProgress;
											if(methodInvoker3 == null)
											{
												methodInvoker3 = new MethodInvoker(delegate
												{
													this.progressBar.Maximum = countfile2;
													this.labelProgress.Text = Strings.oIp2h2Krio(3874) + fol2.TreeNode.FullPath.ToString();
												});
											}
											obj7.Invoke(methodInvoker3);
										}
										else
										{
											this.progressBar.Maximum = countfile2;
											this.labelProgress.Text = Strings.oIp2h2Krio(3874) + fol2.TreeNode.FullPath.ToString();
										}
										if (countfile2 > 0)
										{
											int counti2 = 0;
											
											foreach (FileInfo fileInfo2 in directoryInfo2.GetFiles())
											{
												if (this.stopProcess == 1) return;
												
												string extension2 = fileInfo2.Extension;
												// text4 starts again from the folder path for each
												// file, so file names never pile up across files.
												string text4 = text3;
												if (extension2 == Strings.oIp2h2Krio(408))
												{
													
													counti2++;
													if (this.SoftwareAs != Strings.oIp2h2Krio(204))
													{
														if (counti2 > 30)
														{
															break;
														}
													}
													try
													{
														MethodInvoker methodInvoker4 = null;
														// The target is the source file name placed under
														// the mirrored output folder, with its extension
														// swapped. Only the file's own extension changes,
														// not text in the folder names.
														text4 = text4 + Strings.oIp2h2Krio(402) + fileInfo2.Name;
														text4 = Path.ChangeExtension(text4, Strings.oIp2h2Krio(362));
														// The conversion from here to the counters repeats
														// the PST branch; only the destination is different.
														Mime messageConverter2 = Mime.Parse(fileInfo2.FullName);
														MimeEntity[] mimeEntities2 = messageConverter2.MimeEntities;
														MapiMessage mapiMessage2 = new MapiMessage();
														string subject2 = "";
														if (mimeEntities2 != null)
														{
															try
															{
																this.GetMessageHeader(messageConverter2, mapiMessage2);
																subject2 = messageConverter2.MainEntity.Subject;
																mapiMessage2.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
															}
															catch
															{
															}
															int num3 = messageConverter2.Attachments.Length;
															for (int k = 0; k < num3; k++)
															{
																if (messageConverter2.Attachments[k].ContentDisposition_FileName != null)
																{
																	try
																	{
																		mapiMessage2.Attachments.Add(messageConverter2.Attachments[k].ContentDisposition_FileName, messageConverter2.Attachments[k].Data);
																	}
																	catch
																	{
																		try
																		{
																			mapiMessage2.Attachments.Add(messageConverter2.Attachments[k].ContentDisposition_FileName, messageConverter2.Attachments[k].DataEncoded);
																		}
																		catch
																		{
																		}
																	}
																}
															}
															try
															{
																if (messageConverter2.BodyHtml != null)
																{
																	mapiMessage2.SetBodyContent(messageConverter2.BodyHtml, BodyContentType.Html);
																}
																else if (messageConverter2.BodyText != null)
																{
																	if (messageConverter2.BodyText.Contains(Strings.oIp2h2Krio(3898)))
																	{
																		mapiMessage2.SetBodyContent(messageConverter2.BodyText, BodyContentType.Rtf);
																	}
																	else
																	{
																		mapiMessage2.SetBodyContent(messageConverter2.BodyText, BodyContentType.PlainText);
																	}
																}
																else
																{
																	int num4 = messageConverter2.MimeEntities.Length;
																	if (num4 > 0)
																	{
																		for (int l = 0; l < num4; l++)
																		{
																			MimeEntity mimeEnt = messageConverter2.MimeEntities[l];
																			
																			if (mimeEnt.Data != null)
																			{
																				byte[] data2 = mimeEnt.Data;
																				mapiMessage2.SetBodyContent(ExportEMLData.ConvertBytesToText(data2), BodyContentType.PlainText);
																			}
																		}
																	}
																}
															}
															catch
															{
															}
														}
														// Written as a Unicode MSG file at the path built
														// above.
														mapiMessage2.Save(text4, SaveOptions.DefaultMsgUnicode);
														this.lProgress.loaded_message_count = counti2;
														this.lProgress.saved_message_count = this.lProgress.saved_message_count + 1L;
														if (this.progressBar.InvokeRequired)
														{
															ProgressBar obj8 = this.progressBar;
															obj8.Invoke(new MethodInvoker(delegate
															{
																if (this.lProgress != null)
																{
																	this.ovLoadList.RefreshObject(this.lProgress);
																}
															}));
														}
														else if (this.lProgress != null)
														{
															this.ovLoadList.RefreshObject(this.lProgress);
														}
														if (this.labelProgress.InvokeRequired)
														{
															Label obj9 = this.labelProgress;
															if(methodInvoker4 == null)
															{
																methodInvoker4 = new MethodInvoker(delegate
																{
																	this.progressBar.Value = counti2;
																	this.labelProgress.Text = string.Concat(new object[]
																	{
																		Strings.oIp2h2Krio(3914),
																		counti2,
																		Strings.oIp2h2Krio(492),
																		subject2,
																		Strings.oIp2h2Krio(504)
																	});
																});
															}
															obj9.Invoke(methodInvoker4);
														}
														else
														{
															this.labelProgress.Text = string.Concat(new object[]
															{
																Strings.oIp2h2Krio(3914),
																counti2,
																Strings.oIp2h2Krio(492),
																subject2,
																Strings.oIp2h2Krio(504)
															});
														}
													}
													catch
													{
													}
												}
											}
										}
									}
								}
								catch
								{
								}
							}
						}
					}
					finally
					{
						enumerator2.Dispose();
					}
				}
				else if (this.selectedOption == Strings.oIp2h2Krio(512))
				{
					List<clsFolderList>.Enumerator enumerator3 = this.FolderList.GetEnumerator();
					try
					{
						while (enumerator3.MoveNext())
						{
							if (this.stopProcess == 1) return;
							clsFolderList fol3 = enumerator3.Current;
							if (fol3.TreeNode.Checked)
							{
								this.lProgress = new savingLogProgress();
								this.lProgress.mailbox_name = this.DestinationStoreName;
								this.lProgress.folder_path = fol3.TreeNode.FullPath;
								this.lProgress.loaded_message_count = 0L;
								this.lProgress.saved_message_count = 0L;
								if (this.progressBar.InvokeRequired)
								{
									ProgressBar obj10 = this.progressBar;
									obj10.Invoke(new MethodInvoker(delegate
									{
										if (this.lProgress != null)
										{
											this.ovLoadList.AddObject(this.lProgress);
											this.ovLoadList.RefreshObject(this.lProgress);
											this.ovLoadList.EnsureVisible(this.ovLoadList.GetItemCount() - 1);
										}
									}));
								}
								else if (this.lProgress != null)
								{
									this.ovLoadList.AddObject(this.lProgress);
									this.ovLoadList.RefreshObject(this.lProgress);
									this.ovLoadList.EnsureVisible(this.ovLoadList.GetItemCount() - 1);
								}
								string fullPath5 = this.FolderList[0].TreeNode.FullPath;
								string fullPath6 = fol3.TreeNode.FullPath;
								string text5 = fullPath6.Replace(fullPath5, "");
								string text6 = this.selectedPath + text5;
								Directory.CreateDirectory(text6);
								StreamWriter streamWriter = null;
								try
								{
									// The output file is named after the tree node's text inside
									// the mirrored folder, followed by the suffix from key 524. A
									// StreamWriter opened on a path overwrites an existing file,
									// so a second run replaces the earlier output.
									string text7 = text6 + Strings.oIp2h2Krio(402) + fol3.TreeNode.Text + Strings.oIp2h2Krio(524);
									streamWriter = new StreamWriter(text7);
									DirectoryInfo directoryInfo3 = new DirectoryInfo(fol3.TreeNode.FullPath);
									if (Enumerable.Count<FileInfo>(directoryInfo3.GetFiles()) > 0)
									{
										MethodInvoker methodInvoker5 = null;
										int countfile3 = Enumerable.Count<FileInfo>(directoryInfo3.GetFiles());
										if (this.labelProgress.InvokeRequired)
										{
											Label obj11 = this.labelProgress;
											if(methodInvoker5 == null)
											{
												methodInvoker5 = new MethodInvoker(delegate
												{
													this.progressBar.Maximum = countfile3;
													this.labelProgress.Text = Strings.oIp2h2Krio(3874) + fol3.TreeNode.FullPath.ToString();
												});
											}
											obj11.Invoke(methodInvoker5);
										}
										else
										{
											
											this.progressBar.Maximum = countfile3;
											this.labelProgress.Text = Strings.oIp2h2Krio(3874) + fol3.TreeNode.FullPath.ToString();
										}
										if(countfile3 > 0)
										{
											int counti3 = 0;
											foreach (FileInfo messageFileInfo in directoryInfo3.GetFiles())
											{
												if (this.stopProcess == 1) return;

												string extension3 = messageFileInfo.Extension;
												if (extension3 == Strings.oIp2h2Krio(408))
												{
													
													counti3++;
													if (this.SoftwareAs != Strings.oIp2h2Krio(204))
													{
														if (counti3 > 30)
														{
															break;
														}
													}
													try
													{
														MethodInvoker methodInvoker6 = null;
														// Each message is preceded by a line made of the
														// prefix from key 538 and the current local time,
														// followed by the whole file text and a line break.
														// The file is copied as text and is not parsed.
														string value = Strings.oIp2h2Krio(538) + DateTime.Now.ToString();
														// StreamReader picks the encoding from a byte-order
														// mark and otherwise reads UTF-8, which is also what
														// the StreamWriter writes.
														System.IO.StreamReader streamReader = new System.IO.StreamReader(messageFileInfo.FullName);
														string value2 = streamReader.ReadToEnd();
														streamReader.Close();
														streamWriter.Write(value);
														streamWriter.WriteLine();
														streamWriter.Write(value2);
														streamWriter.WriteLine();
														this.lProgress.loaded_message_count = counti3;
														this.lProgress.saved_message_count = this.lProgress.saved_message_count + 1L;
														if (this.progressBar.InvokeRequired)
														{
															ProgressBar obj12 = this.progressBar;
															obj12.Invoke(new MethodInvoker(delegate
															{
																if (this.lProgress != null)
																{
																	this.ovLoadList.RefreshObject(this.lProgress);
																}
															}));
														}
														else if (this.lProgress != null)
														{
															this.ovLoadList.RefreshObject(this.lProgress);
														}
														if (this.labelProgress.InvokeRequired)
														{
															Label obj13 = this.labelProgress;
															if(methodInvoker6 == null)
															{
																methodInvoker6 = new MethodInvoker(delegate
																{
																	// This branch shows the file name, because no
																	// subject is parsed here.
																	this.progressBar.Value = counti3;
																	this.labelProgress.Text = string.Concat(new object[]
																	{
																		Strings.oIp2h2Krio(3914),
																		counti3,
																		Strings.oIp2h2Krio(492),
																		messageFileInfo.Name,
																		Strings.oIp2h2Krio(504)
																	});
																});
															}
															obj13.Invoke(methodInvoker6);
														}
														else
														{
															this.labelProgress.Text = string.Concat(new object[]
															{
																Strings.oIp2h2Krio(3914),
																counti3,
																Strings.oIp2h2Krio(492),
																messageFileInfo.Name,
																Strings.oIp2h2Krio(504)
															});
														}
													}
													catch
													{
													}
												}
											}
										}
									}
								}
								catch
								{
								}
								finally
								{
									// The file is closed also when reading the folder throws.
									if (streamWriter != null)
									{
										streamWriter.Close();
									}
								}
							}
						}
					}
					finally
					{
						enumerator3.Dispose();
					}
				}
				// Completion step for every path that did not return early. It enables the button
				// again, and the new button text makes the next StartSaving call close the form.
				MethodInvoker methodInvoker7 = null;
				if (this.buttonStartSaving.InvokeRequired)
				{
					Button obj14 = this.buttonStartSaving;
					if(methodInvoker7 == null)
					{
						methodInvoker7 = new MethodInvoker(delegate
						{
							this.buttonStartSaving.Enabled = true;
							this.labelProgress.Text = Strings.oIp2h2Krio(556);
							this.buttonStartSaving.Text = Strings.oIp2h2Krio(626);
							MessageBox.Show(Strings.oIp2h2Krio(648), Strings.oIp2h2Krio(710));
						});
					}
					obj14.Invoke(methodInvoker7);
				}
				else
				{
					this.buttonStartSaving.Enabled = true;
					this.labelProgress.Text = Strings.oIp2h2Krio(556);
					this.buttonStartSaving.Text = Strings.oIp2h2Krio(626);
					MessageBox.Show(Strings.oIp2h2Krio(648), Strings.oIp2h2Krio(710));
				}
			}
			catch (Exception ex)
			{
				// A run that stops on an error is not reported as completed. The button is enabled
				// again so the user can correct the choice and start again.
				if (this.buttonStartSaving.InvokeRequired)
				{
					this.buttonStartSaving.Invoke(new MethodInvoker(delegate
					{
						this.buttonStartSaving.Enabled = true;
						MessageBox.Show(ex.Message);
					}));
				}
				else
				{
					this.buttonStartSaving.Enabled = true;
					MessageBox.Show(ex.Message);
				}
			}
			finally
			{
				// The store is disposed only after the completion dialog returns, and also when
				// the run stops on an error. When called through Invoke, the MessageBox blocks
				// this worker thread until the user dismisses it.
				this.ReleaseStore();
			}
		}

		/// <summary>
		/// Decodes with StreamReader's defaults: a byte-order mark decides the encoding, otherwise
		/// UTF-8. The using blocks dispose both the reader and the stream.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string ConvertBytesToText(byte[] buff)
		{
			string result;
			using (MemoryStream memoryStream = new MemoryStream(buff))
			{
				using (StreamReader streamReader = new StreamReader(memoryStream))
				{
					result = streamReader.ReadToEnd();
				}
			}
			return result;
		}

		/// <summary>
		/// Reads address headers from every MIME entity, not only the main one. Each mailbox in
		/// From overwrites the sender, so the last one found wins; the sender name is the display
		/// name unless that is empty, in which case the address is used. Cc, Bcc and To entries are
		/// added for every entity, so an address found in two entities is added twice. Entries that
		/// are not MailboxAddress are skipped by the as-cast. The last non-null subject wins. With
		/// a null entity array nothing is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetMessageHeader(Mime tempmime, MapiMessage msg)
		{
			MimeEntity[] mimeEntities = tempmime.MimeEntities;
			if (mimeEntities != null)
			{
				int num = mimeEntities.Length;
				for (int i = 0; i < num; i++)
				{
					if (mimeEntities[i].From != null)
					{
						try
						{
							AddressList from = mimeEntities[i].From;
							for (int j = 0; j < from.Count; j++)
							{
								if (from[j] != null)
								{
									try
									{
										MailboxAddress mailboxAddress = from[j] as MailboxAddress;
										if (mailboxAddress != null)
										{
											if (mailboxAddress.DisplayName != "")
											{
												msg.SenderName = mailboxAddress.DisplayName;
											}
											else
											{
												msg.SenderName = mailboxAddress.EmailAddress;
											}
											msg.SenderEmailAddress = mailboxAddress.EmailAddress;
										}
									}
									catch (Exception)
									{
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
					if (mimeEntities[i].Cc != null)
					{
						try
						{
							AddressList cc = mimeEntities[i].Cc;
							for (int k = 0; k < cc.Count; k++)
							{
								if (cc[k] != null)
								{
									try
									{
										MailboxAddress mailboxAddress2 = cc[k] as MailboxAddress;
										if (mailboxAddress2 != null)
										{
											msg.Recipients.Add(mailboxAddress2.EmailAddress, mailboxAddress2.DisplayName, MapiRecipientType.MAPI_CC);
										}
									}
									catch (Exception)
									{
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
					if (mimeEntities[i].Bcc != null)
					{
						try
						{
							AddressList bcc = mimeEntities[i].Bcc;
							for (int l = 0; l < bcc.Count; l++)
							{
								if (bcc[l] != null)
								{
									try
									{
										MailboxAddress mailboxAddress3 = bcc[l] as MailboxAddress;
										if (mailboxAddress3 != null)
										{
											msg.Recipients.Add(mailboxAddress3.EmailAddress, mailboxAddress3.DisplayName, MapiRecipientType.MAPI_BCC);
										}
									}
									catch (Exception)
									{
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
					if (mimeEntities[i].To != null)
					{
						try
						{
							AddressList to = mimeEntities[i].To;
							for (int m = 0; m < to.Count; m++)
							{
								if (to[m] != null)
								{
									try
									{
										MailboxAddress mailboxAddress4 = to[m] as MailboxAddress;
										if (mailboxAddress4 != null)
										{
											msg.Recipients.Add(mailboxAddress4.EmailAddress, mailboxAddress4.DisplayName, MapiRecipientType.MAPI_TO);
										}
									}
									catch (Exception)
									{
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
					if (mimeEntities[i].Subject != null)
					{
						msg.Subject = mimeEntities[i].Subject;
					}
				}
				// Both times are set after the entity loop and both come from the main entity's
				// date, so they are always equal.
				msg.DeliveryTime = tempmime.MainEntity.Date;
				msg.ClientSubmitTime = tempmime.MainEntity.Date;
			}
		}

		/// <summary>
		/// Deletes every occurrence of two fixed strings, the values for keys 374 and 728, in that
		/// order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string RemoveSeparators(string input)
		{
			input = input.Replace(Strings.oIp2h2Krio(374), "");
			return input.Replace(Strings.oIp2h2Krio(728), string.Empty);
		}

		/// <summary>
		/// FileMode.Create makes a new file or truncates an existing one, so the bytes replace any
		/// earlier content. Any exception, including one from a null array, is written to the
		/// console and the method returns false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
		{
			bool result;
			try
			{
				System.IO.FileStream fileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				fileStream.Write(_ByteArray, 0, _ByteArray.Length);
				fileStream.Close();
				result = true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(Strings.oIp2h2Krio(734), ex.ToString());
				return false;
			}
			return result;
		}

		/// <summary>
		/// Walks the relative path one segment at a time from the root folder. At each step it
		/// moves into the subfolder whose DisplayName equals the segment, or creates that subfolder
		/// without a folder type. The name comparison is exact and case-sensitive. If several
		/// subfolders share the name, the last one enumerated is taken, because the search does not
		/// stop at a match. A failure on one segment is swallowed, and the walk continues from the
		/// last folder reached.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string initFolder(string FolderPath)
		{
			try
			{
				// Splitting \Inbox\Old gives three segments: an empty one, then Inbox and Old.
				string[] array = FolderPath.Split(new char[]
				{
					Path.DirectorySeparatorChar
				});
				FolderInfo folderInfo = this.pstStore.RootFolder;
				string[] array2 = array;
				int i = 0;
				while (i < array2.Length)
				{
					string text = array2[i];
					if (this.pstStore != null)
					{
						try
						{
							IEnumerable<FolderInfo> enumerable = folderInfo.EnumerateFolders();
							bool flag = false;
							
							foreach (FolderInfo current in enumerable)
							{
								if (current.DisplayName == text)
								{
									flag = true;
									folderInfo = current;
								}
							}
							if (!flag)
							{
								folderInfo = folderInfo.AddSubFolder(text);
							}
						}
						catch
						{
						}
					}
					i++;
				}
				// Assigned only after the whole walk; if reading the root throws, currentFolder
				// keeps its earlier value.
				this.currentFolder = folderInfo;
			}
			catch
			{
			}
			return this.currentFolder.RetrieveFullPath();
		}

		/// <summary>
		/// Creates a Unicode PST when no file exists at the path, and otherwise opens the existing
		/// file with the flag true. With a non-empty store name it changes the display name and
		/// creates seven predefined folders. These share one try, so the first failure skips the
		/// folders after it. An empty name skips both steps.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CreatePST(string Path, string PSTStoreName)
		{
			if (!File.Exists(Path))
			{
				this.pstStore = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
			}
			else
			{
				this.pstStore = PersonalStorage.FromFile(Path, true);
			}
			if (PSTStoreName != "")
			{
				this.pstStore.Store.ChangeDisplayName(PSTStoreName);
				try
				{
					this.pstStore.CreatePredefinedFolder(Strings.oIp2h2Krio(802), StandardIpmFolder.DeletedItems);
					this.pstStore.CreatePredefinedFolder(Strings.oIp2h2Krio(822), StandardIpmFolder.Drafts);
					this.pstStore.CreatePredefinedFolder(Strings.oIp2h2Krio(842), StandardIpmFolder.Outbox);
					this.pstStore.CreatePredefinedFolder(Strings.oIp2h2Krio(860), StandardIpmFolder.Appointments);
					this.pstStore.CreatePredefinedFolder(Strings.oIp2h2Krio(874), StandardIpmFolder.Contacts);
					this.pstStore.CreatePredefinedFolder(Strings.oIp2h2Krio(890), StandardIpmFolder.Journal);
					this.pstStore.CreatePredefinedFolder(Strings.oIp2h2Krio(914), StandardIpmFolder.Notes);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Disposes the store created by CreatePST. Any exception is swallowed, including the one
		/// from a null store in modes that never open one, so LoadData can call this on every path.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ReleaseStore()
		{
			try
			{
				this.pstStore.Dispose();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Makes sure every segment of the relative path exists under the root, creating missing
		/// folders with a folder type. The type passed in is first normalized: each of five pairs
		/// of accepted strings maps to one canonical string. Only when the type is empty does the
		/// name of the first missing segment choose one. FolderType is then no longer empty, so
		/// that choice is reused for every deeper folder created. Matching and duplicate names work
		/// as in initFolder.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string AddFolder(string folderPath, string FolderType)
		{
			string[] array = folderPath.Split(new char[]
			{
				Path.DirectorySeparatorChar
			});
			if (FolderType == Strings.oIp2h2Krio(930) || FolderType == Strings.oIp2h2Krio(956))
			{
				FolderType = Strings.oIp2h2Krio(976);
			}
			else if (FolderType == Strings.oIp2h2Krio(1010) || FolderType == Strings.oIp2h2Krio(1030))
			{
				FolderType = Strings.oIp2h2Krio(1048);
			}
			else if (FolderType == Strings.oIp2h2Krio(1076) || FolderType == Strings.oIp2h2Krio(1088))
			{
				FolderType = Strings.oIp2h2Krio(1100);
			}
			else if (FolderType == Strings.oIp2h2Krio(1120) || FolderType == Strings.oIp2h2Krio(1134))
			{
				FolderType = Strings.oIp2h2Krio(1146);
			}
			else if (FolderType == Strings.oIp2h2Krio(1178) || FolderType == Strings.oIp2h2Krio(1196))
			{
				FolderType = Strings.oIp2h2Krio(1214);
			}
			FolderInfo folderInfo = this.pstStore.RootFolder;
			string[] array2 = array;
			int i = 0;
			while (i < array2.Length)
			{
				string text = array2[i];
				if (this.pstStore != null)
				{
					try
					{
						IEnumerable<FolderInfo> enumerable = folderInfo.EnumerateFolders();
						bool flag = false;
						
						foreach (FolderInfo current in enumerable)
						{
							if (current.DisplayName == text)
							{
								flag = true;
								folderInfo = current;
							}
						}
						if (!flag)
						{
							if (FolderType == "")
							{
								// A segment equal to one of four names used in CreatePST, or to
								// one of two other fixed names, gets its own type. Any other name
								// gets the value for key 1240, the same type the name from key 860
								// gets.
								if (text == Strings.oIp2h2Krio(860))
								{
									FolderType = Strings.oIp2h2Krio(1240);
								}
								else if (text == Strings.oIp2h2Krio(822))
								{
									FolderType = Strings.oIp2h2Krio(1214);
								}
								else if (text == Strings.oIp2h2Krio(802))
								{
									FolderType = Strings.oIp2h2Krio(976);
								}
								else if (text == Strings.oIp2h2Krio(842))
								{
									FolderType = Strings.oIp2h2Krio(1048);
								}
								else if (text == Strings.oIp2h2Krio(1120))
								{
									FolderType = Strings.oIp2h2Krio(1146);
								}
								else if (text == Strings.oIp2h2Krio(1260))
								{
									FolderType = Strings.oIp2h2Krio(1100);
								}
								else
								{
									FolderType = Strings.oIp2h2Krio(1240);
								}
							}
							folderInfo = folderInfo.AddSubFolder(text, FolderType);
						}
					}
					catch
					{
					}
				}
				i++;
			}
			// Returns the root folder's full path, not the path of the folder just created.
			return this.pstStore.RootFolder.RetrieveFullPath();
		}

		/// <summary>
		/// Builds a new MIME message from plain strings and writes it to destFName. Each address
		/// string is split into entries by the pattern from key 1274, and each entry by the pattern
		/// from key 1280. A single piece is taken as the address; otherwise the first piece is the
		/// address and the second is the display name after one replacement, and when the two are
		/// equal only the address is used. Each section has its own try, so a bad address, date or
		/// attachment loses only that part.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string ConvertRTLStringToUnicode(string destFName, string SenderName, string bodyText, string fileText, string attachment, string from, string to, string cc, string bcc, string date, string subject)
		{
			string result = "";
			try
			{
				
				Mime messageConverter = new Mime();
				MimeEntity mainEntity = messageConverter.MainEntity;
				// To always gets a list, even for empty input. From, Cc and Bcc are set only for
				// non-empty input. Their trim runs after the emptiness check, so a string of
				// spaces leaves an empty list.
				mainEntity.To = new AddressList();
				to = to.Trim();
				if (to != "")
				{
					try
					{
						string[] array = Regex.Split(to, Strings.oIp2h2Krio(1274));
						for (int i = 0; i < array.Length; i++)
						{
							string text = array[i];
							if (text != "")
							{
								string[] array2 = Regex.Split(text, Strings.oIp2h2Krio(1280));
								int num = 0;
								string mailbox = "";
								string displayName = "";
								num = array2.Length;
								if (num == 1)
								{
									mainEntity.To.Add(new MailboxAddress(text));
								}
								else
								{
									if (num > 1)
									{
										mailbox = array2[0];
										displayName = array2[1];
										string text2 = displayName.Replace(Strings.oIp2h2Krio(1286), Strings.oIp2h2Krio(728));
										displayName = text2;
									}
									if (mailbox == displayName)
									{
										mainEntity.To.Add(new MailboxAddress(mailbox));
									}
									else
									{
										mainEntity.To.Add(new MailboxAddress(mailbox, displayName));
									}
								}
							}
						}
					}
					catch
					{
					}
				}
				if (from != "")
				{
					try
					{
						mainEntity.From = new AddressList();
						from = from.Trim();
						string[] array3 = Regex.Split(from, Strings.oIp2h2Krio(1274));
						for (int j = 0; j < array3.Length; j++)
						{
							string text3 = array3[j];
							if (text3 != "")
							{
								string[] array4 = Regex.Split(text3, Strings.oIp2h2Krio(1280));
								int num2 = 0;
								num2 = array4.Length;
								if (num2 == 1)
								{
									mainEntity.From.Add(new MailboxAddress(text3));
								}
								else
								{
									string mailbox2 = "";
									string displayName2 = "";
									if (num2 > 1)
									{
										mailbox2 = array4[0];
										displayName2 = array4[1];
										string text2 = displayName2.Replace(Strings.oIp2h2Krio(1286), Strings.oIp2h2Krio(728));
										displayName2 = text2;
									}
									if (mailbox2 == displayName2)
									{
										mainEntity.From.Add(new MailboxAddress(mailbox2));
									}
									else
									{
										mainEntity.From.Add(new MailboxAddress(mailbox2, displayName2));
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
						mainEntity.Cc = new AddressList();
						cc = cc.Trim();
						string[] array5 = Regex.Split(cc, Strings.oIp2h2Krio(1274));
						for (int k = 0; k < array5.Length; k++)
						{
							string text4 = array5[k];
							if (text4 != "")
							{
								string[] array6 = Regex.Split(text4, Strings.oIp2h2Krio(1280));
								int num3 = 0;
								num3 = array6.Length;
								if (num3 == 1)
								{
									mainEntity.Cc.Add(new MailboxAddress(text4));
								}
								else
								{
									string mailbox3 = "";
									string displayName3 = "";
									if (num3 > 1)
									{
										mailbox3 = array6[0];
										displayName3 = array6[1];
										string text2 = displayName3.Replace(Strings.oIp2h2Krio(1286), Strings.oIp2h2Krio(728));
										displayName3 = text2;
									}
									if (mailbox3 == displayName3)
									{
										mainEntity.Cc.Add(new MailboxAddress(mailbox3));
									}
									else
									{
										mainEntity.Cc.Add(new MailboxAddress(mailbox3, displayName3));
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
						string[] array7 = Regex.Split(bcc, Strings.oIp2h2Krio(1274));
						for (int l = 0; l < array7.Length; l++)
						{
							string text5 = array7[l];
							if (text5 != "")
							{
								string[] array8 = Regex.Split(text5, Strings.oIp2h2Krio(1280));
								int num4 = 0;
								num4 = array8.Length;
								if (num4 == 1)
								{
									mainEntity.Bcc.Add(new MailboxAddress(text5));
								}
								else
								{
									string mailbox4 = "";
									string displayName4 = "";
									if (num4 > 1)
									{
										mailbox4 = array8[0];
										displayName4 = array8[1];
										string text2 = displayName4.Replace(Strings.oIp2h2Krio(1286), Strings.oIp2h2Krio(728));
										displayName4 = text2;
									}
									if (mailbox4 == displayName4)
									{
										mainEntity.Bcc.Add(new MailboxAddress(mailbox4));
									}
									else
									{
										mainEntity.Bcc.Add(new MailboxAddress(mailbox4, displayName4));
									}
								}
							}
						}
					}
					catch
					{
					}
				}
				if (date != null && date != "")
				{
					try
					{
						// DateTime.Parse uses the current culture; text it cannot read leaves the
						// date unset.
						mainEntity.Date = DateTime.Parse(date);
					}
					catch
					{
					}
				}
				if (subject != null)
				{
					mainEntity.Subject = subject;
				}
				try
				{
					// The message is multipart/mixed whether or not it has attachments, and the
					// body is added as the last child part, after any attachments.
					mainEntity.ContentType = MediaType_enum.Multipart_mixed;
					if (attachment != "")
					{
						// Attachment paths are split by the pattern from key 1292. Each non-empty
						// path is read from disk and added as a base64 octet-stream part named
						// after its file name. A file that cannot be read throws, and because one
						// try covers the whole loop, that path and all later ones are skipped.
						string[] array9 = Regex.Split(attachment, Strings.oIp2h2Krio(1292));
						for (int m = 0; m < array9.Length; m++)
						{
							string text6 = array9[m];
							if (text6 != "")
							{
								result = Path.GetFileName(text6);
								MimeEntity mimeEntity = mainEntity.ChildEntities.Add();
								mimeEntity.ContentType = MediaType_enum.Application_octet_stream;
								mimeEntity.ContentDisposition = ContentDisposition_enum.Attachment;
								mimeEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
								mimeEntity.ContentDisposition_FileName = result;
								mimeEntity.DataFromFile(text6);
							}
						}
					}
				}
				catch
				{
				}
				try
				{
					// The body part is added even when fileText matches neither type; in that case
					// this code sets no content type or text on it.
					MimeEntity mimeEntity2 = mainEntity.ChildEntities.Add();
					if (fileText == Strings.oIp2h2Krio(1298))
					{
						mimeEntity2.ContentType = MediaType_enum.Text_plain;
						mimeEntity2.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
						mimeEntity2.ContentDisposition = ContentDisposition_enum.Inline;
						mimeEntity2.DataText = bodyText;
					}
					else if (fileText == Strings.oIp2h2Krio(1308))
					{
						mimeEntity2.ContentType = MediaType_enum.Text_html;
						mimeEntity2.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
						mimeEntity2.ContentDisposition = ContentDisposition_enum.Inline;
						mimeEntity2.DataText = bodyText;
					}
				}
				catch
				{
				}
				messageConverter.ToFile(destFName);
				return destFName;
			}
			catch
			{
			}
			// destFName is returned whether or not ToFile succeeded.
			return destFName;
		}

		/// <summary>
		/// Reads the file one character at a time, decoding as UTF-8 unless a byte-order mark names
		/// another encoding, and keeps every character except U+0000.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string ReadFileWithoutNulls(string strtxt)
		{
			string text = "";
			int num = 0;
			StreamReader streamReader = new StreamReader(strtxt, Encoding.UTF8, true);
			do
			{
				char c = (char)streamReader.Read();
				if (Convert.ToInt32(c) != 0)
				{
					text += c;
				}
				num++;
			}
			while (!streamReader.EndOfStream);
			streamReader.Close();
			streamReader.Dispose();
			return text;
		}

		/// <summary>
		/// Applies a fixed chain of plain replacements and case-insensitive regular expressions.
		/// Each step works on the output of the step before it, so the order decides the result: a
		/// later pattern only sees text the earlier steps have already changed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string ConvertHtmlToText(string source)
		{
			string text = source;
			text = text.Replace(Strings.oIp2h2Krio(1320), Strings.oIp2h2Krio(728));
			text = text.Replace(Strings.oIp2h2Krio(1326), Strings.oIp2h2Krio(728));
			text = text.Replace(Strings.oIp2h2Krio(1332), string.Empty);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1338), Strings.oIp2h2Krio(728));
			text = Regex.Replace(text, Strings.oIp2h2Krio(1350), Strings.oIp2h2Krio(1388), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1404), Strings.oIp2h2Krio(1454), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1472), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1514), Strings.oIp2h2Krio(1556), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1576), Strings.oIp2h2Krio(1630), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1652), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1702), Strings.oIp2h2Krio(1742), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1760), Strings.oIp2h2Krio(1812), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1832), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1878), Strings.oIp2h2Krio(1332), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1912), Strings.oIp2h2Krio(1940), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1948), Strings.oIp2h2Krio(1940), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1976), Strings.oIp2h2Krio(2012), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2024), Strings.oIp2h2Krio(2012), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2058), Strings.oIp2h2Krio(2090), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2098), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2116), Strings.oIp2h2Krio(728), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2132), Strings.oIp2h2Krio(2148), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2158), Strings.oIp2h2Krio(1280), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2178), Strings.oIp2h2Krio(1286), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2198), Strings.oIp2h2Krio(2216), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2228), Strings.oIp2h2Krio(2246), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1280), Strings.oIp2h2Krio(1280), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(1286), Strings.oIp2h2Krio(1286), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2252), Strings.oIp2h2Krio(2268), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2278), Strings.oIp2h2Krio(2292), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2302), string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2326), Strings.oIp2h2Krio(2090), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2350), Strings.oIp2h2Krio(2374), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2382), Strings.oIp2h2Krio(2406), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2414), Strings.oIp2h2Krio(2438), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2446), Strings.oIp2h2Krio(2090), RegexOptions.IgnoreCase);
			text = Regex.Replace(text, Strings.oIp2h2Krio(2470), Strings.oIp2h2Krio(2438), RegexOptions.IgnoreCase);
			// The final loop replaces runs. text2 and text3 start as fixed strings and each grows
			// by one fixed piece per pass, so every pass looks for a longer run than the pass
			// before. text.Length is read again on every pass, so when replacements shorten the
			// text, the loop also ends sooner.
			string text2 = Strings.oIp2h2Krio(2488);
			string text3 = Strings.oIp2h2Krio(2498);
			for (int i = 0; i < text.Length; i++)
			{
				text = text.Replace(text2, Strings.oIp2h2Krio(2090));
				text = text.Replace(text3, Strings.oIp2h2Krio(2512));
				text2 += Strings.oIp2h2Krio(1320);
				text3 += Strings.oIp2h2Krio(1332);
			}
			return text;
		}

		/// <summary>
		/// Replaces every match of the pattern from key 2524 with the value for key 728. A null
		/// input throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string RemoveSpecialCharacters(string str)
		{
			return Regex.Replace(str, Strings.oIp2h2Krio(2524), Strings.oIp2h2Krio(728), RegexOptions.Compiled);
		}

		/// <summary>
		/// Input that is not valid base64 throws FormatException. Bytes that are not valid UTF-8
		/// decode to replacement characters instead of throwing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string Base64Decode(string base64EncodedData)
		{
			byte[] bytes = Convert.FromBase64String(base64EncodedData);
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// A null argument returns the value for key 2558. Otherwise the argument must be an object
		/// array with at least one element, and the first element's ToString is returned. A
		/// non-array throws InvalidCastException, an empty array throws IndexOutOfRangeException,
		/// and a null first element throws NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetProcessName(object obj)
		{
			if (obj == null)
			{
				return Strings.oIp2h2Krio(2558);
			}
			obj.GetType();
			return ((object[])obj)[0].ToString();
		}

		/// <summary>
		/// Depth-first search in tree order: each node is compared before its children, and the
		/// first node whose FullPath equals path exactly, in a case-sensitive comparison, is
		/// returned. Returns null when no node matches or the collection is empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
		{
			TreeNode treeNode = null;
			foreach (TreeNode treeNode2 in nodes)
			{
				if (treeNode2.FullPath == path)
				{
					return treeNode2;
				}
				if (treeNode2.Nodes.Count > 0)
				{
					treeNode = this.GetNodeFromPath(treeNode2.Nodes, path);
				}
				if (treeNode != null)
				{
					return treeNode;
				}
			}
			return null;
		}

		/// <summary>
		/// A cancelled dialog keeps the earlier selectedPath. The text box shows the choice but is
		/// disabled, so this dialog is where the path is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnSelectDirectory_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			DialogResult dialogResult = folderBrowserDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				this.selectedPath = folderBrowserDialog.SelectedPath;
				this.textBoxSelectedPath.Text = this.selectedPath;
			}
		}

		/// <summary>
		/// Builds the path from selectedPath, the separator from key 402, DestinationStoreName and
		/// the extension from key 2570. If that file exists, the current time inserted before the
		/// extension gives a new name; the time comes from DateTime.Now.ToString in the current
		/// culture, with four kinds of characters removed. The timestamped name is not checked
		/// again, and if it also exists, CreatePST opens that file instead of creating one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string getPSTPath(string SelectedFolder)
		{
			string text = this.selectedPath + Strings.oIp2h2Krio(402) + this.DestinationStoreName + Strings.oIp2h2Krio(2570);
			if (File.Exists(text))
			{
				string text2 = DateTime.Now.ToString();
				text2 = text2.Replace(Strings.oIp2h2Krio(374), "");
				text2 = text2.Replace(Strings.oIp2h2Krio(402), "");
				text2 = text2.Replace(Strings.oIp2h2Krio(2246), "");
				text2 = text2.Replace(Strings.oIp2h2Krio(2582), "");
				text = this.selectedPath + Strings.oIp2h2Krio(402) + this.DestinationStoreName + text2 + Strings.oIp2h2Krio(2570);
			}
			return text;
		}

		/// <summary>
		/// Same value as the PST branch in LoadData and the constructor default.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectPstOption(object sender, EventArgs e)
		{
			this.selectedOption = Strings.oIp2h2Krio(158);
		}

		/// <summary>
		/// The value for key 3948 matches none of the branches in LoadData.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectSingleTextOption(object sender, EventArgs e)
		{
			this.selectedOption = Strings.oIp2h2Krio(3948);
		}

		/// <summary>
		/// Same value as the combined text branch in LoadData.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectCombinedOption(object sender, EventArgs e)
		{
			this.selectedOption = Strings.oIp2h2Krio(512);
		}

		/// <summary>
		/// Same value as the MSG branch in LoadData.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectMsgOption(object sender, EventArgs e)
		{
			this.selectedOption = Strings.oIp2h2Krio(2744);
		}

		/// <summary>
		/// The value for key 3960 matches none of the branches in LoadData.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectMultipleEmailOption(object sender, EventArgs e)
		{
			this.selectedOption = Strings.oIp2h2Krio(3960);
		}

		/// <summary>
		/// Asks for confirmation first; a No answer leaves a running export untouched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void buttonExit_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show(Strings.oIp2h2Krio(2588), Strings.oIp2h2Krio(2636), MessageBoxButtons.YesNo);
			if (dialogResult == DialogResult.Yes)
			{
				// LoadData reads this flag before each folder and each file and ends the run there.
				this.stopProcess = 1;
				// A thread that is not running, or any exception raised while reading its state,
				// is ignored so that the form still closes.
				try
				{
					if (this.exportThread.ThreadState.ToString() == ThreadState.Running.ToString())
					{
						if (this.exportThread != null)
						{
							this.exportThread.Suspend();
							this.exportThreadStart = null;
						}
					}
				}
				catch
				{
				}
				// Close also raises FormClosing, which sets the flag again.
				this.Close();
			}
		}

		/// <summary>
		/// Runs on every close, including the closes from buttonExit_Click and from StartSaving.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExportEMLData_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the window during an export ends the run as the exit button does.
			this.stopProcess = 1;
			try
			{
				if (this.exportThread.ThreadState.ToString() == ThreadState.Running.ToString())
				{
					if (this.exportThread != null)
					{
						this.exportThread.Suspend();
						this.exportThreadStart = null;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Maps the three combo entries, in the order InitializeComponent adds them, to the PST,
		/// combined text and MSG modes by comparing the displayed text. Any other text falls back
		/// to PST. A cleared selection leaves the mode unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cmbOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbOption.SelectedIndex == -1)
			{
				return;
			}
			if (this.cmbOption.Text == Strings.oIp2h2Krio(2664))
			{
				this.selectedOption = Strings.oIp2h2Krio(158);
				return;
			}
			if (this.cmbOption.Text == Strings.oIp2h2Krio(2690))
			{
				this.selectedOption = Strings.oIp2h2Krio(512);
				return;
			}
			if (this.cmbOption.Text == Strings.oIp2h2Krio(2718))
			{
				this.selectedOption = Strings.oIp2h2Krio(2744);
				return;
			}
			this.selectedOption = Strings.oIp2h2Krio(158);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExportEMLData_Load(object sender, EventArgs e)
		{
			// Selecting the first entry here raises SelectedIndexChanged, so selectedOption
			// is set before the user acts.
			int index = this.cmbOption.FindString(Strings.oIp2h2Krio(2664));
			this.cmbOption.SelectedIndex = index;
			// Appends a separator, SoftwareAs and a suffix to the label's designer text.
			// SoftwareAs must therefore be set before the form loads for the label to show it.
			this.lblFromPath.Text = this.lblFromPath.Text + Strings.oIp2h2Krio(728) + this.SoftwareAs + Strings.oIp2h2Krio(2878);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lblMessage_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Disposes the designer's component container when there is one, then lets the base class
		/// dispose the form and its controls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires the start, exit and browse buttons, the mode
		/// combo box and the form's Load and FormClosing events. The start button's text here, from
		/// key 178, is the text StartSaving checks, and the combo entries are the texts
		/// cmbOption_SelectedIndexChanged compares. Each list column reads the member named in its
		/// AspectName from the row objects that LoadData adds.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ExportEMLData));
			this.textBoxSelectedPath = new TextBox();
			this.groupBoxSelectionPath = new GroupBox();
			this.buttonSelectPath = new Button();
			this.linkClearSelected = new LinkLabel();
			this.buttonStartSaving = new Button();
			this.buttonExit = new Button();
			this.progressBar = new ProgressBar();
			this.labelProgress = new Label();
			this.folderBrowserDialog1 = new FolderBrowserDialog();
			this.cmbOption = new ComboBox();
			this.lblMessage = new Label();
			this.lblAvailableFolder = new Label();
			this.ovLoadList = new FastObjectListView();
			this.olvName = new OLVColumn();
			this.olvLoadedMessage = new OLVColumn();
			this.olvSavedMessage = new OLVColumn();
			this.olvStatus = new OLVColumn();
			this.lblSavingTo = new Label();
			this.lblFromPath = new Label();
			this.groupBoxSelectionPath.SuspendLayout();
			this.ovLoadList.BeginInit();
			this.SuspendLayout();
			this.textBoxSelectedPath.Enabled = false;
			this.textBoxSelectedPath.Location = new Point(7, 16);
			this.textBoxSelectedPath.Multiline = true;
			this.textBoxSelectedPath.Name = Strings.oIp2h2Krio(2898);
			this.textBoxSelectedPath.Size = new Size(508, 24);
			this.textBoxSelectedPath.TabIndex = 5;
			this.groupBoxSelectionPath.BackColor = Color.Transparent;
			this.groupBoxSelectionPath.Controls.Add(this.buttonSelectPath);
			this.groupBoxSelectionPath.Controls.Add(this.textBoxSelectedPath);
			this.groupBoxSelectionPath.Location = new Point(9, 26);
			this.groupBoxSelectionPath.Name = Strings.oIp2h2Krio(2918);
			this.groupBoxSelectionPath.Size = new Size(602, 51);
			this.groupBoxSelectionPath.TabIndex = 12;
			this.groupBoxSelectionPath.TabStop = false;
			this.buttonSelectPath.Location = new Point(521, 15);
			this.buttonSelectPath.Name = Strings.oIp2h2Krio(2940);
			this.buttonSelectPath.Size = new Size(75, 25);
			this.buttonSelectPath.TabIndex = 6;
			this.buttonSelectPath.Text = Strings.oIp2h2Krio(2958);
			this.buttonSelectPath.UseVisualStyleBackColor = true;
			this.buttonSelectPath.Click += this.btnSelectDirectory_Click;
			this.linkClearSelected.AutoSize = true;
			this.linkClearSelected.BackColor = Color.Transparent;
			this.linkClearSelected.Font = new Font(Strings.oIp2h2Krio(3168), 9f);
			this.linkClearSelected.LinkBehavior = LinkBehavior.NeverUnderline;
			this.linkClearSelected.Location = new Point(7, 11);
			this.linkClearSelected.Name = Strings.oIp2h2Krio(2974);
			this.linkClearSelected.Size = new Size(121, 14);
			this.linkClearSelected.TabIndex = 13;
			this.linkClearSelected.TabStop = true;
			this.linkClearSelected.Text = Strings.oIp2h2Krio(2998);
			this.buttonStartSaving.Image = global::qualeMex.Properties.Resources.R1w2ml0ajj();
			this.buttonStartSaving.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonStartSaving.Location = new Point(214, 514);
			this.buttonStartSaving.Name = Strings.oIp2h2Krio(3038);
			this.buttonStartSaving.Size = new Size(120, 39);
			this.buttonStartSaving.TabIndex = 14;
			this.buttonStartSaving.Text = Strings.oIp2h2Krio(178);
			this.buttonStartSaving.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.buttonStartSaving.UseVisualStyleBackColor = true;
			this.buttonStartSaving.Click += this.StartSaving;
			this.buttonExit.Image = global::qualeMex.Properties.Resources.mdr2FTjGji();
			this.buttonExit.Location = new Point(340, 514);
			this.buttonExit.Name = Strings.oIp2h2Krio(3056);
			this.buttonExit.Size = new Size(85, 38);
			this.buttonExit.TabIndex = 15;
			this.buttonExit.Text = Strings.oIp2h2Krio(3074);
			this.buttonExit.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += this.buttonExit_Click;
			this.progressBar.Location = new Point(10, 484);
			this.progressBar.Name = Strings.oIp2h2Krio(3090);
			this.progressBar.Size = new Size(601, 18);
			this.progressBar.TabIndex = 17;
			this.labelProgress.BackColor = Color.Transparent;
			this.labelProgress.Font = new Font(Strings.oIp2h2Krio(3118), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelProgress.Location = new Point(198, 460);
			this.labelProgress.Name = Strings.oIp2h2Krio(3130);
			this.labelProgress.Size = new Size(372, 16);
			this.labelProgress.TabIndex = 18;
			this.cmbOption.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbOption.FormattingEnabled = true;
			this.cmbOption.Items.AddRange(new object[]
			{
				Strings.oIp2h2Krio(2664),
				Strings.oIp2h2Krio(2690),
				Strings.oIp2h2Krio(2718)
			});
			this.cmbOption.Location = new Point(10, 108);
			this.cmbOption.Name = Strings.oIp2h2Krio(3146);
			this.cmbOption.Size = new Size(601, 21);
			this.cmbOption.TabIndex = 24;
			this.cmbOption.SelectedIndexChanged += this.cmbOption_SelectedIndexChanged;
			this.lblMessage.AutoSize = true;
			this.lblMessage.BackColor = Color.Transparent;
			this.lblMessage.Font = new Font(Strings.oIp2h2Krio(3168), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMessage.Location = new Point(10, 85);
			this.lblMessage.Name = Strings.oIp2h2Krio(3186);
			this.lblMessage.Size = new Size(101, 14);
			this.lblMessage.TabIndex = 23;
			this.lblMessage.Text = Strings.oIp2h2Krio(3202);
			this.lblMessage.Click += this.lblMessage_Click;
			this.lblAvailableFolder.AutoSize = true;
			this.lblAvailableFolder.BackColor = Color.Transparent;
			this.lblAvailableFolder.Font = new Font(Strings.oIp2h2Krio(3168), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblAvailableFolder.Location = new Point(10, 139);
			this.lblAvailableFolder.Name = Strings.oIp2h2Krio(3234);
			this.lblAvailableFolder.Size = new Size(37, 14);
			this.lblAvailableFolder.TabIndex = 26;
			this.lblAvailableFolder.Text = Strings.oIp2h2Krio(3250);
			this.ovLoadList.AllColumns.Add(this.olvName);
			this.ovLoadList.AllColumns.Add(this.olvLoadedMessage);
			this.ovLoadList.AllColumns.Add(this.olvSavedMessage);
			this.ovLoadList.AllColumns.Add(this.olvStatus);
			this.ovLoadList.AllowColumnReorder = true;
			this.ovLoadList.AllowDrop = true;
			this.ovLoadList.BorderStyle = BorderStyle.FixedSingle;
			this.ovLoadList.CellEditUseWholeCell = false;
			this.ovLoadList.Columns.AddRange(new ColumnHeader[]
			{
				this.olvName,
				this.olvLoadedMessage,
				this.olvSavedMessage,
				this.olvStatus
			});
			this.ovLoadList.Cursor = Cursors.Default;
			this.ovLoadList.FullRowSelect = true;
			this.ovLoadList.GridLines = true;
			this.ovLoadList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.ovLoadList.HeaderUsesThemes = true;
			this.ovLoadList.HeaderWordWrap = true;
			this.ovLoadList.HideSelection = false;
			this.ovLoadList.HighlightBackgroundColor = Color.Empty;
			this.ovLoadList.HighlightForegroundColor = Color.Empty;
			this.ovLoadList.IncludeColumnHeadersInCopy = true;
			this.ovLoadList.Location = new Point(10, 160);
			this.ovLoadList.Name = Strings.oIp2h2Krio(3262);
			this.ovLoadList.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.Submenu;
			this.ovLoadList.ShowGroups = false;
			this.ovLoadList.ShowImagesOnSubItems = true;
			this.ovLoadList.Size = new Size(601, 286);
			this.ovLoadList.TabIndex = 25;
			this.ovLoadList.UseCompatibleStateImageBehavior = false;
			this.ovLoadList.UseExplorerTheme = true;
			this.ovLoadList.UseFiltering = true;
			this.ovLoadList.View = View.Details;
			this.ovLoadList.VirtualMode = true;
			this.olvName.AspectName = Strings.oIp2h2Krio(3304);
			this.olvName.Text = Strings.oIp2h2Krio(3332);
			this.olvName.Width = 123;
			this.olvLoadedMessage.AspectName = Strings.oIp2h2Krio(3354);
			this.olvLoadedMessage.FillsFreeSpace = true;
			this.olvLoadedMessage.Text = Strings.oIp2h2Krio(3380);
			this.olvLoadedMessage.Width = 181;
			this.olvSavedMessage.AspectName = Strings.oIp2h2Krio(3406);
			this.olvSavedMessage.Text = Strings.oIp2h2Krio(3450);
			this.olvSavedMessage.Width = 150;
			this.olvStatus.AspectName = Strings.oIp2h2Krio(3480);
			this.olvStatus.Text = Strings.oIp2h2Krio(3522);
			this.olvStatus.Width = 100;
			this.lblSavingTo.AutoSize = true;
			this.lblSavingTo.BackColor = Color.Transparent;
			this.lblSavingTo.Font = new Font(Strings.oIp2h2Krio(3168), 12.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.lblSavingTo.Location = new Point(6, 460);
			this.lblSavingTo.Name = Strings.oIp2h2Krio(3558);
			this.lblSavingTo.Size = new Size(186, 16);
			this.lblSavingTo.TabIndex = 27;
			this.lblSavingTo.Text = Strings.oIp2h2Krio(3574);
			this.lblFromPath.AutoSize = true;
			this.lblFromPath.BackColor = Color.Transparent;
			this.lblFromPath.Font = new Font(Strings.oIp2h2Krio(3628), 10.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblFromPath.ForeColor = Color.Teal;
			this.lblFromPath.Location = new Point(7, 524);
			this.lblFromPath.Name = Strings.oIp2h2Krio(3672);
			this.lblFromPath.Size = new Size(97, 17);
			this.lblFromPath.TabIndex = 30;
			this.lblFromPath.Text = Strings.oIp2h2Krio(3698);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Lavender;
			this.BackgroundImage = (Image)componentResourceManager.GetObject(Strings.oIp2h2Krio(3728));
			base.ClientSize = new Size(623, 565);
			base.Controls.Add(this.lblFromPath);
			base.Controls.Add(this.lblSavingTo);
			base.Controls.Add(this.lblAvailableFolder);
			base.Controls.Add(this.ovLoadList);
			base.Controls.Add(this.cmbOption);
			base.Controls.Add(this.lblMessage);
			base.Controls.Add(this.labelProgress);
			base.Controls.Add(this.progressBar);
			base.Controls.Add(this.buttonExit);
			base.Controls.Add(this.buttonStartSaving);
			base.Controls.Add(this.linkClearSelected);
			base.Controls.Add(this.groupBoxSelectionPath);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject(Strings.oIp2h2Krio(3774));
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = Strings.oIp2h2Krio(3970);
			base.SizeGripStyle = SizeGripStyle.Show;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = Strings.oIp2h2Krio(4000);
			base.Load += this.ExportEMLData_Load;
			base.FormClosing += this.ExportEMLData_FormClosing;
			this.groupBoxSelectionPath.ResumeLayout(false);
			this.groupBoxSelectionPath.PerformLayout();
			this.ovLoadList.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

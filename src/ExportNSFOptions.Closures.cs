/*
 * Holds the state behind the status label and progress bar of ExportNSFOptions while items,
 * messages, view entries and documents are exported. Each class keeps the form, reached directly
 * or through a linked collection or progress object, plus a row count and a subject, name or
 * output path. Its methods write strTotalNum, the count, strProcessingMessage and that text into
 * lblStatus, move pbar to the count, or size pbar from a Notes view entry collection's Count. Path
 * and name objects read the count from a shared progress object, so they show whatever count it
 * holds when they run.
 */
using Domino;
using BrightIdeasSoftware;
using qualeMex.Properties;
using System.Windows.Forms;

namespace qualeMex
{
	public partial class ExportNSFOptions : Form
	{
		/// <summary>
		/// Pairs a captured item with the form and the current row count; both methods read only
		/// these fields and take no arguments.
		/// </summary>
		private sealed class ItemProgressClosure
		{
			public ExportNSFOptions.SubjectCapture item;

			public int rowCount;

			public ExportNSFOptions form;

			public ItemProgressClosure()
			{
			}

			public void ShowSubject()
			{
				// Plain concatenation with no added separators: rowCount 12 and subject "Report"
				// give strTotalNum + "12" + strProcessingMessage + "Report". A null subject adds
				// nothing.
				this.form.lblStatus.Text = Resources.strTotalNum + this.rowCount.ToString() + Resources.strProcessingMessage + this.item.subject;
			}

			public void UpdateProgress()
			{
				// A WinForms ProgressBar throws ArgumentOutOfRangeException when Value falls
				// outside Minimum..Maximum, so rowCount has to stay within the Maximum set for
				// this run.
				this.form.pbar.Value = this.rowCount;
				// The log entry is optional; with no logProgress only the bar moves.
				if (this.form.logProgress != null)
				{
					// ObjectListView's RefreshObject redraws the row bound to logProgress so
					// changes to that object appear in the list.
					this.form.listview.RefreshObject(this.form.logProgress);
				}
			}
		}

		/// <summary>
		/// Takes its count and form from progress rather than keeping its own copies, so progress
		/// must be assigned before ShowPath runs.
		/// </summary>
		private sealed class ItemPathClosure
		{
			public ExportNSFOptions.ItemProgressClosure progress;

			public ExportNSFOptions.SubjectCapture item;

			public string msgpath;

			public ItemPathClosure()
			{
			}

			public void ShowPath()
			{
				this.progress.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.msgpath;
			}
		}

		/// <summary>
		/// Carries just a subject. MessageProgressClosure and MessagePathClosure reference it, so
		/// all of them see the same value.
		/// </summary>
		private sealed class MessageSubjectClosure
		{
			public string subject;

			public MessageSubjectClosure()
			{
			}
		}

		private sealed class MessageProgressClosure
		{
			public ExportNSFOptions.MessageSubjectClosure message;

			public int rowCount;

			public ExportNSFOptions form;

			public MessageProgressClosure()
			{
			}

			public void ShowSubject()
			{
				// The subject is read through message, so message must be set or this line throws
				// NullReferenceException.
				this.form.lblStatus.Text = Resources.strTotalNum + this.rowCount.ToString() + Resources.strProcessingMessage + this.message.subject;
			}

			public void UpdateProgress()
			{
				this.form.pbar.Value = this.rowCount;
				if (this.form.logProgress != null)
				{
					this.form.listview.RefreshObject(this.form.logProgress);
				}
			}
		}

		/// <summary>
		/// Message counterpart of ItemPathClosure; ShowPath shows msgpath where the subject would
		/// otherwise appear.
		/// </summary>
		private sealed class MessagePathClosure
		{
			public ExportNSFOptions.MessageProgressClosure progress;

			public ExportNSFOptions.MessageSubjectClosure message;

			public string msgpath;

			public MessagePathClosure()
			{
			}

			public void ShowPath()
			{
				this.progress.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.msgpath;
			}
		}

		/// <summary>
		/// Supplies the form for every view-side class, which reach it through their collection
		/// field.
		/// </summary>
		private sealed class ViewCollectionClosure
		{
			public NotesViewEntryCollection notesViewCollection;

			public ExportNSFOptions form;

			public ViewCollectionClosure()
			{
			}

			public void SetMaximum()
			{
				// The cast to IViewEntryCollection supplies Count. Calling this before any
				// UpdateProgress lets counts from 0 up to that total be assigned to pbar.Value
				// without leaving its range.
				this.form.pbar.Maximum = ((IViewEntryCollection)this.notesViewCollection).Count;
			}
		}

		/// <summary>
		/// Carries the running count for view entries. Each view name and path object reads
		/// rowCount from here.
		/// </summary>
		private sealed class ViewProgressClosure
		{
			public ExportNSFOptions.ViewCollectionClosure collection;

			public int rowCount;

			public ViewProgressClosure()
			{
			}

			public void UpdateProgress()
			{
				this.collection.form.pbar.Value = this.rowCount;
				if (this.collection.form.logProgress != null)
				{
					this.collection.form.listview.RefreshObject(this.collection.form.logProgress);
				}
			}
		}

		private sealed class ViewNameClosure
		{
			public ExportNSFOptions.ViewProgressClosure progress;

			public ExportNSFOptions.ViewCollectionClosure collection;

			public string FullName;

			public ViewNameClosure()
			{
			}

			/// <summary>
			/// ShowFullName and RefreshFullName build the same text; both use the count held by
			/// progress at the moment of the call.
			/// </summary>
			public void ShowFullName()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.FullName;
			}

			public void RefreshFullName()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.FullName;
			}
		}

		/// <summary>
		/// ShowPath needs progress and collection set; name is not read here.
		/// </summary>
		private sealed class ViewMessagePathClosure
		{
			public ExportNSFOptions.ViewNameClosure name;

			public ExportNSFOptions.ViewProgressClosure progress;

			public ExportNSFOptions.ViewCollectionClosure collection;

			public string msgpath;

			public ViewMessagePathClosure()
			{
			}

			public void ShowPath()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.msgpath;
			}
		}

		/// <summary>
		/// Same fields and output as ViewMessagePathClosure.
		/// </summary>
		private sealed class SecondViewMessagePathClosure
		{
			public ExportNSFOptions.ViewNameClosure name;

			public ExportNSFOptions.ViewProgressClosure progress;

			public ExportNSFOptions.ViewCollectionClosure collection;

			public string msgpath;

			public SecondViewMessagePathClosure()
			{
			}

			public void ShowPath()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.msgpath;
			}
		}

		/// <summary>
		/// Same role as ViewCollectionClosure for the document pass: it sets pbar.Maximum from the
		/// entry count, and the document classes reach the form through it.
		/// </summary>
		private sealed class DocumentCollectionClosure
		{
			public NotesViewEntryCollection notesViewCollection;

			public ExportNSFOptions form;

			public DocumentCollectionClosure()
			{
			}

			public void SetMaximum()
			{
				this.form.pbar.Maximum = ((IViewEntryCollection)this.notesViewCollection).Count;
			}
		}

		/// <summary>
		/// Holds the document row count. Every document subject and path class reads it through its
		/// progress field.
		/// </summary>
		private sealed class DocumentProgressClosure
		{
			public ExportNSFOptions.DocumentCollectionClosure collection;

			public int rowCount;

			public DocumentProgressClosure()
			{
			}

			public void UpdateProgress()
			{
				this.collection.form.pbar.Value = this.rowCount;
				if (this.collection.form.logProgress != null)
				{
					this.collection.form.listview.RefreshObject(this.collection.form.logProgress);
				}
			}
		}

		/// <summary>
		/// ShowSubject and RefreshSubject produce identical label text from subject and
		/// progress.rowCount.
		/// </summary>
		private sealed class DocumentSubjectClosure
		{
			public ExportNSFOptions.DocumentProgressClosure progress;

			public ExportNSFOptions.DocumentCollectionClosure collection;

			public string subject;

			public DocumentSubjectClosure()
			{
			}

			public void ShowSubject()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.subject;
			}

			public void RefreshSubject()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.subject;
			}
		}

		/// <summary>
		/// Shows emlpath in place of a subject, prefixed by the shared count.
		/// </summary>
		private sealed class DocumentEmlPathClosure
		{
			public ExportNSFOptions.DocumentSubjectClosure document;

			public ExportNSFOptions.DocumentProgressClosure progress;

			public ExportNSFOptions.DocumentCollectionClosure collection;

			public string emlpath;

			public DocumentEmlPathClosure()
			{
			}

			public void ShowPath()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.emlpath;
			}
		}

		/// <summary>
		/// DocumentMsgPathClosure, SecondDocumentMsgPathClosure and ThirdDocumentMsgPathClosure
		/// share one layout. Each shows its own msgpath with the shared document count.
		/// </summary>
		private sealed class DocumentMsgPathClosure
		{
			public ExportNSFOptions.DocumentSubjectClosure document;

			public ExportNSFOptions.DocumentProgressClosure progress;

			public ExportNSFOptions.DocumentCollectionClosure collection;

			public string msgpath;

			public DocumentMsgPathClosure()
			{
			}

			public void ShowPath()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.msgpath;
			}
		}

		/// <summary>
		/// Needs progress and collection assigned before ShowPath, like the other path classes.
		/// </summary>
		private sealed class SecondDocumentMsgPathClosure
		{
			public ExportNSFOptions.DocumentSubjectClosure document;

			public ExportNSFOptions.DocumentProgressClosure progress;

			public ExportNSFOptions.DocumentCollectionClosure collection;

			public string msgpath;

			public SecondDocumentMsgPathClosure()
			{
			}

			public void ShowPath()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.msgpath;
			}
		}

		/// <summary>
		/// Its ShowPath uses the same label format, so a change to the status format must be made
		/// in every class here.
		/// </summary>
		private sealed class ThirdDocumentMsgPathClosure
		{
			public ExportNSFOptions.DocumentSubjectClosure document;

			public ExportNSFOptions.DocumentProgressClosure progress;

			public ExportNSFOptions.DocumentCollectionClosure collection;

			public string msgpath;

			public ThirdDocumentMsgPathClosure()
			{
			}

			public void ShowPath()
			{
				this.collection.form.lblStatus.Text = Resources.strTotalNum + this.progress.rowCount.ToString() + Resources.strProcessingMessage + this.msgpath;
			}
		}
	}
}

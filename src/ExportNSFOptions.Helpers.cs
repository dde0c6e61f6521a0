/*
 * Turns an EML file into a MapiMessage stored in folderInfo, and supplies the export form's event
 * handlers and small UI helpers. AddMail parses the file and calls GetMessageHeader to copy the
 * sender, recipients, subject and dates, then copies attachments and picks a body format. The load
 * handler calls AssignLicense, which passes an embedded string through DecryptLicense (AES with a
 * PBKDF2-derived key) and then DecompressLicense (gzip) before handing it to the Aspose.Email
 * license. The other handlers set exportMode from radio buttons or the file-type combo box, check
 * the split size, and toggle controls, the progress bar and the log list around an export that
 * runs on exportThread. Most steps swallow exceptions, so a failure leaves a partly filled message
 * or an unset license and the form keeps going.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Aspose.Email;
using Aspose.Email.Mapi;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace qualeMex
{
	public partial class ExportNSFOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Salt for the Rfc2898DeriveBytes derivation in DecryptLicense. Changing these bytes
		/// changes both the derived key and the IV, and the embedded license string would then fail
		/// to decrypt.
		/// </summary>
		private static readonly byte[] LicenseSalt = Encoding.ASCII.GetBytes("LICENSE_SALT_PLACEHOLDER");

		/// <summary>
		/// Visits every MIME entity in order, copying From, Cc, Bcc and To addresses and the
		/// subject into msg. A later entity's From or Subject overwrites an earlier one, but
		/// recipients build up, so an address listed in two entities is added twice. Each address
		/// is cast to MailboxAddress, and an address that fails the cast is skipped by its own
		/// catch. The dates come only from MainEntity and are set only when MimeEntities is
		/// non-null.
		/// </summary>
		public void GetMessageHeader(Mime tempmime, MapiMessage msg)
		{
			MimeEntity[] mimeentities = tempmime.MimeEntities;
			if (mimeentities != null)
			{
				int num = mimeentities.Length;
				for (int i = 0; i < num; i++)
				{
					if (mimeentities[i].From != null)
					{
						try
						{
							AddressList from = mimeentities[i].From;
							for (int j = 0; j < from.Count; j++)
							{
								if (from[j] != null)
								{
									try
									{
										MailboxAddress mailboxAddress = (MailboxAddress)from[j];
										if (mailboxAddress != null)
										{
											// With several From addresses, the last readable one
											// is the sender that remains.
											msg.SenderName = mailboxAddress.DisplayName;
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
					if (mimeentities[i].Cc != null)
					{
						try
						{
							AddressList cc = mimeentities[i].Cc;
							for (int k = 0; k < cc.Count; k++)
							{
								if (cc[k] != null)
								{
									try
									{
										MailboxAddress mailboxAddress2 = (MailboxAddress)cc[k];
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
					if (mimeentities[i].Bcc != null)
					{
						try
						{
							AddressList bcc = mimeentities[i].Bcc;
							for (int l = 0; l < bcc.Count; l++)
							{
								if (bcc[l] != null)
								{
									try
									{
										MailboxAddress mailboxAddress3 = (MailboxAddress)bcc[l];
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
					if (mimeentities[i].To != null)
					{
						try
						{
							AddressList to = mimeentities[i].To;
							for (int m = 0; m < to.Count; m++)
							{
								if (to[m] != null)
								{
									try
									{
										MailboxAddress mailboxAddress4 = (MailboxAddress)to[m];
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
					if (mimeentities[i].Subject != null)
					{
						msg.Subject = mimeentities[i].Subject;
					}
				}
				// Both times take the main entity's Date once, after the loop, whatever the other
				// entities hold.
				msg.DeliveryTime = tempmime.MainEntity.Date;
				msg.ClientSubmitTime = tempmime.MainEntity.Date;
			}
		}
		/// <summary>
		/// Builds one MapiMessage from the file at emlPath and appends it to folderInfo. Mime.Parse
		/// sits outside any try, so its exceptions reach the caller. Header, attachment and body
		/// errors are swallowed, and the message is still added with whatever was filled in. When
		/// MimeEntities is null, an empty MapiMessage is added.
		/// </summary>
		public void AddMail(string emlPath)
		{
			// When folderInfo is null the EML file is not parsed at all.
			if (this.folderInfo != null)
			{
				Mime mime = Mime.Parse(emlPath);
				MimeEntity[] mimeentities = mime.MimeEntities;
				MapiMessage msg = new MapiMessage();
				if (mimeentities != null)
				{
					try
					{
						this.GetMessageHeader(mime, msg);
						// The read flag is set only if GetMessageHeader did not throw first,
						// because both calls share one try.
						msg.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
					}
					catch
					{
					}
					// Only parts with a Content-Disposition file name are copied; unnamed parts
					// are skipped.
					int num = mime.Attachments.Length;
					for (int i = 0; i < num; i++)
					{
						if (mime.Attachments[i].ContentDisposition_FileName != null)
						{
							try
							{
								msg.Attachments.Add(mime.Attachments[i].ContentDisposition_FileName, mime.Attachments[i].Data);
							}
							catch
							{
								// If adding the decoded Data fails, the still-encoded DataEncoded
								// bytes are tried under the same name. A second failure drops that
								// attachment.
								try
								{
									msg.Attachments.Add(mime.Attachments[i].ContentDisposition_FileName, mime.Attachments[i].DataEncoded);
								}
								catch
								{
								}
							}
						}
					}
					try
					{
						// HTML wins over text, and raw entities are scanned only when the message
						// has neither.
						if (mime.BodyHtml != null)
						{
							msg.SetBodyContent(mime.BodyHtml, BodyContentType.Html);
						}
						else if (mime.BodyText != null)
						{
							// Text that contains the string returned by
							// N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3898) is stored as
							// RTF; any other text is stored as plain text.
							if (mime.BodyText.Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3898)))
							{
								msg.SetBodyContent(mime.BodyText, BodyContentType.Rtf);
							}
							else
							{
								msg.SetBodyContent(mime.BodyText, BodyContentType.PlainText);
							}
						}
						else
						{
							int num2 = mime.MimeEntities.Length;
							if (num2 > 0)
							{
								// Each entity that has data and is not an attachment replaces the
								// body set by the previous one, so the last such entity becomes the
								// body.
								for (int j = 0; j < num2; j++)
								{
									MimeEntity mimeEntity = mime.MimeEntities[j];
									if (mimeEntity.Data != null && mimeEntity.ContentDisposition_FileName == null)
									{
										byte[] data = mimeEntity.Data;
										// The entity bytes are stored as RTF whatever their real
										// content type is.
										msg.SetBodyContent(ExportNSFOptions.ReadBytesAsText(data), BodyContentType.Rtf);
									}
								}
							}
						}
					}
					catch
					{
					}
				}
				this.folderInfo.AddMessage(msg);
			}
		}
		/// <summary>
		/// Decodes the bytes with StreamReader defaults: UTF-8 unless a byte order mark selects
		/// another encoding. An empty array gives an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string ReadBytesAsText(byte[] e)
		{
			string result;
			using (MemoryStream memoryStream = new MemoryStream(e))
			{
				using (StreamReader streamReader = new StreamReader(memoryStream))
				{
					result = streamReader.ReadToEnd();
				}
			}
			return result;
		}
		/// <summary>
		/// Replaces every match of the pattern from oIp2h2Krio(2524) with the string from
		/// oIp2h2Krio(728). A null str throws ArgumentNullException.
		/// </summary>
		public string RemoveSpecialCharacters(string str)
		{
			return Regex.Replace(str, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2524), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728), RegexOptions.Compiled);
		}
		/// <summary>
		/// Non-Base64 input throws FormatException. The decoded bytes are read as UTF-8.
		/// </summary>
		private string DecodeBase64(string str)
		{
			byte[] bytes = Convert.FromBase64String(str);
			return Encoding.UTF8.GetString(bytes);
		}
		/// <summary>
		/// Returns the text of element 0 when instance is an object array, and a fixed string when
		/// instance is null. A non-array argument throws InvalidCastException, and an empty array
		/// throws IndexOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string FirstItemText(object instance)
		{
			if (instance == null)
			{
				return N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2558);
			}
			return ((object[])instance)[0].ToString();
		}
		/// <summary>
		/// Searches the tree depth first and returns the first node in pre-order whose FullPath
		/// equals path, or null if none matches. FullPath joins node texts with the tree's
		/// PathSeparator, so path must use the same separator. For example, with the default
		/// backslash, "Inbox\Work" matches the node Work under the top-level node Inbox.
		/// </summary>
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
				// A successful subtree search returns at once, so later siblings are not visited.
				if (treeNode != null)
				{
					return treeNode;
				}
			}
			return null;
		}
		/// <summary>
		/// Empty text and zero pass. A negative number shows one message and resets the box to the
		/// oIp2h2Krio(8552) text. Text that Convert.ToInt32 cannot parse, such as letters or a
		/// value beyond Int32 range, reaches the catch, which shows a different message and resets
		/// the box the same way.
		/// </summary>
		private void txtSplitSize_Validating(object sender, EventArgs e)
		{
			try
			{
				if (this.tbSplitSize.Text != "" && Convert.ToInt32(this.tbSplitSize.Text) < 0)
				{
					MessageBox.Show(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8466), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8526));
					this.tbSplitSize.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8552);
					this.tbSplitSize.Focus();
				}
			}
			catch
			{
				MessageBox.Show(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8558), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8526));
				this.tbSplitSize.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8552);
				this.tbSplitSize.Focus();
			}
		}
		/// <summary>
		/// outputPath is stored whenever the dialog returns OK, but the text box is updated only
		/// for a non-empty path.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.outputPath = this.folderBrowserDialog1.SelectedPath.ToString();
				if (this.outputPath != "")
				{
					this.tbOutputPath.Text = this.outputPath;
				}
			}
		}
		/// <summary>
		/// These radio handlers write the same exportMode keys that
		/// FileTypeList_SelectedIndexChanged uses for keys 158, 512, 3960, 428 and 2836. Keys 2744
		/// and 1308 are set only here, and keys 168 and 450 only by the combo box.
		/// </summary>
		private void rdbtnOutlookPst_Click(object sender, EventArgs e)
		{
			this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
		}
		private void rdbtnHtml_Click(object sender, EventArgs e)
		{
			this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(512);
		}
		private void rdbtnMht_Click(object sender, EventArgs e)
		{
			this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2744);
		}
		private void rdbtnEML_Click(object sender, EventArgs e)
		{
			this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3960);
		}
		/// <summary>
		/// Answering No leaves the export and the form untouched.
		/// </summary>
		private void btnNo_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2588), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2636), MessageBoxButtons.YesNo);
			if (dialogResult == System.Windows.Forms.DialogResult.Yes)
			{
				// The flag is set before the worker is ended. If the thread is null, reading
				// ThreadState throws and the catch lets the close go ahead.
				this.cancelFlag = 1;
				try
				{
					if (this.exportThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && this.exportThread != null)
					{
						this.exportThread.Abort();
						this.exportThreadStart = null;
					}
				}
				catch
				{
				}
				base.Close();
			}
		}
		/// <summary>
		/// Stops the worker as btnNo_Click does, but asks nothing and leaves cancelFlag unchanged.
		/// Every exception, including one from a null exportThread, is swallowed, so the close
		/// always goes on.
		/// </summary>
		private void ExportNSFOptions_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (this.exportThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && this.exportThread != null)
				{
					this.exportThread.Abort();
					this.exportThreadStart = null;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// The decoded bytes start with a four-byte Int32 giving the uncompressed length, read in
		/// the host's byte order; the rest is gzip data. For example, on a little-endian machine
		/// the prefix 00 10 00 00 sizes the buffer at 4096 bytes. The result is that buffer decoded
		/// as UTF-8.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string DecompressLicense(string str)
		{
			byte[] buffer = Convert.FromBase64String(str);
			using (MemoryStream memoryStream = new MemoryStream())
			{
				int num = BitConverter.ToInt32(buffer, 0);
				memoryStream.Write(buffer, 4, buffer.Length - 4);
				byte[] array = new byte[num];
				// Writing leaves the position at the end. Without rewinding, GZipStream would
				// start reading there.
				memoryStream.Position = 0L;
				using (GZipStream gzipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
				{
					gzipStream.Read(array, 0, array.Length);
				}
				return Encoding.UTF8.GetString(array);
			}
		}
		/// <summary>
		/// The license is set before any other work. FindString returns -1 when no item matches,
		/// which clears the selection. Setting SelectedIndex to a new value raises
		/// FileTypeList_SelectedIndexChanged, which sets exportMode.
		/// </summary>
		private void ExportNSFOptions_Load(object sender, EventArgs e)
		{
			this.AssignLicense();
			int index = this.comboBox_fileType.FindString(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2664));
			this.comboBox_fileType.SelectedIndex = index;
			this.kaimara.Text = this.kaimara.Text + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728) + this.SoftwareAs + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2878);
		}
		/// <summary>
		/// Decryption must come first, because DecompressLicense expects the Base64 text that
		/// DecryptLicense yields. Any failure in either step, or in SetLicense, is swallowed and no
		/// license is set.
		/// </summary>
		private void AssignLicense()
		{
			try
			{
				string value = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8676);
				Aspose.Email.License license = new Aspose.Email.License();
				value = ExportNSFOptions.DecryptLicense(value);
				string str = ExportNSFOptions.DecompressLicense(value);
				Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(str));
				stream.Seek(0L, SeekOrigin.Begin);
				license.SetLicense(stream);
				stream.Close();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Before Base64 decoding, each oIp2h2Krio(728) substring is replaced with
		/// oIp2h2Krio(8670). The key and IV are derived with the Rfc2898DeriveBytes defaults
		/// (SHA-1, 1000 iterations). The Aes defaults are CBC mode with PKCS7 padding. The
		/// plaintext is read as UTF-16, so a wrong key or corrupt input usually throws
		/// CryptographicException when the padding is checked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string DecryptLicense(string str)
		{
			string s = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8614);
			str = str.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8670));
			byte[] array = Convert.FromBase64String(str);
			using (Aes aes = Aes.Create())
			{
				Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(s, ExportNSFOptions.LicenseSalt);
				aes.Key = rfc2898DeriveBytes.GetBytes(32);
				// The key must be read before the IV. GetBytes continues one derived byte stream,
				// so the key is bytes 0 to 31 and the IV is bytes 32 to 47.
				aes.IV = rfc2898DeriveBytes.GetBytes(16);
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(), CryptoStreamMode.Write))
					{
						cryptoStream.Write(array, 0, array.Length);
						// Closing flushes the final block and removes the padding.
						// MemoryStream.ToArray still works after the stream has been closed.
						cryptoStream.Close();
					}
					str = Encoding.Unicode.GetString(memoryStream.ToArray());
				}
			}
			return str;
		}
		private void rdbtnOutlookOST_CheckedChanged(object sender, EventArgs e)
		{
			this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(428);
		}
		private void rdbtnThunderbird_Click(object sender, EventArgs e)
		{
			this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1308);
		}
		private void rdbtnZimbra_Click(object sender, EventArgs e)
		{
			this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2836);
		}
		/// <summary>
		/// Maps the combo text to an exportMode key. The split controls are shown only for the
		/// oIp2h2Krio(2664) item and for the fallback. Unknown text falls back to the same mode as
		/// that item. A cleared selection (-1) changes nothing.
		/// </summary>
		private void FileTypeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboBox_fileType.SelectedIndex != -1)
			{
				if (this.comboBox_fileType.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2664))
				{
					this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
					this.tbSplitSize.Visible = true;
					this.cbSplit.Visible = true;
					return;
				}
				if (this.comboBox_fileType.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2690))
				{
					this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(512);
					this.tbSplitSize.Visible = false;
					this.cbSplit.Visible = false;
					return;
				}
				if (this.comboBox_fileType.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2754))
				{
					this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(168);
					this.tbSplitSize.Visible = false;
					this.cbSplit.Visible = false;
					return;
				}
				if (this.comboBox_fileType.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2780))
				{
					this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(450);
					this.tbSplitSize.Visible = false;
					this.cbSplit.Visible = false;
					return;
				}
				if (this.comboBox_fileType.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2808))
				{
					this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2836);
					this.tbSplitSize.Visible = false;
					this.cbSplit.Visible = false;
					return;
				}
				if (this.comboBox_fileType.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2848))
				{
					this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(428);
					this.tbSplitSize.Visible = false;
					this.cbSplit.Visible = false;
					return;
				}
				if (this.comboBox_fileType.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(4234))
				{
					this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3960);
					this.tbSplitSize.Visible = false;
					this.cbSplit.Visible = false;
					return;
				}
				this.exportMode = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
				this.tbSplitSize.Visible = true;
				this.cbSplit.Visible = true;
			}
		}
		private void ExportNSFOptions_Shown(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// These Disable and Enable helpers set a single control property directly. From a worker
		/// thread they must run through the form's Invoke, as WinForms requires.
		/// </summary>
		private void DisableStartButton()
		{
			this.buploadbutton.Enabled = false;
		}
		private void DisableSplitCheckBox()
		{
			this.cbSplit.Enabled = false;
		}
		private void DisableSplitSizeBox()
		{
			this.tbSplitSize.Enabled = false;
		}
		private void DisableOutputPathBox()
		{
			this.tbOutputPath.Enabled = false;
		}
		private void DisableBrowseButton()
		{
			this.btnBrowse.Enabled = false;
		}
		private void ChangeStartButtonText()
		{
			this.buploadbutton.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(14094);
		}
		private void ReadSplitSize()
		{
			// Converts the text box value from megabytes to bytes. For example, 5 becomes 5 *
			// 1048576 = 5242880. Non-numeric text throws FormatException.
			this.splitSizeBytes = Convert.ToInt64(this.tbSplitSize.Text) * 1024 * 1024;
		}
		/// <summary>
		/// Same megabyte-to-byte conversion as ReadSplitSize. The multiplication is unchecked by
		/// default, so a value above Int64.MaxValue / 1048576 wraps around instead of throwing.
		/// </summary>
		private void ReadSplitSize2()
		{
			this.splitSizeBytes = Convert.ToInt64(this.tbSplitSize.Text) * 1024 * 1024;
		}
		/// <summary>
		/// Puts back the oIp2h2Krio(626) label that ChangeStartButtonText replaces with
		/// oIp2h2Krio(14094).
		/// </summary>
		private void ResetStartButtonText()
		{
			this.buploadbutton.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(626);
		}
		private void ResetProgress()
		{
			this.pbar.Value = 0;
		}
		private void ResetStartButtonText2()
		{
			this.buploadbutton.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(626);
		}
		private void ResetProgress2()
		{
			this.pbar.Value = 0;
		}
		/// <summary>
		/// Sets the status label to the oIp2h2Krio(14118) text.
		/// </summary>
		private void ShowFinishedStatus()
		{
			this.lblStatus.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(14118);
		}
		private void EnableStartButton()
		{
            this.buploadbutton.Enabled = true;
		}
		private void EnableSplitCheckBox()
		{
            this.cbSplit.Enabled = true;
		}
		private void EnableSplitSizeBox()
		{
            this.tbSplitSize.Enabled = true;
		}
		private void EnableOutputPathBox()
		{
            this.tbOutputPath.Enabled = true;
		}
		private void EnableBrowseButton()
		{
            this.btnBrowse.Enabled = true;
		}
		private void ResetProgress3()
		{
			this.pbar.Value = 0;
		}
		/// <summary>
		/// Appends the current logProgress object to the ObjectListView, redraws it and scrolls to
		/// the last row. Nothing happens when logProgress is null. Because the add comes first,
		/// GetItemCount() - 1 is never negative here.
		/// </summary>
		private void SetListView1()
		{
			if (this.logProgress != null)
			{
				this.listview.AddObject(this.logProgress);
				this.listview.RefreshObject(this.logProgress);
				this.listview.EnsureVisible(this.listview.GetItemCount() - 1);
			}
		}
		/// <summary>
		/// Identical to SetListView1.
		/// </summary>
		private void SetListView2()
		{
			if (this.logProgress != null)
			{
				this.listview.AddObject(this.logProgress);
				this.listview.RefreshObject(this.logProgress);
				this.listview.EnsureVisible(this.listview.GetItemCount() - 1);
			}
		}
		/// <summary>
		/// Identical to SetListView1.
		/// </summary>
		private void SetListView3()
		{
			if (this.logProgress != null)
			{
				this.listview.AddObject(this.logProgress);
				this.listview.RefreshObject(this.logProgress);
				this.listview.EnsureVisible(this.listview.GetItemCount() - 1);
			}
		}
		/// <summary>
		/// Identical to SetListView1.
		/// </summary>
		private void SetListView4()
		{
			if (this.logProgress != null)
			{
				this.listview.AddObject(this.logProgress);
				this.listview.RefreshObject(this.logProgress);
				this.listview.EnsureVisible(this.listview.GetItemCount() - 1);
			}
		}
		/// <summary>
		/// Holds one public, mutable subject string and no behavior.
		/// </summary>
		private sealed class SubjectCapture
		{
			public string subject;
		}
	}
}

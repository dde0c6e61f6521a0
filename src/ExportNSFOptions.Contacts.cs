/*
 * Exports the contacts of one Notes view to a single CSV file, to an open PST folder, or to one
 * MSG or one VCF file per contact, depending on exportMode. The entries are read in view order.
 * For each entry the Body item and 53 other named items are read into strings, and one branch
 * turns those strings into a CSV row or into a MapiContact with its file attachments. The method
 * relies on form state set elsewhere: database, outputPath, tempPath, exportMode, SoftwareAs,
 * folderInfo and the progress controls. Controls are updated through Invoke because the loop
 * normally runs off the UI thread. A failing entry is reported in a message box and skipped, and
 * the export goes on with the next one.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Domino;

namespace qualeMex
{
	public partial class ExportNSFOptions : Form
	{
		/// <summary>
		/// Runs the whole export for viewName and keeps no result beyond the files or the PST items
		/// it writes. NoInlining keeps the JIT from inlining this method into its callers. An
		/// exception outside the per-entry loop ends the method after a message box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportContacts(string viewName)
		{
			// Number of view entries to process, chosen below from the view's count and the
			// licence mode.
			int num = 0;
			// Text buffer that holds the CSV header first and then each row before it is written.
			string text = "";
			// Fixed output name, so each CSV export of a contacts view writes to the same
			// Contacts.csv in outputPath.
			string text2 = outputPath + "\\Contacts.csv";
			try
			{
				// With no database open, the method returns without any message or output.
				if (database != null)
				{
					// A missing view or a Notes error here lands in the outer catch, which shows
					// the message and stops the export.
					NotesView view = database.GetView(viewName);
					NotesViewEntryCollection notesViewCollection = view.AllEntries;
					// Maximum is raised to the entry count only above 100. At or below that, the
					// bar keeps the Maximum it already had.
					if (notesViewCollection.Count > 100)
					{
						// Invoke runs the delegate on the thread that owns pbar and waits for it
						// to finish before the export continues.
						pbar.Invoke((MethodInvoker)delegate
						{
							pbar.Maximum = notesViewCollection.Count;
						});
					}
					// exportMode selects the format: "CSV", "PST", "MSG" or "VCF". Any other
					// value writes nothing, but the loop still runs and the progress bar still
					// advances.
					if (exportMode == "CSV")
					{
						// StreamWriter(string) creates or overwrites the file and writes UTF-8.
						// The writer stays open in the streamwriter field for the whole loop and
						// is closed only after the last entry.
						streamwriter = new StreamWriter(text2);
						// The header is written once, before any row. It names the item behind each
						// value of the fixed sequence that the CSV branch below assembles per row,
						// in that order.
						text = "ConVerse,DownLoadTime,file,FileSize,FromWhom,Investment,Kids,NDAverification,OfficeTel,OrgUnit2,PersonalURL,Phone,PublicInformation,RelationToDonar,Salutation,SalutationAddressee,SaveTime,Secretary,ShortName,Spouse,Srch_PersReferences,Birthday,Summary,EMail,ValidID,WI Provisioning,WorkCountry,WorkZip,Pre_Computed_Key,OtherPhone,Profession,Other,OrgUnit4,OrgUnit3,OrgunitName,OrgName,Notes,NickName,NamePrefix,Name,NameSuffix,MyCard,Members,MiddleName,Internet,AddrBook,AddressAndPhone,AltOrgName,Assistant,AssistantPhone,AutoMail,BusinessCard,CoWorkers";
						// Ends the header line so that the first data row starts on its own line.
						text += Environment.NewLine;
						streamwriter.Write(text);
					}
					// Only the exact value "Demo" caps the count at 30: a 250-entry view exports
					// entries 1 to 30, and a 12-entry view exports all 12. The Body prefix further
					// down is added for any value other than "Full", which is a separate test.
					if (SoftwareAs == "Demo")
					{
						if (notesViewCollection.Count > 30)
						{
							num = 30;
						}
						else
						{
							num = notesViewCollection.Count;
						}
					}
					else
					{
						num = notesViewCollection.Count;
					}
					// When called off the UI thread, which is the normal case here, the bar is
					// reset through Invoke. logProgress is added to the list only when this already
					// runs on the UI thread.
					if (pbar.InvokeRequired)
					{
						pbar.Invoke(new MethodInvoker(SetListView3));
					}
					else if (logProgress != null)
					{
						listview.AddObject(logProgress);
						listview.RefreshObject(logProgress);
						listview.EnsureVisible(listview.GetItemCount() - 1);
					}
					// i is 1-based because GetNthEntry counts from 1. The same i numbers the MSG
					// and VCF file names and the temp folders, and it becomes the progress bar
					// value.
					for (int i = 1; i <= num; i++)
					{
						// Declared per iteration so that no Body text carries over from the
						// previous entry.
						string body = "";
						try
						{
							NotesViewEntry nth = notesViewCollection.GetNthEntry(i);
							// Every local starts as "". An item that was never read therefore
							// reaches the CSV as an empty quoted field, and the MAPI branches skip
							// it because they assign only non-empty values.
							string nickName = "";
							string companyName = "";
							string jobTitle = "";
							string departmentName = "";
							string physicalAddress = "";
							string bodyText = "";
							string kids = "";
							string ndaVerification = "";
							string spouseName = "";
							string childrenNames = "";
							string businessPhone = "";
							string businessFax = "";
							string carPhone = "";
							string business2Phone = "";
							string homePhone = "";
							string homeFax = "";
							string personalHomePage = "";
							string workPostalCode = "";
							string workCountry = "";
							string homePostalCode = "";
							string homeCountry = "";
							string birthday = "";
							string emailDisplayName = "";
							string emailAddress = "";
							string FullName = "";
							string wiProvisioning = "";
							string ttyTddPhone = "";
							string workZip = "";
							string preComputedKey = "";
							string pagerPhone = "";
							string weddingAnniversary = "";
							string other = "";
							string orgUnit4 = "";
							string orgUnit3 = "";
							string orgUnitName = "";
							string initials = "";
							string surname = "";
							string nickNameItem = "";
							string workStreet = "";
							string workCity = "";
							string workState = "";
							string homeStreet = "";
							string homeCity = "";
							string homeState = "";
							string givenName = "";
							string initials2 = "";
							string surname2 = "";
							string homeAddress = "";
							string assistant = "";
							string assistantPhone = "";
							string otherAddress = "";
							string workAddress = "";
							string coWorkers = "";
							// The entry's document supplies both the item values and any
							// attachments extracted further down.
							NotesDocument document = nth.Document;
							if (nth != null)
							{
								try
								{
									// Body is not part of the CSV row. It is only copied into the
									// MapiContact Body by the PST, MSG and VCF branches.
									body = FirstItemText(document.GetItemValue("Body"));
									// When SoftwareAs is anything but "Full", demoContenetText is
									// put in front of the Body text.
									if (SoftwareAs != "Full")
									{
										body = demoContenetText + body;
									}
									// Each local holds the item named in its own call, whatever
									// the local is called: spouseName holds OfficeTel and workCity
									// holds Name, for example. The reads run in order. If one
									// throws, the catch keeps the values read so far, leaves the
									// rest as "", and the entry is still exported.
									nickName = FirstItemText(document.GetItemValue("ConVerse"));
									companyName = FirstItemText(document.GetItemValue("DownLoadTime"));
									jobTitle = FirstItemText(document.GetItemValue("file"));
									departmentName = FirstItemText(document.GetItemValue("FileSize"));
									physicalAddress = FirstItemText(document.GetItemValue("FromWhom"));
									bodyText = FirstItemText(document.GetItemValue("Investment"));
									kids = FirstItemText(document.GetItemValue("Kids"));
									ndaVerification = FirstItemText(document.GetItemValue("NDAverification"));
									spouseName = FirstItemText(document.GetItemValue("OfficeTel"));
									childrenNames = FirstItemText(document.GetItemValue("OrgUnit2"));
									businessPhone = FirstItemText(document.GetItemValue("PersonalURL"));
									businessFax = FirstItemText(document.GetItemValue("Phone"));
									carPhone = FirstItemText(document.GetItemValue("PublicInformation"));
									business2Phone = FirstItemText(document.GetItemValue("RelationToDonar"));
									homePhone = FirstItemText(document.GetItemValue("Salutation"));
									homeFax = FirstItemText(document.GetItemValue("SalutationAddressee"));
									personalHomePage = FirstItemText(document.GetItemValue("SaveTime"));
									workPostalCode = FirstItemText(document.GetItemValue("Secretary"));
									workCountry = FirstItemText(document.GetItemValue("ShortName"));
									homePostalCode = FirstItemText(document.GetItemValue("Spouse"));
									homeCountry = FirstItemText(document.GetItemValue("Srch_PersReferences"));
									birthday = FirstItemText(document.GetItemValue("Birthday"));
									emailDisplayName = FirstItemText(document.GetItemValue("Summary"));
									emailAddress = FirstItemText(document.GetItemValue("EMail"));
									// FullName holds ValidID. It is the first choice for the MSG
									// and VCF file name and is the first value assigned to
									// GivenName.
									FullName = FirstItemText(document.GetItemValue("ValidID"));
									wiProvisioning = FirstItemText(document.GetItemValue("WI Provisioning"));
									ttyTddPhone = FirstItemText(document.GetItemValue("WorkCountry"));
									workZip = FirstItemText(document.GetItemValue("WorkZip"));
									preComputedKey = FirstItemText(document.GetItemValue("Pre_Computed_Key"));
									pagerPhone = FirstItemText(document.GetItemValue("OtherPhone"));
									weddingAnniversary = FirstItemText(document.GetItemValue("Profession"));
									other = FirstItemText(document.GetItemValue("Other"));
									orgUnit4 = FirstItemText(document.GetItemValue("OrgUnit4"));
									orgUnit3 = FirstItemText(document.GetItemValue("OrgUnit3"));
									orgUnitName = FirstItemText(document.GetItemValue("OrgunitName"));
									initials = FirstItemText(document.GetItemValue("OrgName"));
									surname = FirstItemText(document.GetItemValue("Notes"));
									nickNameItem = FirstItemText(document.GetItemValue("NickName"));
									workStreet = FirstItemText(document.GetItemValue("NamePrefix"));
									workCity = FirstItemText(document.GetItemValue("Name"));
									workState = FirstItemText(document.GetItemValue("NameSuffix"));
									homeStreet = FirstItemText(document.GetItemValue("MyCard"));
									homeCity = FirstItemText(document.GetItemValue("Members"));
									homeState = FirstItemText(document.GetItemValue("MiddleName"));
									// givenName holds Internet. It replaces the GivenName set from
									// FullName when it is non-empty, and it names the MSG or VCF
									// file when FullName is empty.
									givenName = FirstItemText(document.GetItemValue("Internet"));
									initials2 = FirstItemText(document.GetItemValue("AddrBook"));
									surname2 = FirstItemText(document.GetItemValue("AddressAndPhone"));
									homeAddress = FirstItemText(document.GetItemValue("AltOrgName"));
									assistant = FirstItemText(document.GetItemValue("Assistant"));
									assistantPhone = FirstItemText(document.GetItemValue("AssistantPhone"));
									otherAddress = FirstItemText(document.GetItemValue("AutoMail"));
									workAddress = FirstItemText(document.GetItemValue("BusinessCard"));
									coWorkers = FirstItemText(document.GetItemValue("CoWorkers"));
								}
								catch (Exception)
								{
								}
							}
							// Each value is wrapped in double quotes and separated by a comma,
							// with no comma after the last value. Quotes inside a value are
							// doubled, so quotes and line breaks stay inside their field.
							if (exportMode == "CSV")
							{
								// Each field opens with a quote, and inner quotes are doubled. The
								// value He said "hi" becomes "He said ""hi""" followed by a comma
								// and the opening quote of the next field.
								text = "\"" + nickName.Replace("\"", "\"\"") + "\",\"";
								text = text + companyName.Replace("\"", "\"\"") + "\",\"";
								text = text + jobTitle.Replace("\"", "\"\"") + "\",\"";
								text = text + departmentName.Replace("\"", "\"\"") + "\",\"";
								text = text + physicalAddress.Replace("\"", "\"\"") + "\",\"";
								text = text + bodyText.Replace("\"", "\"\"") + "\",\"";
								text = text + kids.Replace("\"", "\"\"") + "\",\"";
								text = text + ndaVerification.Replace("\"", "\"\"") + "\",\"";
								text = text + spouseName.Replace("\"", "\"\"") + "\",\"";
								text = text + childrenNames.Replace("\"", "\"\"") + "\",\"";
								text = text + businessPhone.Replace("\"", "\"\"") + "\",\"";
								text = text + businessFax.Replace("\"", "\"\"") + "\",\"";
								text = text + carPhone.Replace("\"", "\"\"") + "\",\"";
								text = text + business2Phone.Replace("\"", "\"\"") + "\",\"";
								text = text + homePhone.Replace("\"", "\"\"") + "\",\"";
								text = text + homeFax.Replace("\"", "\"\"") + "\",\"";
								text = text + personalHomePage.Replace("\"", "\"\"") + "\",\"";
								text = text + workPostalCode.Replace("\"", "\"\"") + "\",\"";
								text = text + workCountry.Replace("\"", "\"\"") + "\",\"";
								text = text + homePostalCode.Replace("\"", "\"\"") + "\",\"";
								text = text + homeCountry.Replace("\"", "\"\"") + "\",\"";
								text = text + birthday.Replace("\"", "\"\"") + "\",\"";
								text = text + emailDisplayName.Replace("\"", "\"\"") + "\",\"";
								text = text + emailAddress.Replace("\"", "\"\"") + "\",\"";
								text = text + FullName.Replace("\"", "\"\"") + "\",\"";
								text = text + wiProvisioning.Replace("\"", "\"\"") + "\",\"";
								text = text + ttyTddPhone.Replace("\"", "\"\"") + "\",\"";
								text = text + workZip.Replace("\"", "\"\"") + "\",\"";
								text = text + preComputedKey.Replace("\"", "\"\"") + "\",\"";
								text = text + pagerPhone.Replace("\"", "\"\"") + "\",\"";
								text = text + weddingAnniversary.Replace("\"", "\"\"") + "\",\"";
								text = text + other.Replace("\"", "\"\"") + "\",\"";
								text = text + orgUnit4.Replace("\"", "\"\"") + "\",\"";
								text = text + orgUnit3.Replace("\"", "\"\"") + "\",\"";
								text = text + orgUnitName.Replace("\"", "\"\"") + "\",\"";
								text = text + initials.Replace("\"", "\"\"") + "\",\"";
								text = text + surname.Replace("\"", "\"\"") + "\",\"";
								text = text + nickNameItem.Replace("\"", "\"\"") + "\",\"";
								text = text + workStreet.Replace("\"", "\"\"") + "\",\"";
								text = text + workCity.Replace("\"", "\"\"") + "\",\"";
								text = text + workState.Replace("\"", "\"\"") + "\",\"";
								text = text + homeStreet.Replace("\"", "\"\"") + "\",\"";
								text = text + homeCity.Replace("\"", "\"\"") + "\",\"";
								text = text + homeState.Replace("\"", "\"\"") + "\",\"";
								text = text + givenName.Replace("\"", "\"\"") + "\",\"";
								text = text + initials2.Replace("\"", "\"\"") + "\",\"";
								text = text + surname2.Replace("\"", "\"\"") + "\",\"";
								text = text + homeAddress.Replace("\"", "\"\"") + "\",\"";
								text = text + assistant.Replace("\"", "\"\"") + "\",\"";
								text = text + assistantPhone.Replace("\"", "\"\"") + "\",\"";
								text = text + otherAddress.Replace("\"", "\"\"") + "\",\"";
								text = text + workAddress.Replace("\"", "\"\"") + "\",\"";
								// The 53rd field closes its quote with no trailing comma, so the
								// row has exactly as many fields as the header.
								text = text + coWorkers.Replace("\"", "\"\"") + "\"";
								text += Environment.NewLine;
								// Rows go to the open writer one by one and reach the file at the
								// latest when the writer is closed after the loop.
								streamwriter.Write(text);
								// The total shown is the full view count, not num, so a Demo run
								// on a 250-entry view ends at "[30/250]". Invoke is synchronous,
								// so the delegate reads i before the loop moves it on.
								lblStatus.Invoke((MethodInvoker)delegate
								{
									lblStatus.Text = "Saving File -> [" + i + "/" + notesViewCollection.Count + "]";
								});
							}
							else if (exportMode == "PST")
							{
								// A new contact is built for each entry. Later assignments to the
								// same property win, so the order of the if blocks decides which
								// item ends up in the contact.
								MapiContact mapiContact = new MapiContact();
								if (nickName != "")
								{
									mapiContact.NameInfo.Nickname = nickName;
								}
								if (companyName != "")
								{
									mapiContact.ProfessionalInfo.CompanyName = companyName;
								}
								if (jobTitle != "")
								{
									mapiContact.ProfessionalInfo.Title = jobTitle;
								}
								if (departmentName != "")
								{
									mapiContact.ProfessionalInfo.DepartmentName = departmentName;
								}
								if (physicalAddress != "")
								{
									// HomeAddress.Address gets FromWhom here, but AltOrgName
									// replaces it further down when that item is non-empty.
									mapiContact.PhysicalAddresses.HomeAddress.Address = physicalAddress;
								}
								if (bodyText != "")
								{
									// Investment is set as the Body first. The Body item (with any
									// demo prefix) replaces it further down when it is non-empty.
									mapiContact.Body = bodyText;
								}
								if (spouseName != "")
								{
									mapiContact.PersonalInfo.SpouseName = spouseName;
								}
								if (childrenNames != "")
								{
									// Split(',') keeps any spaces: "Ann, Bob" gives the two
									// children "Ann" and " Bob".
									mapiContact.PersonalInfo.Children = childrenNames.Split(',');
								}
								if (businessPhone != "")
								{
									mapiContact.Telephones.BusinessTelephoneNumber = businessPhone;
								}
								if (businessFax != "")
								{
									mapiContact.ElectronicAddresses.BusinessFax.FaxNumber = businessFax;
								}
								if (carPhone != "")
								{
									mapiContact.Telephones.CarTelephoneNumber = carPhone;
								}
								if (business2Phone != "")
								{
									mapiContact.Telephones.Business2TelephoneNumber = business2Phone;
								}
								if (homePhone != "")
								{
									mapiContact.Telephones.HomeTelephoneNumber = homePhone;
								}
								if (homeFax != "")
								{
									mapiContact.ElectronicAddresses.HomeFax.FaxNumber = homeFax;
								}
								if (personalHomePage != "")
								{
									mapiContact.PersonalInfo.PersonalHomePage = personalHomePage;
								}
								if (workPostalCode != "")
								{
									mapiContact.PhysicalAddresses.WorkAddress.PostalCode = workPostalCode;
								}
								if (workCountry != "")
								{
									mapiContact.PhysicalAddresses.WorkAddress.Country = workCountry;
								}
								if (homePostalCode != "")
								{
									mapiContact.PhysicalAddresses.HomeAddress.PostalCode = homePostalCode;
								}
								if (homeCountry != "")
								{
									mapiContact.PhysicalAddresses.HomeAddress.Country = homeCountry;
								}
								if (birthday != "")
								{
									// DateTime.Parse uses the current culture. A value it cannot
									// read throws, and the per-entry catch then skips this contact
									// entirely.
									mapiContact.Events.Birthday = DateTime.Parse(birthday);
								}
								if (emailDisplayName != "")
								{
									mapiContact.ElectronicAddresses.Email1.DisplayName = emailDisplayName;
								}
								if (emailAddress != "")
								{
									mapiContact.ElectronicAddresses.Email1.EmailAddress = emailAddress;
								}
								if (FullName != "")
								{
									// This GivenName from ValidID is replaced by Internet further
									// down when that item is non-empty.
									mapiContact.NameInfo.GivenName = FullName;
								}
								if (ttyTddPhone != "")
								{
									mapiContact.Telephones.TtyTddPhoneNumber = ttyTddPhone;
								}
								if (pagerPhone != "")
								{
									mapiContact.Telephones.PagerTelephoneNumber = pagerPhone;
								}
								if (weddingAnniversary != "")
								{
									mapiContact.ProfessionalInfo.Profession = weddingAnniversary;
								}
								if (initials != "")
								{
									// Initials and Surname follow the same rule: OrgName and Notes
									// are assigned first, and AddrBook and AddressAndPhone replace
									// them when those are non-empty.
									mapiContact.NameInfo.Initials = initials;
								}
								if (surname != "")
								{
									mapiContact.NameInfo.Surname = surname;
								}
								if (workStreet != "")
								{
									mapiContact.PhysicalAddresses.WorkAddress.Street = workStreet;
								}
								if (workCity != "")
								{
									mapiContact.PhysicalAddresses.WorkAddress.City = workCity;
								}
								if (workState != "")
								{
									mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince = workState;
								}
								if (homeStreet != "")
								{
									mapiContact.PhysicalAddresses.HomeAddress.Street = homeStreet;
								}
								if (homeCity != "")
								{
									mapiContact.PhysicalAddresses.HomeAddress.City = homeCity;
								}
								if (homeState != "")
								{
									mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince = homeState;
								}
								if (givenName != "")
								{
									mapiContact.NameInfo.GivenName = givenName;
								}
								if (initials2 != "")
								{
									mapiContact.NameInfo.Initials = initials2;
								}
								if (surname2 != "")
								{
									mapiContact.NameInfo.Surname = surname2;
								}
								if (homeAddress != "")
								{
									mapiContact.PhysicalAddresses.HomeAddress.Address = homeAddress;
								}
								if (otherAddress != "")
								{
									mapiContact.PhysicalAddresses.OtherAddress.Address = otherAddress;
								}
								if (workAddress != "")
								{
									mapiContact.PhysicalAddresses.WorkAddress.Address = workAddress;
								}
								if (body != "")
								{
									mapiContact.Body = body;
								}
								// Only documents that report embedded objects are searched for
								// file attachments.
								if (document.HasEmbedded)
								{
									foreach (NotesItem notesItem in (object[])document.Items)
									{
										// The item name is compared case-sensitively. Each $FILE
										// item adds one attachment named by the first entry of its
										// Values.
										if (notesItem.Name.Equals("$FILE"))
										{
											object[] values = (object[])notesItem.Values;
											// The entry number is appended straight onto tempPath:
											// for tempPath "C:\tmp\" and i = 7 the folder is
											// "C:\tmp\7". CreateDirectory succeeds when the folder
											// already exists.
											string tempFolder = tempPath + i;
											Directory.CreateDirectory(tempFolder);
											// Path.GetFileName drops any directory part of the
											// stored attachment name before it is joined to the
											// temp folder.
											string path = tempFolder + "\\" + Path.GetFileName(values[0].ToString());
											// An extraction failure is not caught here, so it
											// reaches the per-entry catch and the whole contact is
											// skipped.
											document.GetAttachment(values[0].ToString()).ExtractFile(path);
											try
											{
												// Attachment errors after extraction are ignored, so
												// the contact is still added, just without that
												// file.
												mapiContact.Attachments.Add(Path.GetFileName(values[0].ToString()), File.ReadAllBytes(path));
											}
											catch
											{
											}
										}
									}
								}
								// folderInfo must already be an open PST contacts folder
								// whenever exportMode is "PST".
								folderInfo.AddMapiMessageItem(mapiContact);
								// Reports progress with the same i/Count text as the CSV branch
								// once the contact has been added to the folder.
								lblStatus.Invoke((MethodInvoker)delegate
								{
									lblStatus.Text = "Saving File -> [" + i + "/" + notesViewCollection.Count + "]";
								});
							}
							else if (exportMode == "MSG")
							{
								// The file is named from ValidID, or from Internet when ValidID is
								// empty. RemoveSpecialCharacters then cleans the name.
								string fileName = FullName;
								if (fileName == "")
								{
									fileName = givenName;
								}
								fileName = RemoveSpecialCharacters(fileName);
								// The _i suffix keeps names apart when two contacts share a name:
								// two contacts called "Lee" at entries 4 and 9 give Lee_4.msg and
								// Lee_9.msg.
								string msgpath = outputPath + "\\" + fileName + "_" + i + ".msg";
								// Above 250 characters, the name part is cut to its first 50
								// characters. A 300-character name at entry 7 becomes those 50
								// characters plus "_7.msg" in outputPath.
								if (msgpath.Length > 250)
								{
									msgpath = outputPath + "\\" + (fileName.Length > 50 ? fileName.Substring(0, 50) : fileName) + "_" + i + ".msg";
								}
								// Built with the same field mapping and override order as the PST
								// branch, but saved as its own MSG file instead of being added to
								// a folder.
								MapiContact mapiContact2 = new MapiContact();
								if (nickName != "")
								{
									mapiContact2.NameInfo.Nickname = nickName;
								}
								if (companyName != "")
								{
									mapiContact2.ProfessionalInfo.CompanyName = companyName;
								}
								if (jobTitle != "")
								{
									mapiContact2.ProfessionalInfo.Title = jobTitle;
								}
								if (departmentName != "")
								{
									mapiContact2.ProfessionalInfo.DepartmentName = departmentName;
								}
								if (physicalAddress != "")
								{
									mapiContact2.PhysicalAddresses.HomeAddress.Address = physicalAddress;
								}
								if (bodyText != "")
								{
									mapiContact2.Body = bodyText;
								}
								if (spouseName != "")
								{
									mapiContact2.PersonalInfo.SpouseName = spouseName;
								}
								if (childrenNames != "")
								{
									mapiContact2.PersonalInfo.Children = childrenNames.Split(',');
								}
								if (businessPhone != "")
								{
									mapiContact2.Telephones.BusinessTelephoneNumber = businessPhone;
								}
								if (businessFax != "")
								{
									mapiContact2.ElectronicAddresses.BusinessFax.FaxNumber = businessFax;
								}
								if (carPhone != "")
								{
									mapiContact2.Telephones.CarTelephoneNumber = carPhone;
								}
								if (business2Phone != "")
								{
									mapiContact2.Telephones.Business2TelephoneNumber = business2Phone;
								}
								if (homePhone != "")
								{
									mapiContact2.Telephones.HomeTelephoneNumber = homePhone;
								}
								if (homeFax != "")
								{
									mapiContact2.ElectronicAddresses.HomeFax.FaxNumber = homeFax;
								}
								if (personalHomePage != "")
								{
									mapiContact2.PersonalInfo.PersonalHomePage = personalHomePage;
								}
								if (workPostalCode != "")
								{
									mapiContact2.PhysicalAddresses.WorkAddress.PostalCode = workPostalCode;
								}
								if (workCountry != "")
								{
									mapiContact2.PhysicalAddresses.WorkAddress.Country = workCountry;
								}
								if (homePostalCode != "")
								{
									mapiContact2.PhysicalAddresses.HomeAddress.PostalCode = homePostalCode;
								}
								if (homeCountry != "")
								{
									mapiContact2.PhysicalAddresses.HomeAddress.Country = homeCountry;
								}
								if (birthday != "")
								{
									mapiContact2.Events.Birthday = DateTime.Parse(birthday);
								}
								if (emailDisplayName != "")
								{
									mapiContact2.ElectronicAddresses.Email1.DisplayName = emailDisplayName;
								}
								if (emailAddress != "")
								{
									mapiContact2.ElectronicAddresses.Email1.EmailAddress = emailAddress;
								}
								if (FullName != "")
								{
									mapiContact2.NameInfo.GivenName = FullName;
								}
								if (ttyTddPhone != "")
								{
									mapiContact2.Telephones.TtyTddPhoneNumber = ttyTddPhone;
								}
								if (pagerPhone != "")
								{
									mapiContact2.Telephones.PagerTelephoneNumber = pagerPhone;
								}
								if (weddingAnniversary != "")
								{
									mapiContact2.ProfessionalInfo.Profession = weddingAnniversary;
								}
								if (initials != "")
								{
									mapiContact2.NameInfo.Initials = initials;
								}
								if (surname != "")
								{
									mapiContact2.NameInfo.Surname = surname;
								}
								if (workStreet != "")
								{
									mapiContact2.PhysicalAddresses.WorkAddress.Street = workStreet;
								}
								if (workCity != "")
								{
									mapiContact2.PhysicalAddresses.WorkAddress.City = workCity;
								}
								if (workState != "")
								{
									mapiContact2.PhysicalAddresses.WorkAddress.StateOrProvince = workState;
								}
								if (homeStreet != "")
								{
									mapiContact2.PhysicalAddresses.HomeAddress.Street = homeStreet;
								}
								if (homeCity != "")
								{
									mapiContact2.PhysicalAddresses.HomeAddress.City = homeCity;
								}
								if (homeState != "")
								{
									mapiContact2.PhysicalAddresses.HomeAddress.StateOrProvince = homeState;
								}
								if (givenName != "")
								{
									mapiContact2.NameInfo.GivenName = givenName;
								}
								if (initials2 != "")
								{
									mapiContact2.NameInfo.Initials = initials2;
								}
								if (surname2 != "")
								{
									mapiContact2.NameInfo.Surname = surname2;
								}
								if (homeAddress != "")
								{
									mapiContact2.PhysicalAddresses.HomeAddress.Address = homeAddress;
								}
								if (otherAddress != "")
								{
									mapiContact2.PhysicalAddresses.OtherAddress.Address = otherAddress;
								}
								if (workAddress != "")
								{
									mapiContact2.PhysicalAddresses.WorkAddress.Address = workAddress;
								}
								if (body != "")
								{
									mapiContact2.Body = body;
								}
								if (document.HasEmbedded)
								{
									foreach (NotesItem notesItem2 in (object[])document.Items)
									{
										if (notesItem2.Name.Equals("$FILE"))
										{
											object[] values2 = (object[])notesItem2.Values;
											string tempFolder2 = tempPath + i;
											Directory.CreateDirectory(tempFolder2);
											string path2 = tempFolder2 + "\\" + Path.GetFileName(values2[0].ToString());
											document.GetAttachment(values2[0].ToString()).ExtractFile(path2);
											try
											{
												mapiContact2.Attachments.Add(Path.GetFileName(values2[0].ToString()), File.ReadAllBytes(path2));
											}
											catch
											{
											}
										}
									}
								}
								// Writes the finished contact, including its attachments, to
								// msgpath in MSG format.
								mapiContact2.Save(msgpath, ContactSaveFormat.Msg);
								lblStatus.Invoke((MethodInvoker)delegate
								{
									lblStatus.Text = "Saving File -> " + msgpath;
								});
							}
							else if (exportMode == "VCF")
							{
								// VCF files are named by the same rule as MSG files: ValidID, else
								// Internet, cleaned, then suffixed with _i.
								string fileName2 = FullName;
								if (fileName2 == "")
								{
									fileName2 = givenName;
								}
								fileName2 = RemoveSpecialCharacters(fileName2);
								string vcfpath = outputPath + "\\" + fileName2 + "_" + i + ".vcf";
								// The same 250-character check and 50-character cut as the MSG
								// path apply, with the .vcf extension.
								if (vcfpath.Length > 250)
								{
									vcfpath = outputPath + "\\" + (fileName2.Length > 50 ? fileName2.Substring(0, 50) : fileName2) + "_" + i + ".vcf";
								}
								// Uses the same mapping as the PST and MSG branches, so a change
								// to one mapping has to be repeated in all three.
								MapiContact mapiContact3 = new MapiContact();
								if (nickName != "")
								{
									mapiContact3.NameInfo.Nickname = nickName;
								}
								if (companyName != "")
								{
									mapiContact3.ProfessionalInfo.CompanyName = companyName;
								}
								if (jobTitle != "")
								{
									mapiContact3.ProfessionalInfo.Title = jobTitle;
								}
								if (departmentName != "")
								{
									mapiContact3.ProfessionalInfo.DepartmentName = departmentName;
								}
								if (physicalAddress != "")
								{
									mapiContact3.PhysicalAddresses.HomeAddress.Address = physicalAddress;
								}
								if (bodyText != "")
								{
									mapiContact3.Body = bodyText;
								}
								if (spouseName != "")
								{
									mapiContact3.PersonalInfo.SpouseName = spouseName;
								}
								if (childrenNames != "")
								{
									mapiContact3.PersonalInfo.Children = childrenNames.Split(',');
								}
								if (businessPhone != "")
								{
									mapiContact3.Telephones.BusinessTelephoneNumber = businessPhone;
								}
								if (businessFax != "")
								{
									mapiContact3.ElectronicAddresses.BusinessFax.FaxNumber = businessFax;
								}
								if (carPhone != "")
								{
									mapiContact3.Telephones.CarTelephoneNumber = carPhone;
								}
								if (business2Phone != "")
								{
									mapiContact3.Telephones.Business2TelephoneNumber = business2Phone;
								}
								if (homePhone != "")
								{
									mapiContact3.Telephones.HomeTelephoneNumber = homePhone;
								}
								if (homeFax != "")
								{
									mapiContact3.ElectronicAddresses.HomeFax.FaxNumber = homeFax;
								}
								if (personalHomePage != "")
								{
									mapiContact3.PersonalInfo.PersonalHomePage = personalHomePage;
								}
								if (workPostalCode != "")
								{
									mapiContact3.PhysicalAddresses.WorkAddress.PostalCode = workPostalCode;
								}
								if (workCountry != "")
								{
									mapiContact3.PhysicalAddresses.WorkAddress.Country = workCountry;
								}
								if (homePostalCode != "")
								{
									mapiContact3.PhysicalAddresses.HomeAddress.PostalCode = homePostalCode;
								}
								if (homeCountry != "")
								{
									mapiContact3.PhysicalAddresses.HomeAddress.Country = homeCountry;
								}
								if (birthday != "")
								{
									mapiContact3.Events.Birthday = DateTime.Parse(birthday);
								}
								if (emailDisplayName != "")
								{
									mapiContact3.ElectronicAddresses.Email1.DisplayName = emailDisplayName;
								}
								if (emailAddress != "")
								{
									mapiContact3.ElectronicAddresses.Email1.EmailAddress = emailAddress;
								}
								if (FullName != "")
								{
									mapiContact3.NameInfo.GivenName = FullName;
								}
								if (ttyTddPhone != "")
								{
									mapiContact3.Telephones.TtyTddPhoneNumber = ttyTddPhone;
								}
								if (pagerPhone != "")
								{
									mapiContact3.Telephones.PagerTelephoneNumber = pagerPhone;
								}
								if (weddingAnniversary != "")
								{
									mapiContact3.ProfessionalInfo.Profession = weddingAnniversary;
								}
								if (initials != "")
								{
									mapiContact3.NameInfo.Initials = initials;
								}
								if (surname != "")
								{
									mapiContact3.NameInfo.Surname = surname;
								}
								if (workStreet != "")
								{
									mapiContact3.PhysicalAddresses.WorkAddress.Street = workStreet;
								}
								if (workCity != "")
								{
									mapiContact3.PhysicalAddresses.WorkAddress.City = workCity;
								}
								if (workState != "")
								{
									mapiContact3.PhysicalAddresses.WorkAddress.StateOrProvince = workState;
								}
								if (homeStreet != "")
								{
									mapiContact3.PhysicalAddresses.HomeAddress.Street = homeStreet;
								}
								if (homeCity != "")
								{
									mapiContact3.PhysicalAddresses.HomeAddress.City = homeCity;
								}
								if (homeState != "")
								{
									mapiContact3.PhysicalAddresses.HomeAddress.StateOrProvince = homeState;
								}
								if (givenName != "")
								{
									mapiContact3.NameInfo.GivenName = givenName;
								}
								if (initials2 != "")
								{
									mapiContact3.NameInfo.Initials = initials2;
								}
								if (surname2 != "")
								{
									mapiContact3.NameInfo.Surname = surname2;
								}
								if (homeAddress != "")
								{
									mapiContact3.PhysicalAddresses.HomeAddress.Address = homeAddress;
								}
								if (otherAddress != "")
								{
									mapiContact3.PhysicalAddresses.OtherAddress.Address = otherAddress;
								}
								if (workAddress != "")
								{
									mapiContact3.PhysicalAddresses.WorkAddress.Address = workAddress;
								}
								if (body != "")
								{
									mapiContact3.Body = body;
								}
								if (document.HasEmbedded)
								{
									foreach (NotesItem notesItem3 in (object[])document.Items)
									{
										if (notesItem3.Name.Equals("$FILE"))
										{
											object[] values3 = (object[])notesItem3.Values;
											string tempFolder3 = tempPath + i;
											Directory.CreateDirectory(tempFolder3);
											string path3 = tempFolder3 + "\\" + Path.GetFileName(values3[0].ToString());
											document.GetAttachment(values3[0].ToString()).ExtractFile(path3);
											try
											{
												mapiContact3.Attachments.Add(Path.GetFileName(values3[0].ToString()), File.ReadAllBytes(path3));
											}
											catch
											{
											}
										}
									}
								}
								// Writes the contact to vcfpath as a vCard.
								mapiContact3.Save(vcfpath, ContactSaveFormat.VCard);
								lblStatus.Invoke((MethodInvoker)delegate
								{
									lblStatus.Text = "Saving File -> " + vcfpath;
								});
							}
							// Reached only when the entry finished without an exception, so a
							// skipped entry leaves the bar at its previous value.
							if (pbar.InvokeRequired)
							{
								pbar.Invoke((MethodInvoker)delegate
								{
									// The bar moves to the 1-based entry number, so after entry 30
									// it shows 30.
									pbar.Value = i;
									// Refreshing logProgress redraws its row in the list so that it
									// reflects the current state.
									if (logProgress != null)
									{
										listview.RefreshObject(logProgress);
									}
								});
							}
							else
							{
								// The same update made directly when the method already runs on
								// the UI thread.
								pbar.Value = i;
								if (logProgress != null)
								{
									listview.RefreshObject(logProgress);
								}
							}
						}
						catch (Exception ex)
						{
							// The message box blocks the loop until it is closed. The export then
							// carries on with the next i.
							MessageBox.Show(ex.Message.ToString());
						}
					}
					// The writer is opened and closed only in CSV mode. The other modes never
					// touch it.
					if (exportMode == "CSV")
					{
						streamwriter.Close();
					}
				}
			}
			catch (Exception ex2)
			{
				// Catches failures outside the per-entry try, such as view lookup or file
				// creation, and ends the export after showing the message.
				MessageBox.Show(ex2.Message.ToString());
			}
		}
	}
}

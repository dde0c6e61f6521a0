// Stand-in for the Aspose.Email mail library, part two: the contact and appointment items
// (see stubs/Aspose.Email.cs). Only the members the program's files use are here. Each item is
// saved for real from its own values: vCard and iCalendar text written here.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Calendar;

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat
    {
        Ics,
        Msg
    }
}

namespace Aspose.Email.Mapi
{
    public enum ContactSaveFormat
    {
        VCard,
        Msg
    }

    public enum TaskSaveFormat
    {
        Msg
    }

    public enum NoteSaveFormat
    {
        Msg
    }

    public class MapiContactNamePropertySet
    {
        public string DisplayName { get; set; }

        public string GivenName { get; set; }

        public string MiddleName { get; set; }

        public string Surname { get; set; }

        public string Nickname { get; set; }

        public string Initials { get; set; }
    }

    public class MapiContactProfessionalPropertySet
    {
        public string Title { get; set; }

        public string Profession { get; set; }

        public string CompanyName { get; set; }

        public string DepartmentName { get; set; }
    }

    public class MapiContactTelephonePropertySet
    {
        public string HomeTelephoneNumber { get; set; }

        public string Home2TelephoneNumber { get; set; }

        public string MobileTelephoneNumber { get; set; }

        public string BusinessTelephoneNumber { get; set; }

        public string Business2TelephoneNumber { get; set; }

        public string OtherTelephoneNumber { get; set; }

        public string CarTelephoneNumber { get; set; }

        public string PagerTelephoneNumber { get; set; }

        public string TtyTddPhoneNumber { get; set; }
    }

    public class MapiContactElectronicAddress
    {
        public string EmailAddress { get; set; }

        public string DisplayName { get; set; }

        public string FaxNumber { get; set; }

        /// <summary>An address given as text.</summary>
        public static explicit operator MapiContactElectronicAddress(string address)
        {
            return new MapiContactElectronicAddress { EmailAddress = address };
        }
    }

    public class MapiContactElectronicAddressPropertySet
    {
        public MapiContactElectronicAddressPropertySet()
        {
            this.Email1 = new MapiContactElectronicAddress();
            this.Email2 = new MapiContactElectronicAddress();
            this.Email3 = new MapiContactElectronicAddress();
            this.PrimaryFax = new MapiContactElectronicAddress();
            this.BusinessFax = new MapiContactElectronicAddress();
            this.HomeFax = new MapiContactElectronicAddress();
        }

        public MapiContactElectronicAddress Email1 { get; set; }

        public MapiContactElectronicAddress Email2 { get; set; }

        public MapiContactElectronicAddress Email3 { get; set; }

        public MapiContactElectronicAddress PrimaryFax { get; set; }

        public MapiContactElectronicAddress BusinessFax { get; set; }

        public MapiContactElectronicAddress HomeFax { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Address { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string StateOrProvince { get; set; }

        public string PostalCode { get; set; }

        public string CountryCode { get; set; }

        public string Country { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddressPropertySet()
        {
            this.WorkAddress = new MapiContactPhysicalAddress();
            this.HomeAddress = new MapiContactPhysicalAddress();
            this.OtherAddress = new MapiContactPhysicalAddress();
        }

        public MapiContactPhysicalAddress WorkAddress { get; set; }

        public MapiContactPhysicalAddress HomeAddress { get; set; }

        public MapiContactPhysicalAddress OtherAddress { get; set; }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        public string PersonalHomePage { get; set; }

        public string BusinessHomePage { get; set; }

        public string Location { get; set; }

        public string SpouseName { get; set; }

        public string[] Children { get; set; }
    }

    public class MapiContactEventPropertySet
    {
        public DateTime Birthday { get; set; }

        public DateTime WeddingAnniversary { get; set; }
    }

    /// <summary>A contact: names, work, telephones, e-mail addresses, postal addresses and notes.</summary>
    public class MapiContact : IMapiMessageItem
    {
        public MapiContact()
        {
            this.NameInfo = new MapiContactNamePropertySet();
            this.ProfessionalInfo = new MapiContactProfessionalPropertySet();
            this.Telephones = new MapiContactTelephonePropertySet();
            this.ElectronicAddresses = new MapiContactElectronicAddressPropertySet();
            this.PhysicalAddresses = new MapiContactPhysicalAddressPropertySet();
            this.PersonalInfo = new MapiContactPersonalInfoPropertySet();
            this.Events = new MapiContactEventPropertySet();
            this.Attachments = new MapiAttachmentCollection();
        }

        public MapiContactNamePropertySet NameInfo { get; set; }

        public MapiContactProfessionalPropertySet ProfessionalInfo { get; set; }

        public MapiContactTelephonePropertySet Telephones { get; set; }

        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; set; }

        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; set; }

        public MapiContactPersonalInfoPropertySet PersonalInfo { get; set; }

        public MapiContactEventPropertySet Events { get; set; }

        public string Body { get; set; }

        public MapiAttachmentCollection Attachments { get; private set; }

        internal static MapiContact From(MsgReader.Outlook.Storage.Message source)
        {
            MsgReader.Outlook.Storage.Contact c = source.Contact;
            MapiContact contact = new MapiContact();
            contact.NameInfo.DisplayName = c.DisplayName ?? source.Subject;
            contact.NameInfo.GivenName = c.GivenName;
            contact.NameInfo.MiddleName = c.MiddleName;
            contact.NameInfo.Surname = c.SurName;
            contact.NameInfo.Initials = c.Initials;
            contact.ProfessionalInfo.Title = c.Function;
            contact.ProfessionalInfo.Profession = c.Profession;
            contact.ProfessionalInfo.CompanyName = c.Company;
            contact.ProfessionalInfo.DepartmentName = c.Department;
            contact.Telephones.HomeTelephoneNumber = c.HomeTelephoneNumber;
            contact.Telephones.Home2TelephoneNumber = c.HomeTelephoneNumber2;
            contact.Telephones.MobileTelephoneNumber = c.CellularTelephoneNumber;
            contact.Telephones.BusinessTelephoneNumber = c.BusinessTelephoneNumber;
            contact.Telephones.Business2TelephoneNumber = c.BusinessTelephoneNumber2;
            contact.Telephones.OtherTelephoneNumber = c.OtherTelephoneNumber;
            contact.ElectronicAddresses.Email1 = new MapiContactElectronicAddress { EmailAddress = c.Email1EmailAddress, DisplayName = c.Email1DisplayName };
            contact.ElectronicAddresses.Email2 = new MapiContactElectronicAddress { EmailAddress = c.Email2EmailAddress, DisplayName = c.Email2DisplayName };
            contact.ElectronicAddresses.Email3 = new MapiContactElectronicAddress { EmailAddress = c.Email3EmailAddress, DisplayName = c.Email3DisplayName };
            contact.ElectronicAddresses.PrimaryFax.EmailAddress = c.PrimaryFaxNumber;
            contact.ElectronicAddresses.BusinessFax.EmailAddress = c.BusinessFaxNumber;
            contact.PhysicalAddresses.WorkAddress = new MapiContactPhysicalAddress { Address = c.WorkAddress, Street = c.BusinessAddressStreet, City = c.BusinessAddressCity, StateOrProvince = c.BusinessAddressState, PostalCode = c.BusinessAddressPostalCode, CountryCode = c.BusinessAddressCountry };
            contact.PhysicalAddresses.HomeAddress = new MapiContactPhysicalAddress { Address = c.HomeAddress, Street = c.HomeAddressStreet, City = c.HomeAddressCity, StateOrProvince = c.HomeAddressState, PostalCode = c.HomeAddressPostalCode, CountryCode = c.HomeAddressCountry };
            contact.PersonalInfo.BusinessHomePage = c.BusinessHomePage;
            contact.Body = source.BodyText;
            return contact;
        }

        /// <summary>
        /// In this stub the vCard text is written by hand as version 3.0, so only the lines below
        /// reach it. Initials, car, pager and TTY telephones, the home fax, the other address,
        /// location, spouse, children, birthday, wedding anniversary and attachments are all left
        /// out. Aspose.Email writes a contact's birthday and its further details into the vCard it
        /// saves.
        /// </summary>
        public void Save(string fileName, ContactSaveFormat format)
        {
            if (format == ContactSaveFormat.Msg)
            {
                this.SaveMsg(fileName);
                return;
            }
            StringBuilder card = new StringBuilder("BEGIN:VCARD\r\nVERSION:3.0\r\n");
            Action<string, string[]> line = (name, values) =>
            {
                if (values.Any(v => !string.IsNullOrEmpty(v)))
                {
                    card.Append(name).Append(':').Append(string.Join(";", values.Select(ICalendarText.Escape))).Append("\r\n");
                }
            };
            MapiContactNamePropertySet n = this.NameInfo;
            // FN falls back to the non-empty given, middle and surname joined by spaces when
            // DisplayName is null. For example, "Ann" and "Lee" give "Ann Lee". A line whose
            // values are all null or empty is skipped by the helper above.
            line("FN", new[] { n.DisplayName ?? string.Join(" ", new[] { n.GivenName, n.MiddleName, n.Surname }.Where(v => !string.IsNullOrEmpty(v))) });
            line("N", new[] { n.Surname, n.GivenName, n.MiddleName, "", "" });
            line("NICKNAME", new[] { n.Nickname });
            line("ORG", new[] { this.ProfessionalInfo.CompanyName, this.ProfessionalInfo.DepartmentName });
            line("TITLE", new[] { this.ProfessionalInfo.Title });
            line("ROLE", new[] { this.ProfessionalInfo.Profession });
            MapiContactTelephonePropertySet t = this.Telephones;
            line("TEL;TYPE=HOME,VOICE", new[] { t.HomeTelephoneNumber });
            line("TEL;TYPE=HOME,VOICE", new[] { t.Home2TelephoneNumber });
            line("TEL;TYPE=CELL,VOICE", new[] { t.MobileTelephoneNumber });
            line("TEL;TYPE=WORK,VOICE", new[] { t.BusinessTelephoneNumber });
            line("TEL;TYPE=WORK,VOICE", new[] { t.Business2TelephoneNumber });
            line("TEL;TYPE=VOICE", new[] { t.OtherTelephoneNumber });
            line("TEL;TYPE=FAX", new[] { this.ElectronicAddresses.PrimaryFax.EmailAddress });
            line("TEL;TYPE=WORK,FAX", new[] { this.ElectronicAddresses.BusinessFax.EmailAddress });
            foreach (MapiContactElectronicAddress email in new[] { this.ElectronicAddresses.Email1, this.ElectronicAddresses.Email2, this.ElectronicAddresses.Email3 })
            {
                line("EMAIL;TYPE=INTERNET", new[] { email.EmailAddress });
            }
            foreach (var address in new[] { Tuple.Create("WORK", this.PhysicalAddresses.WorkAddress), Tuple.Create("HOME", this.PhysicalAddresses.HomeAddress) })
            {
                MapiContactPhysicalAddress a = address.Item2;
                line("ADR;TYPE=" + address.Item1, new[] { "", "", a.Street ?? a.Address, a.City, a.StateOrProvince, a.PostalCode, a.Country ?? a.CountryCode });
            }
            line("URL;TYPE=HOME", new[] { this.PersonalInfo.PersonalHomePage });
            line("URL;TYPE=WORK", new[] { this.PersonalInfo.BusinessHomePage });
            line("NOTE", new[] { this.Body });
            card.Append("END:VCARD\r\n");
            File.WriteAllText(fileName, card.ToString(), new UTF8Encoding(false));
        }

        private void SaveMsg(string fileName)
        {
            MapiContactNamePropertySet n = this.NameInfo;
            // The MSG file here is built with MsgKit from the stub's own fields, not written by
            // Aspose.Email. The other address, location, children, TTY telephone, birthday and
            // anniversary are never handed on. Unlike the library, which keeps a contact's
            // properties when saving as MSG, they are lost.
            using (MsgKit.Contact contact = new MsgKit.Contact(new MsgKit.Sender("", ""), n.DisplayName ?? n.GivenName ?? "", false, false))
            {
                contact.GivenName = n.GivenName;
                contact.MiddleName = n.MiddleName;
                contact.SurName = n.Surname;
                contact.NickName = n.Nickname;
                contact.Initials = n.Initials;
                contact.Title = this.ProfessionalInfo.Title;
                contact.Profession = this.ProfessionalInfo.Profession;
                contact.DepartmentName = this.ProfessionalInfo.DepartmentName;
                contact.CompanyMain = new MsgKit.ContactCompanyMain { Name = this.ProfessionalInfo.CompanyName };
                contact.MobileTelephoneNumber = this.Telephones.MobileTelephoneNumber;
                contact.CarTelePhoneNumber = this.Telephones.CarTelephoneNumber;
                contact.PagerTelephoneNumber = this.Telephones.PagerTelephoneNumber;
                contact.PersonalHomePage = this.PersonalInfo.PersonalHomePage;
                contact.SpouseName = this.PersonalInfo.SpouseName;
                MapiContactPhysicalAddress work = this.PhysicalAddresses.WorkAddress;
                MapiContactPhysicalAddress home = this.PhysicalAddresses.HomeAddress;
                contact.Business = new MsgKit.ContactBusiness { Address = work.Address, Street = work.Street, City = work.City, State = work.StateOrProvince, PostalCode = work.PostalCode, Country = work.Country ?? work.CountryCode, TelephoneNumber = this.Telephones.BusinessTelephoneNumber, FaxNumber = this.ElectronicAddresses.BusinessFax.FaxNumber ?? this.ElectronicAddresses.BusinessFax.EmailAddress, HomePage = this.PersonalInfo.BusinessHomePage };
                contact.Home = new MsgKit.ContactHome { Address = home.Address, Street = home.Street, City = home.City, State = home.StateOrProvince, PostalCode = home.PostalCode, Country = home.Country ?? home.CountryCode, TelephoneNumber = this.Telephones.HomeTelephoneNumber, TelephoneNumber2 = this.Telephones.Home2TelephoneNumber, FaxNumber = this.ElectronicAddresses.HomeFax.FaxNumber };
                MapiContactElectronicAddress[] emails = { this.ElectronicAddresses.Email1, this.ElectronicAddresses.Email2, this.ElectronicAddresses.Email3 };
                if (!string.IsNullOrEmpty(emails[0].EmailAddress))
                {
                    contact.Email1 = new MsgKit.Address(emails[0].EmailAddress, emails[0].DisplayName ?? emails[0].EmailAddress);
                }
                if (!string.IsNullOrEmpty(emails[1].EmailAddress))
                {
                    contact.Email2 = new MsgKit.Address(emails[1].EmailAddress, emails[1].DisplayName ?? emails[1].EmailAddress);
                }
                if (!string.IsNullOrEmpty(emails[2].EmailAddress))
                {
                    contact.Email3 = new MsgKit.Address(emails[2].EmailAddress, emails[2].DisplayName ?? emails[2].EmailAddress);
                }
                contact.BodyText = this.Body;
                MsgFile.AddAttachments(contact.Attachments, this.Attachments);
                contact.Save(fileName);
            }
        }
    }

    /// <summary>Attachments as an MSG file holds them.</summary>
    internal static class MsgFile
    {
        public static void AddAttachments(MsgKit.Attachments target, MapiAttachmentCollection attachments)
        {
            foreach (MapiAttachment attachment in attachments)
            {
                target.Add(new MemoryStream(attachment.BinaryData ?? new byte[0]), Path.GetFileName(attachment.LongFileName ?? "attachment"), -1, false, "");
            }
        }

        public static DateTime Utc(DateTime time)
        {
            return time.Year > 1601 ? time.ToUniversalTime() : new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }
    }

    /// <summary>A task: subject, start and due dates, notes and attachments.</summary>
    public class MapiTask : IMapiMessageItem
    {
        public MapiTask()
        {
            this.Attachments = new MapiAttachmentCollection();
        }

        public string Subject { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime DueDate { get; set; }

        public string Body { get; set; }

        public MapiAttachmentCollection Attachments { get; private set; }

        public void Save(string fileName, TaskSaveFormat format)
        {
            // The format argument is not read, and TaskSaveFormat here has only Msg. Only subject,
            // body, attachments and any start or due date after the year 1601 reach the file,
            // through MsgKit's task message. The library's MapiTask carries more task properties
            // than these.
            using (MsgKit.Task task = new MsgKit.Task(new MsgKit.Sender("", ""), this.Subject ?? "", false))
            {
                if (this.StartDate.Year > 1601)
                {
                    task.StartDate = this.StartDate.ToUniversalTime();
                }
                if (this.DueDate.Year > 1601)
                {
                    task.DueDate = this.DueDate.ToUniversalTime();
                }
                task.BodyText = this.Body;
                MsgFile.AddAttachments(task.Attachments, this.Attachments);
                task.Save(fileName);
            }
        }
    }

    /// <summary>A note: subject and text, saved as an MSG message.</summary>
    public class MapiNote : IMapiMessageItem
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public void Save(string fileName, NoteSaveFormat format)
        {
            // This stub saves a note as an ordinary MsgKit e-mail message with subject and body.
            // Aspose.Email saves a MapiNote as a sticky-note item of message class IPM.StickyNote,
            // so a reader sees another item type here.
            using (MsgKit.Email note = new MsgKit.Email(new MsgKit.Sender("", ""), this.Subject ?? "", false, false))
            {
                note.BodyText = this.Body;
                note.Save(fileName);
            }
        }
    }

    /// <summary>An appointment: subject, place, start and end, notes and attachments.</summary>
    public class MapiCalendar : IMapiMessageItem
    {
        public MapiCalendar()
        {
            this.Attachments = new MapiAttachmentCollection();
        }

        public string Subject { get; set; }

        public string Location { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Body { get; set; }

        public MapiAttachmentCollection Attachments { get; private set; }

        internal static MapiCalendar From(MsgReader.Outlook.Storage.Message source)
        {
            MapiCalendar calendar = new MapiCalendar();
            calendar.Subject = source.Subject;
            calendar.Location = source.Appointment.Location;
            calendar.StartDate = source.Appointment.Start.HasValue ? source.Appointment.Start.Value.LocalDateTime : DateTime.MinValue;
            calendar.EndDate = source.Appointment.End.HasValue ? source.Appointment.End.Value.LocalDateTime : DateTime.MinValue;
            calendar.Body = source.BodyText;
            return calendar;
        }

        public void Save(string fileName, AppointmentSaveFormat format)
        {
            if (format == AppointmentSaveFormat.Msg)
            {
                // The MSG appointment is written through MsgKit, not by Aspose.Email. Only
                // location, start, end, body and attachments are set. Dates in or before the year
                // 1601 become 1 January 1601 UTC through MsgFile.Utc.
                using (MsgKit.Appointment appointment = new MsgKit.Appointment(new MsgKit.Sender("", ""), this.Subject ?? "", false))
                {
                    appointment.Location = this.Location;
                    appointment.MeetingStart = MsgFile.Utc(this.StartDate);
                    appointment.MeetingEnd = MsgFile.Utc(this.EndDate);
                    appointment.BodyText = this.Body;
                    MsgFile.AddAttachments(appointment.Attachments, this.Attachments);
                    appointment.Save(fileName);
                }
                return;
            }
            // The iCalendar text is written by hand with a fresh random UID on each save. Saving
            // the same appointment twice therefore yields two different UIDs, and times are given
            // in UTC.
            StringBuilder ics = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//qualeMex//EN\r\nBEGIN:VEVENT\r\n");
            ics.Append("UID:").Append(Guid.NewGuid().ToString()).Append("\r\n");
            ics.Append("DTSTAMP:").Append(ICalendarText.Time(DateTime.Now)).Append("\r\n");
            ics.Append("DTSTART:").Append(ICalendarText.Time(this.StartDate)).Append("\r\n");
            ics.Append("DTEND:").Append(ICalendarText.Time(this.EndDate)).Append("\r\n");
            ics.Append("SUMMARY:").Append(ICalendarText.Escape(this.Subject)).Append("\r\n");
            if (!string.IsNullOrEmpty(this.Location))
            {
                ics.Append("LOCATION:").Append(ICalendarText.Escape(this.Location)).Append("\r\n");
            }
            if (!string.IsNullOrEmpty(this.Body))
            {
                ics.Append("DESCRIPTION:").Append(ICalendarText.Escape(this.Body)).Append("\r\n");
            }
            foreach (MapiAttachment attachment in this.Attachments)
            {
                ics.Append("ATTACH;ENCODING=BASE64;VALUE=BINARY;X-FILENAME=").Append(ICalendarText.Escape(Path.GetFileName(attachment.LongFileName))).Append(':')
                    .Append(Convert.ToBase64String(attachment.BinaryData ?? new byte[0])).Append("\r\n");
            }
            ics.Append("END:VEVENT\r\nEND:VCALENDAR\r\n");
            File.WriteAllText(fileName, ics.ToString(), new UTF8Encoding(false));
        }
    }

    /// <summary>Text values as vCard and iCalendar write them.</summary>
    internal static class ICalendarText
    {
        public static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        public static string Time(DateTime time)
        {
            return time.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
        }
    }
}

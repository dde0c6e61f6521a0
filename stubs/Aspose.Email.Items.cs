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
        Ics
    }
}

namespace Aspose.Email.Mapi
{
    public enum ContactSaveFormat
    {
        VCard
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
    }

    public class MapiContactElectronicAddress
    {
        public string EmailAddress { get; set; }

        public string DisplayName { get; set; }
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
        }

        public MapiContactElectronicAddress Email1 { get; set; }

        public MapiContactElectronicAddress Email2 { get; set; }

        public MapiContactElectronicAddress Email3 { get; set; }

        public MapiContactElectronicAddress PrimaryFax { get; set; }

        public MapiContactElectronicAddress BusinessFax { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Address { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string StateOrProvince { get; set; }

        public string PostalCode { get; set; }

        public string CountryCode { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddressPropertySet()
        {
            this.WorkAddress = new MapiContactPhysicalAddress();
            this.HomeAddress = new MapiContactPhysicalAddress();
        }

        public MapiContactPhysicalAddress WorkAddress { get; set; }

        public MapiContactPhysicalAddress HomeAddress { get; set; }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        public string PersonalHomePage { get; set; }

        public string BusinessHomePage { get; set; }

        public string Location { get; set; }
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
        }

        public MapiContactNamePropertySet NameInfo { get; set; }

        public MapiContactProfessionalPropertySet ProfessionalInfo { get; set; }

        public MapiContactTelephonePropertySet Telephones { get; set; }

        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; set; }

        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; set; }

        public MapiContactPersonalInfoPropertySet PersonalInfo { get; set; }

        public string Body { get; set; }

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

        public void Save(string fileName, ContactSaveFormat format)
        {
            StringBuilder card = new StringBuilder("BEGIN:VCARD\r\nVERSION:3.0\r\n");
            Action<string, string[]> line = (name, values) =>
            {
                if (values.Any(v => !string.IsNullOrEmpty(v)))
                {
                    card.Append(name).Append(':').Append(string.Join(";", values.Select(ICalendarText.Escape))).Append("\r\n");
                }
            };
            MapiContactNamePropertySet n = this.NameInfo;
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
                line("ADR;TYPE=" + address.Item1, new[] { "", "", a.Street ?? a.Address, a.City, a.StateOrProvince, a.PostalCode, a.CountryCode });
            }
            line("URL;TYPE=HOME", new[] { this.PersonalInfo.PersonalHomePage });
            line("URL;TYPE=WORK", new[] { this.PersonalInfo.BusinessHomePage });
            line("NOTE", new[] { this.Body });
            card.Append("END:VCARD\r\n");
            File.WriteAllText(fileName, card.ToString(), new UTF8Encoding(false));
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

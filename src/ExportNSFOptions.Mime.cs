/*
 * The class turns delimited strings into a MIME message file, reads a text file with its null
 * characters dropped, and reduces an HTML string to plain text through a fixed chain of
 * replacements. None of the three calls another or reads instance fields, so each can be used on
 * its own. WriteMimeFile builds the address lists, date and subject first, then adds attachments
 * and finally the body part, and writes the file last. ConvertHtmlToText depends on the order of
 * its steps, because each step works on the output of the one before it.
 */
namespace qualeMex
{
    using Aspose.Email.Mapi;
    using Aspose.Email.Mime;
    using System;
    using System.IO;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using mlH4oH89fSnOI1K4Wp = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp;

    public partial class ExportNSFOptions : Form
    {
        /// <summary>
        /// Builds a MIME message from delimited strings and writes it to filePath, and returns the
        /// path. When the file cannot be written, the error is shown and null is returned. A
        /// recipient list that fails partway keeps the addresses added before the failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string WriteMimeFile(string filePath, string unusedValue, string body, string bodyFormat, string attachments, string from, string to, string date, string subject)
        {
            string fileName = "";
            try
            {
                // The Mime object's MainEntity is the root part, and every header and child part
                // below is set on it.
                Mime mime = new Mime();
                MimeEntity mainEntity = mime.MainEntity;
                // The To list is created even when to is empty, so the message always carries a To
                // list, possibly with no entries.
                mainEntity.To = new AddressList();
                // A null to throws here, outside the inner try. The outer handler then shows the
                // message and the method returns null.
                to = to.Trim();
                if (to != "")
                {
                    // A failure while adding recipients is swallowed without any message, and the
                    // build goes on to the sender.
                    try
                    {
                        // Each entry is split on one key pattern. Adjacent separators produce
                        // empty entries, which the check below skips.
                        string[] recipients = Regex.Split(to, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x4FA));
                        foreach (string recipient in recipients)
                        {
                            if (recipient != "")
                            {
                                string[] parts = Regex.Split(recipient, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x500));
                                int partCount = 0;
                                string displayName = "";
                                string address = "";
                                partCount = parts.Length;
                                // One part means the inner separator was not found, so the whole
                                // entry goes to the single-argument MailboxAddress.
                                if (partCount == 1)
                                {
                                    mainEntity.To.Add(new MailboxAddress(recipient));
                                }
                                else
                                {
                                    // Regex.Split always returns at least one element, so this
                                    // test is always true in this branch. With three or more parts
                                    // only the first two are used. For example, parts A, b, c give
                                    // the name A and the address b.
                                    if (partCount > 1)
                                    {
                                        displayName = parts[0];
                                        address = parts[1];
                                        // Every occurrence of one key string in the address is
                                        // replaced by another. The display name is not cleaned
                                        // this way.
                                        string cleanedAddress = address.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x506), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x2D8));
                                        address = cleanedAddress;
                                    }
                                    // The comparison uses the cleaned address. When the name and
                                    // address match, only the name is passed, as in the one-part
                                    // case.
                                    if (displayName == address)
                                    {
                                        mainEntity.To.Add(new MailboxAddress(displayName));
                                    }
                                    else
                                    {
                                        mainEntity.To.Add(new MailboxAddress(displayName, address));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // A null from passes this test, then throws at Trim inside the inner try. That
                // failure is swallowed and leaves From as an empty list.
                if (from != "")
                {
                    try
                    {
                        mainEntity.From = new AddressList();
                        from = from.Trim();
                        // Senders are split and cleaned by the same rules and key strings as
                        // recipients.
                        string[] senders = Regex.Split(from, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x4FA));
                        foreach (string sender in senders)
                        {
                            if (sender != "")
                            {
                                string[] senderParts = Regex.Split(sender, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x500));
                                int senderPartCount = 0;
                                senderPartCount = senderParts.Length;
                                if (senderPartCount == 1)
                                {
                                    mainEntity.From.Add(new MailboxAddress(sender));
                                }
                                else
                                {
                                    string senderName = "";
                                    string senderAddress = "";
                                    if (senderPartCount > 1)
                                    {
                                        senderName = senderParts[0];
                                        senderAddress = senderParts[1];
                                        string cleanedSenderAddress = senderAddress.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x506), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x2D8));
                                        senderAddress = cleanedSenderAddress;
                                    }
                                    if (senderName == senderAddress)
                                    {
                                        mainEntity.From.Add(new MailboxAddress(senderName));
                                    }
                                    else
                                    {
                                        mainEntity.From.Add(new MailboxAddress(senderName, senderAddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // DateTime.Parse uses the current culture. Text it cannot parse leaves Date unset,
                // with no message shown.
                if ((date != null) && (date != ""))
                {
                    try
                    {
                        mainEntity.Date = DateTime.Parse(date);
                    }
                    catch
                    {
                    }
                }
                // Only null is skipped, so an empty subject is still set.
                if (subject != null)
                {
                    mainEntity.Subject = subject;
                }
                try
                {
                    MimeEntity attachmentEntity;
                    // The root is made multipart/mixed before any child is added. Attachments are
                    // added first, so the body part is always the last child.
                    mainEntity.ContentType = MediaType_enum.Multipart_mixed;
                    // A null attachments value passes this test, and Regex.Split then throws
                    // ArgumentNullException. The catch below swallows it, so no attachments are
                    // added but the body still is.
                    if (attachments != "")
                    {
                        string[] attachmentPaths = Regex.Split(attachments, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x50C));
                        foreach (string attachmentPath in attachmentPaths)
                        {
                            if (attachmentPath != "")
                            {
                                // Only the file name goes into the disposition header, while the
                                // full path is used to read the data.
                                fileName = Path.GetFileName(attachmentPath);
                                // The child entity is added before its file is read. A failed read
                                // therefore still leaves an attachment part with its headers but
                                // no data.
                                attachmentEntity = mainEntity.ChildEntities.Add();
                                attachmentEntity.ContentType = MediaType_enum.Application_octet_stream;
                                attachmentEntity.ContentDisposition = ContentDisposition_enum.Attachment;
                                attachmentEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                attachmentEntity.ContentDisposition_FileName = fileName;
                                // If one attachment file cannot be read, the error is shown and
                                // the attachments after it are still added.
                                try
                                {
                                    attachmentEntity.DataFromFile(attachmentPath);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    MimeEntity bodyEntity = mainEntity.ChildEntities.Add();
                    // bodyFormat is compared exactly, and case-sensitively, against two key
                    // strings: the first selects text/plain and the second text/html. Any other
                    // value leaves the added child part without a content type or text set here.
                    if (bodyFormat == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x512))
                    {
                        bodyEntity.ContentType = MediaType_enum.Text_plain;
                        bodyEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        bodyEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        bodyEntity.DataText = body;
                    }
                    else if (bodyFormat == mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x51C))
                    {
                        bodyEntity.ContentType = MediaType_enum.Text_html;
                        bodyEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        bodyEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        bodyEntity.DataText = body;
                    }
                }
                catch
                {
                }
                // The write is outside the inner handlers, so an I/O error reaches the outer
                // catch, which shows it and returns null.
                mime.ToFile(filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
            return filePath;
        }

        /// <summary>
        /// Reads the whole file one character at a time and drops each U+0000. Decoding defaults to
        /// UTF-8, but with the detection flag set a byte-order mark can select another encoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadFileWithoutNulls(string filePath)
        {
            string text = "";
            StreamReader reader = new StreamReader(filePath, Encoding.UTF8, true);
            // EndOfStream is checked before each read, so an empty file yields an empty string.
            while (!reader.EndOfStream)
            {
                // Read is reached only while EndOfStream is false, so it returns a character code
                // and never -1 at this point.
                char ch = (char) reader.Read();
                if (Convert.ToInt32(ch) != 0)
                {
                    text = text + ch;
                }
            }
            reader.Close();
            reader.Dispose();
            return text;
        }

        /// <summary>
        /// A null source throws at the first Replace. Every later step rewrites the result of the
        /// step before it, so reordering the steps changes the output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertHtmlToText(string source)
        {
            string input = source.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x528), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x2D8));
            input = input.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x52E), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x2D8));
            // Every occurrence of this key string is removed here. The step further down that uses
            // the same string as its replacement can put it back, so it remains only where that
            // step and later ones insert it.
            input = input.Replace(mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x534), string.Empty);
            // This is the only regex step that runs without IgnoreCase, so its match is
            // case-sensitive.
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x53A), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x2D8));
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x546), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x56C), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x57C), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x5AE), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x5C0), string.Empty, RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x5EA), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x614), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x628), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x65E), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x674), string.Empty, RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x6A6), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x6CE), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x6E0), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x714), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x728), string.Empty, RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x756), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x534), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x778), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x794), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x79C), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x794), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x7B8), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x7DC), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x7E8), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x7DC), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x80A), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x82A), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x832), string.Empty, RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x844), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x2D8), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x854), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x864), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x86E), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x500), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x882), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x506), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x896), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8A8), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8B4), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8C6), RegexOptions.IgnoreCase);
            // The same key string serves as both the pattern and the replacement. As a pattern it
            // is read as regex syntax, and as a replacement as literal text with substitutions.
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x500), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x500), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x506), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x506), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8CC), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8DC), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8E6), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8F4), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x8FE), string.Empty, RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x916), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x82A), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x92E), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x946), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x94E), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x966), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x96E), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x986), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x98E), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x82A), RegexOptions.IgnoreCase);
            input = Regex.Replace(input, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x9A6), mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x986), RegexOptions.IgnoreCase);
            // The two markers start as fixed strings and grow inside the loop, so each pass
            // replaces a longer run.
            string marker = mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x9B8);
            string marker2 = mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x9C2);
            // input.Length is read again before each pass, so replacements that shrink or grow the
            // text change how many passes run. For a 10-character result, at most 10 passes run:
            // pass 0 uses the base markers, pass 1 adds one suffix to each, and so on.
            for (int i = 0; i < input.Length; i++)
            {
                input = input.Replace(marker, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x82A));
                input = input.Replace(marker2, mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x9D0));
                // marker grows by the key string that the first Replace turns into the common
                // replacement, and marker2 by the one removed earlier and possibly put back later.
                marker += mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x528);
                marker2 += mlH4oH89fSnOI1K4Wp.oIp2h2Krio(0x534);
            }
            return input;
        }
    }
}

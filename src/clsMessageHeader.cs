namespace qualeMex
{
    /// <summary>The header of one loaded message: its number in its source, date, sender, subject
    /// and whether it carries attachments.</summary>
    public class clsMessageHeader
    {
        public int no { get; set; }

        public string szDate { get; set; }

        public string szFrom { get; set; }

        public string szSubject { get; set; }

        public string szATTSTAT { get; set; }
    }
}

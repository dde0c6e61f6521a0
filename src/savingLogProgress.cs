namespace qualeMex
{
    /// <summary>One row of a dialog's progress grid; the grid's columns name these members.</summary>
    public class savingLogProgress
    {
        public string mailbox_name { get; set; }

        public string folder_path { get; set; }

        public long loaded_message_count { get; set; }

        public long saved_message_count { get; set; }
    }
}

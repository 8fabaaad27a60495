namespace ObviLix.CustomChild.Read
{
    /// <summary>
    /// A CustomChild record: keys as their values, the parent being the record it hangs under.
    /// </summary>
    public class CustomChild
    {
        public string Key { get; set; }
        public string ParentKey { get; set; }
        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Text1 { get; set; }
        public int? Number1 { get; set; }
    }
}

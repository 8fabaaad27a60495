using System;
using ObviLix.Json;

namespace ObviLix.Custom.Read
{
    /// <summary>
    /// A Custom record with the fields of PrideRoClientUtil.CustomReadScope.
    /// </summary>
    public class Custom
    {
        public Key Key { get; set; }
        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        public string Text4 { get; set; }
        public DateTime? DateTime1 { get; set; }
        public DateTime? LastModifyDate { get; set; }
    }

    /// <summary>
    /// The content of a reply's "Custom" object.
    /// </summary>
    public class CustomData
    {
        public Custom[] Data { get; set; }
    }
}

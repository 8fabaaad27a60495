using ObviLix.Opportunity;

namespace AllaDor.Models
{
    /// <summary>
    /// The add-in's opportunity update: the quote's total, the opportunity's status text, and the
    /// opportunity fields to write.
    /// </summary>
    public class ExcelAddinOpportunity
    {
        public string Alias { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string Status { get; set; }
        public decimal TotalAmount { get; set; }
        public Opportunity Data { get; set; }
    }
}

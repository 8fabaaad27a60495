namespace ObviLix.Opportunity
{
    /// <summary>
    /// The opportunity fields the add-in writes.
    /// </summary>
    public class Opportunity
    {
        public string Key { get; set; }
        public decimal? ActualRevenue { get; set; }
        public decimal? ForecastRevenue { get; set; }
    }
}

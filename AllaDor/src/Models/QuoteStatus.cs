namespace AllaDor.Models
{
    /// <summary>
    /// A quote status: a Custom record of the app whose Description is "QuoteStatus". Endpoint and
    /// Token come with requests.
    /// </summary>
    public class QuoteStatus
    {
        public string Name { get; set; }
        public string Key { get; set; }
        public string Endpoint { get; set; }
        public string Token { get; set; }
    }
}

namespace AllaDor.Models
{
    /// <summary>
    /// A workbook the add-in uploads; FileContent travels as base64 in JSON.
    /// </summary>
    public class UploadFile
    {
        public string Alias { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string FileExtension { get; set; }
        public byte[] FileContent { get; set; }
    }
}

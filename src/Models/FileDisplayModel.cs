namespace DalteRio.Models
{
    /// <summary>
    /// One uploaded file as listed on a page: its address and the name shown for it.
    /// </summary>
    public class FileDisplayModel
    {
        public string FileUrl { get; set; } = "";
        public string FileDisplayName { get; set; } = "";
    }
}

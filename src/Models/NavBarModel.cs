namespace DalteRio.Models
{
    /// <summary>
    /// Model of the navbar partial for one page.
    /// </summary>
    public class NavBarModel
    {
        public string UserName { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string Page { get; set; } = "";
        public string ThemeColor { get; set; } = "";
    }
}

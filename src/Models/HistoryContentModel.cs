/*
 * Holds one page of history rows together with the page settings, search term and paging.
 */
namespace DalteRio.Models
{
    public class HistoryContentModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public List<HistoryActionTableModel> History { get; set; } = new List<HistoryActionTableModel>();
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        /// <summary>
        /// Defaults to 0, while Page starts at 1.
        /// </summary>
        public int TotalPages { get; set; }
    }
}

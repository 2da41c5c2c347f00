namespace DalteRio.Models
{
    /// <summary>
    /// One report as a table: its name (the name the controller knows it by), its column names and
    /// its rows, one cell value per column (text, number or date; null for a blank cell).
    /// </summary>
    public class ReportModel
    {
        public string Name { get; set; } = "";
        public List<string> Columns { get; set; } = new();
        public List<object?[]> Rows { get; set; } = new();
    }

    /// <summary>
    /// Model of the report index page.
    /// </summary>
    public class ReportContentModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        /// <summary>
        /// The report names by folder (Finance, Sales, Inventory, Customer).
        /// </summary>
        public Dictionary<string, List<string>> Reports { get; set; } = new();
    }
}

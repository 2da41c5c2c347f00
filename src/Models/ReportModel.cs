namespace DalteRio.Models
{
    public class ReportModel
    {
    }

    /// <summary>
    /// Model of the report index page.
    /// </summary>
    public class ReportContentModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
    }
}

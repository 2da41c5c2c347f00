namespace DalteRio.Models
{
    /// <summary>
    /// One user's rights and table choices for one page, stored by page Name in the user's
    /// Settings JSON (see UserSettingsModel). Remove is "All", "Own" or "None".
    /// </summary>
    public class PermissionModel
    {
        public string Name { get; set; } = "";
        public bool Access { get; set; }
        public bool CreateEdit { get; set; }
        public string Remove { get; set; } = "None";
        /// <summary>
        /// The last page the user viewed; a PageContent call with page 0 returns to it.
        /// </summary>
        public int PageNo { get; set; } = 1;
        public string LastVersion { get; set; } = "";
        public bool ShowCategoryMessage { get; set; }
        public string TaxType { get; set; } = "";
        public int CurrentUserId { get; set; }
        public List<ColumnSettingModel> Columns { get; set; } = new();
        public List<ColumnSettingModel> OrderBy { get; set; } = new();
        public List<IntFilterModel> IntFilters { get; set; } = new();
        public List<StringFilterModel> StringFilters { get; set; } = new();
    }

    /// <summary>
    /// A table column, used both for the visible columns and for the sort order.
    /// </summary>
    public class ColumnSettingModel
    {
        public string ColumnName { get; set; } = "";
        public int DisplayOrder { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// A filter on an id column; a null SelectedValue means no filter.
    /// </summary>
    public class IntFilterModel
    {
        public string ColumnName { get; set; } = "";
        public int? SelectedValue { get; set; }
    }

    /// <summary>
    /// A filter on a text column; a null or empty SelectedValue means no filter.
    /// </summary>
    public class StringFilterModel
    {
        public string ColumnName { get; set; } = "";
        public string? SelectedValue { get; set; }
    }

    /// <summary>
    /// The filter and column choices posted by a table's UpdateFilters script.
    /// </summary>
    public class FilterUpdateModel
    {
        public List<ColumnSettingModel> OrderBy { get; set; } = new();
        public List<ColumnSettingModel> Columns { get; set; } = new();
        public List<StringFilterModel> StringFilters { get; set; } = new();
        public List<IntFilterModel> IntFilters { get; set; } = new();
    }

    /// <summary>
    /// The JSON held in user.Settings: the theme and one PermissionModel per page.
    /// </summary>
    public class UserSettingsModel
    {
        public ThemeModel Theme { get; set; } = new();
        public List<PermissionModel> Permissions { get; set; } = new();
    }

    public class ThemeModel
    {
        public string NavbarBackgroundColor { get; set; } = "";
    }
}

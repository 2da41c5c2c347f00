namespace DalteRio.Models
{
    /// <summary>
    /// A dropdown field with int-keyed items. Items starts empty so items can be added one by one.
    /// </summary>
    public class CustomDropdownModel
    {
        public string UniqueId { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string FieldDisplayName { get; set; } = "";
        public string FieldIcon { get; set; } = "";
        /// <summary>
        /// Shown when Items is empty.
        /// </summary>
        public string ErrorMessage { get; set; } = "";
        public List<CustomDropdownItemModel> Items { get; set; } = new List<CustomDropdownItemModel>();
        public int? SelectedId { get; set; }
    }

    /// <summary>
    /// A dropdown field whose items are plain strings, each item its own value.
    /// </summary>
    public class CustomDropdownStringModel
    {
        public string UniqueId { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string FieldDisplayName { get; set; } = "";
        public string FieldIcon { get; set; } = "";
        public List<string> Items { get; set; } = new List<string>();
        public string? SelectedItem { get; set; }
    }

    /// <summary>
    /// A yes/no dropdown field.
    /// </summary>
    public class CustomDropdownBoolModel
    {
        public string UniqueId { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string FieldDisplayName { get; set; } = "";
        public string FieldIcon { get; set; } = "";
        public bool SelectedItem { get; set; }
    }

    /// <summary>
    /// A multi-select dropdown field with string-keyed items.
    /// </summary>
    public class CustomDropdownMultipleStringModel
    {
        public string UniqueId { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string FieldDisplayName { get; set; } = "";
        public string FieldIcon { get; set; } = "";
        public List<CustomDropdownStringItemModel> Items { get; set; } = new List<CustomDropdownStringItemModel>();
    }
}

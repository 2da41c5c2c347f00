using DalteRio.Models.Database;

namespace DalteRio.Models
{
    /// <summary>
    /// List page model for contacts. Page starts at 1 and TotalPages at 10 until the query sets
    /// the real count. The view reads PageSettings.IntFilters.First() as the company-type filter,
    /// so that filter must exist.
    /// </summary>
    public class ContactContentModel
    {
        public PermissionModel PageSettings { get; set; } = new PermissionModel();
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        public int TotalPages { get; set; } = 10;
        /// <summary>
        /// One badge per company type with its contact count.
        /// </summary>
        public List<CategoryCountModel> BusinessTypeCount { get; set; } = new List<CategoryCountModel>();
        public List<ContactTableModel> Contacts { get; set; } = new List<ContactTableModel>();
    }

    /// <summary>
    /// One row of the contact list. CompanyTypeColor is a Bootstrap theme colour name.
    /// </summary>
    public class ContactTableModel
    {
        public contact Contact { get; set; } = new contact();
        public string CompanyTypeName { get; set; } = "";
        public string CompanyTypeColor { get; set; } = "";
        public string BillingCountryName { get; set; } = "";
        public ContactPhoneNumbersModel ContactPhone { get; set; } = new ContactPhoneNumbersModel();
    }

    /// <summary>
    /// A category (status or company type) with the number of records in it, shown as a badge.
    /// Color is a Bootstrap theme colour name, e.g. "primary".
    /// </summary>
    public class CategoryCountModel
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Color { get; set; } = "";
        public int Count { get; set; }
    }

    /// <summary>
    /// A contact's phone numbers by kind; "N/A" means the contact has no number of that kind.
    /// </summary>
    public class ContactPhoneNumbersModel
    {
        public string Default { get; set; } = "N/A";
        public string Mobile { get; set; } = "N/A";
        public string DDI { get; set; } = "N/A";
        public string Fax { get; set; } = "N/A";
    }
}

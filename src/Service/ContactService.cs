/*
 * Builds the current company's Contacts table page and saves its filters in the order the page
 * reads them. PageContent checks access and loads types, country names and phones once. It counts
 * active contacts per type for the badges, applies the saved type filter and shapes each contact's
 * numbers through Phone, then searches, pages and stores the page number. UpdateFilters puts the
 * business-type filter first before saving, which PageContent depends on when it reads
 * IntFilters.First().
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class ContactService : IContactService
    {
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }

        public ContactService(IDatabaseService databaseService, ApplicationDbContext database)
        {
            Database = databaseService;
            _database = database;
        }

        /// <summary>
        /// One page of the company's active contacts, ordered by company name. The type filter is
        /// PageSettings.IntFilters[0]; null or -1 (the "All" badge) shows every type. The badges
        /// count the company's contacts per type, before the type filter and the search.
        /// </summary>
        public ContactContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10)
        {
            int companyId = Database.CurrentCompanyId();
            ContactContentModel response = new ContactContentModel()
            {
                PageSettings = Database.PageSettings("Contacts")
            };

            // Access is checked before any contact data is read.
            if (response.PageSettings.Access == false)
            {
                throw new ForbiddenException();
            }

            var types = _database.ContactType.Where(c => c.CompanyId == companyId).OrderBy(c => c.Name).ToList();
            // Country names are read for every country, not filtered by company.
            var countries = _database.CountryCurrency.ToDictionary(c => c.Id, c => c.CountryName);
            var phones = _database.ContactPhone.Where(c => c.CompanyId == companyId).ToList();
            // Inactive contacts are left out of both the rows and the badge counts.
            var contacts = _database.Contact.Where(c => c.CompanyId == companyId && c.Active).OrderBy(c => c.CompanyName).ToList();

            // Id -1 marks the All badge, which the filter test below treats the same as no filter.
            response.BusinessTypeCount.Add(new CategoryCountModel { Id = -1, Name = "All", Color = "secondary", Count = contacts.Count });
            // A contact whose type is not among the company's types counts only under All, and the
            // badges follow the types' name order.
            response.BusinessTypeCount.AddRange(types.Select(t => new CategoryCountModel { Id = t.Id, Name = t.Name, Color = t.Color, Count = contacts.Count(c => c.BusinessTypeId == t.Id) }));

            // First() needs at least one saved int filter, and for this page that is the type
            // filter that UpdateFilters keeps at index 0.
            int? businessType = response.PageSettings.IntFilters.First().SelectedValue;
            foreach (var item in contacts.Where(c => businessType == null || businessType == -1 || c.BusinessTypeId == businessType))
            {
                // A missing type shows as "N/A" in the secondary color.
                var type = types.FirstOrDefault(c => c.Id == item.BusinessTypeId);
                var contactPhones = phones.Where(c => c.ContactId == item.Id).ToList();

                response.Contacts.Add(new ContactTableModel
                {
                    Contact = item,
                    CompanyTypeName = type?.Name ?? "N/A",
                    CompanyTypeColor = type?.Color ?? "secondary",
                    BillingCountryName = countries.GetValueOrDefault(item.BillingCountryId, ""),
                    ContactPhone = new ContactPhoneNumbersModel { Default = Phone(contactPhones, "Default"), Mobile = Phone(contactPhones, "Mobile"), DDI = Phone(contactPhones, "DDI"), Fax = Phone(contactPhones, "Fax") }
                });
            }

            // Search runs after the type filter and before paging, so the page count covers only
            // matching contacts.
            response.Contacts = TableRows.Search(response.Contacts, searchTerm, c => new[] { c.Contact.CompanyName, c.Contact.ContactPersonName, c.Contact.Email, c.Contact.VAT, c.Contact.BillingCity, c.CompanyTypeName, c.BillingCountryName });

            response.Page = TableRows.PageNo(page, response.PageSettings);
            response.TotalPages = TableRows.TotalPages(response.Contacts, pageSize);
            response.Contacts = TableRows.Page(response.Contacts, response.Page, pageSize);
            response.SearchTerm = searchTerm;

            Database.UpdateLastPage("Contacts", response.Page);
            return response;
        }

        /// <summary>
        /// The contact's number of one kind; a kind of number the contact does not have stays "N/A".
        /// </summary>
        private static string Phone(List<contactphone> contactPhones, string kind)
        {
            // Only the first number of the kind is used, and empty parts are dropped, so country
            // code "27", area "21" and number "5551234" give "+27 21 5551234".
            return contactPhones.Where(c => c.PhoneType == kind)
                .Select(c => string.Join(" ", new[] { c.CountryCode == null ? "" : "+" + c.CountryCode, c.AreaCode, c.Number }.Where(s => s != "")))
                .FirstOrDefault() ?? "N/A";
        }

        /// <summary>
        /// Saves the page's filters. The type filter must always stay IntFilters[0] (the table reads
        /// it with First()): a post without it keeps the saved one.
        /// </summary>
        public bool UpdateFilters(FilterUpdateModel model)
        {
            var businessType = model.IntFilters.FirstOrDefault(c => c.ColumnName == "BusinessType");
            if (businessType == null)
            {
                // Falls back to the saved type filter, or to a new empty one when none is saved.
                businessType = Database.PageSettings("Contacts").IntFilters.FirstOrDefault(c => c.ColumnName == "BusinessType") ?? new IntFilterModel { ColumnName = "BusinessType" };
            }

            // Remove does nothing for the fallback object, because it is not in the list. For a
            // posted filter it moves the filter instead of duplicating it, so [Status,
            // BusinessType] becomes [BusinessType, Status].
            model.IntFilters.Remove(businessType);
            model.IntFilters.Insert(0, businessType);
            // Returns false when the user has no Contacts entry in the settings.
            return Database.UpdateFilters("Contacts", model);
        }
    }
}

/*
 * Reads the signed-in user from a cookie and keeps each user's per-page state as JSON in that
 * user's Settings column. CurrentUserId feeds CurrentCompanyId, which the other services use to
 * limit their queries to one company. PageSettings reads one page's entry, and SavePageSettings is
 * the shared read-modify-write path behind UpdateLastPage and UpdateFilters. An unknown user id
 * gives company 0, a default page entry and no saves.
 */
using System.Text.Json;
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class DatabaseService : IDatabaseService
    {
        private readonly ApplicationDbContext _database;
        private IHttpContextAccessor HttpContextAccessor { get; set; }

        public DatabaseService(ApplicationDbContext database, IHttpContextAccessor httpContextAccessor)
        {
            _database = database;
            HttpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// The user id in the CurrentUserId cookie; 0 when nobody is signed in.
        /// </summary>
        public int CurrentUserId()
        {
            // A cookie of "42" gives 42, while a missing cookie, no HttpContext or a non-number
            // such as "abc" gives 0.
            return int.TryParse(HttpContextAccessor.HttpContext?.Request.Cookies["CurrentUserId"], out var userId) ? userId : 0;
        }

        public int CurrentCompanyId()
        {
            var userId = CurrentUserId();
            // With no matching user, FirstOrDefault yields 0 as the company id.
            return _database.User.Where(c => c.Id == userId).Select(c => c.CompanyId).FirstOrDefault();
        }

        public string CurrentCurrencySymbol()
        {
            var companyId = CurrentCompanyId();
            var currencyId = _database.CompanySetting.Where(c => c.Id == companyId).Select(c => c.CurrencyId).FirstOrDefault();
            // Without a matching currency row the symbol is empty.
            return _database.CountryCurrency.Where(c => c.Id == currencyId).Select(c => c.CurrencySymbol).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// The signed-in user's settings for one page. A user without an entry for the page gets
        /// one with Access false.
        /// </summary>
        public PermissionModel PageSettings(string page)
        {
            var userId = CurrentUserId();
            var user = _database.User.FirstOrDefault(c => c.Id == userId);
            var settings = user == null ? null : JsonSerializer.Deserialize<UserSettingsModel>(user.Settings);
            // The result is a freshly deserialized object, so changes to it are not stored unless
            // they are made through SavePageSettings.
            var pageSettings = settings?.Permissions.FirstOrDefault(c => c.Name == page) ?? new PermissionModel { Name = page };

            // The user id and tax type are set on each call, the default entry included, and the
            // tax type falls back to "VAT" when the company row or its value is missing.
            pageSettings.CurrentUserId = userId;
            var companyId = user?.CompanyId ?? 0;
            pageSettings.TaxType = _database.CompanySetting.Where(c => c.Id == companyId).Select(c => c.TaxType).FirstOrDefault() ?? "VAT";
            return pageSettings;
        }

        public void UpdateLastPage(string page, int pageNo)
        {
            SavePageSettings(page, c => c.PageNo = pageNo);
        }

        /// <summary>
        /// The one save of a page's filter and column choices, called by each service's UpdateFilters.
        /// </summary>
        public bool UpdateFilters(string page, FilterUpdateModel model)
        {
            // The four lists are replaced whole, and other fields of the page entry, such as
            // PageNo, keep their saved values.
            return SavePageSettings(page, c =>
            {
                c.OrderBy = model.OrderBy;
                c.Columns = model.Columns;
                c.StringFilters = model.StringFilters;
                c.IntFilters = model.IntFilters;
            });
        }

        /// <summary>
        /// The navbar for a page, or null when the company's subscription has expired: its end date
        /// is unset or past.
        /// </summary>
        public NavBarModel? NavBarSettings(string page)
        {
            var userId = CurrentUserId();
            var user = _database.User.FirstOrDefault(c => c.Id == userId);
            var company = user == null ? null : _database.CompanySetting.FirstOrDefault(c => c.Id == user.CompanyId);

            // An end date of yesterday hides the navbar, and so does having no user or no company
            // row.
            if (company?.SubscriptionEndDate == null || company.SubscriptionEndDate < DateTime.Now)
            {
                return null;
            }

            // user is non-null here, because company can only be found through a user.
            var settings = JsonSerializer.Deserialize<UserSettingsModel>(user!.Settings);
            return new NavBarModel
            {
                UserName = (user.Name + " " + user.Surname).Trim(),
                CompanyName = company.CompanyName,
                Page = page,
                ThemeColor = settings?.Theme.NavbarBackgroundColor ?? ""
            };
        }

        /// <summary>
        /// Returns false without saving when there is no user or the page has no entry, and entries
        /// are never added here.
        /// </summary>
        private bool SavePageSettings(string page, Action<PermissionModel> change)
        {
            var userId = CurrentUserId();
            var user = _database.User.FirstOrDefault(c => c.Id == userId);
            var settings = user == null ? null : JsonSerializer.Deserialize<UserSettingsModel>(user.Settings);
            var pageSettings = settings?.Permissions.FirstOrDefault(c => c.Name == page);

            if (pageSettings == null)
            {
                return false;
            }

            change(pageSettings);
            // The whole settings object is serialized back, so the entries of the other pages are
            // written back unchanged.
            user!.Settings = JsonSerializer.Serialize(settings);
            _database.SaveChanges();
            return true;
        }
    }
}

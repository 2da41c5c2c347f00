/*
 * Reads and writes the company's action history. PageContent checks page access, loads every
 * history row of the signed-in company newest first, puts each user's name beside it, then
 * searches and pages the list and records the page reached. Create adds one row for the current
 * user and company, and UpdateFilters stores the page's filter choices. All three methods use the
 * page key "History", so the settings that PageSettings, UpdateLastPage and UpdateFilters read and
 * write stay together.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class HistoryService : IHistoryService
    {
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }

        public HistoryService(ApplicationDbContext database, IDatabaseService databaseService)
        {
            _database = database;
            Database = databaseService;
        }

        /// <summary>
        /// The company's history, newest first, one page at a time.
        /// </summary>
        public HistoryContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 15)
        {
            var companyId = Database.CurrentCompanyId();
            var response = new HistoryContentModel() { PageSettings = Database.PageSettings("History") };

            // Access is checked before any query, so a user without it reads nothing.
            if (response.PageSettings.Access == false)
            {
                throw new ForbiddenException();
            }

            // Names are joined in memory after ToDictionary, so a null surname adds nothing: "Ann"
            // plus a null surname gives "Ann " and Trim makes it "Ann". A row whose user is not in
            // this company gets an empty name.
            var users = _database.User.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => (c.Name + " " + c.Surname).Trim());
            response.History = _database.History.Where(c => c.CompanyId == companyId)
                                                .OrderByDescending(c => c.ActionDate).ThenByDescending(c => c.Id)
                                                .ToList()
                                                .Select(c => new HistoryActionTableModel { History = c, UserName = users.GetValueOrDefault(c.UserId, "") })
                                                .ToList();

            // The search runs on the whole list, so a match on any page is found.
            response.History = TableRows.Search(response.History, searchTerm, c => new[] { c.UserName, c.History.PageName, c.History.Action, c.History.Description });

            response.Page = TableRows.PageNo(page, response.PageSettings);
            // TotalPages must count the searched list before the next line cuts it down to one
            // page.
            response.TotalPages = TableRows.TotalPages(response.History, pageSize);
            response.History = TableRows.Page(response.History, response.Page, pageSize);
            response.SearchTerm = searchTerm;

            Database.UpdateLastPage("History", response.Page);
            return response;
        }

        /// <summary>
        /// Writes a history row for the signed-in user and company at the current time.
        /// </summary>
        public bool Create(string page, string action, int itemId, string other = "")
        {
            // The description drops trailing spaces when other is empty: itemId 42 gives "Item 42
            // ", which Trim turns into "Item 42".
            _database.History.Add(new history
            {
                CompanyId = Database.CurrentCompanyId(),
                UserId = Database.CurrentUserId(),
                ActionDate = DateTime.Now,
                PageName = page,
                Action = action,
                Description = ("Item " + itemId + " " + other).Trim()
            });
            // The row is saved at once, and true comes back whenever SaveChanges does not throw.
            _database.SaveChanges();
            return true;
        }

        public bool UpdateFilters(FilterUpdateModel model)
        {
            return Database.UpdateFilters("History", model);
        }
    }
}

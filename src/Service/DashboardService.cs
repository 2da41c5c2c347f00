/*
 * Builds the view models for the dashboard page: DashboardIndexData gathers header data such as
 * the newest feature version, a count of Xero sync log rows and the user's display name. MainData
 * computes the company's year-to-date and month-to-date figures for orders, leads, expenses,
 * revenue, unpaid invoices, profit and production. Both get the current user and company from
 * IDatabaseService and query the EF Core context directly for everything else. DashboardIndexData
 * may write back to the user's settings JSON, while MainData only reads and turns any failure into
 * a logged, empty model.
 */
using DalteRio.Models;
using DalteRio.Models.Database;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;

namespace DalteRio.Service
{

    public partial class DashboardService : IDashboardService
    {
        /// <summary>
        /// The EF Core context is queried directly for entity data, while IDatabaseService supplies
        /// the current user, company, currency and page settings.
        /// </summary>
        private readonly ApplicationDbContext _database;
        private IDatabaseService Database { get; set; }
        private IExciseService ExciseService { get; set; }



        public DashboardService(ApplicationDbContext database, IDatabaseService databaseService, IExciseService exciseService)
        {
            _database = database;
            Database = databaseService;
            ExciseService = exciseService;


        }

        /// <summary>
        /// Throws if the version check below runs and the current user, or their "Dashboard"
        /// permission entry, is missing, because First is used there.
        /// </summary>
        public DashboardIndexModel DashboardIndexData()
        {
            var data = new DashboardIndexModel();
            var currentUserId = Database.CurrentUserId();
            data.PageSettings = Database.PageSettings("Dashboard");
            // The newest feature is the one with the highest Id; with no rows the version falls
            // back to "1.0.0" and the title stays null.
            data.VersionNumber = _database.NewFeature.OrderBy(f => f.Id).LastOrDefault()?.VersionNumber ?? "1.0.0";
            data.NewFeatureTitle = _database.NewFeature.OrderBy(f => f.Id).LastOrDefault()?.Title;

            // Counts every SyncLog row of the current company whose SyncType is "Xero", with no
            // further filter on the row.
            data.SyncErrors = _database.SyncLog
                .Where(c => c.CompanyId == Database.CurrentCompanyId() &&
                            c.SyncType == "Xero")
                .Count();

            var currentUser = _database.User.FirstOrDefault(u => u.Id == currentUserId);
            // A user with Name "Ann" and an empty Surname yields "Ann" after Trim; an unknown user
            // id yields "User".
            data.CurrentUserName = currentUser != null ? (currentUser.Name + " " + currentUser.Surname).Trim() : "User";

            // Runs when the stored LastVersion differs from the newest feature version. It writes
            // that version and ShowCategoryMessage into the user's "Dashboard" permission entry,
            // and the returned model also gets ShowCategoryMessage set.
            if(data.PageSettings.LastVersion != data.VersionNumber)
            {
                var user = _database.User.First(c => c.Id == Database.CurrentUserId());
                var settings = JsonSerializer.Deserialize<UserSettingsModel>(user.Settings);

                var page = settings.Permissions.First(c => c.Name == "Dashboard");

                page.ShowCategoryMessage = true;
                page.LastVersion = data.VersionNumber;
                user.Settings = JsonSerializer.Serialize(settings);
                // Persists only the re-serialized settings string of the tracked user entity.
                _database.SaveChanges();
                data.PageSettings.ShowCategoryMessage = true;
            }
            return data;
        }

        public DashboardMainContentModel MainData()
        {
            try
            {
                var data = new DashboardMainContentModel();

                var companyId = Database.CurrentCompanyId();
                // First throws when the company has no CompanySetting row, and the catch block
                // then returns an empty model.
                var companySetting = _database.CompanySetting.First(c => c.Id == companyId);

                data.CurrencySymbol = Database.CurrentCurrencySymbol();
                var user = _database.User.First(c => c.Id == Database.CurrentUserId());
                var settings = JsonSerializer.Deserialize<UserSettingsModel>(user.Settings);

                data.ThemeColor = settings.Theme.NavbarBackgroundColor;

                // Existing calculations for orders
                data.YTDOrders = _database.Order.Count(c => c.CompanyId == companyId && c.StatusPayment == "Completed" && c.DatePayment != null &&
                    c.DateCreated.Year == DateTime.Now.Year) +
                                 _database.POSOrder.Count(c => c.CompanyId == companyId && c.Paid == true &&
                                 c.DateCreated.Year == DateTime.Now.Year);

                // Order counts filter on DateCreated, while the revenue queries below filter on
                // DatePayment, so one order can land in different months for the two figures.
                data.MTDOrders = _database.Order.Count(c => c.CompanyId == companyId && c.StatusPayment == "Completed" && c.DatePayment != null &&
                    c.DateCreated.Year == DateTime.Now.Year && c.DateCreated.Month == DateTime.Now.Month) +
                                 _database.POSOrder.Count(c => c.CompanyId == companyId && c.Paid == true &&
                                  c.DateCreated.Year == DateTime.Now.Year && c.DateCreated.Month == DateTime.Now.Month);

                // All leads of the company are loaded once, and both lead figures are then counted
                // in memory from that list.
                var leads = _database.Lead.Where(c => c.CompanyId == companyId).ToList();
                // Only leads whose status id is 1, 2 or 6 count as active.
                data.ActiveLeads = leads.Where(c => c.LeadStatusId == 1 || c.LeadStatusId == 2 || c.LeadStatusId == 6).Count();
                data.NewLeadsMonth = leads.Where(c => c.DateInitialContact.HasValue && c.DateInitialContact.Value.Month == DateTime.Now.Month &&
                c.DateInitialContact.Value.Year == DateTime.Now.Year).Count();

                var expenses = _database.Expense.Where(c => c.CompanyId == companyId && c.DateCreated.Year == DateTime.Now.Year);

                // A single query fetches date and amount for the year's expenses, and both totals
                // are then summed in memory.
                var expenseData = expenses.Select(g => new { g.DateCreated, g.Amount }).ToList();

                data.YTDExpenses = expenseData.Sum(c => c.Amount);
                data.MTDExpenses = expenseData.Where(c => c.DateCreated.Month == DateTime.Now.Month).Sum(c => c.Amount);


                // Get order IDs for YTD & MTD
                var YTDorderIds = _database.Order
                    .Where(c => c.CompanyId == companyId && c.StatusPayment == "Completed" && c.DatePayment.HasValue && c.DatePayment.Value.Year == DateTime.Now.Year)
                    .Select(c => c.Id);

                var MTDorderIds = _database.Order
                    .Where(c => c.CompanyId == companyId && c.StatusPayment == "Completed" && c.DatePayment.HasValue && c.DatePayment.Value.Year == DateTime.Now.Year && c.DatePayment.Value.Month == DateTime.Now.Month)
                    .Select(c => c.Id);

                // ToList runs this query now, so the later Contains sends the ids as a fixed list
                // instead of a subquery.
                var UnpaidorderIds = _database.Order
                    .Where(c => c.CompanyId == companyId && c.StatusPayment == "Pending" && (c.Status == "Processing" || c.Status == "Completed" || c.Status == "New") && !c.DatePayment.HasValue)
                    .Select(c => c.Id)
                    .ToList();

                // Revenue for YTD & MTD
                var vat = (companySetting.VATPercentage / 100) + 1;

                // YTDorderIds is still a query, so Contains becomes a subquery and this sum runs
                // in SQL; price 100, Qty 2 and a factor of 1.15 give 230. POS amounts are summed in
                // memory after ToList, across every POS order of the year, paid or not.
                data.YTDRevenue = _database.OrderProduct.Where(c => YTDorderIds.Contains(c.OrderId)).Sum(c => c.SellPriceExcl * c.Qty * vat) +
                _database.POSOrder.Where(po => po.DateCreated.Year == DateTime.Now.Year && po.CompanyId == companyId).ToList().Sum(po => po.BankPaymentAmount + po.CashPaymentAmount);

                // Works like the YTD sum but restricted to the current month, both for completed
                // orders and for POS orders.
                data.MTDRevenue = _database.OrderProduct
                    .Where(c => MTDorderIds.Contains(c.OrderId))
                    .Sum(c => c.SellPriceExcl * c.Qty * vat) + _database.POSOrder
                    .Where(po => po.DateCreated.Month == DateTime.Now.Month &&
                    po.DateCreated.Year == DateTime.Now.Year && po.CompanyId == companyId).ToList().Sum(po => po.BankPaymentAmount + po.CashPaymentAmount);

                // Unpaid Invoices
                data.UnPaidInvoices = _database.OrderProduct
                    .Where(c => UnpaidorderIds.Contains(c.OrderId))
                    .Sum(c => c.SellPriceExcl * c.Qty * vat);

                // Profit Margin
                data.MTDProfitMargin = data.MTDRevenue - data.MTDExpenses;
                // Profit is revenue minus expenses, so 1000 revenue and 400 expenses give 600, and
                // it can be negative.
                data.YTDProfitMargin = data.YTDRevenue -data.YTDExpenses;

                // Production
                var currentYear = DateTime.Now.Year;
                // Year and month are read once here, so the production filters use one clock
                // reading, unlike the earlier filters that call DateTime.Now inside each query.
                var currentMonth = DateTime.Now.Month;

                // Joins finished bottling runs with status 3 to their products; bottlings with no
                // matching product are dropped by the inner join.
                var productionQuery = from b in _database.Bottling
                                      join p in _database.Product on b.ProductId equals p.Id
                                      where b.CompanyId == companyId &&
                                            b.StatusId == 3 &&
                                            b.FinishDate.Year == currentYear
                                      select new
                                      {
                                          // ConvertVolume sits in the final projection, so it runs
                                          // in memory for each fetched row, and a product with no
                                          // unit of measure passes 0.
                                          b.FinishDate,
                                          b.Quantity,
                                          VolumeInLiters = ExciseService.ConvertVolume(
                                              b.Size,
                                              p.UnitOfMeasureId ?? 0,
                                              4
                                          )
                                      };

                var production = productionQuery.ToList();

                // Each row contributes quantity times converted volume, so 120 units at 0.75 give
                // 90.
                data.YTDProduction = production.Sum(c => c.Quantity * c.VolumeInLiters);

                data.MTDProduction = production
                    .Where(c => c.FinishDate.Month == currentMonth)
                    .Sum(c => c.Quantity * c.VolumeInLiters);

                return data;
            }
            catch (Exception ex)
            {
                // Any exception in MainData is appended with a UTC timestamp, message and stack
                // trace to dashboard-log.txt in the working directory. The caller then gets a
                // blank model with default values instead of an error, and an exception from the
                // file write itself still propagates.
                var logPath = Path.Combine(Directory.GetCurrentDirectory(), "dashboard-log.txt");
                var entry = $"[{DateTime.UtcNow:u}] Main Error: {ex.Message}{Environment.NewLine}{ex.StackTrace}{Environment.NewLine}";
                File.AppendAllText(logPath, entry);
                return new DashboardMainContentModel();
            }
        }
    }

}

/*
 * Integration tests for the dashboard service. Each test builds a company through the shared
 * factory, opens a scope as that company's user and checks the figures the service returns. Sales
 * seeds one month of trading, and the MainData, RevenueData and ProductData tests assert totals
 * derived from it. The index test checks that the new-feature notice is flagged for a user who has
 * not seen the version, and that the flag is remembered in the user's stored settings.
 */
using System.Text.Json;
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;
using Microsoft.Extensions.DependencyInjection;
using static DalteRio.Tests.FillingTests;

namespace DalteRio.Tests;

/// <summary>
/// Tests in the "Database" collection run one at a time and share one factory, so each test seeds
/// its own company instead of relying on an empty database.
/// </summary>
[Collection("Database")]
public class DashboardTests
{
    private readonly DalteRioFactory _factory;

    public DashboardTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// A company with this month's sales (an order paid for 2 x 100 excl. VAT, a till sale of 50, an unpaid
    /// order of 5 x 100), a lead, an expense of 40, a finished run of 100 x 750 ml, and 3 bottles in stock.
    /// </summary>
    private (TestUser User, contact Client) Sales()
    {
        var user = _factory.NewUser();
        var companyId = user.CompanyId;
        var now = DateTime.Now;
        var client = Filled(new contact { CompanyId = companyId, CompanyName = "Best Client" });
        var red = Filled(new product { CompanyId = companyId, Name = "Red 750", Active = true, CostExcl = 10, UnitOfMeasureId = 1 });
        var white = Filled(new product { CompanyId = companyId, Name = "White 750", Active = true, CostExcl = 10 });
        // Client and products are saved first so that the orders, till sale and stock rows below
        // can use their generated Ids.
        _factory.Add(client, red, white);
        // Status 1 counts as active: the first status of the table (ids are never given here, so as not to clash).
        if (!_factory.Query(db => db.Set<leadstatus>().Any(c => c.Id == 1))) _factory.Add(new leadstatus { Name = "New" });
        _factory.Add(Order(companyId, client.Id, now, red.Id, 2, 100),
            Filled(new order { CompanyId = companyId, ContactId = client.Id, Status = "New", StatusPayment = "Pending", DateCreated = now,
                OrderProducts = { Filled(new orderproduct { CompanyId = companyId, ProductId = white.Id, Qty = 5, SellPriceExcl = 100 }) } }),
            Filled(new posorder { CompanyId = companyId, UserId = user.Id, DateCreated = now, Paid = true, BankPaymentAmount = 30, CashPaymentAmount = 20, SalesTotalIncl = 50,
                OrderProducts = { new posorderproduct { CompanyId = companyId, ProductId = red.Id, Qty = 1 } } }),
            Filled(new lead { CompanyId = companyId, LeadStatusId = 1, LeadSource = new leadsource { Name = "Web" }, DateInitialContact = now, ContactId = client.Id }),
            new expense { CompanyId = companyId, DateCreated = now, Amount = 40 },
            new bottling { CompanyId = companyId, ProductId = red.Id, StatusId = 3, FinishDate = now, Quantity = 100, Size = 750 },
            new stockmovement { CompanyId = companyId, ProductId = red.Id, ProductType = "Product", AddSubtract = "Add", Qty = 5 },
            new stockmovement { CompanyId = companyId, ProductId = red.Id, ProductType = "Product", AddSubtract = "Subtract", Qty = 2 });
        return (user, client);
    }

    /// <summary>
    /// Builds an order that is both completed and paid on the given date, with one line of qty at
    /// price excl. VAT.
    /// </summary>
    private static order Order(int companyId, int contactId, DateTime paid, int productId, int qty, decimal price) => Filled(new order
    {
        CompanyId = companyId, ContactId = contactId, Status = "Completed", StatusPayment = "Completed", DateCreated = paid, DatePayment = paid,
        OrderProducts = { Filled(new orderproduct { CompanyId = companyId, ProductId = productId, Qty = qty, SellPriceExcl = price }) }
    });

    /// <summary>
    /// Resolves the service from a scope the factory opened for a user, so the service works as
    /// that user.
    /// </summary>
    private static IDashboardService Service(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<IDashboardService>();

    [Fact]
    public void DashboardIndexDataShowsTheNewFeatureOncePerVersion()
    {
        // The second user already has LastVersion 2.5.0 on its Dashboard permission and the first
        // has not, so only the first should get the message.
        _factory.Add(new newfeature { VersionNumber = "2.5.0", Title = "Kegs" });
        var user = _factory.NewUser();
        var seen = _factory.NewUser(changeSettings: s => s.Permissions.First(c => c.Name == "Dashboard").LastVersion = "2.5.0");
        // One sync log row for the first user's company, which is read back as SyncErrors 1.
        _factory.Add(new synclog { CompanyId = user.CompanyId, SyncType = "Xero" });

        using var scope = _factory.Scope(user);
        var data = Service(scope).DashboardIndexData();
        using var seenScope = _factory.Scope(seen);

        Assert.Equal(("2.5.0", "Kegs", "Tess Tester", 1), (data.VersionNumber, data.NewFeatureTitle, data.CurrentUserName, data.SyncErrors));
        Assert.True(data.PageSettings.ShowCategoryMessage);
        // Reads the stored settings JSON back to show that the first call wrote LastVersion 2.5.0
        // while still reporting ShowCategoryMessage true for this visit.
        var saved = JsonSerializer.Deserialize<UserSettingsModel>(_factory.Query(db => db.User.Single(c => c.Id == user.Id).Settings))!;
        Assert.Equal(("2.5.0", true), saved.Permissions.Where(c => c.Name == "Dashboard").Select(c => (c.LastVersion, c.ShowCategoryMessage)).Single());
        Assert.False(Service(seenScope).DashboardIndexData().PageSettings.ShowCategoryMessage);
    }

    [Fact]
    public void MainDataSumsTheYearAndMonth()
    {
        var (user, _) = Sales();
        using var scope = _factory.Scope(user);

        var data = Service(scope).MainData();

        Assert.Equal(("R", "#1f3b57"), (data.CurrencySymbol, data.ThemeColor));
        // The order counts are the completed order and the pending order. The one lead has status
        // 1, so it is both active and new this month.
        Assert.Equal((2, 2, 1, 1), (data.YTDOrders, data.MTDOrders, data.ActiveLeads, data.NewLeadsMonth));
        // Revenue 280 matches the paid 2 x 100 plus 15% (230) and the till sale of 50. Unpaid 575
        // is the pending 5 x 100 plus 15%.
        Assert.Equal((280m, 280m, 575m), (data.YTDRevenue, data.MTDRevenue, data.UnPaidInvoices));
        // Profit 240 is revenue 280 less the expense of 40.
        Assert.Equal((40m, 40m, 240m, 240m), (data.YTDExpenses, data.MTDExpenses, data.YTDProfitMargin, data.MTDProfitMargin));
        // Production 75 is the finished run of 100 x 750 ml, which is 75,000 ml, counted in
        // litres.
        Assert.Equal((75m, 75m), (data.YTDProduction, data.MTDProduction));
    }

    [Fact]
    public void RevenueDataGivesTheMonthYearTopClientAndGrowth()
    {
        var (user, client) = Sales();
        var now = DateTime.Now;
        // Adds paid orders of 1200 one month back and 1000 two months back. Product 0 is used
        // because only the amounts matter here.
        _factory.Add(Order(user.CompanyId, client.Id, now.AddMonths(-1), 0, 1, 1200), Order(user.CompanyId, client.Id, now.AddMonths(-2), 0, 1, 1000));
        using var scope = _factory.Scope(user);

        var data = Service(scope).RevenueData();

        // Best Client's share is the paid order's 230. The till sale has no client, so the month
        // total of 280 is higher than that share.
        Assert.Equal((280m, "Best Client", 230m), (data.MTDTotalRevenue, data.MTDRevenuePerCustomerName, data.MTDRevenuePerCustomer));
        // Growth 20 matches (1200 - 1000) / 1000 as a percentage.
        Assert.Equal(20m, data.RevenueGrowthDate);
    }

    [Fact]
    public void ProductDataGivesTheBestSellerUnitsAndStockValue()
    {
        var (user, _) = Sales();
        using var scope = _factory.Scope(user);

        var data = Service(scope).ProductData();

        // Red's 3 units are 2 on the paid order and 1 at the till. White's 5 units on the pending
        // order do not make it the best seller.
        Assert.Equal(("Red 750", 3, 100m), (data.BestSellingProduct, data.YTDUnitSold, data.TopProductGrowthRate));
        // Stock value 30 is 5 added less 2 taken, which leaves 3 bottles at a cost of 10 each.
        Assert.Equal(30m, data.TotalProductAsset);
    }
}

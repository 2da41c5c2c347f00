/*
 * Checks the reports against a fixed company built by Data(). Each report runs through
 * ReportController.Page in a DI scope for the test user, and its rows are flattened to "|"-joined
 * strings with Text. The {d-N}, {m-N}, {w-N} and {po-N} placeholders in the expected strings are
 * resolved against today before comparing. The remaining tests go over HTTP through the factory's
 * clients and check the rendered table and its sort links, the exported workbook, the index,
 * access rules and error answers.
 */
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using DalteRio.Controllers;
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using static DalteRio.Tests.FillingTests;

namespace DalteRio.Tests;

[Collection("Database")]
public class ReportTests
{
    private readonly DalteRioFactory _factory;

    public ReportTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Midnight today shifted by the given days, so D(-45) is 45 days ago; the data and the
    /// placeholders both use it, which lets dates match exactly.
    /// </summary>
    private static DateTime D(int days) => DateTime.Today.AddDays(days);

    /// <summary>
    /// A company (VAT 15%) with customers Alpha Bar (limit 1000, term "30 Days", region Gauteng,
    /// Retail), Beta Pub (in the company's country) and Gamma Inn (Retail); suppliers Supplier Co,
    /// Parts Co (purchase orders) and Glass Co (a raw product only); seven orders, six purchase
    /// orders, a lead with two notes and stock movements of five products and a raw product at
    /// Main and Store. Dates are days before today.
    /// </summary>
    private TestUser Data()
    {
        var user = _factory.NewUser();
        int c = user.CompanyId;
        var term = new paymentterms { Name = "30 Days" };
        var retail = new contacttype { CompanyId = c, Name = "Retail" };
        var main = new stocklocation { CompanyId = c, LocationName = "Main" };
        var store = new stocklocation { CompanyId = c, LocationName = "Store" };
        // The lines below read these entities' Ids, so they are added before the contacts and
        // products that refer to them.
        _factory.Add(term, retail, main, store);
        contact Contact(string name, int typeId = 0) => new contact { CompanyId = c, CompanyName = name, BusinessTypeId = typeId };
        var alpha = Contact("Alpha Bar", retail.Id);
        (alpha.CreditLimit, alpha.PaymentTermsId, alpha.BillingRegion) = (1000, term.Id, "Gauteng");
        var beta = Contact("Beta Pub");
        // Beta Pub's billing country is set to the company setting's CurrencyId, which the Sales
        // by Region expectation shows as South Africa.
        beta.BillingCountryId = _factory.Query(db => db.CompanySetting.First(x => x.Id == c).CurrencyId);
        var (gamma, supplier, parts, glass) = (Contact("Gamma Inn", retail.Id), Contact("Supplier Co"), Contact("Parts Co"), Contact("Glass Co"));
        product Product(string name, decimal cost, decimal? alert = null) => new product { CompanyId = c, Name = name, Detail = "", SkuCode = "", CostExcl = cost, LowLevelAlert = alert };
        var (gin, rum, vodka, brandy, wine) = (Product("Gin", 50, 5), Product("Rum", 20), Product("Vodka", 10), Product("Brandy", 30), Product("Wine", 15));
        _factory.Add(alpha, beta, gamma, supplier, parts, glass, gin, rum, vodka, brandy, wine);
        var bottle = new rawproduct { CompanyId = c, Name = "Bottle", Price = 10, Qty = 4, SupplierId = glass.Id };
        _factory.Add(bottle);

        order Order(contact contact, int days, string status, string payment, string quote, bool vat, product product, int qty, decimal price, decimal deposit = 0) => new order
        {
            CompanyId = c, ContactId = contact.Id, DateCreated = D(days), Status = status, StatusPayment = payment, QuoteNumber = quote, VAT = vat,
            SalesRepresentative = user.Id, AdditionalInfo = "", Reference = "", TrackingNumberCourier = "", InvoiceNumber = "", XeroInvoiceId = "",
            XeroQuoteId = "", SageInvoiceId = "", SageQuoteId = "", SagePaymentId = "", IsExport = "",
            OrderProducts = [new orderproduct { CompanyId = c, ProductId = product.Id, Qty = qty, SellPriceExcl = price, DepositExcl = deposit, Description = "" }]
        };
        // Statuses decide which reports each order reaches: the cancelled order and the quotation
        // Q2 drop out of sales, the two orders paid in full drop out of receivables, and Q1 is a
        // quote that became a completed order. The 100.004 price and the 10 deposit make rounding
        // and deposits show in the totals.
        _factory.Add(Order(alpha, -5, "New", "Pending", "", true, gin, 2, 100.004m), Order(alpha, -45, "Completed", "Completed", "Q1", false, gin, 1, 100, 10),
            Order(beta, -100, "Processing", "Pending", "", false, rum, 5, 20), Order(beta, -5, "Quotation", "Pending", "Q2", false, rum, 1, 20),
            Order(alpha, -200, "Cancelled", "Pending", "", false, gin, 1, 100), Order(alpha, -45, "Completed", "Pending", "", false, rum, 1, 20),
            Order(gamma, -200, "Completed", "Completed", "", false, gin, 1, 50));

        purchaseorder Purchase(contact contact, int days, int? expected, int? received, string payment) => new purchaseorder
            { CompanyId = c, SupplierId = contact.Id, DateCreated = D(days), DateExpected = expected == null ? null : D(expected.Value), DateReceived = received == null ? null : D(received.Value), StatusPayment = payment };
        // Order matters here: Line picks purchase orders by index, and the expected rows find them
        // again by creation date.
        var purchases = new[] { Purchase(supplier, -100, -90, -92, "Pending"), Purchase(supplier, -70, -60, -50, "Pending"), Purchase(supplier, -40, -30, -30, "Pending"),
            Purchase(supplier, -10, null, null, "Pending"), Purchase(parts, -20, -15, -16, "Pending"), Purchase(parts, -95, -90, -91, "Completed") };
        _factory.Add(purchases);
        purchaseorderrawproduct Line(int index, decimal qty, decimal received, decimal cost) => new purchaseorderrawproduct { PurchaseOrderId = purchases[index].Id, Qty = qty, QtyReceived = received, UnitCost = cost };
        // Index 2 gets two lines with 6 of 10 units received, index 3 has nothing received, and
        // indexes 4 and 5 belong to Parts Co.
        _factory.Add(Line(0, 10, 10, 2.5m), Line(1, 1, 1, 7), Line(2, 4, 4, 5), Line(2, 6, 2, 1), Line(3, 5, 0, 2), Line(4, 1, 1, 100), Line(5, 2, 2, 50));

        _factory.Add(new lead
        {
            CompanyId = c, ContactId = alpha.Id, LeadStatus = new leadstatus { Name = "Open" }, LeadSource = new leadsource { Name = "Web" }, Notes = "", Value = "", Probability = "",
            LeadNotes = [new leadnote { CompanyId = c, DateCreated = D(-2), Note = "" }, new leadnote { CompanyId = c, DateCreated = D(-60), Note = "" }]
        });

        stockmovement Move(string type, int id, stocklocation location, string addSubtract, decimal qty, int days) => new stockmovement
            { CompanyId = c, ProductType = type, ProductId = id, StockLocationId = location.Id, AddSubtract = addSubtract, Qty = qty, DateCreated = D(days) };
        // The last movement of each product is spaced so the expectations can tell them apart:
        // Brandy at 180 days, Rum at 181, Wine at 250, with Gin and Vodka taking stock out within
        // the last 90 days.
        _factory.Add(Move("Product", gin.Id, main, "Add", 10, -300), Move("Product", gin.Id, main, "Subtract", 6, -30), Move("Product", gin.Id, store, "Add", 8, -200),
            Move("Product", rum.Id, main, "Add", 20, -400), Move("Product", rum.Id, main, "Subtract", 2, -181),
            Move("Product", vodka.Id, main, "Add", 5, -100), Move("Product", vodka.Id, main, "Subtract", 5, -90),
            Move("Product", brandy.Id, main, "Add", 10, -365), Move("Product", brandy.Id, main, "Subtract", 1, -180),
            Move("Product", wine.Id, main, "Add", 3, -250), Move("RawProduct", bottle.Id, main, "Add", 100, -20));
        return user;
    }

    /// <summary>
    /// Renders a cell as the expectations write it: dates as yyyy-MM-dd, decimals with at most two
    /// places in invariant culture (66.6667 gives 66.67, 100.00 gives 100), and null as an empty
    /// string through interpolation.
    /// </summary>
    private static string Text(object? cell) => cell is DateTime date ? date.ToString("yyyy-MM-dd") : cell is decimal number ? number.ToString("0.##", CultureInfo.InvariantCulture) : $"{cell}";

    /// <summary>
    /// The report's rows through ReportController.Page (its name decides the service member), one
    /// string a row, cells joined by "|".
    /// </summary>
    private string[] Rows(TestUser user, string report, string? sortColumn, string sortDirection)
    {
        using var scope = _factory.Scope(user);
        // Page is called directly rather than over HTTP, and its result must be a
        // PartialViewResult whose model is a ReportModel, or the casts throw.
        var result = (PartialViewResult)new ReportController(scope.ServiceProvider.GetRequiredService<IReportService>()).Page(report, sortColumn, sortDirection);
        return ((ReportModel)result.Model!).Rows.Select(r => string.Join("|", r.Select(Text))).ToArray();
    }

    /// <summary>
    /// Each report's rows on Data(), sorted by sortColumn (null: the report's own order),
    /// against the expected rows ("; " between rows). {d-N}, {m-N}, {w-N} stand for the date, month
    /// and ISO week N days ago, {po-N} for the id of the purchase order made then.
    /// </summary>
    [Theory]
    [InlineData("Customer Credit Utilization", "Customer", "Alpha Bar|1000|250|25; Beta Pub||100|; Gamma Inn||0|")]
    [InlineData("Supplier Spend", "Supplier", "Glass Co|0|0; Parts Co|2|200; Supplier Co|4|68")]
    [InlineData("Account Payable Aging", "Supplier", "Parts Co|100|0|0|0|100; Supplier Co|10|26|7|25|68")]
    [InlineData("Account Receivable Aging", "Customer", "Alpha Bar|230|20|0|0|0|250; Beta Pub|0|0|0|0|100|100")]
    [InlineData("Sales by Product", "Product", "Gin|4|390; Rum|6|120")]
    [InlineData("Sales by Customer", "Customer", "Alpha Bar|3|360; Beta Pub|1|100; Gamma Inn|1|50")]
    [InlineData("Sales by Region", "Region", "|1|50; Gauteng|3|360; South Africa|1|100")]
    [InlineData("Sales Trend By Month", null, "{m-200}|1|50; {m-100}|1|100; {m-45}|2|130; {m-5}|1|230")]
    [InlineData("Sales Trend By Week", "Week", "{w-200}|1|50; {w-100}|1|100; {w-45}|2|130; {w-5}|1|230")]
    [InlineData("Sales Conversion By Week", "Week", "{w-45}|1|1|100; {w-5}|1|0|0")]
    [InlineData("Sales Conversion By Month", "Month", "{m-45}|1|1|100; {m-5}|1|0|0")]
    [InlineData("Sales Representatives By Week", "Week", "{w-200}|Tess Tester|1|50; {w-100}|Tess Tester|1|100; {w-45}|Tess Tester|2|130; {w-5}|Tess Tester|1|230")]
    [InlineData("Sales Representatives By Month", "Month", "{m-200}|Tess Tester|1|50; {m-100}|Tess Tester|1|100; {m-45}|Tess Tester|2|130; {m-5}|Tess Tester|1|230")]
    [InlineData("Stock Levels", "Stock", "Vodka|Main|0|; Wine|Main|3|; Gin|Main|4|Yes; Gin|Store|8|No; Brandy|Main|9|; Rum|Main|18|; Bottle|Main|100|")]
    [InlineData("Stock Movement", "Date", "{d-400}|Rum|Main|Add|20; {d-365}|Brandy|Main|Add|10; {d-300}|Gin|Main|Add|10; {d-250}|Wine|Main|Add|3; {d-200}|Gin|Store|Add|8; " +
        "{d-181}|Rum|Main|Subtract|2; {d-180}|Brandy|Main|Subtract|1; {d-100}|Vodka|Main|Add|5; {d-90}|Vodka|Main|Subtract|5; {d-30}|Gin|Main|Subtract|6; {d-20}|Bottle|Main|Add|100")]
    [InlineData("Inventory Valuation", "Item", "Bottle|100|2.5|250; Brandy|9|30|270; Gin|12|50|600; Rum|18|20|360; Vodka|0|10|0; Wine|3|15|45")]
    [InlineData("Dead Stock", "Product", "Rum|18|{d-181}; Wine|3|{d-250}")]
    [InlineData("Stock Forecasting", "Product", "Brandy|9|0|; Gin|12|0.07|180; Rum|18|0|; Vodka|0|0.06|0; Wine|3|0|")]
    [InlineData("Purchase Order Fullfilment", "Date", "{po-100}|Supplier Co|{d-100}|10|10|100; {po-95}|Parts Co|{d-95}|2|2|100; {po-70}|Supplier Co|{d-70}|1|1|100; " +
        "{po-40}|Supplier Co|{d-40}|10|6|60; {po-20}|Parts Co|{d-20}|1|1|100; {po-10}|Supplier Co|{d-10}|5|0|0")]
    [InlineData("Customer Activity", "Customer", "Alpha Bar|{d-5}|3|Active; Beta Pub|{d-100}|1|Active; Gamma Inn|{d-200}|0|Inactive")]
    [InlineData("Customer Retention", "First Order", "Gamma Inn|{d-200}|{d-200}|1|No; Beta Pub|{d-100}|{d-100}|1|No; Alpha Bar|{d-45}|{d-5}|3|Yes")]
    [InlineData("Top Customers", null, "Alpha Bar|3|360; Beta Pub|1|100; Gamma Inn|1|50")]
    [InlineData("Supplier Performance", "Supplier", "Glass Co|0|0||; Parts Co|2|2|100|4; Supplier Co|4|2|66.67|12.67")]
    [InlineData("Contact Engagement", "Contact", "Alpha Bar|4|1|2|{d-2}; Beta Pub|2|0|0|{d-5}; Gamma Inn|1|0|0|{d-200}; Glass Co|0|0|0|; Parts Co|0|0|0|; Supplier Co|0|0|0|")]
    [InlineData("Customer Category", "Contact Type", "|4|1|100; Retail|2|4|410")]
    public void ReportAnswersItsRows(string report, string? sortColumn, string expected)
    {
        // Sales traced from Data(): Alpha Bar's 360 is 230 for 2 × 100.004 plus 15% VAT (230.0092
        // unrounded, yet 230 is expected), plus 110 for price 100 with deposit 10, plus 20 for
        // rum. Gin's 390 is 230 + 110 + 50. Receivables keep only unpaid orders: Alpha Bar's 230
        // is current, its 20 from 45 days ago falls in the second bucket, and Beta Pub's 100 from
        // 100 days ago falls in the last. Alpha Bar's 250 is 25% of its limit of 1000.
        var user = Data();
        // Purchases traced: Supplier Co spends 25 + 7 + 26 + 10 = 68, aged as 10, 26, 7 and 25 by
        // order age. Two of its three received orders arrived by the expected date, giving 66.67%,
        // and they took (8 + 20 + 10) / 3 = 12.67 days on average. The order from 40 days ago
        // received 6 of 10 units, 60%. Parts Co's completed order counts toward spend but not
        // toward payables.
        var purchases = _factory.Query(db => db.PurchaseOrder.Where(p => p.CompanyId == user.CompanyId).ToList());
        // Contacts traced: Customer Category puts Beta Pub and the three suppliers, which have no
        // type, in the blank row with one order of 100. Retail holds Alpha Bar and Gamma Inn, with
        // 4 orders worth 410. Customer Retention starts Alpha Bar 45 days ago because its older
        // order was cancelled.
        var rows = Regex.Replace(expected, @"\{(\w+)(-\d+)\}", m =>
        {
            // Group 2 holds the signed offset, such as -45, so D gives the date 45 days ago; group
            // 1's letters choose the format.
            var date = D(int.Parse(m.Groups[2].Value));
            // Weeks use the ISO week-based year and a two-digit week, which near New Year can
            // differ from the calendar year. Any other letters, here po, resolve to the Id of the
            // purchase order created on that date, and Single throws if none or several match.
            return m.Groups[1].Value switch
            {
                "d" => date.ToString("yyyy-MM-dd"),
                "m" => date.ToString("yyyy-MM"),
                "w" => $"{ISOWeek.GetYear(date)}-W{ISOWeek.GetWeekOfYear(date):00}",
                _ => $"{purchases.Single(p => p.DateCreated == date).Id}"
            };
        }).Split("; ");

        // Stock traced: Gin holds 4 at Main (10 in, 6 out), below its alert of 5, hence Yes, and
        // 12 in all, worth 600. Brandy's last movement 180 days ago keeps it out of Dead Stock,
        // while Rum's at 181 puts it in. The forecasts agree with stock taken out over the last 90
        // days divided by 90: Gin's 6 / 90 ≈ 0.07 a day lasts 12 / (6 / 90) = 180 days.
        Assert.Equal(rows, Rows(user, report, sortColumn, "asc"));
    }

    [Fact]
    public void SalesAndReceivablesTakeTheOrdersTotalFromOrderService()
    {
        var user = _factory.NewUser();
        var client = Filled(new contact { CompanyId = user.CompanyId, CompanyName = "Delta Deli", Active = true });
        var gin = Filled(new product { CompanyId = user.CompanyId, Name = "Gin" });
        _factory.Add(client, gin);
        var order = Filled(new order { CompanyId = user.CompanyId, ContactId = client.Id, DateCreated = D(0), Status = "New", StatusPayment = "Pending", VAT = true });
        // This line has no product, and both prices carry a third decimal, so the total depends on
        // how OrderService treats deposits, VAT and rounding.
        order.OrderProducts.Add(Filled(new orderproduct { CompanyId = user.CompanyId, ProductId = gin.Id, Qty = 4, SellPriceExcl = 100.004m, DepositExcl = 10 }));
        order.OrderProducts.Add(Filled(new orderproduct { CompanyId = user.CompanyId, Qty = 3, SellPriceExcl = 10.005m, DepositExcl = 2 }));
        _factory.Add(order);
        using var scope = _factory.Scope(user);
        // The expected figure comes from OrderService, rounded to two places, so both reports must
        // agree with that service and not with a sum made here.
        var total = Text(Math.Round(scope.ServiceProvider.GetRequiredService<IOrderService>().DetailsPageContent(order.Id).TotalPrice, 2));

        Assert.Equal(new[] { $"Delta Deli|1|{total}" }, Rows(user, "Sales by Customer", null, "asc"));
        // The order is dated today, so its whole total lands in the first aging bucket and in the
        // row total.
        Assert.Equal(new[] { $"Delta Deli|{total}|0|0|0|0|{total}" }, Rows(user, "Account Receivable Aging", null, "asc"));
    }

    [Fact]
    public async Task PageAnswersTheSortedTableWithHeadersThatAskForTheOtherDirection()
    {
        // Sorting by Revenue descending must put Alpha Bar (360) before Beta Pub (100) and Gamma
        // Inn (50).
        var html = await _factory.Client(Data()).GetStringAsync("/report/page?report=Sales%20by%20Customer&sortColumn=Revenue&sortDirection=desc");

        Assert.True(html.IndexOf("Alpha Bar") < html.IndexOf("Beta Pub") && html.IndexOf("Beta Pub") < html.IndexOf("Gamma Inn"));
        Assert.Contains("<td>360.00</td>", html);
        // The active column's header links to the opposite direction, and another column such as
        // Customer links to ascending.
        Assert.Contains("report=Sales%20by%20Customer&sortColumn=Revenue&sortDirection=asc", html);
        Assert.Contains("sortColumn=Customer&sortDirection=asc", html);
    }

    [Fact]
    public async Task ExportAnswersAWorkbookWithTheSameRows()
    {
        var user = Data();
        var response = await _factory.Client(user).GetAsync("/Report/Export?report=Supplier%20Performance&sortColumn=Supplier&sortDirection=desc");

        Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", response.Content.Headers.ContentType!.MediaType);
        Assert.Equal("Supplier_Performance.xlsx", response.Content.Headers.ContentDisposition!.FileNameStar);
        using var document = SpreadsheetDocument.Open(await response.Content.ReadAsStreamAsync(), false);
        // Number cells are parsed in invariant culture and passed through Text, so they compare
        // with Rows; any other cell is compared by its raw text.
        var rows = document.WorkbookPart!.WorksheetParts.Single().Worksheet.Descendants<Row>()
            .Select(r => string.Join("|", r.Elements<Cell>().Select(c => c.DataType!.Value == CellValues.Number ? Text(decimal.Parse(c.CellValue!.Text, CultureInfo.InvariantCulture)) : c.CellValue!.Text)));
        // The first sheet row is the header, followed by the rows Page returns for the same sort.
        Assert.Equal(new[] { "Supplier|Purchase Orders|Received On Time|On-Time %|Average Days To Receive" }.Concat(Rows(user, "Supplier Performance", "Supplier", "desc")), rows);
    }

    [Fact]
    public async Task EveryReportOfTheIndexAnswersItsTableAndItsWorkbook()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);
        using var scope = _factory.Scope(user);
        // A fresh user has no data, so every report must still render and export when it is empty.
        var reports = scope.ServiceProvider.GetRequiredService<IReportService>().PageContent().Reports;

        // Four categories of 4, 9, 6 and 6 reports, 25 in all, as many as the theory's cases.
        Assert.Equal(new[] { 4, 9, 6, 6 }, reports.Values.Select(c => c.Count));
        foreach (var report in reports.Values.SelectMany(c => c))
        {
            Assert.Contains($"<h2>{report}</h2>", await client.GetStringAsync($"/report/page?report={Uri.EscapeDataString(report)}"));
            using var document = SpreadsheetDocument.Open(await client.GetStreamAsync($"/Report/Export?report={Uri.EscapeDataString(report)}"), false);
            Assert.Equal(report, document.WorkbookPart!.Workbook.Descendants<Sheet>().Single().Name!.Value);
        }
    }

    [Fact]
    public async Task UnknownReportAnswers404AndAnEmptyName400()
    {
        var client = _factory.Client(_factory.NewUser());

        // Sales By Product differs from Sales by Product only in case and is answered as not
        // found, so report names match case-sensitively.
        var unknown = await client.GetAsync("/report/page?report=Sales%20By%20Product");
        var empty = await client.GetAsync("/report/page?report=");
        var export = await client.GetAsync("/Report/Export?report=Nothing");

        Assert.Equal((HttpStatusCode.NotFound, "Report not found."), (unknown.StatusCode, await unknown.Content.ReadAsStringAsync()));
        Assert.Equal((HttpStatusCode.BadRequest, "Report name is required."), (empty.StatusCode, await empty.Content.ReadAsStringAsync()));
        // Export answers an unknown name with 400 and its own message, where Page answers 404.
        Assert.Equal((HttpStatusCode.BadRequest, "Invalid report type"), (export.StatusCode, await export.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task IndexListsTheReportsWithTheirExportAndIsForbiddenWithoutAccess()
    {
        var html = await _factory.Client(_factory.NewUser()).GetStringAsync("/Report");
        // The second user's Reports permission is turned off before its client is made, which
        // makes the index answer 403.
        var forbidden = await _factory.Client(_factory.NewUser(changeSettings: s => s.Permissions.First(c => c.Name == "Reports").Access = false)).GetAsync("/Report");

        Assert.Contains("<h2>Inventory</h2>", html);
        Assert.Contains("href=\"/report/page?report=Purchase%20Order%20Fullfilment\"", html);
        Assert.Contains("href=\"/Report/Export?report=Account%20Receivable%20Aging\"", html);
        Assert.Equal(HttpStatusCode.Forbidden, forbidden.StatusCode);
    }
}

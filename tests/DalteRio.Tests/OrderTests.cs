/*
 * Integration tests for the order service, covering orders, their lines and kegs, documents,
 * credit notes, statements, payment dates, picking lists and access. Company seeds a Shop: a
 * client on 30 Days terms with a Trade price list, a listed Lager, a hire Keg Lager with a
 * deposit, and a pending VAT order that is 45 days old. AddLines puts 10 Lager, 1 Keg Lager and a
 * custom Branding line on that order, and most totals below come from these lines. Each test runs
 * as the shop's user through a scoped service and reads saved rows back through the factory to
 * check what the service wrote.
 */
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Extensions.DependencyInjection;
using static DalteRio.Tests.FillingTests;

namespace DalteRio.Tests;

[Collection("Database")]
public class OrderTests
{
    private readonly DalteRioFactory _factory;

    public OrderTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Holds everything a test needs from the seeded company in one value.
    /// </summary>
    private record Shop(TestUser User, contact Client, product Beer, product Keg, order Order);

    /// <summary>
    /// A company with a client on "30 Days" terms and a price list that sells Lager at 10 (its own price is 5),
    /// a hire product Keg Lager at 50 with a deposit of 20, and a new VAT order of the client, 45 days old.
    /// </summary>
    private Shop Company(Action<UserSettingsModel>? changeSettings = null)
    {
        var user = _factory.NewUser(changeSettings: changeSettings);
        var terms = Filled(new paymentterms { CompanyId = user.CompanyId, Name = "30 Days" });
        var list = new pricelist { Name = "Trade" };
        _factory.Add(terms, list);
        // DeliverySameAsBilling is set, so the quote test expects both addresses to start with the
        // billing city.
        var client = new contact { CompanyId = user.CompanyId, CompanyName = "Acme Brewing", Active = true, PaymentTermsId = terms.Id, PriceListId = list.Id, BillingCity = "Cape Town", DeliverySameAsBilling = true };
        var beer = Filled(new product { CompanyId = user.CompanyId, Name = "Lager", Active = true, CostExcl = 5 });
        var keg = Filled(new product { CompanyId = user.CompanyId, Name = "Keg Lager", Active = true, CostExcl = 50, Hire = true, DepositAmount = 20 });
        _factory.Add(client, beer, keg);
        // Lager's list price of 10 replaces its own 5. Keg Lager has no list row, so its own 50 is
        // used.
        _factory.Add(new pricelistproduct { PricelistId = list.Id, ProductId = beer.Id, SellPriceExcl = 10 });
        var order = NewOrder(user.CompanyId, client.Id, DateTime.Today.AddDays(-45));
        _factory.Add(order);
        return new Shop(user, client, beer, keg, order);
    }

    /// <summary>
    /// Builds an unsaved order with optional lines, which are passed through Filled as they are
    /// added. VAT defaults to true and IsExport is "No".
    /// </summary>
    private static order NewOrder(int companyId, int contactId, DateTime date, string status = "New", string payment = "Pending", bool vat = true, params orderproduct[] lines)
    {
        var order = Filled(new order { CompanyId = companyId, ContactId = contactId, DateCreated = date, Status = status, StatusPayment = payment, VAT = vat, IsExport = "No" });
        foreach (var line in lines)
        {
            order.OrderProducts.Add(Filled(line));
        }
        return order;
    }

    private static IOrderService Service(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<IOrderService>();

    private static void AddLines(IOrderService service, Shop shop)
    {
        // Lager 10 at the list price of 10 gives 100, Keg Lager 1 at 50 carries a deposit of 20,
        // and Branding 1 at 30 has no product. The net total is 180.
        Assert.True(service.OrderProductCreate(new ItemsOnOrderModel { OrderId = shop.Order.Id, ItemType = "Product", ProductId = shop.Beer.Id, Qty = 10 }));
        service.OrderProductCreate(new ItemsOnOrderModel { OrderId = shop.Order.Id, ItemType = "Product", ProductId = shop.Keg.Id, Qty = 1 });
        service.OrderProductCreate(new ItemsOnOrderModel { OrderId = shop.Order.Id, ItemType = "Custom", CustomItemDescription = "Branding", CustomItemPrice = 30, Qty = 1 });
    }

    [Fact]
    public void CreateSetsCompanyCreatorDateSalesRepAndHistory()
    {
        var shop = Company();
        // A second contact with a sales rep of its own; the main client has none.
        _factory.Add(Filled(new contact { CompanyId = shop.User.CompanyId, CompanyName = "Repped", SalesRepId = 4242 }));
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);

        // Create returns the new order's id. Company, creator, date and sales rep are left for it
        // to set.
        var id = service.Create(new order { ContactId = shop.Client.Id, Status = "New", StatusPayment = "Pending", VAT = true });

        var order = _factory.Query(db => db.Order.Single(c => c.Id == id));
        // With no rep on the client, the creating user becomes the sales representative.
        Assert.Equal((shop.User.CompanyId, shop.User.Id, shop.User.Id), (order.CompanyId, order.UserCreatedId, order.SalesRepresentative));
        Assert.True(order.DateCreated > DateTime.Now.AddMinutes(-1));
        Assert.True(_factory.Query(db => db.History.Any(c => c.CompanyId == shop.User.CompanyId && c.PageName == "Orders" && c.Action == "Create")));
        var repped = _factory.Query(db => db.Contact.Single(c => c.CompanyName == "Repped" && c.CompanyId == shop.User.CompanyId));
        Assert.Equal(4242, service.DefaultSalesRepId(repped.Id));
        Assert.Equal(id, service.DetailsPageContent(id).Order.Id);
    }

    [Fact]
    public void UpdateKeepsTheCompanyAndCreatorAndDeleteRemovesLinesAndKegs()
    {
        var shop = Company();
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        AddLines(service, shop);
        // A keg row on the first line, so Delete has to remove this as well. ContainerTrackingId 1
        // is not a seeded row.
        _factory.Add(new orderproductkeg { CompanyId = shop.User.CompanyId, OrderId = shop.Order.Id, OrderProductId = _factory.Query(db => db.OrderProduct.First(c => c.OrderId == shop.Order.Id).Id), ContainerTrackingId = 1 });

        // The changed order claims company 999, date MinValue and status Processing. Of these,
        // only the status is expected to be saved.
        var changed = NewOrder(999, shop.Client.Id, DateTime.MinValue, "Processing");
        changed.Id = shop.Order.Id;
        Assert.True(service.Update(changed));
        var order = _factory.Query(db => db.Order.Single(c => c.Id == shop.Order.Id));
        Assert.Equal(("Processing", shop.User.CompanyId, shop.Order.DateCreated), (order.Status, order.CompanyId, order.DateCreated));
        Assert.NotNull(order.DateUpdated);

        Assert.True(service.Delete(shop.Order.Id));
        Assert.False(_factory.Query(db => db.Order.Any(c => c.Id == shop.Order.Id) || db.OrderProduct.Any(c => c.OrderId == shop.Order.Id) || db.OrderProductKeg.Any(c => c.OrderId == shop.Order.Id)));
    }

    [Fact]
    public void LinesTakeTheListPriceElseTheProductsWithDepositsDiscountsAndVat()
    {
        var shop = Company();
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        AddLines(service, shop);
        // A 10 percent discount on the net 180 gives -18. The amount discount of 12 gives -12 and
        // takes its details as the line description.
        service.OrderProductCreate(new ItemsOnOrderModel { OrderId = shop.Order.Id, ItemType = "Discount", DiscountType = "Percentage", DiscountValue = 10 });
        service.OrderProductCreate(new ItemsOnOrderModel { OrderId = shop.Order.Id, ItemType = "Discount", DiscountType = "Amount", DiscountValue = 12, DiscountDetails = "Loyalty" });
        // An unknown item type is refused.
        Assert.False(service.OrderProductCreate(new ItemsOnOrderModel { OrderId = shop.Order.Id, ItemType = "Other" }));

        var lines = _factory.Query(db => db.OrderProduct.Where(c => c.OrderId == shop.Order.Id).OrderBy(c => c.Id).ToList());
        Assert.Equal([10m, 50m, 30m, -18m, -12m], lines.Select(c => c.SellPriceExcl));
        Assert.Equal([0m, 20m, 0m, 0m, 0m], lines.Select(c => c.DepositExcl));
        Assert.Equal([false, false, false, true, true], lines.Select(c => c.IsDiscount));
        Assert.Equal((0, "Branding", "Loyalty"), (lines[2].ProductId, lines[2].Description, lines[4].Description));
        var details = service.DetailsPageContent(shop.Order.Id);
        // Net 150 is 180 less 18 and 12. VAT 25.5 is 15% of net plus deposit (170). The total is
        // 150 + 20 + 25.5 = 195.5.
        Assert.Equal((150m, 20m, 25.5m, 195.5m), (details.NetTotal, details.TotalDeposit, details.VAT, details.TotalPrice));
        Assert.Equal(195.5m, service.PageContent(1).TableData.Single().Total);

        lines[0].Qty = 2;
        lines[0].StockLocationId = 7;
        // The line is read back from the database, changed, and passed to OrderProductUpdate,
        // which saves the quantity and stock location.
        Assert.True(service.OrderProductUpdate(lines[0]));
        Assert.True(service.OrderProductDelete(lines[1].Id));
        var left = _factory.Query(db => db.OrderProduct.Where(c => c.OrderId == shop.Order.Id).OrderBy(c => c.Id).ToList());
        // Deleting the keg line leaves 4 of the 5 lines.
        Assert.Equal((4, 2, 7), (left.Count, left[0].Qty, left[0].StockLocationId));
    }

    [Fact]
    public void PageContentCountsFiltersSearchesOrdersAndPages()
    {
        var shop = Company();
        var other = Filled(new contact { CompanyId = shop.User.CompanyId, CompanyName = "Bolt Bar", Active = true });
        _factory.Add(other);
        // Bolt Bar gets a completed, paid order from yesterday and a quotation from today, besides
        // Acme's 45-day-old order.
        _factory.Add(NewOrder(shop.User.CompanyId, other.Id, DateTime.Today.AddDays(-1), "Completed", "Completed"),
            NewOrder(shop.User.CompanyId, other.Id, DateTime.Today, "Quotation"));
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);

        var all = service.PageContent(1);
        // Orders are listed newest first.
        Assert.Equal(["Bolt Bar", "Bolt Bar", "Acme Brewing"], all.TableData.Select(c => c.ClientName));
        // A quotation is coloured info, and a Pending payment is coloured warning.
        Assert.Equal(("Quotation", "info", "warning"), (all.TableData[0].OrderStatus, all.TableData[0].OrderStatusColor, all.TableData[0].PaymentStatusColor));
        Assert.Equal(1, all.OrderStatusCount.Single(c => c.Name == "Completed").Count);
        // Pending is the payment status of both Acme's order and the quotation.
        Assert.Equal(2, all.PaymentStatusCount.Single(c => c.Name == "Pending").Count);
        Assert.Equal(["Acme Brewing"], service.PageContent(1, "ACME").TableData.Select(c => c.ClientName));

        // A page size of 2 over 3 orders gives 2 pages, with 1 order on page 2.
        var paged = service.PageContent(2, "", 2);
        Assert.Equal((2, 2, 1), (paged.TotalPages, paged.Page, paged.TableData.Count));
        // With no page given, the last page asked for (2) is returned.
        Assert.Equal(2, service.PageContent().Page);

        // The saved filters sort by client, keep Bolt Bar only and keep status Completed.
        // PageContent then applies them without being given any arguments.
        service.UpdateFilters(new FilterUpdateModel
        {
            OrderBy = [new ColumnSettingModel { ColumnName = "Client", Active = true }],
            IntFilters = [new IntFilterModel { ColumnName = "Contact", SelectedValue = other.Id }],
            StringFilters = [new StringFilterModel { ColumnName = "Status", SelectedValue = "Completed" }]
        });
        var filtered = service.PageContent(1);
        Assert.Equal(other.Id, filtered.FilterContacts.SelectedId);
        Assert.Equal(["Completed"], filtered.TableData.Select(c => c.OrderStatus));
    }

    [Fact]
    public void GetFilteredOrderAndExportToExcelGiveTheSearchedOrders()
    {
        var shop = Company();
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        AddLines(service, shop);
        // A cancelled order for the same client. The search "new" is expected to find only the
        // pending New order.
        _factory.Add(NewOrder(shop.User.CompanyId, shop.Client.Id, DateTime.Today, "Cancelled"));

        Assert.Equal([shop.Order.Id], service.GetFilteredOrder("new").Select(c => c.Id));
        using var document = SpreadsheetDocument.Open(new MemoryStream(service.ExportToExcel("new")), false);
        Assert.Equal("Orders", document.WorkbookPart!.Workbook.Descendants<Sheet>().Single().Name!.Value);
        var rows = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().Select(r => r.Descendants<CellValue>().Select(c => c.Text).ToList()).ToList();
        Assert.Equal(2, rows.Count);
        // The invoice number is built from ACME and the order id. The total 230.00 is 180 plus the
        // deposit of 20 plus 15% VAT.
        Assert.Equal([$"INV-ACME-{shop.Order.Id}", "Acme Brewing"], new[] { rows[1][0], rows[1][2] });
        Assert.Equal("230.00", rows[1][7]);
    }

    [Fact]
    public void QuoteAndQuoteExportBuildTheDocuments()
    {
        var shop = Company();
        // Sets the company's logo url on the setting row whose id equals the user's company id.
        _factory.Query(db => { db.CompanySetting.Single(c => c.Id == shop.User.CompanyId).LogoUrl = "/files/logo.png"; return db.SaveChanges(); });
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        AddLines(service, shop);

        // Type 1 gives a Quote numbered QUO-, and type 2 gives an Invoice numbered INV-.
        var quote = service.Quote(shop.Order.Id, 1);
        Assert.Equal(("Quote", $"QUO-ACME-{shop.Order.Id}", "/files/logo.png"), (quote.DocumentName, quote.OrderNumber, quote.LogoUrl));
        // The due date is the order date plus 30 days, from the client's 30 Days terms.
        Assert.Equal((shop.Order.DateCreated.AddDays(30), "30 Days"), (quote.DueDate, quote.PaymentTerm));
        // SubTotal 180 leaves out the deposit. The total 230 is 180 + 20 plus 15% of that 200.
        Assert.Equal((180m, 230m), (quote.SubTotal, quote.OrderTotal));
        Assert.Equal(("Cape Town", "Cape Town", "Acme Brewing"), (quote.BillingAddress.Split(", ")[0], quote.DeliveryAddress.Split(", ")[0], quote.ClientName));
        var invoice = service.Quote(shop.Order.Id, 2);
        Assert.Equal(("Invoice", $"INV-ACME-{shop.Order.Id}"), (invoice.DocumentName, invoice.OrderNumber));

        var currency = new countrycurrency { CountryName = "USA", CurrencyCode = "USD", CurrencySymbol = "$" };
        _factory.Add(currency);
        // Marks the order as an export priced in dollars at an exchange rate of 2.
        _factory.Query(db => { var o = db.Order.Single(c => c.Id == shop.Order.Id); (o.IsExport, o.ExchangeRate, o.ExportCurrency) = ("Yes", 2, currency.Id); return db.SaveChanges(); });
        using var later = _factory.Scope(shop.User);
        var export = Service(later).QuoteExport(shop.Order.Id, 2);
        // Amounts are divided by the rate: 180 / 2 = 90 and 230 / 2 = 115. The company's own
        // currency is named ZAR.
        Assert.Equal(("$", 90m, 115m, "ZAR"), (export.CurrencySymbol, export.SubTotal, export.OrderTotal, export.CompanyCurrencyName));
    }

    [Fact]
    public void CreditNotesAreAddedPrintedUsedAgainstTheStatementAndDeleted()
    {
        var shop = Company();
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        AddLines(service, shop);

        Assert.True(service.CreditNoteAdd(new ordercreditnote { OrderId = shop.Order.Id, CreditAmount = 30, ReasonCredit = "Broken" }));
        var note = _factory.Query(db => db.OrderCreditNote.Single(c => c.OrderId == shop.Order.Id));
        // The note number is CN, then the order id, then a count that starts at 1. The note starts
        // as Pending and takes the user's company.
        Assert.Equal(($"CN-{shop.Order.Id}-1", "Pending", shop.User.CompanyId), (note.CreditNumber, note.Status, note.CompanyId));

        var document = service.CreditNote(note.Id);
        // VAT 4.5 is 15% of the credit of 30.
        Assert.Equal((30m, 4.5m, 34.5m, "Acme Brewing"), (document.SubTotal, document.VAT, document.OrderTotal, document.ClientName));

        Assert.Equal(0m, service.Statement(shop.Client.Id).Invoices.Single().Paid);
        Assert.True(service.MarkCreditNoteAsUsed(note.Id));
        // Once used, the note counts as 30 paid against the invoice of 230, which leaves 200 owed.
        Assert.Equal((30m, 200m), (service.Statement(shop.Client.Id).Invoices.Single().Paid, service.Statement(shop.Client.Id).Owed));
        Assert.True(service.CreditNoteDelete(note.Id));
        Assert.False(_factory.Query(db => db.OrderCreditNote.Any(c => c.Id == note.Id)));
    }

    [Fact]
    public void StatementsAgeUnpaidInvoicesIntoBuckets()
    {
        var shop = Company();
        var c = shop.User.CompanyId;
        // A line of one item at 100; the orders below set VAT false, so each is worth 100.
        orderproduct Hundred() => new orderproduct { CompanyId = c, Qty = 1, SellPriceExcl = 100 };
        var other = Filled(new contact { CompanyId = c, CompanyName = "Bolt Bar" });
        _factory.Add(other);
        // Unpaid completed orders that are 10, 80, 100 and 200 days old, a paid order and a
        // quotation that are 300 days old and left out, and one order for Bolt Bar.
        _factory.Add(new[] { 10, 80, 100, 200 }.Select(days => (object)NewOrder(c, shop.Client.Id, DateTime.Today.AddDays(-days), "Completed", vat: false, lines: Hundred())).Append(
            NewOrder(c, shop.Client.Id, DateTime.Today.AddDays(-300), "Completed", "Completed", false, Hundred())).Append(
            NewOrder(c, shop.Client.Id, DateTime.Today.AddDays(-300), "Quotation", vat: false, lines: Hundred())).Append(
            NewOrder(c, other.Id, DateTime.Today.AddDays(-5), vat: false, lines: Hundred())).ToArray());
        // Gives the shop's own VAT order a line of 100, which is worth 115.
        _factory.Add(Filled(new orderproduct { CompanyId = c, OrderId = shop.Order.Id, Qty = 1, SellPriceExcl = 100 }));
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);

        var statement = service.Statement(shop.Client.Id);
        // Running balances, oldest first: 100 (200 days), 200 (100 days), 300 (80 days), 415 (the
        // 45-day order of 115) and 515 (10 days).
        Assert.Equal([100m, 200m, 300m, 415m, 515m], statement.Invoices.Select(i => i.Balance));
        // Each due date is 30 days after its order: the order from 200 days ago is due 170 days
        // ago, and the one from 100 days ago 70 days ago.
        Assert.Equal([DateTime.Today.AddDays(-170), DateTime.Today.AddDays(-70)], statement.Invoices.Take(2).Select(i => i.DueDate.Date));
        // Overdue 415 leaves out the 10-day order, which is due in 20 days. The buckets hold 115
        // that is 15 days late, then 100 at 50 days, 100 at 70 days and 100 at 170 days late.
        Assert.Equal((515m, 415m, 115m, 100m, 100m, 100m), (statement.Owed, statement.Overdue, statement.Dept30Days, statement.Dept60Days, statement.Dept90Days, statement.DeptMoreDays));
        Assert.Equal(("Acme Brewing", "30 Days"), (statement.ClientName, statement.PaymentTerm));

        var all = service.GetUnpaidInvoicesForAllCustomers();
        Assert.Equal(["Acme Brewing", "Bolt Bar"], all.InvoicesGroupedByClient.Select(g => g.ClientName));
        // Across all clients, 515 + 100 = 615 over 6 invoices, with Bolt Bar owing 100.
        Assert.Equal((615m, 100m, 6), (all.Owed, all.InvoicesGroupedByClient[1].TotalOwed, all.Invoices.Count));

        using var document = SpreadsheetDocument.Open(new MemoryStream(service.ExportStatement(shop.Client.Id)), false);
        var rows = document.WorkbookPart!.WorksheetParts.Single().Worksheet.Descendants<Row>().ToList();
        Assert.Equal(8, rows.Count);
        // The last of the 8 rows starts with the total owed.
        Assert.Equal("515.00", rows[^1].Descendants<CellValue>().First().Text);
    }

    [Fact]
    public void PaymentDateReadsTheTermText()
    {
        var shop = Company();
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        var date = new DateTime(2026, 2, 10);

        // From the 10th of February, 30 Days adds 30 days. End of Month gives that month's last
        // day and End of Next Month the next month's last day. 30 Days End of Month adds 30 days
        // to the month's end. COD keeps the date, and an empty term gives the same result as 30
        // Days.
        Assert.Equal(new DateTime(2026, 3, 12), service.PaymentDate(shop.Client.Id, date, "30 Days"));
        Assert.Equal(new DateTime(2026, 2, 28), service.PaymentDate(shop.Client.Id, date, "End of Month"));
        Assert.Equal(new DateTime(2026, 3, 31), service.PaymentDate(shop.Client.Id, date, "End of Next Month"));
        Assert.Equal(new DateTime(2026, 3, 30), service.PaymentDate(shop.Client.Id, date, "30 Days End of Month"));
        Assert.Equal(date, service.PaymentDate(shop.Client.Id, date, "COD"));
        Assert.Equal(new DateTime(2026, 3, 12), service.PaymentDate(shop.Client.Id, date, ""));
    }

    [Fact]
    public void PickingListsShowStockAtTheLinesLocationGroupedByLocation()
    {
        var shop = Company();
        var c = shop.User.CompanyId;
        var main = new stocklocation { CompanyId = c, LocationName = "Main" };
        _factory.Add(main);
        _factory.Add(new stockmovement { CompanyId = c, ProductId = shop.Beer.Id, ProductType = "Product", StockLocationId = main.Id, AddSubtract = "Add", Qty = 7 },
            new stockmovement { CompanyId = c, ProductId = shop.Beer.Id, ProductType = "Product", StockLocationId = main.Id, AddSubtract = "Subtract", Qty = 2 },
            Filled(new orderproduct { CompanyId = c, OrderId = shop.Order.Id, ProductId = shop.Beer.Id, Qty = 10, StockLocationId = main.Id }),
            Filled(new orderproduct { CompanyId = c, OrderId = shop.Order.Id, ProductId = shop.Keg.Id, Qty = 1 }),
            NewOrder(c, shop.Client.Id, DateTime.Today, "Completed", lines: Filled(new orderproduct { CompanyId = c, ProductId = shop.Beer.Id, Qty = 3, StockLocationId = main.Id })));
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);

        var list = service.PickingList(shop.Order.Id);
        var items = list.Orders.Single().OrderItems;
        // Main holds 7 - 2 = 5 Lager, so the line of 10 there is short by 5. The completed order's
        // 3 at Main is not taken off the stock shown.
        Assert.Equal(("Lager", 5, "Short by 5"), (items[0].ProductName, items[0].CurrentStockQuantity, items[0].StockStatusMessage));
        // The keg line has no stock location and no stock.
        Assert.Equal(("No location", "Out of stock"), (items[1].LocationName, items[1].StockStatusMessage));
        Assert.Equal(["Main", "No location"], list.OrdersByLocation.Select(g => g.Key));
        // The company's export lists only the pending order and not the completed one. Another
        // company's id is forbidden.
        Assert.Equal([shop.Order.Id], service.PickingListExport(c).Orders.Select(o => o.Id));
        Assert.Throws<ForbiddenException>(() => service.PickingListExport(c + 1000));
    }

    [Fact]
    public void AllocateOrderProductKegsAddsAndRemovesRows()
    {
        var shop = Company();
        var c = shop.User.CompanyId;
        var tank = new equipment { CompanyId = c, Name = "Keg 1", Code = "K1" };
        _factory.Add(tank);
        // Three tracked kegs of this company for Keg Lager with this client, plus one keg of a
        // newly made company.
        var kegs = Enumerable.Range(0, 3).Select(_ => new containertracking { CompanyId = c, EquipmentId = tank.Id, ProductId = shop.Keg.Id, ContactId = shop.Client.Id, StatusId = 2 }).ToArray();
        var foreign = new containertracking { CompanyId = _factory.NewUser().CompanyId, EquipmentId = tank.Id };
        var line = Filled(new orderproduct { CompanyId = c, OrderId = shop.Order.Id, ProductId = shop.Keg.Id, Qty = 2 });
        _factory.Add(kegs.Append<object>(foreign).Append(line).ToArray());
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        int[] Allocated() => _factory.Query(db => db.OrderProductKeg.Where(k => k.OrderProductId == line.Id).Select(k => k.ContainerTrackingId).OrderBy(k => k).ToArray());

        Assert.True(service.AllocateOrderProductKegs(shop.Order.Id, line.Id, [kegs[0].Id, kegs[1].Id]));
        Assert.Equal([kegs[0].Id, kegs[1].Id], Allocated());
        // The second call replaces the set: keg 0 is removed, keg 2 is added and the other
        // company's keg is ignored.
        service.AllocateOrderProductKegs(shop.Order.Id, line.Id, [kegs[1].Id, kegs[2].Id, foreign.Id]);
        Assert.Equal([kegs[1].Id, kegs[2].Id], Allocated());
        // The details list all three of the company's kegs, with Selected true for the two that
        // are allocated.
        Assert.Equal([false, true, true], service.DetailsPageContent(shop.Order.Id).ProductDetails.Single().OrderProductKegs.OrderBy(k => k.ContainerTrackingId).Select(k => k.Selected));
        // A document of type 4 is expected to list the allocated kegs by equipment name.
        Assert.Equal(["Keg 1", "Keg 1"], service.Quote(shop.Order.Id, 4).Kegs.Select(k => k.Name));
    }

    [Fact]
    public void ContactSummaryCourierAndSalesRepFallBack()
    {
        var shop = Company();
        using var scope = _factory.Scope(shop.User);
        var service = Service(scope);
        AddLines(service, shop);

        // Only Monday has a delivery window, so every other day reads "No delivery".
        _factory.Add(new contactdeliverywindow { ContactId = shop.Client.Id, MondayFromTime = new TimeSpan(8, 0, 0), MondayToTime = new TimeSpan(17, 30, 0) });

        var summary = service.GetContactSummary(shop.Client.Id).ContactSummary;
        Assert.Equal(("08:00 - 17:30", "No delivery"), (summary.DeliveryWindows["Monday"], summary.DeliveryWindows["Sunday"]));
        // Credit usage 200 is the order's 180 of lines plus the 20 deposit, without VAT.
        Assert.Equal(("Acme Brewing", "30 Days", "Trade", 200m), (summary.CompanyName, summary.PaymentTermsName, summary.PriceListName, summary.CurrentCreditUsage));
        Assert.Equal(shop.User.Id, service.DefaultSalesRepId(shop.Client.Id));
        // CreateOrderCourier returns the id of a courier saved under the user's company.
        var courierId = service.CreateOrderCourier("Fast Freight");
        Assert.Equal("Fast Freight", _factory.Query(db => db.CourierName.Single(k => k.Id == courierId && k.CompanyId == shop.User.CompanyId).Name));
    }

    [Fact]
    public void AnotherCompanysOrderAndNoAccessAreForbidden()
    {
        var shop = Company();
        var stranger = _factory.NewUser();
        using var scope = _factory.Scope(stranger);
        var service = Service(scope);

        // A user of a new company gets ForbiddenException for each of these calls on the shop's
        // order and client.
        Assert.Throws<ForbiddenException>(() => service.DetailsPageContent(shop.Order.Id));
        Assert.Throws<ForbiddenException>(() => service.Quote(shop.Order.Id, 2));
        Assert.Throws<ForbiddenException>(() => service.Delete(shop.Order.Id));
        Assert.Throws<ForbiddenException>(() => service.OrderProductCreate(new ItemsOnOrderModel { OrderId = shop.Order.Id, ItemType = "Custom" }));
        Assert.Throws<ForbiddenException>(() => service.Statement(shop.Client.Id));
        Assert.Throws<ForbiddenException>(() => service.GetContactSummary(shop.Client.Id));

        var locked = _factory.NewUser(changeSettings: s => s.Permissions.First(c => c.Name == "Orders").Access = false);
        using var lockedScope = _factory.Scope(locked);
        // With access to the Orders permission turned off, even the list page is forbidden.
        Assert.Throws<ForbiddenException>(() => Service(lockedScope).PageContent(1));
    }
}

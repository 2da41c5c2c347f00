/*
 * Integration tests for event hire, run both through the app's HTTP routes and directly against
 * the event hire service. Company seeds a company with a chosen number of hire products and hires.
 * A second company is often seeded alongside, to check that its rows stay out of the first
 * company's page, search, export and row actions. The tests walk a hire through its statuses and
 * check that saved filters, column choices and sort order are then applied by the table. They also
 * read the xlsx export back with the Open XML SDK. Post sends url-encoded forms and returns the
 * raw body, which the routes answer with true or false.
 */
using System.Net;
using System.Text;
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Extensions.DependencyInjection;
using static DalteRio.Tests.FillingTests;

namespace DalteRio.Tests;

[Collection("Database")]
public class EventHireTests
{
    private readonly DalteRioFactory _factory;

    public EventHireTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// A company with hires of "Tent 00", "Tent 01", ... (statuses 1, 2, 3 in turn, lots EH-0, EH-1, ...,
    /// each rented from a day before the one before it), hired by "Client A" and "Client B" in turn on
    /// order INV-1 (paid) of Client A.
    /// </summary>
    private (TestUser User, contact A, contact B, order Order) Company(int hires, Action<UserSettingsModel>? changeSettings = null)
    {
        var user = _factory.NewUser(changeSettings: changeSettings);
        var a = Filled(new contact { CompanyId = user.CompanyId, CompanyName = "Client A" });
        var b = Filled(new contact { CompanyId = user.CompanyId, CompanyName = "Client B" });
        _factory.Add(a, b);
        var order = Filled(new order { CompanyId = user.CompanyId, ContactId = a.Id, InvoiceNumber = "INV-1", StatusPayment = "Paid", DateCreated = new DateTime(2025, 2, 1) });
        _factory.Add(order);
        // Hire i gets status i % 3 + 1, so i = 0, 1, 2, 3 gives 1, 2, 3, 1. Client A is used for
        // even i. RentalFrom is one day earlier for each step of i. The 00 format keeps a check
        // for Tent 01 from matching Tent 10.
        for (int i = 0; i < hires; i++)
        {
            var product = Filled(new product { CompanyId = user.CompanyId, Name = $"Tent {i:00}", Active = true, Hire = true });
            // Each product is saved before its hire so that the hire can take the product's
            // generated Id.
            _factory.Add(product);
            _factory.Add(new eventhire { CompanyId = user.CompanyId, ProductId = product.Id, Quantity = 2, Lot = $"EH-{i}", ContactId = i % 2 == 0 ? a.Id : b.Id,
                OrderId = order.Id, StatusId = i % 3 + 1, RentalFrom = new DateTime(2025, 3, 1).AddDays(-i), RentalTo = new DateTime(2025, 3, 5), Details = "Wedding" });
        }
        return (user, a, b, order);
    }

    private static IEventHireService Service(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<IEventHireService>();

    /// <summary>
    /// Returns the body without checking the status code, so callers compare it with the "true" or
    /// "false" text.
    /// </summary>
    private static async Task<string> Post(HttpClient client, string route, string form)
    {
        var response = await client.PostAsync(route, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded"));
        return await response.Content.ReadAsStringAsync();
    }

    [Fact]
    public async Task PageShowsTheCompanysHiresWithStatusColoursAndTheColumnsSwitchedOn()
    {
        // This company turns off its Item Returned column. The second company's 4 hires include
        // Tent 03, which must not appear on this user's page.
        var user = Company(3, s => s.Permissions.First(c => c.Name == "EventHire").Columns.First(c => c.ColumnName == "Item Returned").Active = false).User;
        Company(4);

        var page = await _factory.Client(user).GetStringAsync("/eventhire");

        Assert.Contains("Tent 02", page);
        Assert.DoesNotContain("Tent 03", page);
        // All three status classes appear because the 3 hires have statuses 1, 2 and 3.
        Assert.Contains("bg-success p-1", page);
        Assert.Contains("bg-warning p-1", page);
        Assert.Contains("bg-primary p-1", page);
        Assert.Contains("INV-1", page);
        Assert.Contains("Paid", page);
        Assert.Contains("Client B", page);
        // Tent 00's RentalFrom, written day first as dd/MM/yyyy.
        Assert.Contains("01/03/2025", page);
        Assert.Contains("Wedding", page);
        // With Item Returned switched off, the Return Checked text is expected to be absent.
        Assert.DoesNotContain("Return Checked", page);
        Assert.Contains("function ReloadContent()", page);
    }

    [Fact]
    public async Task PageWithoutAccessAnswers403()
    {
        var user = Company(1, s => s.Permissions.First(c => c.Name == "EventHire").Access = false).User;

        var response = await _factory.Client(user).GetAsync("/eventhire");

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
    }

    [Fact]
    public async Task TablePartialSearchesInLowerCase()
    {
        // The lot is stored in upper case and searched in lower case. Of EH-0 to EH-2, only EH-1
        // contains the term.
        var found = await _factory.Client(Company(3).User).GetStringAsync("/eventhire/table?page=1&searchTerm=eh-1");

        Assert.Contains("Tent 01", found);
        Assert.DoesNotContain("Tent 02", found);
    }

    [Fact]
    public async Task FilterSaveStoresTheFiltersAndOrderThatTheTableThenFollows()
    {
        var (user, a, _, _) = Company(8);
        // Tent 01 is in the product filter but has status 2, so the Planned filter drops it. Tent
        // 00 and Tent 06 both have status 1 and Client A.
        var productIds = _factory.Query(db => db.Product.Where(c => c.CompanyId == user.CompanyId && (c.Name == "Tent 00" || c.Name == "Tent 06" || c.Name == "Tent 01"))
            .Select(c => c.Id).ToList());
        // Field names such as StringFilters[0].ColumnName bind by index to the lists of the filter
        // model.
        var form = new MultipartFormDataContent
        {
            { new StringContent("EventHireStatus"), "StringFilters[0].ColumnName" }, { new StringContent("Planned"), "StringFilters[0].SelectedValue" },
            { new StringContent("ProductId"), "StringFilters[1].ColumnName" }, { new StringContent(string.Join(",", productIds)), "StringFilters[1].SelectedValue" },
            { new StringContent("ClientId"), "IntFilters[0].ColumnName" }, { new StringContent($"{a.Id}"), "IntFilters[0].SelectedValue" },
            { new StringContent("Product Rented"), "OrderBy[0].ColumnName" }, { new StringContent("true"), "OrderBy[0].Active" },
            { new StringContent("Product Rented"), "Columns[0].ColumnName" }, { new StringContent("true"), "Columns[0].Active" }
        };

        var response = await _factory.Client(user).PostAsync("/eventhire/updatefilter", form);
        var table = await _factory.Client(user).GetStringAsync("/eventhire/table?page=1");

        Assert.Equal("true", await response.Content.ReadAsStringAsync());
        // Only Product Rented is sent as an active column, so Client A's name is missing from the
        // table even though both rows belong to Client A.
        Assert.DoesNotContain("Client A", table);
        using var scope = _factory.Scope(user);
        // The service applies the same stored filters and sorts by the product rented.
        Assert.Equal(["Tent 00", "Tent 06"], Service(scope).PageContent(1).EventHire.Select(c => c.ProductName));
    }

    [Fact]
    public void DefaultOrderIsByRentalFrom()
    {
        using var scope = _factory.Scope(Company(3).User);

        var model = Service(scope).PageContent(1);

        // With no saved order, the rows come earliest RentalFrom first, and Tent 02 starts two
        // days before Tent 00.
        Assert.Equal(new[] { "Tent 02", "Tent 01", "Tent 00" }, model.EventHire.Select(c => c.ProductName));
        // Tent 01 (i = 1) has status 2, Client B, lot EH-1 and the date of order INV-1.
        Assert.Equal(("In Progress", "Client B", "EH-1", new DateTime(2025, 2, 1)), (model.EventHire[1].EventHireStatus, model.EventHire[1].ContactName, model.EventHire[1].Lot, model.EventHire[1].OrderDate));
    }

    [Fact]
    public void HireGoesFromPlannedThroughInProgressToCompletedWithItsReturnFlags()
    {
        var (user, a, b, order) = Company(0);
        using var scope = _factory.Scope(user);
        var service = Service(scope);
        // The hire has no CompanyId and asks for status 3, yet the test expects Create to save it
        // under the user's company as Planned. ProductId 5 and 6 are arbitrary because Company(0)
        // adds no hire products.
        var hire = new eventhire { ProductId = 5, Quantity = 1, ContactId = a.Id, OrderId = order.Id, StatusId = 3 };

        Assert.True(service.Create(hire));
        // Opens a new scope on every call, so each check builds the page again.
        EventHireTableModel Row() => Service(_factory.Scope(user)).PageContent(1).EventHire.Single();
        Assert.Equal((user.CompanyId, "Planned"), (_factory.Query(db => db.EventHire.Single(c => c.Id == hire.Id).CompanyId), Row().EventHireStatus));
        Assert.True(service.Update(new eventhire { Id = hire.Id, ProductId = 6, Quantity = 4, Lot = "L-9", ContactId = b.Id, StatusId = 1, Details = "Fair", RentalFrom = new DateTime(2025, 5, 1) }));
        // OrderId is left out of the update, and the row is then expected to show 0.
        Assert.Equal((6, 4m, "L-9", "Client B", 0, "Fair", new DateTime(2025, 5, 1)), (Row().ProductId, Row().Quantity, Row().Lot, Row().ContactName, Row().OrderId, Row().Details, Row().RentalFrom));
        Assert.True(service.StartEventHire(hire.Id));
        Assert.Equal("In Progress", Row().EventHireStatus);
        // Closing sets Completed and takes ReturnChecked. DepositReturned stays false until
        // UpdateCloseEventHire sets it without changing the status.
        Assert.True(service.CloseEventHire(new eventhire { Id = hire.Id, ReturnChecked = true }));
        Assert.Equal(("Completed", true, false), (Row().EventHireStatus, Row().ReturnChecked, Row().DepositReturned));
        Assert.True(service.UpdateCloseEventHire(new eventhire { Id = hire.Id, ReturnChecked = true, DepositReturned = true }));
        Assert.Equal(("Completed", true, true), (Row().EventHireStatus, Row().ReturnChecked, Row().DepositReturned));
        // Five history rows: one each for create, update, start, close and update close.
        Assert.Equal(5, _factory.Query(db => db.History.Count(c => c.CompanyId == user.CompanyId)));
    }

    [Fact]
    public void AnotherCompanysHireOrAnotherOrderAnswersFalse()
    {
        var (user, _, _, order) = Company(1);
        // A user of a second company, who attempts each action on the first company's hire.
        var other = Company(1).User;
        int id = _factory.Query(db => db.EventHire.Single(c => c.CompanyId == user.CompanyId).Id);
        using var scope = _factory.Scope(other);
        var service = Service(scope);

        Assert.False(service.Update(new eventhire { Id = id }));
        Assert.False(service.StartEventHire(id));
        Assert.False(service.CloseEventHire(new eventhire { Id = id }));
        Assert.False(service.UpdateCloseEventHire(new eventhire { Id = id }));
        Assert.False(service.DeleteEventHire(id, order.Id));
        // The owner also gets false when the order id does not match the hire's order.
        Assert.False(Service(_factory.Scope(user)).DeleteEventHire(id, order.Id + 1));
        // After all the refused calls, the hire still exists with status 1.
        Assert.Equal(1, _factory.Query(db => db.EventHire.Count(c => c.Id == id && c.StatusId == 1)));
        Assert.True(Service(_factory.Scope(user)).DeleteEventHire(id, order.Id));
        Assert.False(_factory.Query(db => db.EventHire.Any(c => c.Id == id)));
        // Deleting the hire leaves its order in place.
        Assert.True(_factory.Query(db => db.Order.Any(c => c.Id == order.Id)));
    }

    [Fact]
    public void InvoicesAreTheContactsOrdersAndFilteredHiresMatchTheSearch()
    {
        var (user, a, b, order) = Company(3);
        // INV-2 is Client A's newer order and INV-3 belongs to Client B, so Invoices(a.Id) must
        // leave INV-3 out. Company(1) adds another company's hire.
        _factory.Add(Filled(new order { CompanyId = user.CompanyId, ContactId = a.Id, InvoiceNumber = "INV-2", DateCreated = new DateTime(2025, 2, 3) }),
            Filled(new order { CompanyId = user.CompanyId, ContactId = b.Id, InvoiceNumber = "INV-3", DateCreated = new DateTime(2025, 2, 4) }));
        Company(1);
        using var scope = _factory.Scope(user);

        var invoices = Service(scope).Invoices(a.Id);
        var filtered = Service(scope).GetFilteredEventHire("client b");

        // The newest order comes first.
        Assert.Equal(["INV-2", "INV-1"], invoices.Select(c => c.InvoiceNumber));
        Assert.Equal((order.Id, new DateTime(2025, 2, 1)), (invoices[1].OrderId, invoices[1].OrderDate));
        // Of the three hires, only i = 1 has Client B, and the search term is given in lower case.
        Assert.Equal(["EH-1"], filtered.Select(c => c.Lot));
        // An empty term returns all 3 of this company's hires and not the other company's one.
        Assert.Equal(3, Service(scope).GetFilteredEventHire("").Count);
    }

    [Fact]
    public async Task RowMenuRoutesStartEditCloseAndDeleteTheHire()
    {
        var (user, a, _, order) = Company(1);
        var client = _factory.Client(user);
        var hire = _factory.Query(db => db.EventHire.Single(c => c.CompanyId == user.CompanyId));

        // The invoices route answers in JSON with camel-case property names.
        Assert.Contains("\"invoiceNumber\":\"INV-1\"", await client.GetStringAsync($"/eventhire/invoices?contactId={a.Id}"));
        Assert.Equal("true", await Post(client, "/eventhire/start", $"id={hire.Id}"));
        Assert.Contains("In Progress", await client.GetStringAsync("/eventhire/table"));
        // Dates are sent as yyyy-MM-dd and then shown as dd/MM/yyyy in the row's data attributes.
        // The lot is not in the form, and EH-0 is expected to remain.
        Assert.Equal("true", await Post(client, "/eventhire/update", $"Id={hire.Id}&StatusId=2&ProductId={hire.ProductId}&ContactId={a.Id}&OrderId={order.Id}&RentalFrom=2025-06-01&RentalTo=2025-06-03&Quantity=5&Details=Fair"));
        var edited = await client.GetStringAsync("/eventhire/table");
        Assert.All(new[] { "data-RentalFrom=\"01/06/2025\"", "data-RentalTo=\"03/06/2025\"", "data-Quantity=\"5\"", "data-Details=\"Fair\"", "EH-0" }, text => Assert.Contains(text, edited));
        Assert.Equal("true", await Post(client, "/eventhire/close", $"Id={hire.Id}&ReturnChecked=true"));
        Assert.Equal("true", await Post(client, "/eventhire/updateclose", $"Id={hire.Id}&ReturnChecked=true&DepositReturned=true"));
        var closed = await client.GetStringAsync("/eventhire/table");
        Assert.All(new[] { "Completed", "data-ReturnChecked=\"True\"", "data-DepositReturned=\"True\"" }, text => Assert.Contains(text, closed));
        // A wrong order id is refused first, then the right one deletes the hire.
        Assert.Equal("false", await Post(client, "/eventhire/delete", $"id={hire.Id}&orderId={order.Id + 1}"));
        Assert.Equal("true", await Post(client, "/eventhire/delete", $"id={hire.Id}&orderId={order.Id}"));
        Assert.Contains("No event hire to display!", await client.GetStringAsync("/eventhire/table"));
    }

    [Fact]
    public async Task RowMenuRoutesRefuseAnotherCompanysHire()
    {
        var (user, _, _, order) = Company(1);
        int id = _factory.Query(db => db.EventHire.Single(c => c.CompanyId == user.CompanyId).Id);
        var other = _factory.Client(Company(0).User);

        // Form keys bind case-insensitively, so "id" fills both the id parameter and the Id of a
        // bound hire model.
        foreach (var route in new[] { "start", "update", "close", "updateclose", "delete" })
        {
            Assert.Equal("false", await Post(other, "/eventhire/" + route, $"id={id}&orderId={order.Id}"));
        }
        // The owner's hire still shows status 1.
        Assert.Contains("data-StatusId=\"1\"", await _factory.Client(user).GetStringAsync("/eventhire/table"));
    }

    [Fact]
    public async Task ExportGivesTheSearchedHiresAsXlsx()
    {
        // The url-encoded term is "tent 01", which matches only the hire with i = 1.
        var response = await _factory.Client(Company(3).User).GetAsync("/eventhire/exportxlsx?searchTerm=tent%2001");

        Assert.Equal("EventHireData.xlsx", response.Content.Headers.ContentDisposition?.FileName);
        using var document = SpreadsheetDocument.Open(await response.Content.ReadAsStreamAsync(), false);
        Assert.Equal("EventHireData", document.WorkbookPart!.Workbook.Sheets!.Elements<Sheet>().Single().Name!.Value);
        // Collects every cell's text, row by row: one header row and one data row.
        var rows = document.WorkbookPart.WorksheetParts.Single().Worksheet.GetFirstChild<SheetData>()!.Elements<Row>()
            .Select(r => r.Elements<Cell>().Select(c => c.CellValue!.Text).ToList()).ToList();
        Assert.Equal(2, rows.Count);
        Assert.Equal(["Product", "Quantity", "Batch Number"], rows[0].Take(3));
        // Tent 01's row has RentalFrom one day before Tent 00's, the paid order INV-1, both return
        // flags as No, and status In Progress.
        Assert.Equal(["Tent 01", "2", "EH-1", "Client B", "2025-02-28", "2025-03-05", "INV-1", "Paid", "No", "No", "In Progress", "Wedding"], rows[1]);
    }
}

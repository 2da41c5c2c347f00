/*
 * Exercises the signed-in settings endpoints over HTTP: company and POS fields, logo upload and
 * removal, preferences, stock locations, automation, reservation setup, plan switching, invoice
 * preview and the full data export. Each test seeds its own user with NewUser and calls as that
 * user through Client(user). Results are checked in the database through Company or Query and in
 * the HTML of the /Settings page. Post insists on 200 OK, so failures are expected as "false" or
 * "0" bodies, except the permission test, which expects 403. Ownership is checked by seeding rows
 * for one company and acting as another.
 */
using System.Net;
using System.Net.Http.Json;
using DalteRio.Models.Database;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace DalteRio.Tests;

[Collection("Database")]
public class SettingsTests
{
    private readonly DalteRioFactory _factory;

    public SettingsTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Posts the fields form-encoded and returns the raw body; with no fields it posts an empty
    /// form, which the removal and barcode calls use alongside query-string arguments.
    /// </summary>
    private static async Task<string> Post(HttpClient client, string url, params (string Name, string Value)[] fields)
    {
        var response = await client.PostAsync(url, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value))));
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// Sends the bytes as a multipart part named "file" with the file name logo.png; the status is
    /// not checked, so an empty upload is judged by its body alone.
    /// </summary>
    private static async Task<string> Upload(HttpClient client, string url, byte[] bytes)
    {
        var form = new MultipartFormDataContent { { new ByteArrayContent(bytes), "file", "logo.png" } };
        return await (await client.PostAsync(url, form)).Content.ReadAsStringAsync();
    }

    /// <summary>
    /// Queries the row afresh on each call, so values the server has just written are seen.
    /// </summary>
    private companysetting Company(TestUser user) => _factory.Query(db => db.CompanySetting.First(c => c.Id == user.CompanyId));

    [Fact]
    public async Task UpdateSavesCompanyFieldsAndDocumentChoicesWhichTheSettingsPageShows()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);

        // CurrencyId is posted back unchanged from the current row; "14.5" must bind to the
        // decimal 14.5.
        await Post(client, "/settings/update", ("CompanyName", "Acme Drinks"), ("CurrencyId", $"{Company(user).CurrencyId}"), ("VATPercentage", "14.5"),
            ("TaxType", "GST"), ("UnitSystem", "Imperial"), ("Telephone", "021 555"), ("CompTel", "true"), ("DelTo", "true"), ("DisplayTextInvoice", "Thanks!"));
        var page = await client.GetStringAsync("/Settings");

        var company = Company(user);
        Assert.Equal(("Acme Drinks", 14.5m, "GST", "Imperial", "021 555"), (company.CompanyName, company.VATPercentage, company.TaxType, company.UnitSystem, company.Telephone));
        // The ticked CompTel is stored as true and the unsent CompEmail as false, adjacent in the
        // DocumentSettings JSON.
        Assert.Contains("\"CompTel\":true,\"CompEmail\":false", company.DocumentSettings);
        Assert.Contains("value=\"Acme Drinks\"", page);
        // The page renders stored choices back as checked inputs.
        Assert.Contains("name=\"CompTel\" value=\"true\" checked=\"checked\"", page);
        Assert.Contains("Thanks!", page);
    }

    [Fact]
    public async Task UpdatePOSSavesThePOSFields()
    {
        var user = _factory.NewUser();

        var answer = await Post(_factory.Client(user), "/settings/updatepos", ("POSTables", "12"), ("POSReceiptText", "Cheers"));

        Assert.Equal("true", answer);
        // CompanyName still being "Test Co" shows the POS update leaves unposted company fields as
        // they were.
        Assert.Equal((12, "Cheers", "Test Co"), (Company(user).POSTables, Company(user).POSReceiptText, Company(user).CompanyName));
    }

    [Fact]
    public async Task LogoIsStoredWithItsUrlAndRemoved()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);
        // The host environment is taken from the test server's services to locate the file on
        // disk.
        var env = _factory.Services.GetRequiredService<IWebHostEnvironment>();

        Assert.Equal("true", await Upload(client, "/settings/updateLogo", new byte[] { 1, 2, 3 }));
        var url = Company(user).LogoUrl!;
        // WebRootPath can be null, hence the fallback to ContentRootPath/wwwroot. The URL's
        // leading slash is trimmed because Path.Combine would otherwise treat it as rooted and
        // drop the base.
        var path = System.IO.Path.Combine(env.WebRootPath ?? System.IO.Path.Combine(env.ContentRootPath, "wwwroot"), url.TrimStart('/'));
        // For company 42 the URL ends in /42/logo.png, so each company's logo sits in its own
        // folder.
        Assert.EndsWith($"/{user.CompanyId}/logo.png", url);
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));

        // Removal takes no fields and must both clear LogoUrl and delete the file at that path.
        Assert.Equal("true", await Post(client, "/settings/removeLogo"));
        Assert.Null(Company(user).LogoUrl);
        Assert.False(File.Exists(path));
    }

    [Theory]
    [InlineData("ContactType")]
    [InlineData("CourierName")]
    public async Task PreferencesAreCreatedRenamedShownAndRemoved(string type)
    {
        var client = _factory.Client(_factory.NewUser());

        // The new row's id comes back as plain text and is reused below as a form field and a
        // query value.
        var id = await Post(client, "/settings/createpreference", ("PreferenceType", type), ("Name", "First"), ("Color", "primary"));
        var renamed = await Post(client, "/settings/updatepreference", ("Id", id), ("PreferenceType", type), ("Name", "Renamed"), ("Color", "danger"));
        var page = await client.GetStringAsync("/Settings");
        var removed = await Post(client, $"/settings/removepreference?id={id}&preferenceType={type}");

        Assert.True(int.Parse(id) > 0);
        Assert.Equal(("true", "true"), (renamed, removed));
        // Each preference is rendered with a hidden Id input directly followed by a hidden
        // PreferenceType input.
        Assert.Contains($"value=\"{id}\" /><input type=\"hidden\" name=\"PreferenceType\" value=\"{type}\" />", page);
        Assert.Contains("value=\"Renamed\"", page);
        // Only ContactType shows its colour; for CourierName "danger" must not appear on the page
        // at all.
        Assert.Equal(type == "ContactType", page.Contains("value=\"danger\""));
        // Removing the same id again answers "false" because the row is already gone.
        Assert.Equal("false", await Post(client, $"/settings/removepreference?id={id}&preferenceType={type}"));
    }

    [Fact]
    public async Task StockLocationsAreCreatedAndRenamed()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);

        // The create call answers the new location's id as text.
        var id = int.Parse(await Post(client, "/settings/createstocklocation", ("LocationName", "Cellar")));
        var answer = await Post(client, "/settings/updatestocklocation", ("Id", $"{id}"), ("LocationName", "Warehouse"));

        Assert.Equal("true", answer);
        // Read straight from the database by id, to check the row kept the user's company and took
        // the new name.
        Assert.Equal((user.CompanyId, "Warehouse"), _factory.Query(db => db.StockLocation.Where(c => c.Id == id).Select(c => new ValueTuple<int, string>(c.CompanyId, c.LocationName)).First()));
        Assert.Contains("value=\"Warehouse\"", await client.GetStringAsync("/Settings"));
    }

    [Fact]
    public async Task AutomationRowIsCreatedOnceThenUpdated()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);

        // The first post must create the company's automation row and the second must change it;
        // Single below proves only one row exists.
        await Post(client, "/settings/automation/update", ("PickingListEmail", "a@x.com"));
        var answer = await Post(client, "/settings/automation/update", ("PickingListEmail", "b@x.com"));

        Assert.Equal("true", answer);
        Assert.Equal("b@x.com", _factory.Query(db => db.CompanySettingsAutomation.Single(c => c.CompanyId == user.CompanyId).PickingListEmail));
    }

    /// <summary>
    /// The settings page's reservation form as it posts: Active ticked, the rows (Id, Name, Capacity), then its blank row.
    /// </summary>
    private static (string Name, string Value)[] ReservationForm(params (int Id, string Name, int Capacity)[] rows)
    {
        // Active is sent as "true", as a ticked checkbox posts it.
        var fields = new List<(string Name, string Value)> { ("Active", "true") };
        // Adds the blank row the page renders after existing rows, with Id 0, an empty name and
        // capacity 0; the save must not store it as an option.
        var all = rows.Append((Id: 0, Name: "", Capacity: 0)).ToList();
        // Fields are named Seating[i].Id, .Name and .Capacity for list binding; two rows give
        // indices 0 and 1, and the blank row gets index 2.
        for (int i = 0; i < all.Count; i++)
        {
            fields.Add(($"Seating[{i}].Id", $"{all[i].Id}"));
            fields.Add(($"Seating[{i}].Name", all[i].Name));
            fields.Add(($"Seating[{i}].Capacity", $"{all[i].Capacity}"));
        }
        return fields.ToArray();
    }

    [Fact]
    public async Task SaveReservationTakesThePagesFormWithItsBlankRowAndMakesTheTokenOnce()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);

        // Id 0 marks both rows as new, so both are inserted.
        Assert.Equal("true", await Post(client, "/settings/reservations/save", ReservationForm((0, "Bar", 2), (0, "Terrace", 4))));
        // The token is read after the first save so the second save can be shown to keep it.
        var token = _factory.Query(db => db.Reservation.Single(c => c.CompanyId == user.CompanyId).Token);
        var first = _factory.Query(db => db.ReservationSeating.Where(c => c.CompanyId == user.CompanyId).OrderBy(c => c.Id).ToList());
        Assert.Equal(new[] { "Bar:2", "Terrace:4" }, first.Select(c => $"{c.Name}:{c.Capacity}"));
        // The stored ids are sent back with the second row renamed, so rows must be updated in
        // place: same ids, Terrace becomes Garden.
        Assert.Equal("true", await Post(client, "/settings/reservations/save", ReservationForm((first[0].Id, "Bar", 2), (first[1].Id, "Garden", 4))));

        var settings = _factory.Query(db => db.Reservation.Single(c => c.CompanyId == user.CompanyId));
        var seating = _factory.Query(db => db.ReservationSeating.Where(c => c.CompanyId == user.CompanyId).OrderBy(c => c.Id).Select(c => $"{c.Id}:{c.Name}:{c.Capacity}").ToList());
        Assert.Equal((token, true), (settings.Token, settings.Active));
        // The stored token is expected to be 32 characters long.
        Assert.Equal(32, token.Length);
        Assert.Equal(new[] { $"{first[0].Id}:Bar:2", $"{first[1].Id}:Garden:4" }, seating);
        var page = await client.GetStringAsync("/Settings");
        Assert.Contains($"/api/reservations/widget/{token}", page);
        // The page renders the two saved rows and then a blank row at index 2, the same shape
        // ReservationForm posts.
        Assert.Contains("name=\"Seating[2].Name\" value=\"\"", page);
    }

    [Fact]
    public async Task SwitchPlanChangesThePlanOnlyAndThePlanOptionsShowIt()
    {
        // An end date three days out, checked later to prove switching plans leaves the
        // subscription end untouched.
        var end = DateTime.Today.AddDays(3);
        var user = _factory.NewUser(end);
        var plan = new plan { Name = "Growth", Type = "Monthly", ZAR = 499, USD = 29, PlanCode = "G1" };
        _factory.Add(plan);
        var client = _factory.Client(user);

        // switchplan is a GET that answers "true" on success.
        Assert.Equal("true", await client.GetStringAsync($"/settings/switchplan?planId={plan.Id}"));
        var options = await client.GetStringAsync("/settings/plan");

        Assert.Equal((plan.Id, end), (Company(user).PlanId, Company(user).SubscriptionEndDate));
        Assert.Contains("Current plan: Growth", options);
        // The ZAR price of 499 is shown with an R prefix and two decimals.
        Assert.Contains("R499.00", options);
    }

    [Fact]
    public async Task InvoicePreviewShowsTheDetailsTheOptionsChoose()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);
        // Email is saved but CompEmail is not chosen in the preview, so it must stay out of the
        // HTML.
        await Post(client, "/settings/update", ("CompanyName", "Acme"), ("CurrencyId", $"{Company(user).CurrencyId}"), ("TaxType", "VAT"), ("Telephone", "021 555"), ("Email", "hi@acme.test"));

        // The options arrive as JSON and combine with the saved company fields: CompTel adds the
        // telephone, InvTo the invoice-to block, and the unset DelTo leaves out deliver-to.
        var response = await client.PostAsJsonAsync("/Settings/PreviewInvoice", new { CompTel = true, InvTo = true, DisplayTextInvoice = "Pay in 30 days" });
        var html = await response.Content.ReadAsStringAsync();

        Assert.Contains("Acme", html);
        Assert.Contains("Tel: 021 555", html);
        Assert.DoesNotContain("hi@acme.test", html);
        Assert.Contains("Invoice to:", html);
        Assert.DoesNotContain("Deliver to:", html);
        Assert.Contains("Pay in 30 days", html);
    }

    [Fact]
    public async Task ExportHoldsTheCompanyRowsAndNoneOfAnother()
    {
        var user = _factory.NewUser();
        var other = _factory.NewUser();
        // Both companies get the same rows, labelled Mine or Theirs. The set includes child rows
        // linked only through a parent id, so the export must filter children by their parent's
        // company.
        foreach (var company in new[] { user, other })
        {
            string name = company == user ? "Mine" : "Theirs";
            var order = new purchaseorder { CompanyId = company.CompanyId };
            var contact = new contact { CompanyId = company.CompanyId };
            var job = new bottlingjob { CompanyId = company.CompanyId };
            // Parents go in first so their generated ids exist for the children's keys in the next
            // Add.
            _factory.Add(new stocklocation { CompanyId = company.CompanyId, LocationName = name }, order, contact, job);
            // Two order lines per company, counted below.
            _factory.Add(new purchaseorderrawproduct { PurchaseOrderId = order.Id }, new purchaseorderrawproduct { PurchaseOrderId = order.Id },
                new contactdeliverywindow { ContactId = contact.Id, DeliveryInstructions = name }, new bottlingjobmaterial { BottlingJobId = job.Id, Notes = name });
        }

        var response = await _factory.Client(user).GetAsync("/export/exportxlsx");
        using var document = SpreadsheetDocument.Open(await response.Content.ReadAsStreamAsync(), false);
        var workbook = document.WorkbookPart!;
        // Finds the sheet by name, loads its worksheet part and treats the worksheet's first child
        // as the row container. Each row's cell texts are run together into one string.
        List<string> Rows(string name) => ((WorksheetPart)workbook.GetPartById(workbook.Workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>().First(s => s.Name == name).Id!)).Worksheet.FirstChild!.Select(r => r.InnerText).ToList();

        Assert.Equal("AllData.xlsx", response.Content.Headers.ContentDisposition!.FileName);
        // The header row lists the column names run together.
        Assert.StartsWith("IdCompanyIdLocationName", Rows("StockLocation")[0]);
        // After the header exactly one row remains, and it is this company's.
        Assert.EndsWith("Mine", Assert.Single(Rows("StockLocation").Skip(1)));
        Assert.Contains("Tess", Rows("User")[1]);
        // Three rows: the header plus this company's two order lines, with the other company's two
        // left out.
        Assert.Equal(3, Rows("PurchaseOrderRawProduct").Count);
        Assert.Contains("Mine", Assert.Single(Rows("ContactDeliveryWindow").Skip(1)));
        Assert.Contains("Mine", Assert.Single(Rows("BottlingJobMaterial").Skip(1)));
        // The row starts with the company id immediately followed by its name.
        Assert.StartsWith($"{user.CompanyId}Test Co", Assert.Single(Rows("CompanySetting").Skip(1)));
    }

    [Fact]
    public async Task EmptyOrMissingUploadAnswersFalse()
    {
        var user = _factory.NewUser();
        var client = _factory.Client(user);

        // An empty byte array counts as no upload.
        Assert.Equal("false", await Upload(client, "/settings/updateLogo", []));
        // The barcode update with no file at all also answers "false".
        Assert.Equal("false", await Post(client, "/settings/updateBarcode"));
        Assert.Null(Company(user).LogoUrl);
    }

    [Fact]
    public async Task UnknownPreferenceTypeAnswersZeroOrFalse()
    {
        var client = _factory.Client(_factory.NewUser());

        // For an unknown type, create answers "0" as no id, and update and remove answer "false".
        Assert.Equal("0", await Post(client, "/settings/createpreference", ("PreferenceType", "Colour"), ("Name", "Red")));
        Assert.Equal("false", await Post(client, "/settings/updatepreference", ("Id", "1"), ("PreferenceType", "Colour"), ("Name", "Red")));
        Assert.Equal("false", await Post(client, "/settings/removepreference?id=1&preferenceType=Colour"));
    }

    [Fact]
    public async Task UnknownPlanAnswersFalseAndKeepsThePlan()
    {
        var user = _factory.NewUser();

        // 999999 is taken as an id no seeded plan has; PlanId must stay null, as NewUser leaves
        // it.
        Assert.Equal("false", await _factory.Client(user).GetStringAsync("/settings/switchplan?planId=999999"));
        Assert.Null(Company(user).PlanId);
    }

    [Fact]
    public async Task AnotherCompanysRowsAreNeitherChangedNorRemoved()
    {
        var other = _factory.NewUser().CompanyId;
        var courier = new couriername { CompanyId = other, Name = "Theirs" };
        var location = new stocklocation { CompanyId = other, LocationName = "Theirs" };
        _factory.Add(courier, location);
        // The caller is a second, unrelated company acting on the first company's rows.
        var client = _factory.Client(_factory.NewUser());

        Assert.Equal("false", await Post(client, "/settings/updatepreference", ("Id", $"{courier.Id}"), ("PreferenceType", "CourierName"), ("Name", "Mine")));
        Assert.Equal("false", await Post(client, $"/settings/removepreference?id={courier.Id}&preferenceType=CourierName"));
        Assert.Equal("false", await Post(client, "/settings/updatestocklocation", ("Id", $"{location.Id}"), ("LocationName", "Mine")));
        // Find reads by key regardless of company, proving both names are unchanged.
        Assert.Equal(("Theirs", "Theirs"), _factory.Query(db => (db.CourierName.Find(courier.Id)!.Name, db.StockLocation.Find(location.Id)!.LocationName)));
    }

    [Fact]
    public async Task SettingsPageWithoutAccessAnswers403()
    {
        // The hook turns off this user's "Settings" permission, so the page answers 403 rather
        // than a false body.
        var user = _factory.NewUser(changeSettings: s => s.Permissions.First(c => c.Name == "Settings").Access = false);

        var response = await _factory.Client(user).GetAsync("/Settings");

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
    }
}

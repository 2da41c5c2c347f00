/*
 * Tests of the contacts page and IContactService on one company per test, made by Company: two
 * contact types, three active contacts and one inactive contact. The tests check the type counts,
 * sorting, phone formatting, search across a contact and its type name, the type filter saved
 * through /contact/updatefilter, and the 403 answer when access is off.
 */
using System.Net;
using System.Net.Http.Json;
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;
using Microsoft.Extensions.DependencyInjection;

namespace DalteRio.Tests;

[Collection("Database")]
public class ContactTests
{
    private readonly DalteRioFactory _factory;

    public ContactTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// A company with a customer type (Acme Wines, Bolt Bar) and a supplier type (Cork Co, with a
    /// mobile number), and one inactive customer. Returns the user and the supplier type id.
    /// </summary>
    private (TestUser User, int SupplierTypeId) Company()
    {
        var user = _factory.NewUser();
        var customer = new contacttype { CompanyId = user.CompanyId, Name = "Customer", Color = "primary" };
        var supplier = new contacttype { CompanyId = user.CompanyId, Name = "Supplier", Color = "success" };
        _factory.Add(customer, supplier);
        // Builds each e-mail from the name with its spaces removed, so every contact gets a
        // distinct address.
        contact Contact(string name, int typeId, bool active = true) => new contact { CompanyId = user.CompanyId, CompanyName = name, BusinessTypeId = typeId, Active = active, Email = name.Replace(" ", "") + "@mail.test" };
        var cork = Contact("Cork Co", supplier.Id);
        // Bolt Bar is added before Acme Wines, so the page's alphabetical order cannot come from
        // insertion order.
        _factory.Add(Contact("Bolt Bar", customer.Id), Contact("Acme Wines", customer.Id), cork, Contact("Gone Ltd", customer.Id, false));
        _factory.Add(new contactphone { CompanyId = user.CompanyId, ContactId = cork.Id, PhoneType = "Mobile", CountryCode = "27", AreaCode = "82", Number = "5550101" });
        return (user, supplier.Id);
    }

    private ContactContentModel PageContent(TestUser user, string searchTerm)
    {
        using var scope = _factory.Scope(user);
        return scope.ServiceProvider.GetRequiredService<IContactService>().PageContent(1, searchTerm);
    }

    [Fact]
    public async Task PageShowsTheActiveContactsWithTheCountPerTypeAndTheirDetails()
    {
        var html = await _factory.Client(Company().User).GetStringAsync("/contact");

        Assert.Contains("ChangeType(", html);
        // The counts take in only active contacts: Gone Ltd is a customer but is counted neither
        // under All nor under Customer.
        Assert.Contains("All <span class=\"vr mx-2\"></span> 3", html);
        Assert.Contains("Customer <span class=\"vr mx-2\"></span> 2", html);
        Assert.Contains("Supplier <span class=\"vr mx-2\"></span> 1", html);
        Assert.True(html.IndexOf("Acme Wines") < html.IndexOf("Bolt Bar") && html.IndexOf("Bolt Bar") < html.IndexOf("Cork Co"));
        Assert.DoesNotContain("Gone Ltd", html);
        // Cork Co has only a mobile number, so the DDI shows as N/A.
        Assert.Contains("27 82 5550101, DDI: N/A", html);
    }

    [Fact]
    public async Task TypeFilterSavedThroughUpdateFilterNarrowsTheTable()
    {
        var (user, supplierTypeId) = Company();
        var client = _factory.Client(user);
        async Task<string> Table(int typeId)
        {
            // Saves the type filter on the server, and the next table request then reads it. -1
            // selects no type, which brings every contact back.
            var filter = new FilterUpdateModel { IntFilters = [new IntFilterModel { ColumnName = "BusinessType", SelectedValue = typeId }] };
            Assert.Equal("true", await (await client.PostAsJsonAsync("/contact/updatefilter", filter)).Content.ReadAsStringAsync());
            return await client.GetStringAsync("/contact/table?page=1");
        }

        var suppliers = await Table(supplierTypeId);
        Assert.Contains("Cork Co", suppliers);
        Assert.DoesNotContain("Acme Wines", suppliers);
        // The per-type counts ignore the type filter: Customer still shows 2 while only suppliers
        // are listed.
        Assert.Contains("Customer <span class=\"vr mx-2\"></span> 2", suppliers);
        Assert.Contains("Acme Wines", await Table(-1));
    }

    [Fact]
    public async Task UpdateFilterWithoutTheTypeFilterKeepsTheSavedOne()
    {
        var (user, supplierTypeId) = Company();
        var client = _factory.Client(user);
        var filter = new FilterUpdateModel { IntFilters = new List<IntFilterModel> { new IntFilterModel { ColumnName = "BusinessType", SelectedValue = supplierTypeId } } };
        await client.PostAsJsonAsync("/contact/updatefilter", filter);

        // A body with no IntFilters is still accepted, and the stored supplier filter stays in
        // place, as the page then shows.
        Assert.Equal("true", await (await client.PostAsync("/contact/updatefilter", JsonContent.Create(new { }))).Content.ReadAsStringAsync());

        var html = await client.GetStringAsync("/contact");
        Assert.Contains("Cork Co", html);
        Assert.DoesNotContain("Acme Wines", html);
    }

    [Fact]
    public void SearchComparesLowerCasedTextOfTheContactAndItsType()
    {
        var user = Company().User;

        var found = PageContent(user, "CORK");
        Assert.Equal("Cork Co", Assert.Single(found.Contacts).Contact.CompanyName);
        // Here the mobile number carries a leading plus, and a missing fax number is "N/A".
        Assert.Equal(("Supplier", "success", "+27 82 5550101", "N/A"), (found.Contacts[0].CompanyTypeName, found.Contacts[0].CompanyTypeColor, found.Contacts[0].ContactPhone.Mobile, found.Contacts[0].ContactPhone.Fax));
        // "customer" matches the type name of Acme Wines and Bolt Bar. Gone Ltd is inactive, so
        // the count is 2, not 3.
        Assert.Equal(2, PageContent(user, "customer").Contacts.Count);
    }

    [Fact]
    public async Task PageWithoutAccessAnswers403()
    {
        // A user with no company data is enough here, since the access check answers before any
        // rows are read.
        var user = _factory.NewUser(changeSettings: s => s.Permissions.First(c => c.Name == "Contacts").Access = false);

        var response = await _factory.Client(user).GetAsync("/contact/table");

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
    }
}

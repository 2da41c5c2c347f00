/*
 * Sets up the program once for the whole test run on its own PostgreSQL database, which is dropped
 * and rebuilt when the factory is made. It hands each test a fresh company and user whose settings
 * are stored as JSON. Client and Scope make requests or direct service calls appear to come from
 * that user through the CurrentUserId cookie. Add saves rows and Query reads them, each in a
 * short-lived scope of the program's container.
 */
using System.Text.Json;
using DalteRio.Models;
using DalteRio.Models.Database;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace DalteRio.Tests;

/// <summary>
/// Ties the "Database" collection to one shared factory instance, so the database is reset only
/// once for all test classes marked with that collection.
/// </summary>
[CollectionDefinition("Database")]
public class DatabaseCollection : ICollectionFixture<DalteRioFactory> { }

public record TestUser(int Id, int CompanyId);

/// <summary>
/// The program on the tests' own database (ConnectionStrings__DefaultConnection, else
/// dalterio_test on localhost), made afresh once per run. Each test makes its own company and user.
/// </summary>
public class DalteRioFactory : WebApplicationFactory<Program>
{
    public DalteRioFactory()
    {
        // This must run before Services is first read, because the host is built then and reads
        // its connection string at that moment.
        if (Environment.GetEnvironmentVariable("ConnectionStrings__DefaultConnection") == null)
        {
            Environment.SetEnvironmentVariable("ConnectionStrings__DefaultConnection", "Host=localhost;Database=dalterio_test;Username=postgres;Password=postgres");
        }
        using var scope = Services.CreateScope();
        var database = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database;
        // The schema is built straight from the model, so every run starts from empty tables.
        database.EnsureDeleted();
        database.EnsureCreated();
    }

    /// <summary>
    /// A company (with a currency) and one of its users, whose settings grant every page.
    /// </summary>
    public TestUser NewUser(DateTime? subscriptionEndDate = null, Action<UserSettingsModel>? changeSettings = null)
    {
        // Each user gets its own currency and company rows, so tests never share data.
        var currency = new countrycurrency { CountryName = "South Africa", CurrencyCode = "ZAR", CurrencySymbol = "R" };
        Add(currency);
        var company = new companysetting { CurrencyId = currency.Id, VATPercentage = 15, CompanyName = "Test Co", SubscriptionEndDate = subscriptionEndDate };
        Add(company);
        var settings = UserSettings();
        // Tests change the settings before they are serialised into the user's Settings column.
        // The program then reads them back as the stored settings.
        changeSettings?.Invoke(settings);
        var user = new user { CompanyId = company.Id, Name = "Tess", Surname = "Tester", Settings = JsonSerializer.Serialize(settings) };
        Add(user);
        return new TestUser(user.Id, company.Id);
    }

    public static UserSettingsModel UserSettings()
    {
        // Every page gets full access and page 1, with all the listed columns active. Only the
        // first order column is active, so "Start Date" is the default order for Bottling and
        // Blend.
        PermissionModel Page(string name, string[]? columns = null, string[]? orderBy = null) => new PermissionModel
        {
            Name = name, Access = true, CreateEdit = true, Remove = "All", PageNo = 1,
            Columns = (columns ?? []).Select(c => new ColumnSettingModel { ColumnName = c, Active = true }).ToList(),
            OrderBy = (orderBy ?? []).Select((c, i) => new ColumnSettingModel { ColumnName = c, Active = i == 0 }).ToList()
        };

        var settings = new UserSettingsModel { Theme = new ThemeModel { NavbarBackgroundColor = "#1f3b57" } };
        settings.Permissions.Add(Page("Dashboard"));
        settings.Permissions.Add(Page("Bottling", orderBy: ["Start Date", "Product Name", "Output Tank", "Status"]));
        settings.Permissions.Add(Page("Orders", orderBy: ["Date Created", "Client", "Status", "Total"]));
        settings.Permissions.Add(Page("Reports"));
        settings.Permissions.Add(Page("Settings"));
        settings.Permissions.Add(Page("Blend", ["Blend", "Recipe", "Total Volume", "Dates", "Additional Info", "Status"], ["Start Date", "Product Name", "Output Tank", "Status"]));
        settings.Permissions.Add(Page("EventHire", ["Product Rented", "Customer & Rental Dates", "Order Details", "Item Returned", "Details", "Status"], ["Rental From", "Product Rented", "Customer", "Status"]));
        settings.Permissions.Add(Page("Contacts"));
        // The Contacts page needs a BusinessType filter entry for the type filter to be saved
        // into. Its SelectedValue is left at its default.
        settings.Permissions.First(c => c.Name == "Contacts").IntFilters.Add(new IntFilterModel { ColumnName = "BusinessType" });
        settings.Permissions.Add(Page("History"));
        return settings;
    }

    /// <summary>
    /// A client whose requests name the user with the CurrentUserId cookie.
    /// </summary>
    public HttpClient Client(TestUser user)
    {
        var client = CreateClient();
        // The program takes the current user from this cookie.
        client.DefaultRequestHeaders.Add("Cookie", $"CurrentUserId={user.Id}");
        return client;
    }

    /// <summary>
    /// A scope of the program's own container whose HttpContext carries the user's cookie, as a
    /// request would.
    /// </summary>
    public IServiceScope Scope(TestUser user)
    {
        var scope = Services.CreateScope();
        // Services that read the current user through IHttpContextAccessor find this context and
        // its cookie as if a request were running. The caller owns the returned scope and must
        // dispose it.
        var context = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
        context.Request.Headers.Cookie = $"CurrentUserId={user.Id}";
        scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = context;
        return scope;
    }

    public void Add(params object[] rows)
    {
        using var scope = Services.CreateScope();
        var database = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        // After SaveChanges the entities hold their generated keys, which callers use straight
        // away (for example recipe.Id).
        database.AddRange(rows);
        database.SaveChanges();
    }

    public T Query<T>(Func<ApplicationDbContext, T> query)
    {
        using var scope = Services.CreateScope();
        // The query must produce its result here, because the context is disposed when the scope
        // ends.
        return query(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }
}

using System.Net;
using DalteRio.Service;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace DalteRio.Tests;

[Collection("Database")]
public class SignInTests
{
    private readonly DalteRioFactory _factory;

    public SignInTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task NavbarWithoutTheCookieAnswers401()
    {
        var response = await _factory.CreateClient().GetAsync("/settings/load?page=Dashboard");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Equal("Unauthorized", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task SignInStandInUserHasNoSubscriptionAndIsSentToExpired()
    {
        var user = _factory.Query(db =>
        {
            var connection = db.Database.GetDbConnection();
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "signin.sql"));
            using var reader = command.ExecuteReader();
            reader.Read();
            return new TestUser(reader.GetInt32(0), reader.GetInt32(1));
        });

        var response = await _factory.Client(user).GetStringAsync("/settings/load?page=Dashboard");

        Assert.Equal("{\"redirectUrl\":\"/Expired\"}", response);
    }

    [Fact]
    public async Task NavbarOfAPastSubscriptionIsSentToExpired()
    {
        var user = _factory.NewUser(DateTime.Now.AddDays(-1));

        var response = await _factory.Client(user).GetStringAsync("/settings/load?page=Dashboard");

        Assert.Equal("{\"redirectUrl\":\"/Expired\"}", response);
    }

    [Fact]
    public async Task NavbarOfAPaidSubscriptionShowsTheUser()
    {
        var user = _factory.NewUser(DateTime.Now.AddDays(30));

        var response = await _factory.Client(user).GetStringAsync("/settings/load?page=Dashboard");

        Assert.Contains("Tess Tester", response);
        Assert.Contains("Test Co", response);
    }

    [Fact]
    public async Task LogoutDeletesTheCookie()
    {
        var response = await _factory.Client(_factory.NewUser()).GetAsync("/settings/logout");

        var cookie = Assert.Single(response.Headers.GetValues("Set-Cookie"));
        Assert.StartsWith("CurrentUserId=;", cookie);
        Assert.Contains("expires=Thu, 01 Jan 1970", cookie);
    }

    [Fact]
    public void HistoryCreateWritesARowForTheUserAndCompany()
    {
        var user = _factory.NewUser();
        using var scope = _factory.Scope(user);

        scope.ServiceProvider.GetRequiredService<IHistoryService>().Create("Filling", "Create", 7, "run");

        var row = _factory.Query(db => db.History.Single(c => c.CompanyId == user.CompanyId));
        Assert.Equal(user.Id, row.UserId);
        Assert.Equal(("Filling", "Create"), (row.PageName, row.Action));
        Assert.Contains("7", row.Description);
    }

    [Fact]
    public void ConvertVolumeGoesThroughTheLitre()
    {
        using var scope = _factory.Scope(_factory.NewUser());
        var excise = scope.ServiceProvider.GetRequiredService<IExciseService>();

        Assert.Equal(1.5m, excise.ConvertVolume(1500, 1, 4));
        Assert.Equal(2m, excise.ConvertVolume(200, 4, 5));
        Assert.Equal(750m, excise.ConvertVolume(750, 0, 4));
    }
}

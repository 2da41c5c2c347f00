/*
 * Checks how the navbar load call and logout treat the user cookie. With no cookie the load call
 * answers 401, and a subscription end that is unset or past redirects to /Expired. A future end
 * renders the user and company names, and logout clears the cookie.
 */
using System.Net;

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
    public async Task NavbarOfAnUnsetOrPastSubscriptionIsSentToExpired()
    {
        // NewUser with no date leaves the subscription unset; the second user's subscription ended
        // a day ago.
        foreach (var user in new[] { _factory.NewUser(), _factory.NewUser(DateTime.Now.AddDays(-1)) })
        {
            var response = await _factory.Client(user).GetStringAsync("/settings/load?page=Dashboard");

            Assert.Equal("{\"redirectUrl\":\"/Expired\"}", response);
        }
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
        // An empty value with an expiry at the Unix epoch tells the browser to delete
        // CurrentUserId.
        Assert.StartsWith("CurrentUserId=;", cookie);
        Assert.Contains("expires=Thu, 01 Jan 1970", cookie);
    }
}

/*
 * Drives the public reservation endpoints over HTTP as a visitor with no sign-in: the widget page,
 * the settings and seating lookups by token, and the booking post. Each test seeds its own company
 * with Company, which writes a settings row and one seating option for four. Tests then call the
 * endpoints with that company's token and check the answer, and for bookings also the stored rows
 * read back through the factory's Query. Book requires 200 OK, so a rejected booking is expected
 * as a success=false body, while a malformed body answers 400.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using DalteRio.Models.Database;

namespace DalteRio.Tests;

/// <summary>
/// Placed in the xUnit "Database" collection, so it does not run in parallel with other test
/// classes in that collection.
/// </summary>
[Collection("Database")]
public class ReservationTests
{
    private readonly DalteRioFactory _factory;

    public ReservationTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// A company's reservation settings with one seating option for four; returns its token and the seating.
    /// </summary>
    private (string token, reservationseating seating) Company(bool active = true)
    {
        // A new user per call gives a new company; the rejection test relies on two calls yielding
        // seating owned by different companies.
        var companyId = _factory.NewUser().CompanyId;
        // The "N" format gives 32 hex digits with no hyphens, the same length the settings save
        // test expects of tokens.
        var settings = new reservation { CompanyId = companyId, Token = Guid.NewGuid().ToString("N"), Active = active };
        var seating = new reservationseating { CompanyId = companyId, Name = "Terrace", Capacity = 4 };
        // Callers read seating.Id afterwards, so Add is expected to save the rows and fill in
        // their generated keys.
        _factory.Add(settings, seating);
        return (settings.Token, seating);
    }

    private async Task<JsonElement> Book(object body)
    {
        // A plain CreateClient client carries no user cookie, so the booking endpoint is reached
        // as the public widget would reach it.
        var response = await _factory.CreateClient().PostAsJsonAsync("/api/reservations/book", body);
        // Checked before parsing, so accepted and rejected bookings both answer OK and only the
        // body's success flag tells them apart.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    [Fact]
    public async Task WidgetOpensForAGoodTokenAndAnswers400ForABadOne()
    {
        var (token, _) = Company();
        var client = _factory.CreateClient();

        var page = await client.GetStringAsync($"/api/reservations/widget/{token}");
        // No Company call ever makes "nope", so it takes the unknown-token branch.
        var bad = await client.GetAsync("/api/reservations/widget/nope");

        // The page must embed both the token and the booking URL for its form to post back.
        Assert.Contains(token, page);
        Assert.Contains("/api/reservations/book", page);
        Assert.Equal(HttpStatusCode.BadRequest, bad.StatusCode);
        Assert.Equal("Invalid token", await bad.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task SettingsAnswerTheCompanyAndSeatingOr404()
    {
        var (token, seating) = Company();
        var client = _factory.CreateClient();

        var settings = await client.GetFromJsonAsync<JsonElement>($"/api/reservations/settings/{token}");

        // The name comes from the company NewUser seeds, which these tests expect to be "Test Co".
        Assert.Equal("Test Co", settings.GetProperty("companyName").GetString());
        Assert.True(settings.GetProperty("active").GetBoolean());
        Assert.Equal(seating.Id, settings.GetProperty("seating")[0].GetProperty("id").GetInt32());
        // An unknown token gives 404 here, unlike the widget's 400 and the seating list's empty
        // array.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/api/reservations/settings/nope")).StatusCode);
    }

    [Fact]
    public async Task SeatingListsTheCompanysOptionsOrNone()
    {
        var (token, seating) = Company();
        var client = _factory.CreateClient();

        var options = await client.GetStringAsync($"/api/reservations/seating/{token}");

        // Exact match: camelCase names in the order id, name, capacity, and no other fields
        // exposed.
        Assert.Equal($"[{{\"id\":{seating.Id},\"name\":\"Terrace\",\"capacity\":4}}]", options);
        // An unknown token yields an empty array rather than an error status.
        Assert.Equal("[]", await client.GetStringAsync("/api/reservations/seating/nope"));
    }

    [Fact]
    public async Task BookingIsStoredForTheCompany()
    {
        var (token, seating) = Company();
        // Two days ahead at 19:00, so the past-date rule passes and the stored time can be checked
        // as well as the day.
        var date = DateTime.Today.AddDays(2).AddHours(19);

        // The date goes out as a local string to the minute with no zone, and party size 4 sits
        // exactly at the seating's capacity of 4.
        var answer = await Book(new { token, seatingId = seating.Id, name = "Ann", email = "ann@example.com", phone = "555", bookingDate = date.ToString("yyyy-MM-ddTHH:mm"), partySize = 4, notes = "window" });

        Assert.Equal("{\"success\":true}", answer.GetRawText());
        // Single fails unless exactly one booking exists for this seating.
        var row = _factory.Query(db => db.ReservationBooking.Single(b => b.SeatingId == seating.Id));
        // CompanyId is compared with the seating's company, so the booking must be stored against
        // the company that owns the option.
        Assert.Equal((seating.CompanyId, "Ann", "ann@example.com", "555", date, 4, "window"), (row.CompanyId, row.Name, row.Email, row.Phone, row.BookingDate, row.PartySize, row.Notes));
    }

    /// <summary>
    /// "wrong" picks the field to spoil; an empty value spoils none, so only the days or party size
    /// cause the rejection, e.g. 5 guests against capacity 4.
    /// </summary>
    [Theory]
    [InlineData("token", true, 2, 4, "Invalid reservation token")]
    [InlineData("inactive", false, 2, 4, "Online reservations are not active")]
    [InlineData("seating", true, 2, 4, "Unknown seating option")]
    [InlineData("", true, -1, 4, "The booking date is in the past")]
    [InlineData("", true, 2, 5, "The party is larger than the seating capacity of 4")]
    public async Task BookingIsRejectedWithItsReason(string wrong, bool active, int days, int partySize, string reason)
    {
        var (token, seating) = Company(active);
        // Seating from a second company, sent in the "seating" case so the option exists but is
        // not this token's.
        var other = Company().seating;

        // Here bookingDate is a DateTime serialized by System.Text.Json, not the minute-precision
        // string used in the stored-booking test.
        var answer = await Book(new { token = wrong == "token" ? "nope" : token, seatingId = wrong == "seating" ? other.Id : seating.Id, name = "Ann", email = "a@b.c", bookingDate = DateTime.Now.AddDays(days), partySize });

        Assert.False(answer.GetProperty("success").GetBoolean());
        Assert.Equal(reason, answer.GetProperty("error").GetString());
        // Even when the request named the other company's seating, no row may appear for this one.
        Assert.False(_factory.Query(db => db.ReservationBooking.Any(b => b.SeatingId == seating.Id)));
    }

    [Fact]
    public async Task EmptyBodyOrMissingFieldsAnswer400()
    {
        var client = _factory.CreateClient();

        // A zero-length body with a JSON content type hits the empty-body check.
        var empty = await client.PostAsync("/api/reservations/book", new StringContent("", null, "application/json"));
        // Only partySize 0 is sent, so every required field is missing at once.
        var missing = await client.PostAsJsonAsync("/api/reservations/book", new { partySize = 0 });

        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
        Assert.Contains("Request body is empty", await empty.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
        var error = (await missing.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("error").GetString();
        // All five messages must appear in one error string, so validation reports every failure
        // rather than stopping at the first.
        foreach (var message in new[] { "Token is required", "Name is required", "Email is required", "Booking date is required", "Party size must be at least 1" })
        {
            Assert.Contains(message, error);
        }
    }
}

/*
 * End-to-end tests of the blend page, run both as HTTP requests through a client and as direct
 * calls to IBlendService inside a scope of the program's container. Each test makes its own
 * company and blends through Company, because all tests share one database. Company(4) in the
 * first test adds a second company whose extra blend must never show, which checks that the page
 * keeps to the user's own company. The tests cover access, search, saved column and order
 * settings, default order, stock sufficiency and the xlsx export.
 */
using System.Net;
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Extensions.DependencyInjection;

namespace DalteRio.Tests;

/// <summary>
/// Sharing the "Database" collection gives every class in it the same DalteRioFactory and database,
/// and xUnit runs the tests of one collection one after another, not in parallel.
/// </summary>
[Collection("Database")]
public class BlendTests
{
    private readonly DalteRioFactory _factory;

    public BlendTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// A company with blends "Wine 00", "Wine 01", ... (statuses 1, 2, 3 in turn, batch numbers
    /// BL-0, BL-1, ..., each started a day before the one before it) of recipe "House Recipe" in
    /// "Tank 1", blend type "Reserve".
    /// </summary>
    private TestUser Company(int blends, Action<UserSettingsModel>? changeSettings = null)
    {
        var user = _factory.NewUser(changeSettings: changeSettings);
        var recipe = new recipe { CompanyId = user.CompanyId, Name = "House Recipe", Active = true };
        var tank = new equipment { CompanyId = user.CompanyId, Name = "Tank 1" };
        var lot = new lot { CompanyId = user.CompanyId, Name = "ML-1" };
        var type = new blendtype { CompanyId = user.CompanyId, Name = "Reserve" };
        _factory.Add(recipe, tank, lot, type);
        for (int i = 0; i < blends; i++)
        {
            var product = new product { CompanyId = user.CompanyId, Name = $"Wine {i:00}", Detail = "", SkuCode = "", Active = true };
            _factory.Add(product);
            // The status cycles 1, 2, 3 through the blends, so i = 1 gives status 2 (shown as "In
            // Progress" in the export test). The start date moves one day earlier for each i, so
            // Wine 02 starts earliest and Wine 00 latest.
            _factory.Add(new blend { CompanyId = user.CompanyId, ProductId = product.Id, RecipeId = recipe.Id, EquipmentId = tank.Id, MasterLotId = lot.Id,
                BlendTypeId = type.Id, StatusId = i % 3 + 1, Lot = $"BL-{i}", StartDate = new DateTime(2025, 3, 1).AddDays(-i), ProducedVol = 100 });
        }
        return user;
    }

    [Fact]
    public async Task PageShowsTheCompanysBlendsWithStatusColoursAndTheColumnsSwitchedOn()
    {
        // Only this company's three blends (Wine 00 to 02) should appear, with the Recipe column
        // switched off in the user's settings.
        var user = Company(3, s => s.Permissions.First(c => c.Name == "Blend").Columns.First(c => c.ColumnName == "Recipe").Active = false);
        Company(4);

        var page = await _factory.Client(user).GetStringAsync("/blend");

        Assert.Contains("Wine 02", page);
        // Wine 03 exists only in the second company.
        Assert.DoesNotContain("Wine 03", page);
        // The three blends hold the three statuses, so each of the three badge colours must appear
        // once.
        Assert.Contains("bg-success p-1", page);
        Assert.Contains("bg-danger p-1", page);
        Assert.Contains("bg-primary p-1", page);
        Assert.Contains("Reserve", page);
        // Every blend uses "House Recipe", so the text disappears only if the switched-off Recipe
        // column is left out.
        Assert.DoesNotContain("House Recipe", page);
        Assert.Contains("function ReloadContent()", page);
    }

    [Fact]
    public async Task PageWithoutAccessAnswers403()
    {
        var user = Company(1, s => s.Permissions.First(c => c.Name == "Blend").Access = false);

        var response = await _factory.Client(user).GetAsync("/blend");

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
    }

    [Fact]
    public async Task TablePartialSearchesInLowerCase()
    {
        // "bl-1" is lower case while the batch is stored as "BL-1", so a match shows that the
        // search ignores case. BL-2 does not contain "bl-1", so Wine 02 is left out.
        var found = await _factory.Client(Company(3)).GetStringAsync("/blend/table?page=1&searchTerm=bl-1");

        Assert.Contains("Wine 01", found);
        Assert.DoesNotContain("Wine 02", found);
    }

    [Fact]
    public async Task FilterSaveStoresTheColumnsAndOrderThatTheTableThenFollows()
    {
        var user = Company(3);
        var form = new MultipartFormDataContent();
        // Posts the order list with "Product Name" active and "Start Date" inactive, and a column
        // list holding only "Blend". The indexed names are what MVC model binding reads into
        // lists.
        string[] names = ["Start Date", "Product Name"];
        for (int i = 0; i < 2; i++)
        {
            form.Add(new StringContent(names[i]), $"OrderBy[{i}].ColumnName");
            form.Add(new StringContent(i == 1 ? "true" : "false"), $"OrderBy[{i}].Active");
        }
        form.Add(new StringContent("Blend"), "Columns[0].ColumnName");
        form.Add(new StringContent("true"), "Columns[0].Active");

        var response = await _factory.Client(user).PostAsync("/blend/updatefilter", form);
        var table = await _factory.Client(user).GetStringAsync("/blend/table?page=1");

        Assert.Equal("true", await response.Content.ReadAsStringAsync());
        Assert.DoesNotContain("House Recipe", table);
        // Ordering by product name puts Wine 00 first. Ordering by start date, the default, would
        // put Wine 02 first.
        Assert.True(table.IndexOf("Wine 00") < table.IndexOf("Wine 02"));
        using var scope = _factory.Scope(user);
        var model = scope.ServiceProvider.GetRequiredService<IBlendService>().PageContent(1);
        // The posted list replaces the six default columns rather than being merged with them.
        Assert.Equal(["Blend"], model.PageSettings.Columns.Select(c => c.ColumnName));
        Assert.Equal(["Wine 00", "Wine 01", "Wine 02"], model.Blend.Select(c => c.ProductName));
    }

    [Fact]
    public void DefaultOrderIsByStartDate()
    {
        using var scope = _factory.Scope(Company(3));

        var model = scope.ServiceProvider.GetRequiredService<IBlendService>().PageContent(1);

        // The default settings make "Start Date" the active order, and the dates rise from Wine 02
        // to Wine 00.
        Assert.Equal(new[] { "Wine 02", "Wine 01", "Wine 00" }, model.Blend.Select(c => c.ProductName));
    }

    [Fact]
    public void StockIsSufficientWhenEveryCostingRowOfTheBatchIsCoveredAtItsLocationOrOverEveryLocation()
    {
        var user = Company(3);
        // BL-0 needs 4 of raw product 7 at location 1, which holds only 3, so its stock is short.
        // BL-1 needs 7 with no location set, which is checked against all locations: 3 + 5 - 1 =
        // 7, exactly enough. BL-2 has no costing rows, so it counts as sufficient.
        _factory.Add(
            new productionrecipecosting { CompanyId = user.CompanyId, RawProductId = 7, StockLocationId = 1, UnitQty = 4, ProcessLot = "BL-0", RawProductLot = "" },
            new productionrecipecosting { CompanyId = user.CompanyId, RawProductId = 7, UnitQty = 7, ProcessLot = "BL-1", RawProductLot = "" },
            new stockmovement { CompanyId = user.CompanyId, ProductId = 7, ProductType = "RawProduct", StockLocationId = 1, AddSubtract = "Add", Qty = 3 },
            new stockmovement { CompanyId = user.CompanyId, ProductId = 7, ProductType = "RawProduct", StockLocationId = 2, AddSubtract = "Add", Qty = 5 },
            new stockmovement { CompanyId = user.CompanyId, ProductId = 7, ProductType = "RawProduct", StockLocationId = 2, AddSubtract = "Subtract", Qty = 1 });
        using var scope = _factory.Scope(user);

        var rows = scope.ServiceProvider.GetRequiredService<IBlendService>().PageContent(1).Blend;

        Assert.False(rows.Single(c => c.Lot == "BL-0").HasSufficientStock);
        Assert.True(rows.Single(c => c.Lot == "BL-1").HasSufficientStock);
        Assert.True(rows.Single(c => c.Lot == "BL-2").HasSufficientStock);
    }

    [Fact]
    public async Task ExportGivesTheSearchedBlendsAsXlsx()
    {
        // The encoded space gives the term "wine 01", which only Wine 01 matches.
        var response = await _factory.Client(Company(3)).GetAsync("/blend/exportxlsx?searchTerm=wine%2001");

        Assert.Equal("BlendData.xlsx", response.Content.Headers.ContentDisposition?.FileName);
        using var document = SpreadsheetDocument.Open(await response.Content.ReadAsStreamAsync(), false);
        // Reads every cell's text, so number cells and text cells are compared alike as strings.
        var rows = document.WorkbookPart!.WorksheetParts.Single().Worksheet.GetFirstChild<SheetData>()!.Elements<Row>()
            .Select(r => r.Elements<Cell>().Select(c => c.CellValue!.Text).ToList()).ToList();
        // The header row plus the one blend that matches.
        Assert.Equal(2, rows.Count);
        Assert.Equal(["Product", "Main Lot Number", "Batch Number"], rows[0].Take(3));
        Assert.Equal(["Wine 01", "ML-1", "BL-1", "Tank 1", "House Recipe", "0", "100 Liters", "Reserve", "2025-02-28", "N/A", "N/A", "In Progress", ""], rows[1]);
    }
}

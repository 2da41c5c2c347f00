/*
 * Integration tests for the bottling service, whose sheet and history rows are named Filling.
 * Company seeds a cork raw product, a recipe needing 1000 corks, a cellar holding a chosen cork
 * stock, and one planned run whose costing rows the shortage check reads. The class also holds
 * Filled, which the other test classes import statically so that rows with many required text
 * columns can be added. The tests cover the page model, with its shortage tooltip and third-party
 * job, plus paging, search, the remembered page, access, lot numbering and costing on create,
 * starting a run and the Excel export.
 */
using DalteRio.Models;
using DalteRio.Models.Database;
using DalteRio.Service;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Extensions.DependencyInjection;

namespace DalteRio.Tests;

[Collection("Database")]
public class FillingTests
{
    private readonly DalteRioFactory _factory;

    public FillingTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Sets every unset text member to "", so rows of entities with many required text columns can be added.
    /// </summary>
    public static T Filled<T>(T row)
    {
        // typeof(T) is the static type, so the properties set are those of that type. Only
        // writable string properties that are null become ""; other values are left as they are.
        foreach (var property in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(row) == null))
        {
            property.SetValue(row, "");
        }
        return row;
    }

    /// <summary>
    /// A company whose recipe needs 1000 corks, with corkStock corks in its cellar, and a planned run of it whose
    /// costing row names no location.
    /// </summary>
    private (TestUser User, bottling Run) Company(decimal corkStock = 640, Action<UserSettingsModel>? changeSettings = null)
    {
        var user = _factory.NewUser(changeSettings: changeSettings);
        var companyId = user.CompanyId;
        var supplier = Filled(new contact { CompanyId = companyId, CompanyName = "Cork Supply" });
        var product = Filled(new product { CompanyId = companyId, Name = "Red 750", Active = true, Volume = 750, UnitOfMeasureId = 1 });
        var recipe = new recipe { CompanyId = companyId, Name = "House Red", Active = true };
        var tank = new equipment { CompanyId = companyId, Name = "Tank 1" };
        var lot = new lot { CompanyId = companyId, Name = "L-100" };
        var cellar = new stocklocation { CompanyId = companyId, LocationName = "Cellar" };
        // These rows are saved together first, so the cork and the later rows can refer to their
        // generated Ids.
        _factory.Add(supplier, product, recipe, tank, lot, cellar);
        var cork = new rawproduct { CompanyId = companyId, Name = "Cork", Price = 50, Qty = 10, SupplierId = supplier.Id, SupplierSKU = "C-1" };
        _factory.Add(cork);
        // Adding corkStock + 60 and then taking 60 leaves exactly corkStock in the cellar. The
        // shortage check therefore has to net both kinds of movement.
        _factory.Add(new recipecosting { RecipeId = recipe.Id, RawProductId = cork.Id, Qty = 1000 },
            new stockmovement { CompanyId = companyId, ProductId = cork.Id, ProductType = "RawProduct", StockLocationId = cellar.Id, AddSubtract = "Add", Qty = corkStock + 60 },
            new stockmovement { CompanyId = companyId, ProductId = cork.Id, ProductType = "RawProduct", StockLocationId = cellar.Id, AddSubtract = "Subtract", Qty = 60 });
        // The lot contains the company id, so each company's run lot differs. ProcessLot on the
        // costing row ties that row to this run.
        var run = new bottling { CompanyId = companyId, ProductId = product.Id, RecipeId = recipe.Id, EquipmentId = tank.Id, MasterLotId = lot.Id, StatusId = 1, LotBottling = $"RUN-{companyId}", StartDate = DateTime.Today, Quantity = 100 };
        _factory.Add(run, new productionrecipecosting { CompanyId = companyId, RawProductId = cork.Id, UnitQty = 1000, RawProductLot = "N/A", ProcessLot = run.LotBottling });
        return (user, run);
    }

    private static IBottlingService Service(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<IBottlingService>();

    [Fact]
    public void PageContentShowsRunsWithNamesShortageKegsSuppliersAndThirdPartyJob()
    {
        var (user, run) = Company();
        using var scope = _factory.Scope(user);
        var job = Filled(new bottlingjob { CompanyId = user.CompanyId, BottlingId = run.Id, Cultivar = "Merlot" });
        // Both kegs have equipment type 12. Keg B has a tracking row with status 1 and is expected
        // to be left out of the free kegs, while Keg A is kept.
        var freeKeg = new equipment { CompanyId = user.CompanyId, Name = "Keg A", EquipmentTypeId = 12 };
        var keg = new equipment { CompanyId = user.CompanyId, Name = "Keg B", EquipmentTypeId = 12 };
        _factory.Add(job, freeKeg, keg);
        _factory.Add(new bottlingjobmaterial { BottlingJobId = job.Id, MaterialCategory = "Bottle", RawProductName = "Flint" },
            new bottlingjobprocess { BottlingJobId = job.Id, Section = "Filtration", OptionName = "Fine Filter", Value = "Yes" },
            new containertracking { CompanyId = user.CompanyId, EquipmentId = keg.Id, StatusId = 1 });

        var page = Service(scope).PageContent(1);

        var row = Assert.Single(page.Bottling);
        Assert.Equal(("Red 750", "House Red", "Tank 1", "L-100", "Planned"), (row.ProductName, row.RecipeName, row.EquipmentName, row.MasterLot, row.BottlingStatus));
        Assert.False(row.HasSufficientStock);
        // Need 1000 comes from the costing row, and Have 640 is the cellar's net cork stock.
        Assert.Equal("Cork (Need: 1000, Have: 640)", row.StockShortageTooltip);
        Assert.True(row.HasThirdPartyBottlingJob);
        Assert.Equal("Merlot", row.Job!.Cultivar);
        Assert.Equal("Flint", Assert.Single(row.Job.Materials).RawProductName);
        Assert.Equal("Fine Filter", Assert.Single(row.Job.Processes).OptionName);
        Assert.Equal("Keg A", Assert.Single(page.KegContainers).Name);
        Assert.Equal("Cork Supply", Assert.Single(page.RawProducts).SupplierName);
        // The product's UnitOfMeasureId 1 is expected to be shown as Millilitre.
        Assert.Equal("Millilitre", Assert.Single(page.ProductSizes).UOM);
    }

    [Fact]
    public void ExactStockOverEveryLocationIsNoShortageAndOtherCompaniesRowsOfTheSameLotDoNotCount()
    {
        var (user, run) = Company(corkStock: 640);
        var (other, _) = Company();
        var corkId = _factory.Query(db => db.ProductionRecipeCosting.Single(c => c.ProcessLot == run.LotBottling).RawProductId);
        var store = new stocklocation { CompanyId = user.CompanyId, LocationName = "Store" };
        _factory.Add(store);
        // 360 corks in a second location bring the total to exactly the 1000 needed. The other
        // company's costing row shares the run's ProcessLot with 5000 of another raw product and
        // must not count.
        _factory.Add(new stockmovement { CompanyId = user.CompanyId, ProductId = corkId, ProductType = "RawProduct", StockLocationId = store.Id, AddSubtract = "Add", Qty = 360 },
            new productionrecipecosting { CompanyId = other.CompanyId, RawProductId = corkId + 1, UnitQty = 5000, RawProductLot = "N/A", ProcessLot = run.LotBottling });
        using var scope = _factory.Scope(user);

        var row = Assert.Single(Service(scope).PageContent(1).Bottling);

        // No shortage gives an empty tooltip.
        Assert.Equal("", row.StockShortageTooltip);
        Assert.True(row.HasSufficientStock);
    }

    [Fact]
    public void PageContentOrdersSearchesPagesAndKeepsTheLastPage()
    {
        var (user, run) = Company();
        // Adds LOT-1 to LOT-12, where LOT-i starts i days ago and only LOT-5 has the details
        // Special Cuvee. With the run from Company, that makes 13 runs.
        _factory.Add(Enumerable.Range(1, 12).Select(i => (object)new bottling
        {
            CompanyId = user.CompanyId, ProductId = run.ProductId, RecipeId = run.RecipeId, EquipmentId = run.EquipmentId, MasterLotId = run.MasterLotId,
            StatusId = 1, LotBottling = $"LOT-{i}", StartDate = DateTime.Today.AddDays(-i), Details = i == 5 ? "Special Cuvee" : ""
        }).ToArray());
        using var scope = _factory.Scope(user);

        var all = Service(scope).PageContent(1);
        // The lower-case term is expected to match the details text.
        var found = Service(scope).PageContent(1, "special cuvee");
        Service(scope).PageContent(2);
        // Page 2 was the last page asked for, so the call with no page returns page 2.
        var last = Service(scope).PageContent();

        // 13 runs give 2 pages. Page 1 holds the 10 earliest start dates, LOT-12 down to LOT-3.
        Assert.Equal(2, all.TotalPages);
        Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => $"LOT-{i}"), all.Bottling.Select(c => c.LotBottling));
        Assert.Equal((1, "LOT-5"), (found.TotalPages, Assert.Single(found.Bottling).LotBottling));
        Assert.Equal(2, last.Page);
        Assert.Equal(["LOT-2", "LOT-1", run.LotBottling], last.Bottling.Select(c => c.LotBottling));
    }

    [Fact]
    public void PageContentWithoutAccessIsForbidden()
    {
        // Turns off access to the Bottling permission for this user.
        var (user, _) = Company(changeSettings: s => s.Permissions.First(c => c.Name == "Bottling").Access = false);
        using var scope = _factory.Scope(user);

        Assert.Throws<ForbiddenException>(() => Service(scope).PageContent(1));
    }

    [Fact]
    public void CreateStepsLotNumbersCostsEachRecipeLineAndRecordsHistory()
    {
        var (user, run) = Company();
        using var scope = _factory.Scope(user);
        // No lot, status or company is given, and Create is expected to fill them in.
        var first = new bottling { ProductId = run.ProductId, RecipeId = run.RecipeId, EquipmentId = run.EquipmentId, MasterLotId = run.MasterLotId };
        var second = new bottling { ProductId = run.ProductId, RecipeId = run.RecipeId, EquipmentId = run.EquipmentId, MasterLotId = run.MasterLotId };

        Assert.True(Service(scope).Create(first));
        Service(scope).Create(second);

        // Lots are today's date as ddMMyyyy, then FILL and a three-digit count: 001 for the first
        // run and 002 for the second.
        var today = DateTime.Now.ToString("ddMMyyyy");
        Assert.Equal(($"{today}-FILL-001", $"{today}-FILL-002"), (first.LotBottling, second.LotBottling));
        Assert.Equal(1, first.StatusId);
        // The FILL filter leaves out the run seeded by Company, whose lot begins with RUN-.
        var costing = _factory.Query(db => db.ProductionRecipeCosting.Where(c => c.ProcessLot.Contains("FILL") && c.CompanyId == user.CompanyId).OrderBy(c => c.Id).ToList());
        Assert.Equal([first.LotBottling, second.LotBottling], costing.Select(c => c.ProcessLot));
        // UnitCost 5000 is the cork price of 50 for 10 (5 each) times the 1000 the recipe line
        // needs.
        Assert.Equal((5000m, 1000m), (costing[0].UnitCost, costing[0].UnitQty));
        Assert.Equal(2, _factory.Query(db => db.History.Count(c => c.CompanyId == user.CompanyId && c.PageName == "Filling" && c.Action == "Create")));
    }

    [Fact]
    public void StartBottlingSetsInProgressOnlyForTheCompanysOwnRun()
    {
        var (user, run) = Company();
        var (other, _) = Company();
        using (var otherScope = _factory.Scope(other))
        {
            // The other company's attempt is refused and leaves the run for its owner to start.
            Assert.False(Service(otherScope).StartBottling(run.Id));
        }
        using (var scope = _factory.Scope(user))
        {
            Assert.True(Service(scope).StartBottling(run.Id));
        }

        // StartBottling is expected to store status 2.
        Assert.Equal(2, _factory.Query(db => db.Bottling.Single(c => c.Id == run.Id).StatusId));
    }

    [Fact]
    public void ExportToExcelWritesTheFillingSheet()
    {
        var (user, run) = Company();
        using var scope = _factory.Scope(user);

        // ExportToExcel returns the workbook as bytes.
        using var document = SpreadsheetDocument.Open(new MemoryStream(Service(scope).ExportToExcel()), false);

        Assert.Equal("Filling", document.WorkbookPart!.Workbook.Descendants<Sheet>().Single().Name!.Value);
        var rows = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().Select(r => r.Descendants<CellValue>().Select(c => c.Text).ToList()).ToList();
        Assert.Equal(2, rows.Count);
        // The header has 11 cells. Columns 0 to 3 of the run are product, master lot, run lot and
        // tank, and column 9 is the status.
        Assert.Equal(11, rows[0].Count);
        Assert.Equal(["Red 750", "L-100", run.LotBottling, "Tank 1"], rows[1].Take(4));
        Assert.Equal("Planned", rows[1][9]);
    }
}

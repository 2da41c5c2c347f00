/*
 * Builds the current company's Blend table page and its Excel export. PageContent checks page
 * access, turns every blend into a row through Rows, sorts by the saved active column, filters by
 * the search term, then pages and saves the page number. ExportToExcel uses the same Rows and
 * Search output, unsorted and unpaged. Rows loads each lookup table once and asks HasStock, for
 * each costing row of the blend's lot, whether raw-product stock movements cover it. Both public
 * methods read the unit system from the company settings row, defaulting to Metric.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class BlendService : IBlendService
    {
        private readonly ApplicationDbContext _database;
        /// <summary>
        /// Supplies the current company, the user's page settings and the saved page state, while
        /// row data is read straight from _database.
        /// </summary>
        private IDatabaseService Database { get; set; }

        public BlendService(IDatabaseService databaseService, ApplicationDbContext database)
        {
            Database = databaseService;
            _database = database;
        }

        public BlendContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10)
        {
            int companyId = Database.CurrentCompanyId();
            // First throws when no settings row has the company id, for example company 0 when
            // nobody is signed in, and this happens before the access check.
            var companySetting = _database.CompanySetting.First(c => c.Id == companyId);

            BlendContentModel response = new BlendContentModel()
            {
                PageSettings = Database.PageSettings("Blend"),
                UnitSystem = companySetting.UnitSystem ?? "Metric"
            };

            // Page access validation
            if (response.PageSettings.Access == false)
            {
                throw new ForbiddenException();
            }

            // The one active order-by column sorts the rows; none active keeps the database order.
            var rows = Rows(companyId, response.UnitSystem);
            // A column name not listed below also falls to the default arm, and OrderBy keeps rows
            // with equal keys in their incoming order.
            response.Blend = response.PageSettings.OrderBy.FirstOrDefault(c => c.Active)?.ColumnName switch
            {
                "Product Name" => rows.OrderBy(c => c.ProductName).ToList(),
                "Output Tank" => rows.OrderBy(c => c.EquipmentName).ToList(),
                "Start Date" => rows.OrderBy(c => c.StartDate).ToList(),
                "Status" => rows.OrderBy(c => c.BlendStatus).ToList(),
                _ => rows
            };

            // Search runs before paging, so the page count reflects only matching rows.
            response.Blend = Search(response.Blend, searchTerm);

            // The same pageSize goes to TotalPages and to Page, so the page count and the slice
            // agree.
            response.Page = TableRows.PageNo(page, response.PageSettings);
            response.TotalPages = TableRows.TotalPages(response.Blend, pageSize);
            response.Blend = TableRows.Page(response.Blend, response.Page, pageSize);
            response.SearchTerm = searchTerm;

            // The page number is stored in the user's settings, and DatabaseService skips the save
            // when the user has no Blend entry.
            Database.UpdateLastPage("Blend", response.Page);
            return response;
        }

        public bool UpdateFilters(FilterUpdateModel model)
        {
            return Database.UpdateFilters("Blend", model);
        }

        /// <summary>
        /// Builds an .xlsx in memory with one sheet, "Blend": a header row and one row per blend of
        /// the current company that matches the search term.
        /// </summary>
        public byte[] ExportToExcel(string searchTerm = "")
        {
            int companyId = Database.CurrentCompanyId();
            string unitSystem = _database.CompanySetting.First(c => c.Id == companyId).UnitSystem ?? "Metric";

            var rows = new List<string?[]>
            {
                new[] { "Product", "Main Lot Number", "Batch Number", "Output Tank", "Recipe", "ABV", "Produced Volume",
                    "Blend Type", "Start Date", "Expected Finish Date", "Finish Date", "Status", "Details" }
            };
            // Each header column above has a value here in the same position, and volume reads as,
            // for example, "120 Liters", with the unit taken from the unit system.
            rows.AddRange(Search(Rows(companyId, unitSystem), searchTerm).Select(b => new[]
            {
                b.ProductName, b.MasterLot, b.Lot, b.EquipmentName, b.RecipeName, $"{b.ABV}", $"{b.ProducedVol} {b.UOM}",
                b.BlendType, SpreadsheetWriter.Date(b.StartDate), SpreadsheetWriter.Date(b.ExpectedFinishDate), SpreadsheetWriter.Date(b.FinishDate), b.BlendStatus, b.Details
            }));
            return SpreadsheetWriter.Workbook("Blend", rows);
        }

        /// <summary>
        /// Every blend of the company as a table row, unsorted and unpaged.
        /// </summary>
        private List<BlendTableModel> Rows(int companyId, string unitSystem)
        {
            // Each lookup is loaded once per call as an id-to-name map, so building the rows needs
            // no query per blend.
            var products = _database.Product.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            var recipes = _database.Recipe.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            var equipment = _database.Equipment.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            var lots = _database.Lot.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            var blendTypes = _database.BlendType.Where(c => c.CompanyId == companyId).ToDictionary(c => c.Id, c => c.Name);
            // Status names come from the BottlingStatus table and are not filtered by company.
            var statuses = _database.BottlingStatus.ToDictionary(c => c.Id, c => c.Name);
            // Only raw-product movements are loaded, and HasStock narrows them to one product per
            // costing row.
            var movements = _database.StockMovement.Where(c => c.CompanyId == companyId && c.ProductType == "RawProduct").ToList();
            var costings = _database.ProductionRecipeCosting.Where(c => c.CompanyId == companyId).ToList();

            // ToList runs the blend query first, so the projection and its dictionary lookups run
            // in memory. A missing product reads "n/a", and missing equipment 7 reads "Deleted
            // Equipment (ID: 7)". All is true over an empty set, so a blend with no costing rows
            // for its lot counts as having enough stock.
            return _database.Blend.Where(c => c.CompanyId == companyId).ToList().Select(item => new BlendTableModel
            {
                Id = item.Id,
                BlendStatus = statuses.GetValueOrDefault(item.StatusId, ""),
                ProductName = products.GetValueOrDefault(item.ProductId, "n/a"),
                RecipeId = item.RecipeId,
                RecipeName = recipes.GetValueOrDefault(item.RecipeId, "n/a"),
                EquipmentId = item.EquipmentId,
                EquipmentName = equipment.GetValueOrDefault(item.EquipmentId, $"Deleted Equipment (ID: {item.EquipmentId})"),
                MasterLotId = item.MasterLotId,
                MasterLot = lots.GetValueOrDefault(item.MasterLotId, ""),
                Lot = item.Lot,
                BlendTypeId = item.BlendTypeId,
                BlendType = blendTypes.GetValueOrDefault(item.BlendTypeId, ""),
                StartDate = item.StartDate,
                ExpectedFinishDate = item.ExpectedFinishDate,
                FinishDate = item.FinishDate,
                ABV = item.ABV,
                ProducedVol = item.ProducedVol,
                Quantity = item.Quantity,
                LossPercentExpected = item.LossPercentExpected,
                Details = item.Details,
                UOM = unitSystem == "Metric" ? "Liters" : "Gallons",
                HasSufficientStock = costings.Where(c => c.ProcessLot == item.Lot).All(c => HasStock(c, movements))
            }).ToList();
        }

        /// <summary>
        /// Whether a costing row's requirement (UnitQty times UnitBatchRequired, 0 counting as 1)
        /// is covered by the raw product's net stock at the row's location, or, with none set, over
        /// every location once one holds a positive stock. Exact stock is enough.
        /// </summary>
        private static bool HasStock(productionrecipecosting costing, List<stockmovement> movements)
        {
            // Nets the movements per location: Add counts plus, Subtract counts minus, and any
            // other value counts zero, so +10 and -4 at location 5 give 6.
            var stock = movements.Where(m => m.ProductId == costing.RawProductId)
                .GroupBy(m => m.StockLocationId)
                .Select(g => new { LocationId = g.Key, Qty = g.Sum(m => m.AddSubtract == "Add" ? m.Qty : m.AddSubtract == "Subtract" ? -m.Qty : 0) })
                .ToList();
            // With a set location only that location counts. With none set, the first location
            // with positive stock is picked, and if none is positive, locationId is 0 and only
            // movements at location 0 count.
            int locationId = costing.StockLocationId > 0 ? costing.StockLocationId : stock.FirstOrDefault(s => s.Qty > 0)?.LocationId ?? 0;
            // Example: the costing has no location and stock is {3: -2, 5: 10}. Location 5 is
            // picked, then every location sums to 8, so UnitQty 4 with UnitBatchRequired 2 needs 8
            // and passes.
            decimal have = stock.Where(s => s.LocationId == locationId || (locationId > 0 && costing.StockLocationId <= 0)).Sum(s => s.Qty);
            return costing.UnitQty * (costing.UnitBatchRequired == 0 ? 1 : costing.UnitBatchRequired) <= have;
        }

        /// <summary>
        /// Keeps the rows whose texts contain the search term, compared in lower case, in their order.
        /// </summary>
        private static List<BlendTableModel> Search(List<BlendTableModel> rows, string searchTerm)
        {
            return TableRows.Search(rows, searchTerm, c => new[] { c.ProductName, c.RecipeName, c.EquipmentName, c.Lot, c.MasterLot, c.BlendStatus, c.BlendType, c.Details });
        }
    }
}

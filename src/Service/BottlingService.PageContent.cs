/*
 * Builds the bottling page model for the current company. It reads the company's unit setting,
 * fills the form dropdowns from company tables and from fixed string choices, and then checks page
 * access. Next it loads the company's bottling runs, along with their lots, raw products, stock
 * movements and costing rows, and turns each run into a table row. Each row gets its raw-material
 * shortages, display names, stock location and any third-party job with its materials and
 * processes. The rows are sorted by the active page-setting columns, filtered by the search term
 * and cut to one page, and that page is saved. Keg containers and a raw product list with supplier
 * names are added last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DalteRio.Models;
using DalteRio.Models.Database;


namespace DalteRio.Service
{
    public partial class BottlingService : IBottlingService
    {
        /// <summary>
        /// Returns one page of bottling rows plus every list the page's forms need. A page of 0
        /// means the page number stored in the "Bottling" page settings is used instead. An empty
        /// search term skips filtering. The page size sets both how many rows come back and how
        /// TotalPages is worked out.
        /// </summary>
        public BottlingContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10)
        {
            // This company id scopes most queries below. The status list and the Filling task list
            // are the exceptions and are read without a company filter.
            int companyId = Database.CurrentCompanyId();
            // First throws when the company has no CompanySetting row, so a company without
            // settings cannot open this page.
            var companySetting = _database.CompanySetting.First(c => c.Id == companyId);
            // A null unit system counts as Metric. Further down, only the exact value "Metric"
            // gives Liters; any other value gives Gallons.
            string unitSystem = companySetting.UnitSystem ?? "Metric";

            // Each database-backed dropdown is run with ToList while the object is being built, so
            // all of them are loaded before the access check below. Recipes and Products list
            // active rows only, while Equipment, Lots, Users, Contacts and raw products list every
            // company row. Tasks is filtered by ProductionStage "Filling" rather than by company
            // and has no OrderBy, so its order is not fixed. Bottles, Caps, Cartons, Dividers,
            // Labels and StickerCarton each run the same raw product query. In the fixed string
            // lists, Id equals the shown text, except Additions, where "None" shows as "No
            // Addition".
            BottlingContentModel response = new BottlingContentModel()
            {
                PageSettings = Database.PageSettings("Bottling"),
                Equipments = new CustomDropdownModel
                {
                    UniqueId = "Process-EquipmentId",
                    FieldName = "EquipmentId",
                    FieldDisplayName = "Equipment *",
                    FieldIcon = "fas fa-tools",
                    ErrorMessage = $"No equipment available, please create one first.",
                    Items = _database.Equipment.Where(c => c.CompanyId == companyId)
                                                                        .OrderBy(c => c.Name)
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.Name
                                                                        })
                                                                        .ToList()
                },
                Recipes = new CustomDropdownModel
                {
                    UniqueId = "Process-RecipeId",
                    FieldName = "RecipeId",
                    FieldDisplayName = "Recipe *",
                    FieldIcon = "fas fa-book",
                    ErrorMessage = $"No recipes available, please create one first.",
                    Items = _database.Recipe.Where(c => c.CompanyId == companyId && c.Active == true)
                                                                        .OrderBy(c => c.Name)
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.Name
                                                                        })
                                                                        .ToList()
                },
                Products = new CustomDropdownModel
                {
                    UniqueId = "Process-ProductId",
                    FieldName = "ProductId",
                    FieldDisplayName = "Product *",
                    FieldIcon = "fas fa-box-open",
                    ErrorMessage = $"No products available, please create one first.",
                    Items = _database.Product.Where(c => c.CompanyId == companyId && c.Active == true)
                                                                        .OrderBy(c => c.Name)
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.Name
                                                                        })
                                                                        .ToList()
                },
                TPBProducts = new CustomDropdownModel
                {
                    UniqueId = "TPB-ProductId",
                    FieldName = "ProductId",
                    FieldDisplayName = "Product *",
                    FieldIcon = "fas fa-box-open",
                    ErrorMessage = $"No products available, please create one first.",
                    Items = _database.Product.Where(c => c.CompanyId == companyId && c.Active == true)
                                                                        .OrderBy(c => c.Name)
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.Name
                                                                        })
                                                                       .ToList()
                },
                StockLocations = new CustomDropdownModel
                {
                    UniqueId = "Process-StockLocationId",
                    FieldName = "StockLocationId",
                    FieldDisplayName = "Stock Location",
                    FieldIcon = "fa-solid fa-location-dot",
                    ErrorMessage = $"No stock locations available, please create one first.",
                    Items = _database.StockLocation.Where(c => c.CompanyId == companyId)
                                                                        .OrderBy(c => c.LocationName)
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.LocationName
                                                                        })
                                                                        .ToList()
                },
                Lots = new CustomDropdownModel
                {
                    UniqueId = "Process-MasterLotId",
                    FieldName = "MasterLotId",
                    FieldDisplayName = "Main Lot Number *",
                    FieldIcon = "fa-solid fa-hashtag",
                    ErrorMessage = $"No lots available, please create one first.",
                    Items = _database.Lot.Where(c => c.CompanyId == companyId)
                                                                        .OrderBy(c => c.Name)
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.Name
                                                                        })
                                                                        .ToList()
                },
                Tasks = new CustomDropdownModel
                {
                    UniqueId = "Process-Task",
                    FieldName = "Task",
                    FieldDisplayName = "Allocate Task *",
                    FieldIcon = "fas fa-tools",
                    Items = _database.ProductionTasks.Where(c => c.ProductionStage == "Filling")
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.Name
                                                                        })
                                                                        .ToList()
                },
                AssignedUser = new CustomDropdownModel
                {
                    UniqueId = "Process-AssignedUserId",
                    FieldName = "AssignedUser",
                    FieldDisplayName = "Assigned Task To *",
                    FieldIcon = "fa-solid fa-user",
                    Items = _database.User.Where(c => c.CompanyId == companyId)
                                                                        .OrderBy(c => c.Name)
                                                                        .Select(item => new CustomDropdownItemModel
                                                                        {
                                                                            Id = item.Id,
                                                                            Name = item.Name
                                                                        })
                                                                        .ToList()
                },
                Contact = new CustomDropdownModel
                {
                    UniqueId = "TPB-Contact",
                    FieldName = "ContactId",
                    FieldDisplayName = "Client / Contact",
                    FieldIcon = "fas fa-user",
                    ErrorMessage = $"No contacts available",
                    Items = _database.Contact
                        .Where(c => c.CompanyId == companyId)
                        .OrderBy(c => c.CompanyName)
                        .Select(c => new CustomDropdownItemModel
                        {
                            Id = c.Id,
                            Name = c.CompanyName
                        })
                        .ToList()
                },
                LotNumber = new CustomDropdownModel
                {
                    UniqueId = "TPB-LotNumber",
                    FieldName = "LotNumber",
                    FieldDisplayName = "Lot Number",
                    FieldIcon = "fas fa-gear",
                    ErrorMessage = $"No lot available",
                    Items = _database.Lot
                        .Where(c => c.CompanyId == companyId)
                        .OrderBy(c => c.Name)
                        .Select(c => new CustomDropdownItemModel
                        {
                            Id = c.Id,
                            Name = c.Name
                        })
                        .ToList()
                },
                Bottles = new CustomDropdownModel
                {
                    UniqueId = "TPB-Bottle",
                    FieldName = "BottleId",
                    FieldDisplayName = "Bottle",
                    FieldIcon = "fas fa-wine-bottle",
                    Items = _database.RawProduct
                        .Where(r => r.CompanyId == companyId)
                        .OrderBy(r => r.Name)
                        .Select(r => new CustomDropdownItemModel
                        {
                            Id = r.Id,
                            Name = r.Name
                        })
                        .ToList()
                },
                Caps = new CustomDropdownModel
                {
                    UniqueId = "TPB-Cap",
                    FieldName = "CapId",
                    FieldDisplayName = "Closure / Cap",
                    FieldIcon = "fas fa-capsules",
                    Items = _database.RawProduct
                        .Where(r => r.CompanyId == companyId)
                        .OrderBy(r => r.Name)
                        .Select(r => new CustomDropdownItemModel
                        {
                            Id = r.Id,
                            Name = r.Name
                        })
                        .ToList()
                },
                Cartons = new CustomDropdownModel
                {
                    UniqueId = "TPB-Carton",
                    FieldName = "CartonId",
                    FieldDisplayName = "Carton",
                    FieldIcon = "fas fa-boxes",
                    Items = _database.RawProduct
                        .Where(r => r.CompanyId == companyId)
                        .OrderBy(r => r.Name)
                        .Select(r => new CustomDropdownItemModel
                        {
                            Id = r.Id,
                            Name = r.Name
                        })
                        .ToList()
                },
                Dividers = new CustomDropdownModel
                {
                    UniqueId = "TPB-Divider",
                    FieldName = "DividerId",
                    FieldDisplayName = "Divider",
                    FieldIcon = "fas fa-box-open",
                    Items = _database.RawProduct
                        .Where(r => r.CompanyId == companyId)
                        .OrderBy(r => r.Name)
                        .Select(r => new CustomDropdownItemModel
                        {
                            Id = r.Id,
                            Name = r.Name
                        })
                        .ToList()
                },
                Labels = new CustomDropdownModel
                {
                    UniqueId = "TPB-Label",
                    FieldName = "LabelId",
                    FieldDisplayName = "Label",
                    FieldIcon = "fas fa-tag",
                    Items = _database.RawProduct
                        .Where(r => r.CompanyId == companyId)
                        .OrderBy(r => r.Name)
                        .Select(r => new CustomDropdownItemModel
                        {
                            Id = r.Id,
                            Name = r.Name
                        })
                        .ToList()
                },
                StickerCarton = new CustomDropdownModel
                {
                    UniqueId = "TPB-StickerCarton",
                    FieldName = "StickerCartonId",
                    FieldDisplayName = "Sticker / Carton",
                    FieldIcon = "fas fa-sticky-note",
                    Items = _database.RawProduct
                        .Where(r => r.CompanyId == companyId)
                        .OrderBy(r => r.Name)
                        .Select(r => new CustomDropdownItemModel
                        {
                            Id = r.Id,
                            Name = r.Name
                        })
                        .ToList()
                },
                Stickers = new CustomDropdownMultipleStringModel
                {
                    UniqueId = "TPB-Stickers",
                    FieldName = "StickersId",
                    FieldDisplayName = "Sticker Position",
                    FieldIcon = "fas fa-tags",
                    Items = new List<CustomDropdownStringItemModel>
                    {
                        new CustomDropdownStringItemModel { Id = "Long Side", Name = "Long Side" },
                        new CustomDropdownStringItemModel { Id = "Short Side", Name = "Short Side" },
                        new CustomDropdownStringItemModel { Id = "Top", Name = "Top" },
                        new CustomDropdownStringItemModel { Id = "Bottom", Name = "Bottom" }
                    }
                },
                Tartrate = new CustomDropdownMultipleStringModel
                {
                    UniqueId = "TPB-Tartrate",
                    FieldName = "TartrateId",
                    FieldDisplayName = "Tartrate Stabilization",
                    FieldIcon = "fas fa-flask",
                    Items = new List<CustomDropdownStringItemModel>
                    {
                        new CustomDropdownStringItemModel { Id = "No Stabilization", Name = "No Stabilization" },
                        new CustomDropdownStringItemModel { Id = "Cold Stabilization", Name = "Cold Stabilization" },
                        new CustomDropdownStringItemModel { Id = "Potassium Tartrate Removal", Name = "Potassium Tartrate Removal" }
                    }
                },
                Filtration = new CustomDropdownMultipleStringModel
                {
                    UniqueId = "TPB-Filtration",
                    FieldName = "FiltrationId",
                    FieldDisplayName = "Filtration",
                    FieldIcon = "fas fa-filter",
                    Items = new List<CustomDropdownStringItemModel>
                    {
                        new CustomDropdownStringItemModel { Id = "None", Name = "None" },
                        new CustomDropdownStringItemModel { Id = "Coarse Filter", Name = "Coarse Filter" },
                        new CustomDropdownStringItemModel { Id = "Fine Filter", Name = "Fine Filter" },
                        new CustomDropdownStringItemModel { Id = "Sterile Filter", Name = "Sterile Filter" },
                        new CustomDropdownStringItemModel { Id = "Crossflow Filter", Name = "Crossflow Filter" }
                    }
                },
                Additions = new CustomDropdownMultipleStringModel
                {
                    UniqueId = "TPB-Additions",
                    FieldName = "AdditionsId",
                    FieldDisplayName = "Additions (TA, RS, CO2, SO2)",
                    FieldIcon = "fas fa-plus",
                    Items = new List<CustomDropdownStringItemModel>
                    {
                        new CustomDropdownStringItemModel { Id = "None", Name = "No Addition" },
                        new CustomDropdownStringItemModel { Id = "Tartaric Acid (TA)", Name = "Tartaric Acid (TA)" },
                        new CustomDropdownStringItemModel { Id = "Residual Sugar (RS)", Name = "Residual Sugar (RS)" },
                        new CustomDropdownStringItemModel { Id = "CO2 Addition", Name = "CO2 Addition" },
                        new CustomDropdownStringItemModel { Id = "SO2 Addition", Name = "SO2 Addition" },
                        new CustomDropdownStringItemModel { Id = "Other", Name = "Other" }
                    }
                },
                Blending = new CustomDropdownMultipleStringModel
                {
                    UniqueId = "TPB-Blending",
                    FieldName = "BlendingId",
                    FieldDisplayName = "Blending",
                    FieldIcon = "fas fa-vial",
                    Items = new List<CustomDropdownStringItemModel>
                    {
                        new CustomDropdownStringItemModel { Id = "None", Name = "None" },
                        new CustomDropdownStringItemModel { Id = "Varietal Blend", Name = "Varietal Blend" },
                        new CustomDropdownStringItemModel { Id = "Reserve Blend", Name = "Reserve Blend" },
                        new CustomDropdownStringItemModel { Id = "Vintage Blend", Name = "Vintage Blend" },
                        new CustomDropdownStringItemModel { Id = "Special Blend", Name = "Special Blend" }
                    }
                },
                UnitSystem = unitSystem
            };

            // Page access validation
            if (response.PageSettings.Access == false)
            {
                // The check can only run after PageSettings has been filled in by the initializer
                // above. A page without access ends here with an exception instead of a model.
                throw new ForbiddenException();
            }

            // The first Select runs in the database and looks up the unit name for each active
            // product with a subquery. ToList then materialises the anonymous rows, and the second
            // Select maps them to ProductSizeModel in memory.
            response.ProductSizes = _database.Product.Where(p => p.CompanyId == companyId && p.Active)
            .Select(p => new
            {
                p.Id,
                p.Volume,
                UOM = _database.UnitOfMeasurement
                                .FirstOrDefault(u => u.Id == p.UnitOfMeasureId)
                                .Name
            })
            .ToList()
            .Select(x => new ProductSizeModel
            {
                ProductId = x.Id,
                Volume = x.Volume,
                UOM = x.UOM
            })
            .ToList();

            // Get all bottling records for the company
            var bottlingList = _database.Bottling
                .Where(c => c.CompanyId == companyId)
                .ToList();

            // Statuses are read without a company filter. Each run's StatusId is looked up in this
            // list further down.
            var bottlingStatus = _database.BottlingStatus.ToList();
            // Lots are kept so that each run's MasterLotId can be turned into a lot name.
            var lots = _database.Lot.Where(c => c.CompanyId == companyId).ToList();
            // The whole RawProduct table is read first and then filtered to the company in memory.
            // The resulting list supplies names for the shortage messages.
            var rawProducts = _database.RawProduct.ToList().Where(c => c.CompanyId == companyId).ToList();
            var warehouses = _database.StockLocation.ToList().Where(c => c.CompanyId == companyId).ToList();
            // Like the raw products, all stock movements are read and then reduced to this company
            // in memory. Both the raw-material shortage check and the product stock totals use
            // this one list.
            var stockMovementsAll = _database.StockMovement.ToList()
             .Where(c => c.CompanyId == companyId).ToList();
            // The company's costing rows, matched to each run by lot in the loop below.
            var productionRecipeCosting = _database.ProductionRecipeCosting.Where(c => c.CompanyId == companyId).ToList();
            // These product and recipe lists include inactive rows, unlike the Products and
            // Recipes dropdowns built above.
            var products = _database.Product.Where(c => c.CompanyId == companyId).ToList();
            var recipes = _database.Recipe.Where(c => c.CompanyId == companyId).ToList();

            // Build the model list without loading Job in initial query shape
            foreach (var item in bottlingList)
            {
                // Only this company's costing rows sharing the run's LotBottling value feed the
                // shortage check; another company may hold the same lot number.
                var prodCosting = productionRecipeCosting.Where(x => x.ProcessLot == item.LotBottling).ToList();
                // One message is added per costing row that needs more than is in stock. An empty
                // list means the run has enough material, and so does a run with no costing rows
                // at all.
                var stockShortages = new List<string>();
                foreach (var costing in prodCosting)
                {
                    // This can be null when the raw product is not in the company's list. It is
                    // used only for the name in a shortage message.
                    var raw = rawProducts.FirstOrDefault(c => c.Id == costing.RawProductId);

                    decimal totalStock = 0;
                    // These are this raw product's movements across every company location. Only
                    // rows marked ProductType "RawProduct" count, so product movements sharing the
                    // same id are kept out.
                    var movements = stockMovementsAll
                            .Where(m => m.ProductId == costing.RawProductId && m.ProductType == "RawProduct")
                            .ToList();

                    // An explicit location on the costing row wins. A null or 0 location means no
                    // location was chosen, and then the stock of every location counts.
                    int? effectiveStockLocationId = costing.StockLocationId;
                    // everyLocation stays fixed for the rest of this costing row. The location id
                    // itself may still be replaced by the search just below.
                    bool everyLocation = effectiveStockLocationId == null || effectiveStockLocationId == 0;


                    if (everyLocation)
                    {
                        // With no stock location on the costing row, some location must hold a
                        // positive net stock. Example: net 0 at location 3, 5 at location 7 and
                        // 40 at location 9 gives 45.
                        var stockedLocation = movements
                        .GroupBy(m => m.StockLocationId)
                        .Select(g => new { LocationId = g.Key, Stock = g.Sum(sm => sm.AddSubtract == "Add" ? sm.Qty : -sm.Qty) })
                        .FirstOrDefault(g => g.Stock > 0);
                        // The found id only serves to open the gate below; because everyLocation
                        // is still true, the sum still covers every location. If no location has a
                        // positive net stock, the id stays null or 0 and totalStock stays 0. For
                        // example, net -2 at location 3 and 0 at location 7 gives a stock of 0.
                        if (stockedLocation != null) effectiveStockLocationId = stockedLocation.LocationId;
                    }



                    // With an explicit location on the costing row, this gate is open. Only that
                    // location's movements are then summed.
                    if (effectiveStockLocationId != null && effectiveStockLocationId > 0)
                    {
                        // The filter keeps every movement when everyLocation is set, and otherwise
                        // only movements at the chosen location.
                        foreach (var movement in movements.Where(m => everyLocation || m.StockLocationId == effectiveStockLocationId))
                        {
                            // Only the exact strings "Add" and "Subtract" change the total. A
                            // movement with any other AddSubtract value is skipped in this loop.
                            if (movement.AddSubtract == "Add")
                            {
                                // Quantities are decimals, so part units add up exactly.
                                totalStock += movement.Qty;
                            }
                            if (movement.AddSubtract == "Subtract")
                            {
                                // The total can go negative when subtractions outweigh additions.
                                // It is then shown as such in the message.
                                totalStock -= movement.Qty;
                            }

                        }
                    }

                    // A batch count of 0 is treated as one batch. For example, UnitQty 24 with
                    // UnitBatchRequired 0 needs 24, and with UnitBatchRequired 3 it needs 72.
                    decimal unitBatchRequired = costing.UnitBatchRequired == 0 ? 1 : costing.UnitBatchRequired;
                    // This is the full quantity the run needs from this raw product, compared with
                    // the summed stock just below.
                    decimal requiredTotalQty = costing.UnitQty * unitBatchRequired;

                    // The comparison is strict, so stock exactly equal to the requirement is not a
                    // shortage. Need 72 with 72 in stock passes, while need 72 with 50 in stock
                    // fails.
                    if (requiredTotalQty > totalStock)
                    {
                        // A missing raw product is still reported, under the name "Unknown".
                        var rawProductName = raw?.Name ?? "Unknown";
                        // The message reads like "Name (Need: 72, Have: 50)", with both numbers
                        // printed as decimals.
                        stockShortages.Add($"{rawProductName} (Need: {requiredTotalQty}, Have: {totalStock})");
                    }
                }

                // Global stock for products
                var productGlobalStock = stockMovementsAll
                   .Where(c => c.ProductType == "Product")
                   .GroupBy(c => c.ProductId)
                   .Select(g => new {
                       ProductId = g.Key,
                       TotalStock = g.Sum(m => m.AddSubtract == "Add" ? m.Qty : -m.Qty)
                   })
                   .ToDictionary(x => x.ProductId, x => x.TotalStock);

                // A run counts as sufficiently stocked only when none of its costing rows fell
                // short.
                bool hasSufficientStock = stockShortages.Count == 0;
                // The messages are joined with ", " for the tooltip. When nothing is short, the
                // tooltip is an empty string.
                string stockShortageTooltip = string.Join(", ", stockShortages);
                // First throws when a run's StatusId has no row in the status list, so every run
                // must point to an existing status.
                string statusName = bottlingStatus.First(c => c.Id == item.StatusId).Name;
                // Names are resolved from all of the company's products and recipes, active or
                // not. A run that points to a removed product or recipe shows "n/a".
                string productName = products.FirstOrDefault(c => c.Id == item.ProductId)?.Name ?? "n/a";
                string recipeName = recipes.FirstOrDefault(c => c.Id == item.RecipeId)?.Name ?? "n/a";
                // The equipment name comes from the dropdown list built above, which holds only
                // this company's equipment. An id outside that list, such as 42, shows as "Deleted
                // Equipment (ID: 42)".
                var equipment = response.Equipments?.Items.FirstOrDefault(c => c.Id == item.EquipmentId);
                string equipmentName = equipment?.Name ?? $"Deleted Equipment (ID: {item.EquipmentId})";
                // This stays null when the run has no matching lot in the company's lots.
                string? masterLotName = lots.FirstOrDefault(c => c.Id == item.MasterLotId)?.Name;

                // Stock location logic
                int effectiveStockLocationIdEdit = 0;
                // A run with a stock movement takes its location from that movement. Each such run
                // costs one extra database query, and First throws if the movement id no longer
                // exists. Runs without a movement report location 0.
                if (item.StockMovementId > 0)
                {
                    var movementEdit = _database.StockMovement.First(c => c.Id == item.StockMovementId);
                    effectiveStockLocationIdEdit = movementEdit.StockLocationId;
                }

                // This is the same for every run. It depends only on the company unit system read
                // at the start.
                string unitOfMeasurement = unitSystem == "Metric" ? "Liters" : "Gallons";

                // Check for 3rd-party job and load it separately (keeps EF query strongly typed)
                bool hasThirdPartyJob = _database.BottlingJob.Any(j => j.BottlingId == item.Id);
                // The flag above and this entity come from two separate queries on the same
                // BottlingId. Only the entity decides whether a job model is built.
                var jobEntity = _database.BottlingJob.FirstOrDefault(j => j.BottlingId == item.Id);
                BottlingJobModel? jobModel = null;
                if (jobEntity != null)
                {
                    // Only this job's materials are copied into new bottlingjobmaterial objects,
                    // and only the listed columns are filled.
                    var materials = _database.BottlingJobMaterial
                        .Where(m => m.BottlingJobId == jobEntity.Id)
                        .Select(m => new bottlingjobmaterial
                        {
                            Id = m.Id,
                            BottlingJobId = m.BottlingJobId,
                            MaterialCategory = m.MaterialCategory,
                            RawProductId = m.RawProductId,
                            Quantity = m.Quantity,
                            Notes = m.Notes,
                            DeliveryDate = m.DeliveryDate,
                            RawProductName = m.RawProductName
                        })
                        .ToList();

                    // The process rows carry a section, an option name and a value for this job.
                    var processes = _database.BottlingJobProcess
                        .Where(p => p.BottlingJobId == jobEntity.Id)
                        .Select(p => new bottlingjobprocess
                        {
                            Id = p.Id,
                            BottlingJobId = p.BottlingJobId,
                            Section = p.Section,
                            OptionName = p.OptionName,
                            Value = p.Value
                        })
                        .ToList();

                    // The job model copies the job's scalar fields and attaches the two lists. For
                    // runs without a job, it stays null.
                    jobModel = new BottlingJobModel
                    {
                        Id = jobEntity.Id,
                        CompanyId = jobEntity.CompanyId,
                        BottlingId = jobEntity.BottlingId,
                        ContactId = jobEntity.ContactId,
                        LotNumber = jobEntity.LotNumber,
                        ProductId = jobEntity.ProductId,
                        WarehouseNumberProducer = jobEntity.WarehouseNumberProducer,
                        WSBNumber = jobEntity.WSBNumber,
                        ExCellar = jobEntity.ExCellar,
                        SealApplicationNumber = jobEntity.SealApplicationNumber,
                        BottlingDate = jobEntity.BottlingDate,
                        Cultivar = jobEntity.Cultivar,
                        Vintage = jobEntity.Vintage,
                        LabelAlcohol = jobEntity.LabelAlcohol,
                        ProductionArea = jobEntity.ProductionArea,
                        LandOfExport = jobEntity.LandOfExport,
                        TransportContractor = jobEntity.TransportContractor,
                        Process_BottlingOnly = jobEntity.Process_BottlingOnly,
                        Process_BottlingAndLabel = jobEntity.Process_BottlingAndLabel,
                        Process_LabelOnly = jobEntity.Process_LabelOnly,
                        BoardDate = jobEntity.BoardDate,
                        LoadDate = jobEntity.LoadDate,
                        SpecialInstructions = jobEntity.SpecialInstructions,
                        SignedName = jobEntity.SignedName,
                        SignedDate = jobEntity.SignedDate,
                        Materials = materials,
                        Processes = processes
                    };
                }

                // Each run becomes one table row. All rows are collected here before sorting,
                // searching and paging cut the list down.
                response.Bottling.Add(new BottlingTableModel
                {
                    Id = item.Id,
                    StatusId = item.StatusId,
                    BottlingStatus = statusName,
                    ProductId = item.ProductId,
                    ProductName = productName,
                    RecipeId = item.RecipeId,
                    RecipeName = recipeName,
                    EquipmentId = item.EquipmentId,
                    EquipmentName = equipmentName,
                    StartDate = item.StartDate,
                    DueDate = item.DueDate,
                    FinishDate = item.FinishDate,
                    Quantity = item.Quantity,
                    Size = item.Size,
                    Details = item.Details,
                    LotBottling = item.LotBottling,
                    UOM = unitOfMeasurement,
                    StockMovementId = item.StockMovementId,
                    StockLocationId = effectiveStockLocationIdEdit,
                    MasterLotId = item.MasterLotId,
                    MasterLot = masterLotName,
                    HasSufficientStock = hasSufficientStock,
                    StockShortageTooltip = stockShortageTooltip,
                    TotalVolume = item.TotalVolume,
                    TotalFilled = item.TotalFilled,
                    LossPercentExpected = item.LossPercentExpected,
                    LossQtyExpected = item.LossQtyExpected,
                    LossQtyActual = item.LossQtyActual,
                    BatchABVVerified = item.BatchABVVerified,
                    Kegging = item.Kegging,
                    TotalStockAllLocations = productGlobalStock.ContainsKey(item.ProductId) ? productGlobalStock[item.ProductId] : 0,
                    HasThirdPartyBottlingJob = hasThirdPartyJob,
                    Job = jobModel
                });
            }

            // Apply ordering
            if (response.PageSettings.OrderBy.First(c => c.ColumnName == "Product Name").Active)
            {
                // Each active column re-sorts the whole list. Because Enumerable.OrderBy is
                // stable, a later active sort becomes the main key and earlier ones break ties.
                // For example, with Product Name and Status both active, rows end up sorted by
                // status and, within one status, by product name.
                response.Bottling = response.Bottling.OrderBy(c => c.ProductName).ToList();
            }

            // First throws when the page settings have no entry with this column name. That is
            // also true for each of the other three sort columns.
            if (response.PageSettings.OrderBy.First(c => c.ColumnName == "Output Tank").Active)
            {
                response.Bottling = response.Bottling.OrderBy(c => c.EquipmentName).ToList();
            }

            if (response.PageSettings.OrderBy.First(c => c.ColumnName == "Start Date").Active)
            {
                // Start dates sort in ascending order, like the other three columns.
                response.Bottling = response.Bottling.OrderBy(c => c.StartDate).ToList();
            }

            if (response.PageSettings.OrderBy.First(c => c.ColumnName == "Status").Active)
            {
                response.Bottling = response.Bottling.OrderBy(c => c.BottlingStatus).ToList();
            }

            // Searching runs after sorting and before paging, so the page count reflects only the
            // rows that match.
            if (searchTerm != "")
            {
                // SearchBottling receives the already sorted list, and its result replaces the
                // rows.
                response.Bottling = SearchBottling(response.Bottling, searchTerm);
            }


            // Pages count from 1. A request for page 0 falls back to the stored page.
            page = page == 0 ? response.PageSettings.PageNo : page;

            // For example, page 3 with page size 10 gives offset 20, so rows 21 to 30 are
            // returned.
            int offset = (page - 1) * pageSize;

            // This total is counted after the search and before paging.
            int total = response.Bottling.Count();

            // Rounding up keeps a partial last page: 25 rows at 10 per page gives 2.5, which
            // becomes 3 pages. With no rows, TotalPages is 0.
            response.TotalPages = (int)Math.Ceiling((double)total / pageSize);

            response.SearchTerm = searchTerm;
            // The page is echoed back as requested. A page beyond the last one gives an empty row
            // list, because Skip passes over every row.
            response.Page = page;

            // Skip and Take reduce the full sorted and filtered list to the requested page.
            response.Bottling = response.Bottling.Skip(offset).Take(pageSize).ToList();

            // The page actually used is saved under "Bottling", including a page that was itself
            // taken from the settings.
            Database.UpdateLastPage("Bottling", page);

            // This keeps company equipment of type 12 that has no ContainerTracking row with a
            // status other than 4. Equipment with no tracking rows at all is therefore included.
            // Only Id, Name, TotalCapacity and Code are filled in the new equipment objects.
            response.KegContainers = _database.Equipment
                  .Where(e => e.CompanyId == companyId && e.EquipmentTypeId == 12 && !_database.ContainerTracking.Any(c => c.EquipmentId == e.Id && c.StatusId != 4))
                  .OrderBy(e => e.Name)
                  .Select(e => new equipment
                  {
                      Id = e.Id,
                      Name = e.Name,
                      TotalCapacity = e.TotalCapacity,
                      Code = e.Code
                  })
                  .ToList();

            // The supplier name comes from a subquery on Contact. It is null when no contact has
            // the raw product's SupplierId.
            response.RawProducts = _database.RawProduct
                .Where(r => r.CompanyId == companyId)
                .OrderBy(r => r.Name)
                .Select(r => new RawProductThirdPartyModel
                {
                    Id = r.Id,
                    Name = r.Name,
                    SupplierId = r.SupplierId,
                    SupplierName = _database.Contact.Where(c => c.Id == r.SupplierId).Select(c => c.CompanyName).FirstOrDefault(),
                    SupplierSKU = r.SupplierSKU
                })
                .ToList();

            // The model goes back with its dropdowns, the current page of rows, paging numbers,
            // keg containers and raw products.
            return response;
        }
      }
}

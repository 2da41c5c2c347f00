/*
 * Creates bottling runs for the current company and moves them to a started status. Create gives
 * the run a fresh lot number, status 1 and the company, then saves it inside a transaction. It
 * adds one cost line per costing row of the run's recipe, priced from the company's raw products.
 * It writes a history entry before committing. StartBottling sets status 2 on a run of that
 * company.
 */
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public partial class BottlingService: IBottlingService
    {
        /// <summary>
        /// Returns true only after the commit; an exception thrown earlier disposes the uncommitted
        /// transaction, so nothing is kept.
        /// </summary>
        public bool Create(bottling model) {
            int companyId = Database.CurrentCompanyId();
            string newLotNumber = GenerateLotNumber();
            model.LotBottling = newLotNumber;
            model.StockMovementId = 0;
            model.StatusId = 1;
            model.CompanyId = companyId;

            // The run, its cost lines and its history entry are kept together or not at all.
            using var transaction = _database.Database.BeginTransaction();
            _database.Bottling.Add(model);
            // The run is saved before the cost lines so that model.Id can be used by the history
            // entry.
            _database.SaveChanges();

            var costs = _database.RecipeCosting
                    .Where(c => c.RecipeId == model.RecipeId)
                    .ToList();
            var rawMaterial = _database.RawProduct
                    .Where(c => c.CompanyId == companyId)
                    .ToList();
            // Takes the company's location with the lowest Id, or 0 if it has none.
            var stockLocationId = _database.StockLocation
                            .Where(s => s.CompanyId == companyId)
                            .OrderBy(s => s.Id)
                            .Select(s => s.Id)
                            .FirstOrDefault();

            var costProduction = new List<productionrecipecosting>();
            foreach(var cost in costs)
            {
                var unitCost = new productionrecipecosting();
                // First throws if a recipe row names a raw product that is not in the company's
                // list.
                var productCost = rawMaterial.First(c => c.Id == cost.RawProductId);
                // A product priced 50 for a quantity of 10 costs 5 per unit, so a recipe quantity
                // of 3 gives 15. A product quantity of zero throws on division.
                decimal subTotalCost = (productCost.Price / productCost.Qty) * cost.Qty;

                unitCost.CompanyId = Database.CurrentCompanyId();
                unitCost.RawProductId = cost.RawProductId;
                unitCost.RawProductLot = "N/A";
                unitCost.StockMovementId = 0;
                unitCost.StockLocationId = stockLocationId;
                unitCost.UnitCost = subTotalCost;
                unitCost.UnitQty = cost.Qty;
                unitCost.TotalQty = 0;
                // The cost lines link to the run by its lot, not by its Id.
                unitCost.ProcessLot = newLotNumber;

                costProduction.Add(unitCost);
            }

            _database.ProductionRecipeCosting.AddRange(costProduction);
            _database.SaveChanges();

            History.Create("Filling", "Create", model.Id,"");
            transaction.Commit();
            return true;

        }

        public bool StartBottling(int bottlingId) {
            int companyId = Database.CurrentCompanyId();
            var bottling = _database.Bottling
                .FirstOrDefault(c => c.Id == bottlingId && c.CompanyId == companyId);
            // A run that belongs to another company is treated as missing.
            if (bottling == null) { return false; }
            bottling.StatusId = 2;
            _database.SaveChanges();
            History.Create("Filling Start", "Update", bottling.Id, "");
            return true;
        }

        private string GenerateLotNumber()
        {
            string newLotNumber;
            int companyId = Database.CurrentCompanyId();
            int sequence = 1;
            while (true)
            {
                // Pads to three digits, so 7 becomes "007"; values past 999 simply grow longer.
                string seqStr = sequence.ToString("D3");
                string dateStr = DateTime.Now.ToString("ddMMyyyy");
                // Lots have the form day, month and four-digit year, then "-FILL-" and the
                // sequence. The count restarts at 001 for each date and is probed upward until
                // unused within the company.
                newLotNumber = $"{dateStr}-FILL-{seqStr}";

                bool exists = _database.Bottling
                          .Any(c => c.CompanyId == companyId && c.LotBottling == newLotNumber);

                if (!exists) break;

                sequence++;
            }
            return newLotNumber;
        }
    }
}

/*
 * Declares harvest pressing operations: paged listing with filters; create, start, edit and
 * delete; update page content; costing; quick purchase orders; batch requirement updates by
 * process lot; tasks; and Excel export.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IHarvestPressingService
    {
        HarvestPressingContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool Create(harvestpressing model);
        bool DeleteHarvestPressing(int harvestpressingId);
        bool StartHarvestPressing(int harvestpressingId);
        bool EditHarvestPressing(harvestpressing model);
        HarvestPressingUpdateContentModel PageUpdateContent(int harvestpressingId);
        int CreateQuickPurchaseOrderHarvestPressing(QuickPurchaseOrderHarvestPressingModel model);
        bool UpdateFilters(FilterUpdateModel model);
        /// <summary>
        /// Takes a costing update and returns the total production cost model, as the distillation
        /// and mash costing edits do.
        /// </summary>
        TotalProductionCostModel EditHarvestPressingCosting(ProductionCostingUpdateModel model);
        /// <summary>
        /// The batch is found by its process lot string, and the method returns an int, not a bool.
        /// </summary>
        int UpdateUnitBatchRequiredFromHarvestPressing(string processLot, decimal unitBatchRequired);
        byte[] ExportToExcel(string searchTerm = "");
        List<harvestpressing> GetFilteredHarvestPressing(string searchTerm);
        bool CreateTask(HarvestPressingTaskModel model);
    }
}

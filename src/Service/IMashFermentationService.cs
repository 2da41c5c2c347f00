/*
 * Declares the mash and fermentation process. One mashfermentation record passes through a mash
 * stage and a fermentation stage. Each stage has its own start, edit, costing, readings, quick
 * purchase orders, batch requirement updates and reading trends, and a finalize step follows.
 * Listing, filters, deletion, tasks and Excel export apply to the whole record.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IMashFermentationService
    {
        MashFermentationContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool Create(mashfermentation model);
        bool EditProcess(mashfermentation model);
        bool UpdateFilters(FilterUpdateModel model);
        bool DeleteMashFermentation(int mashfermentationId);
        /// <summary>
        /// The mash-stage members from here pair one to one with the fermentation-stage members
        /// further down, so a change to one stage usually has a counterpart in the other.
        /// </summary>
        MashContentModel PageContentMash(int mashfermentationId);
        bool EditMash(mashfermentation model);
        bool StartMash(int id);
        /// <summary>
        /// Costing edits return the total production cost model rather than a success flag.
        /// </summary>
        TotalProductionCostModel EditMashCosting(ProductionCostingUpdateModel model);
        bool CreateMashReadings(mashreadings model);
        /// <summary>
        /// Readings tables are paged, defaulting to page 0 and ten rows.
        /// </summary>
        MashReadingsTableModel MashReadings(int mashfermentationId, int page = 0, int pageSize = 10);
        bool RemoveMashReadings(int Id);
        bool UpdateMashReading(MashReadingModel model);

        int CreateQuickPurchaseOrderMash(QuickPurchaseOrderMashModel model);
        /// <summary>
        /// The batch is found by its process lot string rather than a record id.
        /// </summary>
        int UpdateUnitBatchRequiredFromMash(string processLot, decimal unitBatchRequired);
        /// <summary>
        /// Returns a list of trend points for one record id.
        /// </summary>
        List<MashReadingTrendModel> MashReadingTrend(int mashFermentationId);

        FermentationContentModel PageContentFermentation(int mashfermentationId);
        bool EditFermentation(mashfermentation model);
        bool StartFermentation(int id);
        TotalProductionCostModel EditFermentationCosting(ProductionCostingUpdateModel model);
        bool CreateFermentationReadings(fermentationreadings model);
        /// <summary>
        /// Paged with the same defaults as MashReadings.
        /// </summary>
        FermentationReadingsTableModel FermentationReadings(int mashfermentationId, int page = 0, int pageSize = 10);
        bool RemoveFermentationReadings(int Id);
        bool UpdateFermentationReading(FermentationReadingModel model);

        int CreateQuickPurchaseOrderFermentation(QuickPurchaseOrderFermentationModel model);

        /// <summary>
        /// Like the mash form, takes a process lot string and returns an int.
        /// </summary>
        int UpdateUnitBatchRequiredFromFermentation(string processLot, decimal unitBatchRequired);
        List<FermentationReadingTrendModel> FermentationReadingTrend(int mashFermentationId);

        /// <summary>
        /// Finalize create and update take the whole mashfermentation model.
        /// </summary>
        bool CreateFinalize(mashfermentation model);
        bool UpdateFinalize(mashfermentation model);
        byte[] ExportToExcel(string searchTerm = "");
        List<mashfermentation> GetFilteredMashFermentation(string searchTerm);
        bool CreateTask(MashFermentationTaskModel model);
    }
}

/*
 * Declares the distillation operations a caller can request. These cover paging and filtering
 * runs; creating, starting, editing and deleting them; readings and cuts; costing; use of
 * by-product stock; quick purchase orders; tasks; and Excel export. Most changes report success as
 * a bool, while lookups return view models for one distillation id.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IDistillationService
    {
        /// <summary>
        /// Paged listing. The defaults ask for page 0, no search term and ten rows per page.
        /// </summary>
        DistillationContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool Create(distillation model);
        bool DeleteDistillation(int distillationId);
        bool StartDistillation(int distillationId);
        bool EditDistillation(distillation model);
        DistillationUpdateContentModel PageUpdateContent(int distillationId);
        bool UpdateFilters(FilterUpdateModel model);
        TotalProductionCostModel EditDistillationCosting(ProductionCostingUpdateModel model);
        bool CreateReadings(distillationreadings model);
        DistillationReadingsTableModel DistillationReadings(int distillationId);
        bool RemoveDistillationReadings(int Id);
        bool UpdateReading(DistillationReadingModel model);
        DistillationByProductInventoryTableModel GetByProductInventory();
        bool CreateByProductUsage(int distillationId);
        bool UpdateMashVolStart(int distillationId, decimal mashVolStart);
        /// <summary>
        /// Maps an int key for each tank to the decimal quantity drawn from it.
        /// </summary>
        bool UseByProduct(int distillationId, Dictionary<int, decimal> usagePerTank);
        /// <summary>
        /// Returns an int result instead of a success flag.
        /// </summary>
        int CreateQuickPurchaseOrderDistillation(QuickPurchaseOrderDistillationModel model);
        /// <summary>
        /// The batch is found by its process lot string, not by a distillation id.
        /// </summary>
        int UpdateUnitBatchRequiredFromDistillation(string processLot, decimal unitBatchRequired);
        byte[] ExportToExcel(string searchTerm = "");
        List<distillation> GetFilteredDistillation(string searchTerm);
        bool CreateTask(DistillationTaskModel model);

        bool CreateCut(distillationcut model);

        bool RemoveCut(int Id);

        bool UpdateCut(distillationcut model);

        /// <summary>
        /// Returns the same update content model as PageUpdateContent.
        /// </summary>
        DistillationUpdateContentModel DistillationCut(int distillationId);
    }
}

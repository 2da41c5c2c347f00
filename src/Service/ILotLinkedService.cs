/*
 * Declares lot tracing reads: all lot numbers, the lots linked to a given lot, the raw products
 * for a lot, and a paged table.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface ILotLinkedService
    {
        IEnumerable<string> GetAllLots();
        IEnumerable<LotLinkTableModel> GetLinkedLots(string lotNumber);
        IEnumerable<RawProductModel> GetRawProductsForLot(string lotNumber);
        /// <summary>
        /// Paging here defaults to page 1, not 0.
        /// </summary>
        LotLinkedContentModel PageContent(int page = 1, string searchTerm = "", int pageSize = 10);
    }
}

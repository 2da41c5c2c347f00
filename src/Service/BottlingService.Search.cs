using DalteRio.Models;

namespace DalteRio.Service
{
    public partial class BottlingService : IBottlingService
    {
        /// <summary>
        /// Keeps the already ordered rows that match the search term, in their order.
        /// </summary>
        private List<BottlingTableModel> SearchBottling(List<BottlingTableModel> rows, string searchTerm)
        {
            return TableRows.Search(rows, searchTerm, c => new[] { c.ProductName, c.RecipeName, c.EquipmentName, c.LotBottling, c.MasterLot, c.BottlingStatus, c.Details });
        }
    }
}

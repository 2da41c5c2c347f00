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
            var term = searchTerm.ToLower();
            return rows.Where(c => new[] { c.ProductName, c.RecipeName, c.EquipmentName, c.LotBottling, c.MasterLot, c.BottlingStatus, c.Details }
                                   .Any(text => text != null && text.ToLower().Contains(term)))
                       .ToList();
        }
    }
}

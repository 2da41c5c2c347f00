/*
 * Wraps bonded stock-take rows with a unit-system label, starting as an empty list and "Metric".
 */
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    public class BondedStockTakeTableModel
    {
        public List<BondedStockTakeModel> StockTake { get; set; } = new List<BondedStockTakeModel>();
        public string UnitSystem { get; set; } = "Metric";
    }
}

/*
 * Declares the barrel table, stock-take and top-up model classes, which have no members.
 */
namespace DalteRio.Models
{
    public class BarrelTableModel
    {
    }

    public class BarrelStockTakeModel
    {
    }

    public class TopUpModel
    {
    }
}

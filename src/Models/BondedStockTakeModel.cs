/*
 * Declares the bonded stock-take model class, which has no members.
 */
namespace DalteRio.Models
{
    public class BondedStockTakeModel
    {
    }
}

/*
 * Holds the inputs for a quick purchase order of one raw product for a harvest pressing, with the
 * product and unit names.
 */
namespace DalteRio.Models;

public class QuickPurchaseOrderHarvestPressingModel
{
    public int CompanyId { get; set; }

    public int HarvestPressingId { get; set; }

    public int StockLocationId { get; set; }

    public int RawProductId { get; set; }

    /// <summary>
    /// Quantity is a decimal, so fractional amounts are kept exactly.
    /// </summary>
    public decimal Quantity { get; set; }

    public int UserCreatedId { get; set; }

    public DateTime DateCreated { get; set; }
    public string RawProductName { get; set; }
    public string UOMName { get; set; }
}

/*
 * Costing line for one raw product lot used in a process lot, with unit cost, unit and total
 * quantities, units required per batch, and the source stock movement and location.
 */
namespace DalteRio.Models.Database;

public class productionrecipecosting
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public int RawProductId { get; set; }
	public string RawProductLot { get; set; }
	public int StockMovementId { get; set; }        
	public int StockLocationId { get; set; }
	public decimal UnitCost { get; set; }
	public decimal UnitQty { get; set; }
	public decimal TotalQty { get; set; }
	public string ProcessLot { get; set; }
	public decimal UnitBatchRequired { get; set; }

    public productionrecipecosting() { }
}

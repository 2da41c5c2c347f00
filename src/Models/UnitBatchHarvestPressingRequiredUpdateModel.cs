/*
 * Carries a process lot and the unit batch quantity now required for it.
 */
namespace DalteRio.Models;

public class UnitBatchHarvestPressingRequiredUpdateModel
{
    public string ProcessLot { get; set; }
    public decimal UnitBatchRequired { get; set; }
}

namespace DalteRio.Models.Database;

/// <summary>
/// A blend run, listed in batch tracing and on the blend page.
/// </summary>
public class blend
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int ProductId { get; set; }
    public int RecipeId { get; set; }
    public int EquipmentId { get; set; }
    public int MasterLotId { get; set; }
    /// <summary>
    /// StatusId is a bottlingstatus id (1 Planned, 2 In Progress, 3 Completed).
    /// </summary>
    public int StatusId { get; set; }
    public int BlendTypeId { get; set; }
    /// <summary>
    /// The blend's batch number; its production costing rows carry it as ProcessLot.
    /// </summary>
    public string Lot { get; set; } = "";
    /// <summary>
    /// DateTime.MinValue in any of the three dates means not set.
    /// </summary>
    public DateTime StartDate { get; set; }
    public DateTime ExpectedFinishDate { get; set; }
    public DateTime FinishDate { get; set; }
    public decimal ABV { get; set; }
    public decimal ProducedVol { get; set; }
    public decimal Quantity { get; set; }
    public decimal LossPercentExpected { get; set; }
    public string Details { get; set; } = "";

    public blend() { }
}

namespace DalteRio.Models.Database;

/// <summary>
/// A bottling (filling) run of one product from one tank, with its lot, status, dates and losses.
/// </summary>
public class bottling
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int ProductId { get; set; }
    public int RecipeId { get; set; }
    public int EquipmentId { get; set; }
    public int MasterLotId { get; set; }
    /// <summary>
    /// StatusId is a bottlingstatus id; a new run starts at 1 and starting it sets 2.
    /// </summary>
    public int StatusId { get; set; }
    /// <summary>
    /// 0 means no stock movement is linked yet.
    /// </summary>
    public int StockMovementId { get; set; }
    /// <summary>
    /// LotBottling is the generated run lot, e.g. "01022025-FILL-001".
    /// </summary>
    public string LotBottling { get; set; } = "";
    /// <summary>
    /// DateTime.MinValue in any of the three dates means not set.
    /// </summary>
    public DateTime StartDate { get; set; }
    public DateTime DueDate { get; set; }
    public DateTime FinishDate { get; set; }
    public decimal Quantity { get; set; }
    public decimal Size { get; set; }
    public decimal TotalVolume { get; set; }
    public decimal TotalFilled { get; set; }
    public decimal LossPercentExpected { get; set; }
    public decimal LossQtyExpected { get; set; }
    public decimal LossQtyActual { get; set; }
    public bool BatchABVVerified { get; set; }
    public bool Kegging { get; set; }
    public string Details { get; set; } = "";

    public bottling() { }
}

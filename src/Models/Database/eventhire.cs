namespace DalteRio.Models.Database;

/// <summary>
/// A hire of a product for an event.
/// </summary>
public class eventhire
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int ProductId { get; set; }
    public decimal Quantity { get; set; }
    public string? Lot { get; set; }
    public int ContactId { get; set; }
    /// <summary>
    /// The order the hire was sold on; 0 when none.
    /// </summary>
    public int OrderId { get; set; }
    /// <summary>
    /// DateTime.MinValue means not set.
    /// </summary>
    public DateTime RentalFrom { get; set; }
    public DateTime RentalTo { get; set; }
    /// <summary>
    /// A bottlingstatus id: 1 Planned, 2 In Progress, 3 Completed.
    /// </summary>
    public int StatusId { get; set; }
    public bool ReturnChecked { get; set; }
    public bool DepositReturned { get; set; }
    public string? Details { get; set; }

    public eventhire() { }
}

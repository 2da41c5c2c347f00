namespace DalteRio.Models.Database;

/// <summary>
/// A material line of a third-party bottling job.
/// </summary>
public class bottlingjobmaterial
{
    public int Id { get; set; }
    public int BottlingJobId { get; set; }
    public string MaterialCategory { get; set; } = "";
    public int RawProductId { get; set; }
    /// <summary>
    /// The raw product name is stored on the row as well.
    /// </summary>
    public string RawProductName { get; set; } = "";
    public decimal Quantity { get; set; }
    public string Notes { get; set; } = "";
    public DateTime? DeliveryDate { get; set; }

    public bottlingjobmaterial() { }
}

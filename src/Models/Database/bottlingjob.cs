/*
 * Holds one third-party bottling job sheet, tied to a bottling run by BottlingId and to the
 * outside bottler by ContactId. Its material and process lines are kept in their own tables and
 * point back to it through BottlingJobId. BottlingJobModel carries the same fields together with
 * those lists. The nullable dates stay null until someone enters them, unlike bottling's
 * DateTime.MinValue convention.
 */
namespace DalteRio.Models.Database;

/// <summary>
/// A third-party bottling job sheet attached to one bottling run.
/// </summary>
public class bottlingjob
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    /// <summary>
    /// The id of the bottling run that this sheet belongs to.
    /// </summary>
    public int BottlingId { get; set; }
    public int ContactId { get; set; }
    public string LotNumber { get; set; } = "";
    public int ProductId { get; set; }
    public string WarehouseNumberProducer { get; set; } = "";
    public string WSBNumber { get; set; } = "";
    public string ExCellar { get; set; } = "";
    public string SealApplicationNumber { get; set; } = "";
    public DateTime? BottlingDate { get; set; }
    public string Cultivar { get; set; } = "";
    public string Vintage { get; set; } = "";
    public string LabelAlcohol { get; set; } = "";
    public string ProductionArea { get; set; } = "";
    public string LandOfExport { get; set; } = "";
    public string TransportContractor { get; set; } = "";
    /// <summary>
    /// The three process options are separate flags, and nothing in the entity stops more than one
    /// of them from being true.
    /// </summary>
    public bool Process_BottlingOnly { get; set; }
    public bool Process_BottlingAndLabel { get; set; }
    public bool Process_LabelOnly { get; set; }
    public DateTime? BoardDate { get; set; }
    public DateTime? LoadDate { get; set; }
    public string SpecialInstructions { get; set; } = "";
    public string SignedName { get; set; } = "";
    public DateTime? SignedDate { get; set; }

    public bottlingjob() { }
}

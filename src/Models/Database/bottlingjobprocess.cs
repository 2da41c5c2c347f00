namespace DalteRio.Models.Database;

/// <summary>
/// One chosen process option of a third-party bottling job.
/// </summary>
public class bottlingjobprocess
{
    public int Id { get; set; }
    public int BottlingJobId { get; set; }
    public string Section { get; set; } = "";
    public string OptionName { get; set; } = "";
    public string Value { get; set; } = "";

    public bottlingjobprocess() { }
}

namespace DalteRio.Models.Database;

/// <summary>
/// An expense of a company.
/// </summary>
public class expense
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public DateTime DateCreated { get; set; }
    public decimal Amount { get; set; }

    public expense() { }
}

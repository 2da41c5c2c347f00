/*
 * Logs a drawer opening for a company: who opened it, when, and by which method.
 */
namespace DalteRio.Models.Database;

public class posdrawerhistory
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public string UserName { get; set; }
    public DateTime DateCreated { get; set; }
    public string OpenMethod { get; set; }

    public posdrawerhistory() { }
}

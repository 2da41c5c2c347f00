/*
 * Company-scoped name for a point-of-sale payment mode.
 */
namespace DalteRio.Models.Database;

public class pospaymentmode
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public string Name { get; set; }

    public pospaymentmode() { }
}

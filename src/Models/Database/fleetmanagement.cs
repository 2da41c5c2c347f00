/*
 * Company-scoped vehicle record holding its name, plate, load limit and service data.
 */
namespace DalteRio.Models.Database;

public class fleetmanagement
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public string VehicleName { get; set; }
	public string LicensePlate { get; set; }
	public DateTime LastServiceDate { get; set; }
	public decimal MaxWeight { get; set; }
	/// <summary>
	/// ServiceInterval and CurrentOdometer are plain decimals, and no unit is stored alongside
	/// them.
	/// </summary>
	public decimal ServiceInterval { get; set; }
	public decimal CurrentOdometer { get; set; }

    public fleetmanagement() { }
}

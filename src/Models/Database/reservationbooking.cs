/*
 * Stores one booking per row, scoped by CompanyId; its fields follow ReservationBookingModel,
 * except that CompanyId takes the place of Token and BookingDate cannot be null here.
 */
namespace DalteRio.Models.Database;

/// <summary>
/// A booking made through a company's reservation widget.
/// </summary>
public class reservationbooking
{
    public int Id { get; set; }
    public int CompanyId { get; set; }
    public int SeatingId { get; set; }
    public string Name { get; set; } = "";
    public string Email { get; set; } = "";
    public string Phone { get; set; } = "";
    public DateTime BookingDate { get; set; }
    public int PartySize { get; set; }
    public string Notes { get; set; } = "";

    public reservationbooking() { }
}

using System.ComponentModel.DataAnnotations;

namespace DalteRio.Models
{
    /// <summary>
    /// A booking posted by the reservation widget of the company behind Token.
    /// </summary>
    public class ReservationBookingModel
    {
        [Required(ErrorMessage = "Token is required")]
        public string? Token { get; set; }
        public int SeatingId { get; set; }
        [Required(ErrorMessage = "Name is required")]
        public string? Name { get; set; }
        [Required(ErrorMessage = "Email is required")]
        public string? Email { get; set; }
        public string? Phone { get; set; }
        [Required(ErrorMessage = "Booking date is required")]
        public DateTime? BookingDate { get; set; }
        [Range(1, int.MaxValue, ErrorMessage = "Party size must be at least 1")]
        public int PartySize { get; set; }
        public string? Notes { get; set; }
    }

    public class SeatingOptionModel
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int Capacity { get; set; }
    }

    /// <summary>
    /// What the widget shows for a company: its name, whether it takes bookings, and its seating.
    /// </summary>
    public class ReservationSettingsModel
    {
        public string CompanyName { get; set; } = "";
        public bool Active { get; set; }
        public List<SeatingOptionModel> Seating { get; set; } = new List<SeatingOptionModel>();
    }
}

using DalteRio.Models;

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for online reservations, reached through a company's reservation token.
    /// </summary>
    public interface IReservationService
    {
        /// <summary>
        /// Returns success, or false with the reason in error.
        /// </summary>
        (bool success, string? error) BookReservation(ReservationBookingModel model);
        List<SeatingOptionModel>? GetSeatingOptions(string token);
        /// <summary>
        /// Null when the token matches no company.
        /// </summary>
        ReservationSettingsModel? GetReservationSettings(string token);
    }
}

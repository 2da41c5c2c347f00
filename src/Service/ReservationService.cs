using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public class ReservationService : IReservationService
    {
        private readonly ApplicationDbContext _database;

        public ReservationService(ApplicationDbContext database)
        {
            _database = database;
        }

        /// <summary>
        /// Stores the booking for the company behind the token, when the company takes bookings, the
        /// date is ahead, and the seating option is the company's and seats the party.
        /// </summary>
        public (bool success, string? error) BookReservation(ReservationBookingModel model)
        {
            var settings = _database.Reservation.FirstOrDefault(r => r.Token == model.Token);
            if (settings == null)
            {
                return (false, "Invalid reservation token");
            }
            if (!settings.Active)
            {
                return (false, "Online reservations are not active");
            }

            var seating = _database.ReservationSeating.FirstOrDefault(s => s.Id == model.SeatingId && s.CompanyId == settings.CompanyId);
            if (seating == null)
            {
                return (false, "Unknown seating option");
            }
            if (model.BookingDate < DateTime.Now)
            {
                return (false, "The booking date is in the past");
            }
            if (model.PartySize > seating.Capacity)
            {
                return (false, $"The party is larger than the seating capacity of {seating.Capacity}");
            }

            _database.ReservationBooking.Add(new reservationbooking
            {
                CompanyId = settings.CompanyId,
                SeatingId = seating.Id,
                Name = model.Name ?? "",
                Email = model.Email ?? "",
                Phone = model.Phone ?? "",
                BookingDate = model.BookingDate!.Value,
                PartySize = model.PartySize,
                Notes = model.Notes ?? ""
            });
            _database.SaveChanges();
            return (true, null);
        }

        /// <summary>
        /// The seating options of the company behind the token; empty for an unknown token.
        /// </summary>
        public List<SeatingOptionModel>? GetSeatingOptions(string token)
        {
            var companyId = _database.Reservation.Where(r => r.Token == token).Select(r => r.CompanyId).FirstOrDefault();
            return _database.ReservationSeating.Where(s => s.CompanyId == companyId)
                                               .OrderBy(s => s.Id)
                                               .Select(s => new SeatingOptionModel { Id = s.Id, Name = s.Name, Capacity = s.Capacity })
                                               .ToList();
        }

        /// <summary>
        /// The company name, whether it takes bookings, and its seating for the widget; null for an unknown token.
        /// </summary>
        public ReservationSettingsModel? GetReservationSettings(string token)
        {
            var settings = _database.Reservation.FirstOrDefault(r => r.Token == token);
            if (settings == null)
            {
                return null;
            }

            return new ReservationSettingsModel
            {
                CompanyName = _database.CompanySetting.First(c => c.Id == settings.CompanyId).CompanyName,
                Active = settings.Active,
                Seating = GetSeatingOptions(token)!
            };
        }
    }
}

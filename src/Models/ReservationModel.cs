namespace DalteRio.Models
{
    public class ReservationBookingModel
    {
    }

    public class SeatingOptionModel
    {
    }

    public class ReservationSettingsModel
    {
    }
}

namespace DalteRio.Models.Database;

/// <summary>
/// The delivery hours of one contact, one from/to pair per weekday.
/// </summary>
public class contactdeliverywindow
{
    public int Id { get; set; }
    public int ContactId { get; set; }
    /// <summary>
    /// A null time means no delivery on that day.
    /// </summary>
    public TimeSpan? MondayFromTime { get; set; }
    public TimeSpan? MondayToTime { get; set; }
    public TimeSpan? TuesdayFromTime { get; set; }
    public TimeSpan? TuesdayToTime { get; set; }
    public TimeSpan? WednesdayFromTime { get; set; }
    public TimeSpan? WednesdayToTime { get; set; }
    public TimeSpan? ThursdayFromTime { get; set; }
    public TimeSpan? ThursdayToTime { get; set; }
    public TimeSpan? FridayFromTime { get; set; }
    public TimeSpan? FridayToTime { get; set; }
    public TimeSpan? SaturdayFromTime { get; set; }
    public TimeSpan? SaturdayToTime { get; set; }
    public TimeSpan? SundayFromTime { get; set; }
    public TimeSpan? SundayToTime { get; set; }
    public string DeliveryInstructions { get; set; } = "";

    public contactdeliverywindow() { }
}

/*
 * Holds one task tied to a harvest pressing, with its assignee, notes, optional start and deadline
 * dates, owning company and creating user.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models;

public class HarvestPressingTaskModel
{
    public int Id { get; set; }

    public int HarvestPressingId { get; set; }

    public string? Task { get; set; }

    public int AssignedUser { get; set; }

    public string? TaskInfo { get; set; }

    public string? Other { get; set; }

    public DateTime? StartingDate { get; set; }

    public DateTime? DeadlineDate { get; set; }

    public int CompanyId { get; set; }

    public int UserCreatedId { get; set; }
}

/*
 * Declares two model classes with no members, so instances hold no values.
 */
namespace DalteRio.Models
{
    public class EventPlannerContentModel
    {
    }

    public class EventPlannerDetailsContentModel
    {
    }
}

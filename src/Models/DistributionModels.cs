/*
 * Declares seven model classes in DalteRio.Models, each without members, so an instance of any of
 * them holds no values.
 */
namespace DalteRio.Models
{
    public class DistributionContentModel
    {
    }

    public class DistributionUpdateContentModel
    {
    }

    public class DistributionFleet
    {
    }

    public class DistributionFleetModalTableModel
    {
    }

    public class AllocateOrderModel
    {
    }

    public class ContactDistributionViewModel
    {
    }

    public class VehicleTripLogViewModel
    {
    }
}

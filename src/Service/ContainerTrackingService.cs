/*
 * Declares ContainerTrackingService, registered for IContainerTrackingService, with an empty class
 * body.
 */
namespace DalteRio.Service
{
    public class ContainerTrackingService : IContainerTrackingService
    {
    }
}

namespace DalteRio.Service
{
    /// <summary>
    /// Contract for container (keg) tracking. No member is called.
    /// </summary>
    public interface IContainerTrackingService
    {
    }
}

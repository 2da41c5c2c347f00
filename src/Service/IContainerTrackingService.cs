namespace DalteRio.Service
{
    /// <summary>
    /// Contract for container (keg) tracking. No member is called in this slice.
    /// </summary>
    public interface IContainerTrackingService
    {
    }
}

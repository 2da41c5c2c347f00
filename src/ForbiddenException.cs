namespace DalteRio
{
    /// <summary>
    /// Thrown when the signed-in user may not see a page or a record (page Access is false, or the
    /// record belongs to another company). It is answered with 403.
    /// </summary>
    public class ForbiddenException : Exception
    {
    }
}

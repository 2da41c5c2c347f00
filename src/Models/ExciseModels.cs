/*
 * Declares nine classes with no members and no inheritance, so the per-country excise models share
 * nothing and hold no data.
 */
namespace DalteRio.Models
{
    public class ExciseModel
    {
    }

    public class CreateExciseModel
    {
    }

    public class ExciseDetailModel
    {
    }

    public class GeneralExciseModel
    {
    }

    public class AustraliaExciseModel
    {
    }

    public class CanadaExciseModel
    {
    }

    public class SAExciseModel
    {
    }

    public class UKExciseModel
    {
    }

    public class USAExciseModel
    {
    }
}

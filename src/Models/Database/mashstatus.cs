/*
 * Id-and-name lookup that mashfermentation refers to through MashStatusId.
 */
namespace DalteRio.Models.Database;

public class mashstatus
{
    public int Id { get; set; }
    public string Name { get; set; }

    public mashstatus() { }
}

/*
 * Reference row for a molasses type, with Brix, fermentable sugar and ash figures, colour, origin
 * and notes.
 */
namespace DalteRio.Models.Database;

public class molasses
{
	public int Id { get; set; }
	public string Name { get; set; }
	public decimal Brix { get; set; }
	public decimal FermentableSugarContent { get; set; }
	public decimal AshContent { get; set; }
	public string Color { get; set; }
	public string Origin { get; set; }
	public string Notes { get; set; }

    public molasses() { }
}

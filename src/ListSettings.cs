/*
 * Paging and sorting options, with defaults of 25 per page, ascending sort and list mode on.
 */
namespace Garmerio.Core.Models;

public class ListSettings
{
    public int PageSize { get; set; } = 25;
    public int Start { get; set; }
    public int Skip { get; set; }
    public int? Take { get; set; }
    public string Sort { get; set; }
    public bool SortAsc { get; set; } = true;
    public bool UseListMode { get; set; } = true;
}

/*
 * Page of results with search hits and a total count.
 */
using System.Collections.Generic;

namespace Garmerio.Core.Models;

public class ListResult<T>
{
    public IEnumerable<T> Content { get; set; }
    public IEnumerable<SearchResult> SearchResults { get; set; }
    public int TotalResults { get; set; }
}

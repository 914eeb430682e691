/*
 * Search hit wrapping an entity with a score; DoNotSync keeps it out of GetDataTypes.
 */
using Garmerio.Core.Models.Attributes;

namespace Garmerio.Core.Models;

[DoNotSync]
public class SearchResult : DataEntity
{
    public int Score { get; set; }
    public DataEntity Entity { get; set; }
}

/*
 * Weighted field of a type, used for searching.
 */
using System;

namespace Garmerio.Core.Models;

public class SearchField
{
    public Type Type { get; set; }
    public string Field { get; set; }
    public int Weight { get; set; }
}

/*
 * Entity that maps each date to an integer count.
 */
using System;
using System.Collections.Generic;

namespace Garmerio.Core.Models;

public class ActivityResult : DataEntity
{
    public Dictionary<DateTime, int> Counts { get; set; }
}

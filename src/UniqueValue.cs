/*
 * Generic entity wrapping one value; DoNotSync keeps it out of GetDataTypes.
 */
using Garmerio.Core.Models.Attributes;
using System;

namespace Garmerio.Core.Models;

[Serializable]
[DoNotSync]
public class UniqueValue<T> : DataEntity
{
    public T Value { get; set; }
}

/*
 * Core, unversioned role entity with a required name.
 */
using Garmerio.Core.Models.Attributes;
using System;

namespace Garmerio.Core.Models;

[Serializable]
[CoreObject]
[DoNotVersion]
public class Role : DataEntity
{
    [Required]
    public string Name { get; set; }
}

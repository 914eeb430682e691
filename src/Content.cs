/*
 * Core content entity with a name and slug. Its derived slugs and URLs are marked DoNotSync, and
 * its [CoreObject] mark keeps it out of GetDataTypes.
 */
using Garmerio.Core.Models.Attributes;
using System;

namespace Garmerio.Core.Models;

[Serializable]
[CoreObject]
public class Content : DataEntity
{
    public string Name { get; set; }
    public string Slug { get; set; }

    [DoNotSync]
    public string LatestSlug { get; set; }

    [DoNotSync]
    public string PublishedSlug { get; set; }

    [DoNotSync]
    public string Url { get; set; }

    [DoNotSync]
    public string ParentUrl { get; set; }
}

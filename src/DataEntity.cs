/*
 * Defines the base entity and holders for a single child. DataEntity carries an Id and Version
 * pair, timestamps, publishing state and internal parent links. EntityItem holds one child, filled
 * either by its setter or on first read through a getChildren callback keyed on the parent's Id,
 * Version and property name. When a holder attaches an entity, it copies its parent links and
 * relationship type onto it. PropertyItem and PointerItem only preset that relationship type.
 */
using Garmerio.Core.Models.Attributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garmerio.Core.Models;

[Serializable]
[CoreObject]
public class DataEntity : IEquatable<DataEntity>
{
    [PrimaryKey]
    [Required]
    [DefaultValue(null)]
    public Guid? Id { get; set; }

    [Required]
    [DefaultValue(null)]
    [JsonProperty]
    public DateTime? DateCreated { get; set; }
    [Required]
    [DefaultValue(null)]
    [JsonProperty]
    public DateTime? LastUpdated { get; set; }
    [PrimaryKey]
    [Required]
    [DefaultValue(null)]
    public Guid? Version { get; set; }

    [DoNotSync]
    [JsonProperty]
    public Guid? PublishedVersion { get; internal set; }

    [DoNotSync]
    [JsonProperty]
    public Guid? LatestVersion { get; internal set; }

    /// <summary>
    /// This is true when any version is published, even if it isn't this one; VersionPublished
    /// checks this version.
    /// </summary>
    public bool Published => PublishedVersion.HasValue;

    /// <summary>
    /// Returns true if this is the published version
    /// </summary>
    public bool VersionPublished => Version.HasValue && PublishedVersion.HasValue && Version.Value == PublishedVersion.Value;

    [DoNotSync]
    [JsonProperty]
    public bool VersionEverPublished { get; internal set; }

    [DoNotSync]
    [JsonProperty]
    public User VersionSavedByUser { get; internal set; }
    [DoNotSync]
    public int SortOrder { get; set; }

    [DoNotSync]
    [JsonProperty]
    public bool Deleted { get; internal set; }

    /// <summary>
    /// These internal parent links are written by EntityItem and EntityList when they attach or
    /// load an entity, and EntityList clears them on removal.
    /// </summary>
    [DoNotSync]
    internal Guid? ParentId { get; set; }

    [DoNotSync]
    internal Guid? ParentVersion { get; set; }

    [DoNotSync]
    internal string ParentProperty { get; set; }

    /// <summary>
    /// Two entities are equal only when both have an Id and a Version and both values match,
    /// whatever their other fields. An entity without an Id or Version is never equal to anything,
    /// not even to itself.
    /// </summary>
    public bool Equals(DataEntity other)
        => other != null
        && Id.HasValue
        && Version.HasValue
        && other.Id.HasValue
        && other.Version.HasValue
        && Id == other.Id
        && Version == other.Version;
        
    /// <summary>
    /// Holders overwrite this only with a type other than Child, so a Child holder leaves an
    /// entity's existing type in place.
    /// </summary>
    [DoNotSync]
    internal RelationshipType RelationshipType { get; set; } = RelationshipType.Child;

    /// <summary>
    /// Starts as an empty dictionary, so it is null only if something assigns null.
    /// </summary>
    [DoNotSync]
    public Dictionary<string, object> AdditionalFields { get; set; } = new Dictionary<string, object>();
}

[Serializable]
public class PropertyItem<T> : EntityItem<T> where T : DataEntity
{
    public PropertyItem() : base()
    {
        RelationshipType = RelationshipType.Property;
    }

    public PropertyItem(
        Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null,
        Guid? parentId = null,
        Guid? parentVersion = null,
        string parentProperty = null) : base(getChildren, parentId, parentVersion, parentProperty, RelationshipType.Property)
    {
    }
}

[Serializable]
public class PointerItem<T> : EntityItem<T> where T : DataEntity
{
    public PointerItem() : base()
    {
        RelationshipType = RelationshipType.Pointer;
    }

    public PointerItem(
        Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null,
        Guid? parentId = null,
        Guid? parentVersion = null,
        string parentProperty = null) : base(getChildren, parentId, parentVersion, parentProperty, RelationshipType.Pointer)
    {
    }
}

[Serializable]
public class EntityItem<T> where T : DataEntity
{
    protected T entity = null;
    /// <summary>
    /// The loader is called with the parent Id, the parent Version, the parent property name, 0 and
    /// false. Only the first entity it returns is kept.
    /// </summary>
    protected Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null;
    internal Guid? ParentId { get; set; }
    internal Guid? ParentVersion { get; set; }
    internal string ParentProperty { get; set; }
    internal bool Populated { get; set; }
    internal RelationshipType RelationshipType { get; set; } = RelationshipType.Child;

    public EntityItem()
    {
    }

    public EntityItem(
        Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null,
        Guid? parentId = null,
        Guid? parentVersion = null,
        string parentProperty = null,
        RelationshipType relationshipType = RelationshipType.Child)
    {
        this.getChildren = getChildren;
        ParentId = parentId;
        ParentVersion = parentVersion;
        ParentProperty = parentProperty;
        RelationshipType = relationshipType;
    }

    /// <summary>
    /// Populated is set only after a successful fetch, so a loader that throws is called again on
    /// the next read.
    /// </summary>
    internal void PopulateData()
    {
        if (!Populated)
        {
            // Loading needs all four values. If any is missing, nothing happens, Populated stays
            // false, and the getter returns whatever the field already holds.
            if (ParentId.HasValue && ParentVersion.HasValue && ParentProperty != null && getChildren != null)
            {
                // This blocks on the task synchronously. An empty result leaves entity null but
                // still marks the item populated.
                entity = getChildren(ParentId.Value, ParentVersion.Value, ParentProperty, 0, false).GetAwaiter().GetResult().FirstOrDefault();
                if (entity != null)
                {
                    entity.ParentId = ParentId;
                    entity.ParentVersion = ParentVersion;
                    entity.ParentProperty = ParentProperty;
                    entity.RelationshipType = RelationshipType;
                }
                Populated = true;
            }
        }
    }

    /// <summary>
    /// These are filled only by the Entity setter; a lazy load leaves them unchanged.
    /// </summary>
    internal Guid? EntityId { get; set; }
    internal Guid? EntityVersion { get; set; }
    internal int EntitySort { get; set; }

    public T Entity
    {
        get
        {
            PopulateData();

            return entity;
        }
        set
        {
            // Setting marks the item populated, so a later read never replaces this value with a
            // loaded one. The holder's parent values win only where they are set. For example, a
            // PointerItem with no parent keeps the entity's own ParentId but stamps the Pointer
            // type onto it.
            entity = value;

            if (value != null)
            {
                entity.ParentId = ParentId ?? entity.ParentId;
                entity.ParentVersion = ParentVersion ?? entity.ParentVersion;
                entity.ParentProperty = ParentProperty ?? entity.ParentProperty;
                entity.RelationshipType = RelationshipType != RelationshipType.Child ? RelationshipType : entity.RelationshipType;
                EntityId = value.Id;
                EntityVersion = value.Version;
                EntitySort = value.SortOrder;
            }
            else
            {
                EntityId = null;
                EntityVersion = null;
                EntitySort = 0;
            }
            Populated = true;
        }
    }
}

/*
 * A List<T> subclass that fills itself lazily through getChildren on first use and stamps its
 * parent links onto the items it takes. By default it skips an item whose Id, Version,
 * ParentProperty and RelationshipType all match one already held. Its members hide the List<T>
 * members with new rather than override them. Calls made through a List<T>, IList<T> or
 * ICollection<T> reference therefore reach the base members, which neither load nor check
 * duplicates, while enumeration as IEnumerable does load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garmerio.Core.Models;

[Serializable]
public class PropertyList<T> : EntityList<T> where T : DataEntity
{
    public PropertyList() : base()
    {
        RelationshipType = RelationshipType.Property;
    }

    public PropertyList(
        Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null,
        Guid? parentId = null,
        Guid? parentVersion = null,
        string parentProperty = null) : base(getChildren, parentId, parentVersion, parentProperty, RelationshipType.Property)
    {
    }
}

[Serializable]
public class PointerList<T> : EntityList<T> where T : DataEntity
{
    public PointerList() : base()
    {
        RelationshipType = RelationshipType.Pointer;
    }

    public PointerList(
        Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null,
        Guid? parentId = null,
        Guid? parentVersion = null,
        string parentProperty = null) : base(getChildren, parentId, parentVersion, parentProperty, RelationshipType.Pointer)
    {
    }
}

[Serializable]
public class EntityList<T> : List<T>, IEnumerable<T>, IEnumerable where T : DataEntity
{
    internal Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null;
    /// <summary>
    /// Only the bool constructor sets this, so lists built with a loader always check for
    /// duplicates.
    /// </summary>
    private bool AllowDuplicates = false;
    internal Guid? ParentId { get; set; }
    internal Guid? ParentVersion { get; set; }
    internal string ParentProperty { get; set; }
    internal bool Populated { get; set; }
    internal RelationshipType RelationshipType { get; set; } = RelationshipType.Child;

    public EntityList() : base()
    {
    }

    public EntityList(bool allowDuplicates) : base()
    {
        AllowDuplicates = allowDuplicates;
    }

    public EntityList(
        Func<Guid, Guid, string, int, bool, Task<EntityList<T>>> getChildren = null,
        Guid? parentId = null,
        Guid? parentVersion = null,
        string parentProperty = null,
        RelationshipType relationshipType = RelationshipType.Child) : base()
    {
        this.getChildren = getChildren;
        ParentId = parentId;
        ParentVersion = parentVersion;
        ParentProperty = parentProperty;
        RelationshipType = relationshipType;
    }

    internal void PopulateData()
    {
        if (!Populated)
        {
            if (ParentId.HasValue && ParentVersion.HasValue && ParentProperty != null && getChildren != null)
            {
                // Clearing discards anything held before the first successful load, such as items
                // added while the parent fields were still unset.
                base.Clear();
                foreach (var child in getChildren(ParentId.Value, ParentVersion.Value, ParentProperty, 0, false).GetAwaiter().GetResult())
                {
                    // Passing populate as false avoids calling PopulateData again while Populated
                    // is still false. The duplicate check and parent stamping still apply.
                    Add(child, populate: false);
                }
                Populated = true;
            }
        }
    }
    public new T this[int index]
    {
        get
        {
            PopulateData();
            return base[index];
        }
        set
        {
            // Unlike Add, the setter skips the duplicate check and overwrites all four parent
            // values, even with nulls.
            PopulateData();
            base[index] = value;
            if (value != null)
            {
                value.ParentId = ParentId;
                value.ParentVersion = ParentVersion;
                value.ParentProperty = ParentProperty;
                value.RelationshipType = RelationshipType;
            }
        }
    }

    /// <summary>
    /// A method, not the property; it loads first, as every other member does.
    /// </summary>
    public new int Count()
    {
        PopulateData();
        return base.Count;
    }

    public bool IsReadOnly
    {
        get
        {
            PopulateData();

            return false;
        }
    }

    public new void Add(T item)
    {
        Add(item, populate: true);
    }

    public void Add(T item, bool populate = true)
    {
        if (populate)
        {
            PopulateData();
        }
        //Do not add if it exists and duplicates are not allowed
        if (AllowDuplicates || Find(e => e.Id.HasValue && item.Id.HasValue && e.Id == item.Id && e.Version.HasValue && item.Version.HasValue && e.Version == item.Version && e.ParentProperty == item.ParentProperty && e.RelationshipType == item.RelationshipType) == null)
        {
            // The list's parent values replace the item's only where the list has them, and its
            // type replaces the item's only when it isn't Child.
            item.ParentId = ParentId.HasValue ? ParentId : item.ParentId;
            item.ParentVersion = ParentVersion.HasValue ? ParentVersion : item.ParentVersion;
            item.ParentProperty = ParentProperty ?? item.ParentProperty;
            item.RelationshipType = RelationshipType != RelationshipType.Child ? RelationshipType : item.RelationshipType;
            base.Add(item);
        }
    }

    public new void Clear()
    {
        // Loading first sets Populated, so a later read doesn't bring the cleared items back.
        PopulateData();
        base.Clear();
    }

    public new bool Contains(T item)
    {
        PopulateData();
        return base.Contains(item);
    }

    public new void CopyTo(T[] array, int arrayIndex)
    {
        PopulateData();
        base.CopyTo(array, arrayIndex);
    }

    public new IEnumerator<T> GetEnumerator()
    {
        PopulateData();

        return base.GetEnumerator();
    }

    public new int IndexOf(T item)
    {
        PopulateData();
        return base.IndexOf(item);
    }

    public new void Insert(int index, T item)
    {
        PopulateData();
        // Insert follows the same duplicate and stamping rules as Add, and a duplicate is dropped
        // without inserting anything.
        if (AllowDuplicates || Find(e => e.Id.HasValue && item.Id.HasValue && e.Id == item.Id && e.Version.HasValue && item.Version.HasValue && e.Version == item.Version && e.ParentProperty == item.ParentProperty && e.RelationshipType == item.RelationshipType) == null)
        {
            item.ParentId = ParentId.HasValue ? ParentId : item.ParentId;
            item.ParentVersion = ParentVersion.HasValue ? ParentVersion : item.ParentVersion;
            item.ParentProperty = ParentProperty ?? item.ParentProperty;
            item.RelationshipType = RelationshipType != RelationshipType.Child ? RelationshipType : item.RelationshipType;
            base.Insert(index, item);
        }
    }

    public new bool Remove(T item)
    {
        PopulateData();
        // Parent links are cleared only when the item was in the list.
        if (!base.Remove(item)) return false;
        item.ParentId = null;
        item.ParentVersion = null;
        item.ParentProperty = null;
        return true;
    }

    public new void RemoveAt(int index)
    {
        PopulateData();
        // The indexer throws on an index out of range before any link is cleared. The item's
        // RelationshipType is left as it was, as Remove also does.
        var item = this[index];
        item.ParentId = null;
        item.ParentVersion = null;
        item.ParentProperty = null;
        base.RemoveAt(index);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        PopulateData();
        return base.GetEnumerator();
    }

    /// <summary>
    /// FindAll doesn't load, so this returns only items already held, skipping nulls.
    /// </summary>
    internal IEnumerable<DataEntity> DataItems
        => FindAll(e => e != null);
}

/*
 * Tests PointerList, an EntityList filled by a loader callback. The loader runs once on first
 * enumeration and its result is reused, counting also loads, adding the same saved entity twice
 * keeps one copy, and a throwing loader is retried on the next enumeration.
 */
using Garmerio.Core.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Garmerio.Core.Models.Tests;

public class EntityListTests
{
    private static Role NewRole(string name) => new Role { Id = Guid.NewGuid(), Version = Guid.NewGuid(), Name = name };

    private static PointerList<Role> Roles(Func<EntityList<Role>> load)
        => new PointerList<Role>((id, version, property, start, all) => Task.FromResult(load()), Guid.NewGuid(), Guid.NewGuid(), "Roles");

    // foreach, as callers enumerate it: LINQ on a List<T> goes past the lazy load.
    private static List<string> Names(EntityList<Role> roles)
    {
        var names = new List<string>();
        foreach (var role in roles)
        {
            names.Add(role.Name);
        }
        return names;
    }

    [Fact]
    public void LoaderRunsOnceOnFirstEnumeration()
    {
        var calls = 0;
        var roles = Roles(() => { calls++; return new EntityList<Role> { NewRole("Admin"), NewRole("Editor") }; });

        Assert.Equal(0, calls);
        Assert.Equal(new[] { "Admin", "Editor" }, Names(roles));
        Assert.Equal(new[] { "Admin", "Editor" }, Names(roles));
        // Both enumerations return the same names from a single loader call.
        Assert.Equal(1, calls);
    }

    [Fact]
    public void CountLoadsFirst()
        => Assert.Equal(2, Roles(() => new EntityList<Role> { NewRole("Admin"), NewRole("Editor") }).Count());

    [Fact]
    public void SameIdAndVersionIsKeptOnce()
    {
        var role = NewRole("Admin");
        var unsaved = new Role { Name = "New" };
        // role has the same Id and Version as itself, so its second add is dropped; unsaved has
        // neither, so both adds stay, giving Admin, New, New.
        var roles = new PointerList<Role> { role, role, unsaved, unsaved };

        Assert.Equal(new[] { "Admin", "New", "New" }, Names(roles));
    }

    [Fact]
    public void ThrowingLoaderIsCalledAgain()
    {
        var calls = 0;
        var roles = Roles(() => ++calls == 1 ? throw new InvalidOperationException() : new EntityList<Role> { NewRole("Admin") });

        Assert.Throws<InvalidOperationException>(() => Names(roles));
        Assert.Equal(new[] { "Admin" }, Names(roles));
        // Two calls: the failed one and the retry, since the first enumeration left no cached
        // result.
        Assert.Equal(2, calls);
    }
}

/*
 * Pins down entity equality, the two published flags, JSON round trips and the lazy single-entity
 * loader PropertyItem. Equality holds only when Id and Version are both set and match. Published
 * follows a stored published version, while VersionPublished also needs it to equal the current
 * Version. The item loader runs on first read, is skipped once a value is assigned, and runs again
 * after it throws.
 */
using Garmerio.Core.Models;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xunit;

namespace Garmerio.Core.Models.Tests;

public class DataEntityTests
{
    [Fact]
    public void EqualsNeedsIdAndVersionOnBothSides()
    {
        var id = Guid.NewGuid();
        var version = Guid.NewGuid();
        var saved = new Role { Id = id, Version = version };

        Assert.True(saved.Equals(new Role { Id = id, Version = version }));
        Assert.False(saved.Equals(new Role { Id = id, Version = Guid.NewGuid() }));
        Assert.False(saved.Equals(new Role { Id = id }));
        var unsaved = new Role();
        // An entity with no Id or Version is not equal even to itself, so an unsaved entity does
        // not match.
        Assert.False(unsaved.Equals(unsaved));
    }

    [Fact]
    public void VersionPublishedOnlyForThePublishedVersion()
    {
        var id = Guid.NewGuid();
        var published = Guid.NewGuid();
        Role Load(Guid version)
            => JsonConvert.DeserializeObject<Role>($"{{\"Id\":\"{id}\",\"Version\":\"{version}\",\"PublishedVersion\":\"{published}\"}}");
        var current = Load(published);
        var draft = Load(Guid.NewGuid());

        Assert.True(current.Published && current.VersionPublished);
        Assert.True(draft.Published);
        Assert.False(draft.VersionPublished);
        // Without a PublishedVersion, Published is false even when the Version matches.
        Assert.False(new Role { Id = id, Version = published }.Published);
    }

    [Fact]
    public void JsonKeepsFieldsWithInternalSetters()
    {
        var published = Guid.NewGuid();
        var user = JsonConvert.DeserializeObject<User>($"{{\"Username\":\"ada\",\"PublishedVersion\":\"{published}\"}}");
        var auth = new AuthResult<User> { AccessToken = new AccessToken { Token = Guid.NewGuid(), Expiration = new DateTime(2030, 1, 1) }, User = user };
        var media = JsonConvert.DeserializeObject<Media>("{\"Name\":\"logo\",\"FileSize\":512}");
        // Url is given through SetUrl; the round trip below checks that it survives serialization.
        media.SetUrl("/media/logo.png");

        var authBack = JsonConvert.DeserializeObject<AuthResult<User>>(JsonConvert.SerializeObject(auth));
        var mediaBack = JsonConvert.DeserializeObject<Media>(JsonConvert.SerializeObject(media));

        Assert.Equal(auth.AccessToken.Token, authBack.AccessToken.Token);
        Assert.Equal(auth.AccessToken.Expiration, authBack.AccessToken.Expiration);
        Assert.Equal("ada", authBack.User.Username);
        Assert.Equal(published, authBack.User.PublishedVersion);
        Assert.Equal(512, mediaBack.FileSize);
        Assert.Equal("/media/logo.png", mediaBack.Url);
    }

    private static PropertyItem<Role> Item(Func<EntityList<Role>> load)
        => new PropertyItem<Role>((id, version, property, start, all) => Task.FromResult(load()), Guid.NewGuid(), Guid.NewGuid(), "Role");

    [Fact]
    public void ItemLoadsOnFirstReadUnlessSet()
    {
        var calls = 0;
        var admin = new Role { Name = "Admin" };
        var item = Item(() => { calls++; return new EntityList<Role> { admin, new Role { Name = "Editor" } }; });

        Assert.Equal(0, calls);
        // The item takes the first entity the loader returns, here admin; the second read reuses
        // it, leaving calls at 1.
        Assert.Same(admin, item.Entity);
        Assert.Same(admin, item.Entity);
        Assert.Equal(1, calls);

        var set = Item(() => { calls++; return new EntityList<Role> { admin }; });
        // Assigning a value, even null, marks the item as set, so the loader is not run and calls
        // stays at 1.
        set.Entity = null;
        Assert.Null(set.Entity);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void ItemLoadsAgainAfterLoaderThrows()
    {
        var calls = 0;
        var item = Item(() => ++calls == 1 ? throw new InvalidOperationException() : new EntityList<Role> { new Role { Name = "Admin" } });

        // The first call throws, and the failure is not cached, so the next read calls the loader
        // again and gets Admin.
        Assert.Throws<InvalidOperationException>(() => item.Entity);
        Assert.Equal("Admin", item.Entity.Name);
    }
}

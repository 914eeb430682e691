/*
 * Checks assembly discovery: the assembly list has no repeats, and the typed lookups, given an
 * explicit set of assemblies, pick models by attribute while leaving out User, SearchResult and
 * abstract types.
 */
using Garmerio.Core.Models;
using Garmerio.Core.Models.Attributes;
using System.Linq;
using Xunit;

namespace Garmerio.Core.Models.Tests;

/// <summary>
/// Marked so that both the data-type and the settings lookups pick it up, as the assertions below
/// expect.
/// </summary>
[SettingsObject]
public class TestSettings : DataEntity { }

[Report]
public class TestReport : DataEntity { }

public abstract class AbstractEntity : DataEntity { }

public class AssembliesTests
{
    [Fact]
    public void GetAssembliesHoldsNoAssemblyTwice()
    {
        var assemblies = Assemblies.GetAssemblies();

        Assert.Contains(typeof(object).Assembly, assemblies);
        Assert.Equal(assemblies.Length, assemblies.Distinct().Count());
    }

    [Fact]
    public void DiscoveryFindsModelsByTheirAttributes()
    {
        // Under the test host the entry assembly is the host, so the assemblies are passed in.
        var assemblies = new[] { typeof(AssembliesTests).Assembly, typeof(DataEntity).Assembly };
        var dataTypes = Assemblies.GetDataTypes(assemblies);

        Assert.Contains(typeof(TestSettings), dataTypes);
        Assert.DoesNotContain(typeof(User), dataTypes);
        Assert.DoesNotContain(typeof(SearchResult), dataTypes);
        Assert.DoesNotContain(typeof(AbstractEntity), dataTypes);
        Assert.Equal(new[] { typeof(TestSettings) }, Assemblies.GetSettingsTypes(assemblies));
        Assert.Equal(new[] { typeof(TestReport) }, Assemblies.GetReportTypes(assemblies));
        // System types come from the model library itself; sorting by name makes the check
        // independent of discovery order.
        Assert.Equal(new[] { "AccessToken", "ActivityLog", "EntityType", "Relationship", "Report", "Status" },
            Assemblies.GetSystemTypes(assemblies).Select(t => t.Name).OrderBy(n => n));
    }
}

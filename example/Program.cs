/*
 * Lists the model types discovery finds in each category, then builds a user whose Roles list is
 * filled by a loader callback and enumerated. It then prints a filter built from a query operator,
 * serializes an authentication result and prints an exception's message. The two classes at the
 * end carry the settings and report attributes that those lookups match on.
 */
using Garmerio.Core.Models;
using Garmerio.Core.Models.Attributes;
using Garmerio.Core.Models.Exceptions;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;

// A back end's own start: it finds its models, hands in the loaders of its lists and answers clients.
static void Print(string title, Type[] types) => Console.WriteLine($"{title}: {string.Join(", ", types.Select(t => t.Name))}");

Print("Data types", Assemblies.GetDataTypes());
Print("System types", Assemblies.GetSystemTypes());
Print("Settings types", Assemblies.GetSettingsTypes());
Print("Report types", Assemblies.GetReportTypes());

var user = new User { Id = Guid.NewGuid(), Version = Guid.NewGuid(), Username = "ada", Email = "ada@example.com" };
// The loader ignores its arguments and returns the same two roles; the list runs it on first
// enumeration, not here.
user.Roles = new PointerList<Role>(
    (parentId, parentVersion, parentProperty, start, all) => Task.FromResult(new EntityList<Role>
    {
        new Role { Id = Guid.NewGuid(), Version = Guid.NewGuid(), Name = "Admin" },
        new Role { Id = Guid.NewGuid(), Version = Guid.NewGuid(), Name = "Editor" }
    }),
    user.Id, user.Version, "Roles");
foreach (var role in user.Roles)
{
    Console.WriteLine($"Role: {role.Name}");
}

var parameter = new QueryParameter { Field = "Username", Operator = QueryOperator.In };
// OperationString for In ends with an open bracket, so the literal closes it: this prints Filter:
// Username IN ('ada').
Console.WriteLine($"Filter: {parameter.Field}{parameter.OperationString}'ada')");

var auth = new AuthResult<User> { AccessToken = new AccessToken { Token = Guid.NewGuid(), Expiration = DateTime.UtcNow.AddHours(1) }, User = user };
Console.WriteLine(JsonConvert.SerializeObject(auth, Formatting.Indented));

try
{
    throw new UniqueFieldConflictException();
}
catch (Exception e)
{
    Console.WriteLine($"Error: {e.Message}");
}

[SettingsObject(Section = "Site", Title = "Site settings")]
public class SiteSettings : DataEntity
{
    public string SiteName { get; set; }
}

[Report(Name = "Sign-ups")]
public class SignUpReport : DataEntity
{
    public int Count { get; set; }
}

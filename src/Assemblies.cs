/*
 * Finds model types by reflection. GetAssemblies walks references breadth-first from the entry
 * assembly and loads each one once. The type queries then filter every type in those assemblies by
 * base class and attributes. When no array is passed, each query rebuilds the assembly list, so a
 * caller running several queries can pass one array to all of them.
 */
using Garmerio.Core.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Garmerio.Core.Models;

public static class Assemblies
{
    public static Assembly[] GetAssemblies()
    {
        var result = new List<Assembly>();

        var checkedAssemblies = new HashSet<string>();
        var queue = new Queue<Assembly>();
        // The entry assembly is seeded as both visited and kept, so the result starts with it,
        // followed by referenced assemblies in breadth-first order.
        queue.Enqueue(Assembly.GetEntryAssembly());
        checkedAssemblies.Add(Assembly.GetEntryAssembly()!.FullName!);
        result.Add(Assembly.GetEntryAssembly()!);

        // Go recursively through the referenced assemblies
        while (queue.Any())
        {
            var assembly = queue.Dequeue();
            foreach (var childAssembly in assembly.GetReferencedAssemblies())
            {
                if (!checkedAssemblies.Contains(childAssembly.FullName!))
                {
                    // Assembly.Load throws when a reference can't be resolved, and that exception
                    // leaves this method.
                    var loadedAssembly = Assembly.Load(childAssembly);
                    // Marking by the reference's full name; a redirected version already loaded
                    // under another reference is skipped, so each assembly is visited once.
                    checkedAssemblies.Add(childAssembly.FullName!);
                    if (result.Contains(loadedAssembly))
                    {
                        continue;
                    }
                    queue.Enqueue(loadedAssembly);
                    result.Add(loadedAssembly);
                }
            }
        }

        return result.ToArray();
    }

    /// <summary>
    /// Attributes are read with inherit set to false, so a subclass of a [CoreObject] type is kept
    /// unless it carries the attribute itself. For example, ActivityResult and ReportTime pass this
    /// filter, while Content, User, Media and Role do not.
    /// </summary>
    public static Type[] GetDataTypes(Assembly[] assemblies = null)
        => (assemblies ?? GetAssemblies()).SelectMany(a => a.GetTypes()).Where(t => t.IsSubclassOf(typeof(DataEntity))
            && !t.GetCustomAttributes(typeof(CoreObject), false).Any()
            && !t.GetCustomAttributes(typeof(DoNotSync), false).Any()
            && !t.IsAbstract)
                .ToArray();

    public static Type[] GetSystemTypes(Assembly[] assemblies = null)
        => (assemblies ?? GetAssemblies()).SelectMany(a => a.GetTypes()).Where(t => t.GetCustomAttributes(typeof(SystemObject), false).Any())
                .ToArray();

    /// <summary>
    /// This starts from GetDataTypes, so a settings type must also pass all of that method's
    /// filters.
    /// </summary>
    public static Type[] GetSettingsTypes(Assembly[] assemblies = null)
        => GetDataTypes(assemblies).Where(t => t.GetCustomAttribute<SettingsObject>() != null).ToArray();

    public static Type[] GetReportTypes(Assembly[] assemblies = null)
        => (assemblies ?? GetAssemblies()).SelectMany(a => a.GetTypes()).Where(t => t.GetCustomAttribute<Report>() != null)
            .ToArray();
}

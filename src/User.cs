/*
 * Core, unversioned user entity with a globally unique username, a unique email, a password and a
 * list of role pointers.
 */
using Garmerio.Core.Models.Attributes;
using System;

namespace Garmerio.Core.Models;

[Serializable]
[CoreObject]
[DoNotVersion]
public class User : DataEntity
{
    public User() : base()
    {
        // A new user starts with an empty PointerList, which has no loader, so Roles is never null
        // unless reassigned.
        Roles = new();
    }

    [Required]
    [GloballyUnique]
    public string Username { get; set; }
    [Required]
    [Unique]
    public string Email { get; set; }
    [Required]
    [Password]
    public string Password { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public PointerList<Role> Roles { get; set; }
}

/*
 * System record of an issued token, with its expiry and the owning user's Id and type Id.
 */
using Garmerio.Core.Models.Attributes;
using System;

namespace Garmerio.Core.Models.System;

[SystemObject]
public class AccessToken
{
    [PrimaryKey]
    [Required]
    [DefaultValue(null)]
    public Guid Token { get; set; }

    [Required]
    public DateTime Expiration { get; set; }

    [Required]
    public Guid UserId { get; set; }

    [Required]
    public Guid UserTypeId { get; set; }
}

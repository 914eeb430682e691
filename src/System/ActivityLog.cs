/*
 * System log row for one activity. It records a type code, a custom type code and a date, plus an
 * optional user and optional entity identifiers. Only ActivityId and ActivityDate are marked
 * Required.
 */
using Garmerio.Core.Models.Attributes;
using System;

namespace Garmerio.Core.Models.System;

[SystemObject]
public class ActivityLog
{
    [PrimaryKey]
    [Required]
    [DefaultValue(null)]
    public Guid ActivityId { get; set; }

    public short ActivityType { get; set; }

    public short CustomActivityType { get; set; }

    [Required]
    [DefaultValue(null)]
    public DateTime ActivityDate { get; set; }
    
    public Guid? UserId { get; set; }

    public Guid? EntityId { get; set; }

    public Guid? EntityTypeId { get; set; }

    public Guid? EntityVersion { get; set; }
}

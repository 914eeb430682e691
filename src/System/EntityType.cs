using System;
using Garmerio.Core.Models.Attributes;
using Garmerio.Core.Models.System;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace Garmerio.Core.Models.System {
    /// <summary>
    /// Marked as a system object, with its key, required and default rules declared by the
    /// attributes in Garmerio.Core.Models.Attributes.
    /// </summary>
    [SystemObject]
    public class EntityType  {
        [PrimaryKey]
        [Required]
        [DefaultValue(null)]
        public Guid EntityTypeId {get;set;}
        /// <summary>
        /// Formerly lists earlier names of this field, here "EntityType".
        /// </summary>
        [Formerly("EntityType")]
        public string EntityTypeName {get;set;}
        [Required]
        [DefaultValue("DataEntity")]
        public string EntityClass {get;set;}
    }
}

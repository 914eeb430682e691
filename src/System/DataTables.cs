using System;
using Garmerio.Core.Models.Attributes;

namespace Garmerio.Core.Models.System {
    /// <summary>
    /// Defines relations between two versions of two objects. These relations can either be
    /// a child relationship, a pointer or a property.
    /// </summary>
    [SystemObject]
    public class Relationship {

        [Required]
        public Guid ChildId { get; set; }

        [Required]
        public Guid ChildVersion { get; set; }

        [Required]
        public Guid ParentId { get; set; }

        [Required]
        public Guid ParentVersion { get; set; }

        [Required]
        public string ParentProperty { get; set; }

        /// <summary>
        /// This holds RelationshipType bits as a short, with 0 as the default, which matches no
        /// single member.
        /// </summary>
        [Required]
        [DefaultValue(0)]
        public short RelationshipType { get; set; }

        /// <summary>
        /// SortOrder defaults to 0, so rows that are not ordered share a position.
        /// </summary>
        [Required]
        [DefaultValue(0)]
        public int SortOrder { get; set; }

        [Required]
        [DefaultValue(null)]
        public DateTime DateCreated { get; set; }

    }

    /// <summary>
    /// The cached overall report.
    /// This class shares its name with the Report attribute. Inside this namespace, a bare
    /// Report refers to this class.
    /// </summary>
    [SystemObject]
    public class Report {
        [Required]
        public string ReportType { get; set; }
        public DateTime? LastRefresh { get; set; }
    }

    [SystemObject]
    public class Status {

        [PrimaryKey]
        [Required]
        public Guid EntityId { get; set; }

        [Required]
        public Guid EntityTypeId { get; set; }

        [Required]
        public Guid LatestVersion { get; set; }

        /// <summary>
        /// This is null while no version is published. LatestVersion is always required.
        /// </summary>
        public Guid? PublishedVersion { get; set; }

        public string LatestName { get; set; }

        public string PublishedName { get; set; }

        public string LatestSlug { get; set; }

        public string PublishedSlug { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// This flag defaults to false. The Status row keeps its EntityId key when Deleted is set.
        /// </summary>
        [Required]
        [DefaultValue(false)]
        public bool Deleted { get; set; }

    }

}

/*
 * Declares the numeric codes the models use for activity kinds and intervals, query and
 * related-record operators, and relationship kinds.
 */
using System;

namespace Garmerio.Core.Models {
    /// <summary>
    /// Numbering starts at 1, so a default-initialised field holding 0 matches no named member here
    /// or in ActivityType.
    /// </summary>
    public enum ActivityInterval : int {
        Single = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
        Yearly = 5
    }

    public enum ActivityType : int {
        Create = 1,
        Save = 2,
        View = 3,
        Publish = 4,
        Register = 5,
        Login = 6,
        Logout = 7,
        Unpublish = 8,
        Delete = 16,
        Move = 32,
        Undelete = 64
    }

    public enum QueryOperator : int {
        Equal = 0,
        NotEqual = 1,
        GreaterThan = 2,
        LessThan = 3,
        GreaterOrEqual = 4,
        LessThanOrEqual = 5,
        Like = 6,
        In = 7,
        NotIn = 8,
        NotNull = 9,
        Null = 10,
        RootFieldEqual = 11
    }

    public enum RelatedOperator : int {
        Join = 0,
        Exists = 1,
        DoesNotExists = 2,
        Child = 3,
        ChildExists = 4,
        ChildDoesNotExist = 5,
        Parent = 6,
        ParentExists = 7,
        ParentDoesNotExist = 8,
        RootExists = 9,
        RootDoesNotExist = 10,
        Empty = 11,
        NotEmpty = 12
    }

    /// <summary>
    /// Each member is a distinct bit, so kinds combine; Child | Pointer is 1 + 4 = 5.
    /// </summary>
    [Flags]
    public enum RelationshipType : int {
        Child = 1,
        Property = 2,
        Pointer = 4
    }

}

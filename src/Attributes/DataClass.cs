/*
 * Declares marker and settings attributes that model classes carry to state keys, required fields,
 * defaults, former names, export columns, report refresh timing and select relations; each class
 * only stores the values passed to it.
 */
using System;

namespace Garmerio.Core.Models.Attributes {
    /// <summary>
    /// Internal, so only this assembly and its friend assemblies can apply these two markers.
    /// </summary>
    internal class CoreObject : Attribute { }
    internal class PrimaryKey : Attribute { }

    public class Required : Attribute { }

    public class DefaultValue : Attribute {
        public object Value { get; }
        /// <summary>
        /// With no argument Value is null; DefaultValue(0) stores a boxed int even when placed on a
        /// short property.
        /// </summary>
        public DefaultValue(object value = null) {
            Value = value;
        }
    }

    public class Formerly : Attribute {
        public string[] Values { get; }
        /// <summary>
        /// params accepts one or several former names; called with none, Values is an empty array
        /// rather than null.
        /// </summary>
        public Formerly(params string[] values) {
            Values = values;
        }
    }

    public class DoNotSync : Attribute { }

    public class Password : Attribute { }

    public class Unique : Attribute { }

    public class GloballyUnique : Attribute { }

    public class DoNotVersion : Attribute { }

    public class Export : Attribute {

        public string Header { get; set; }

        public int SortOrder { get; set; }

        public string Format { get; set; }

        public bool UTCDate { get; set; } = false;

    }

    public class IgnoreInLists : Attribute { }

    public class Report : Attribute {

        public string Name { get; set; }

        public string Icon { get; set; }

        public int RefreshMinutes { get; set; }

        public int RefreshHours { get; set; }

        public int RefreshDays { get; set; }

        public bool RefreshNightly { get; set; }

        /// <summary>
        /// Exportable starts true and DetailedPageSize at 50 unless the usage sets them; the
        /// refresh counts start at zero.
        /// </summary>
        public bool Exportable { get; set; } = true;

        public int DetailedPageSize { get; set; } = 50;

        public bool HasDetailPage { get; set; }

    }

    public class Searchable : Attribute { }

    public class SelectField : Attribute {

        public Type RelatedObject { get; set; }

        public string RelatedField { get; set; }

    }

    public class SelectLink : Attribute {

        public Type RelatedObject { get; set; }

        public string RelatedField { get; set; }

    }

    public class SettingsObject : Attribute {

        public string Section { get; set; }

        public string Title { get; set; }

        public int SortOrder { get; set; }

    }

    public class StripHtml : Attribute { }

    public class SystemObject : Attribute { }

}

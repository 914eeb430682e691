/*
 * Entity recording when a report type was last refreshed.
 */
using System;

namespace Garmerio.Core.Models;

public class ReportTime : DataEntity
{
    public string ReportType { get; set; }
    public DateTime? LastRefresh { get; set; }
}

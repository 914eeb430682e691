/*
 * Describes one query condition, with optional related-object filters, nested And and Or groups,
 * and selected fields. It can render its operator as SQL text.
 */
using System;
using System.Collections.Generic;

namespace Garmerio.Core.Models;

public class QueryParameter
{
    public string Field { get; set; }
    public object Value { get; set; }
    public QueryOperator Operator { get; set; }
    public Type Type { get; set; }
    public Type RelatedObject { get; set; }
    public RelatedOperator RelatedOperator { get; set; }
    public string RelatedField { get; set; }
    public string LineageField { get; set; }
    public List<QueryParameter> RelatedParameters { get; set; }
    public List<QueryParameter> AndGroup { get; set; }
    public List<QueryParameter> OrGroup { get; set; }
    public Dictionary<string, string> SelectFields { get; set; }

    public string OperationString
        => Operator switch
        {
            QueryOperator.Equal => " = ",
            QueryOperator.NotEqual => " != ",
            QueryOperator.GreaterThan => " > ",
            QueryOperator.LessThan => " < ",
            QueryOperator.GreaterOrEqual => " >= ",
            QueryOperator.LessThanOrEqual => " <= ",
            QueryOperator.Like => " LIKE ",
            QueryOperator.In => " IN (",
            QueryOperator.NotIn => " NOT IN (",
            QueryOperator.NotNull => " IS NOT NULL",
            QueryOperator.Null => " IS NULL",
            _ => " = "
        };
}

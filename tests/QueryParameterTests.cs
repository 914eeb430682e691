/*
 * Maps each QueryOperator to its SQL text; In and NotIn end with an open bracket for the caller's
 * value list, while the null tests take no value.
 */
using Garmerio.Core.Models;
using Xunit;

namespace Garmerio.Core.Models.Tests;

public class QueryParameterTests
{
    [Theory]
    [InlineData(QueryOperator.In, " IN (")]
    [InlineData(QueryOperator.NotIn, " NOT IN (")]
    [InlineData(QueryOperator.Null, " IS NULL")]
    [InlineData(QueryOperator.NotNull, " IS NOT NULL")]
    [InlineData(QueryOperator.RootFieldEqual, " = ")]
    public void OperationStringGivesTheOperatorText(QueryOperator op, string text)
        => Assert.Equal(text, new QueryParameter { Operator = op }.OperationString);
}

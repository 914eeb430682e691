/*
 * Throws each exception and reads Message from the catch, checking the text a caller sees,
 * including CoreException's default.
 */
using Garmerio.Core.Models.Exceptions;
using System;
using Xunit;

namespace Garmerio.Core.Models.Tests;

public class ExceptionTests
{
    private static string MessageCaught(Exception thrown)
    {
        try
        {
            // Throwing and then catching checks the message as it reaches a handler, not just as
            // it was constructed.
            throw thrown;
        }
        catch (Exception e)
        {
            return e.Message;
        }
    }

    [Fact]
    public void MessageShowsThroughException()
    {
        Assert.Equal("The data in a field marked as unique already exists in a separate data item", MessageCaught(new UniqueFieldConflictException()));
        Assert.Equal("General Exception", MessageCaught(new CoreException()));
    }
}

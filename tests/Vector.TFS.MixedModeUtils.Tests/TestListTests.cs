/*
 * Checks that TestList keeps the added ListCallInfo entries in the order of the Add calls, with
 * each entry's title and index list readable back through ListCallInfos.
 */
using System.Collections.Generic;
using Vector.TFS.MixedModeUtils;
using Xunit;

public class TestListTests
{
    [Fact]
    public void Add_CollectsCallsInCallOrder()
    {
        var list = new TestList();
        var first = new ListCallInfo("first", "h1", new List<int> { 0 });
        var second = new ListCallInfo("second", "h2", new List<int> { 1, 2 });

        list.Add(first);
        list.Add(second);

        Assert.Equal(new IListCallInfo[] { first, second }, list.ListCallInfos);
        Assert.Equal("second", list.ListCallInfos[1].Title);
        Assert.Equal(new[] { 1, 2 }, list.ListCallInfos[1].Indices);
    }
}

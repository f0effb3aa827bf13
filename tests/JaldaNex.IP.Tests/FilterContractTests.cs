/*
 * Exercises the filter value types on their own: direction flags and text, port and address
 * parsing with their display text, and a condition whose token definitions are replaced by the
 * ones a token manager holds. The tests share no state.
 */
using JaldaNex.IP;
using JaldaNex.IP.Protocols;
using Xunit;

public class FilterContractTests
{
    [Fact]
    public void DirectionsPortsAndAddresses_ParseAndShow()
    {
        var direction = new Direction(DirFlag.RxTx);
        direction.Text = "Tx";
        Assert.Equal(DirFlag.TX, direction.Flag);
        Assert.Equal("Tx/Rx", Direction.RxTx.Text);

        // "0x50" is read as hexadecimal, and with hex display requested it is shown as "50h".
        Assert.Equal("50h", Port.Parse("0x50", false).GetDisplayText(true));
        Assert.True(Port.Parse("*", false).IsWildcard);

        IConditionValue address = ConditionValue.Parse("fe80::1", TokenFormat.AddressIPv6, false);
        Assert.Equal(TokenFormat.AddressIPv6, address.ConditionDataFormat);
        Assert.Equal("fe80::1", address.GetDisplayText(false));
        Assert.Equal(new byte[] { 10, 0, 0, 1 }, ConditionValue.Parse("10.0.0.1", TokenFormat.AddressIPv4, false).ConditionData);
        // 300 does not fit in one octet, so parsing fails with FormatException.
        Assert.Throws<System.FormatException>(() => ConditionValue.Parse("10.0.0.300", TokenFormat.AddressIPv4, false));
    }

    [Fact]
    public void Condition_ResolvesItsTokensAgainstTheChannelsTokenManager()
    {
        var condition = new Condition();
        // The item starts with a stale definition under the same id. Resolve must replace it with
        // the manager's own instance, which Assert.Same checks by reference.
        condition.Items.Add(new ConditionItem(condition, new TokenDefinition("ipv4.source", "old", TokenFormat.AddressIPv4), Operation.IsEqual, new Address(10, 0, 0, 1, 32)));
        var manager = new TokenManager(new TokenDefinition("ipv4.source", "IPv4 source", TokenFormat.AddressIPv4));

        condition.Resolve(manager);

        Assert.Same(manager.FindTokenDefinition("ipv4.source"), condition.Items[0].Token);
        Assert.Null(manager.FindDefinition("udp.source"));
    }
}

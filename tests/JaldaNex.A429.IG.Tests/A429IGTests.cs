/*
 * Checks A429 generator jobs that need neither the host's database nor its view: a word saved by
 * the configuration file export and loaded back, a file that is not XML loading as null, a
 * signal's default value computed from a database signal built of proxies, and channel settings
 * read from system variables. The database proxies answer each interface call by member name
 * through one function. The channel settings provider is a shared Instance, so its test
 * initializes it and resets it with null at the end; the assembly attribute makes the tests run
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Persistency;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The A429 interactive generator's jobs that run without the database model: the *.a429x file and the
/// channel settings read from the host's system variables. Internal classes are reached by reflection.
/// </summary>
public class A429IGTests
{
    /// <summary>
    /// Every internal type used here is looked up by its full name in this assembly, the one that
    /// holds the word definitions.
    /// </summary>
    private static readonly Assembly sPart = typeof(A429IGWordDefinitions).Assembly;

    [Fact]
    public void A429xFile_SavedWordsLoadBack()
    {
        // The true argument lets Activator call a non-public parameterless constructor.
        object file = Activator.CreateInstance(sPart.GetType("JaldaNex.A429.IG.A429IGConfigFileExport"), true);
        A429IGWordDefinitions words = new A429IGWordDefinitions();
        A429IGWordEntry word = new A429IGWordEntry();
        word.Channel = 2;
        word.Label = 0xCC;
        word.Payload = new byte[] { 0xCC, 0x12, 0x34, 0x56 };
        word.Name = "Altitude";
        word.Comment = "from test";
        word.ParityMode = A429ParityCalcMode.Odd;
        word.CycleTime = 100;
        words.A429IGWordSequence.Add(word);
        string path = Path.Combine(Path.GetTempPath(), "a429ig-test.a429x");

        // Save answers with a bool, asserted true before Load reads the same path back.
        Assert.True((bool)Reflect.Call(file, "Save", path, words));
        A429IGWordDefinitions loaded = (A429IGWordDefinitions)Reflect.Call(file, "Load", path);

        // Assert.Single fails unless exactly one word came back, and returns that word for the
        // field checks.
        A429IGWordEntry back = Assert.Single(loaded.A429IGWordSequence);
        Assert.Equal(2, back.Channel);
        Assert.Equal(0xCC, back.Label);
        Assert.Equal(new byte[] { 0xCC, 0x12, 0x34, 0x56 }, back.Payload);
        Assert.Equal("Altitude", back.Name);
        Assert.Equal(A429ParityCalcMode.Odd, back.ParityMode);
        // The unsigned literal makes Assert.Equal compare two uint values, the type of CycleTime.
        Assert.Equal(100u, back.CycleTime);
        File.Delete(path);
    }

    [Fact]
    public void A429xFile_UnreadableFileLoadsNothing()
    {
        object file = Activator.CreateInstance(sPart.GetType("JaldaNex.A429.IG.A429IGConfigFileExport"), true);
        string path = Path.Combine(Path.GetTempPath(), "a429ig-broken.a429x");
        File.WriteAllText(path, "no xml");

        // Load gives null instead of throwing when the file content cannot be read as XML.
        Assert.Null(Reflect.Call(file, "Load", path));
        File.Delete(path);
    }

    /// <summary>
    /// A database object of interface T whose members answer by name: getters and methods return what
    /// the function gives; a ref argument is set from its out value.
    /// </summary>
    private class DatabaseObject<T> : System.Runtime.Remoting.Proxies.RealProxy
    {
        /// <summary>
        /// Gets the called member's name, with get_ in front for property getters, and the live
        /// argument array; its result becomes the call's return value.
        /// </summary>
        private readonly Func<string, object[], object> mAnswer;

        private DatabaseObject(Func<string, object[], object> answer) : base(typeof(T))
        {
            mAnswer = answer;
        }

        public static T Create(Func<string, object[], object> answer)
        {
            // The transparent proxy implements T, and every call on it, property getters included,
            // is routed to Invoke.
            return (T)new DatabaseObject<T>(answer).GetTransparentProxy();
        }

        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage message)
        {
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)message;
            object[] args = call.Args;
            object result = mAnswer(call.MethodName, args);
            // The args array is also handed back as the out arguments, so a value the answer
            // writes into it, such as args[1], reaches the caller's ref or out parameter.
            return new System.Runtime.Remoting.Messaging.ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The encoding answers 2.0 for Factor and 1.0 for any other member, its offset among them; raw
    /// start value 10 × 2 + 1 gives the asserted 21.
    /// </summary>
    [Fact]
    public void SignalStartValue_WithFactorAndOffset_IsTheDefaultAsAPhysicalValue()
    {
        // A signal with only the raw start value 10, a factor of 2 and an offset of 1.
        var encoding = DatabaseObject<Vector.COMdbLib.ILinearEncoding>.Create((name, args) => name == "get_Factor" ? 2.0 : 1.0);
        var encodings = DatabaseObject<Vector.COMdbLib.ILinearEncodingAccess>.Create((name, args) => encoding);
        var attributes = DatabaseObject<Vector.COMdbLib.IAttributeValueSet>.Create((name, args) =>
        {
            // Any attribute other than GenSigStartValue reports AR_NOT_FOUND; the start value
            // itself comes back through the ref argument args[1].
            if ((string)args[0] != "GenSigStartValue")
                return Vector.COMdbLib.AttributeResult.AR_NOT_FOUND;
            args[1] = 10.0;
            return Vector.COMdbLib.AttributeResult.AR_OK;
        });
        var signal = DatabaseObject<Vector.COMdbLib.ISignal>.Create((name, args) =>
            name == "get_Attributes" ? attributes : name == "get_HasLinearEncodings" ? (object)true : encodings);
        var mappedSignal = DatabaseObject<Vector.COMdbLib.IMappedSignal>.Create((name, args) => signal);
        // GetUninitializedObject skips the constructor, so DBSignal, set next, is the only field
        // the test gives a value; all others stay at their defaults.
        object accessor = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(sPart.GetType("JaldaNex.A429.IG.Model.Database.IntegerSignalValueAccessor"));
        Reflect.Set(accessor, "DBSignal", mappedSignal);

        Assert.Equal(21.0, Reflect.Call(accessor, "GetDefaultValueAsDouble"));
    }

    private class ChannelVariables : ZenraRo.SystemVariables.ISystemVariablesValueManager
    {
        /// <summary>
        /// Unknown paths give null, as for the Gap variable this test never sets.
        /// </summary>
        public Dictionary<string, object> Values = new Dictionary<string, object>();

        public object GetValue(string path)
        {
            object value;
            return Values.TryGetValue(path, out value) ? value : null;
        }
    }

    [Fact]
    public void ChannelSettings_ComeFromTheChannelVariables()
    {
        Type providerType = sPart.GetType("JaldaNex.A429.IG.Util.A429ChannelSettingsProvider");
        object provider = Reflect.Get(providerType, "Instance");
        ChannelVariables variables = new ChannelVariables();
        // Only channel 2 gets variables; Parity is stored as the enum's int value, and the unset
        // Gap comes back as 4.5.
        variables.Values["A429::Channel2::Active"] = 1;
        variables.Values["A429::Channel2::Tx"] = 1;
        variables.Values["A429::Channel2::Parity"] = (int)A429Parity.Even;
        variables.Values["A429::Channel2::Baudrate"] = 12500;
        Reflect.Call(provider, "Initialize", variables);

        object settings = Reflect.Call(provider, "GetCurrentChannelSettings", 2u);

        Assert.True((bool)Reflect.Get(settings, "ChannelActive"));
        Assert.True((bool)Reflect.Get(settings, "TxChannel"));
        Assert.Equal(A429Parity.Even, Reflect.Get(settings, "Parity"));
        Assert.Equal(12500u, Reflect.Get(settings, "Baudrate"));
        Assert.Equal(4.5, Reflect.Get(settings, "Gap"));
        // Channel 2 is the only channel set active and transmitting, so it is the first one found.
        Assert.Equal(2u, Reflect.Call(provider, "FindFirstActiveTxChannel"));
        // The null sits inside an object array so that it is passed as the one argument; a bare
        // null would stand for the whole argument array.
        Reflect.Call(provider, "Initialize", new object[] { null });
        Assert.Null(Reflect.Call(provider, "GetCurrentChannelSettings", 2u));
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using ComServer;
using Xunit;

// 003 WelleZa, 005 TaldeTec, 007 QuanoRen: the event providers against the COM-server stand-in,
// and the COM classes against the interfaces they implement.
public class ComInteropTests
{
    // One event of each provider's event interface, with the arguments the server raises it with.
    public static TheoryData<Type, string, object[]> Events => new TheoryData<Type, string, object[]>
    {
        { typeof(WelleZa.ITallalorPortSelectorEvents_Event), "ModuleStateChanged", new object[] { 3, WelleZa.ETallalorModuleState.TALLALOR_MODULE_LOCKED } },
        { typeof(WelleZa.ITallalorSaveRestoreEvents_Event), "RestoreInterfaceDone", new object[] { "Ports" } },
        { typeof(WelleZa.ITallalorTestSessionEvents_Event), "SessionClosed", new object[] { 7, WelleZa.EWelleZaCloseReason.WELLEZA_MODULE_ERROR } },
        { typeof(WelleZa.ITallalorTestControllerEvents_Event), "TestIntervalChanged", new object[] { 30 } },
        { typeof(TaldeTec.ITallalorModuleManagerEvents_Event), "ModuleStateChanged", new object[] { "SN0042", WelleZa.ETallalorModuleState.TALLALOR_MODULE_REBOOTING } },
        { typeof(TaldeTec.IWelleZaManagerEvents_Event), "SessionDying", new object[] { 4, "link lost" } },
        { typeof(QuanoRen.ITallalorDigRFv4ExerciserEvents_Event), "PropertyChanged", new object[] { 2, (QuanoRen.EDIGRFProp)5, 9 } },
    };

    // The server's object and the provider made on it the way the runtime makes it: the one that
    // the event interface's ComEventInterface attribute names, created with the object.
    sealed class Subscription
    {
        public readonly ConnectionPoint Point;
        readonly object m_provider;
        readonly EventInfo m_event;

        public Subscription(Type eventInterface, string eventName)
        {
            var join = eventInterface.GetCustomAttribute<ComEventInterfaceAttribute>();
            var server = new ConnectionPointContainer(join.SourceInterface);
            Point = server[join.SourceInterface];
            m_provider = Activator.CreateInstance(join.EventProvider, server);
            m_event = eventInterface.GetEvent(eventName);
        }

        // Adds a handler that records the arguments of each call.
        public Delegate Add(List<object[]> calls)
        {
            var parameters = m_event.EventHandlerType.GetMethod("Invoke").GetParameters()
                .Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var args = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
            var handler = Expression.Lambda(m_event.EventHandlerType, Expression.Call(Expression.Constant(calls), "Add", null, args), parameters).Compile();
            m_event.AddEventHandler(m_provider, handler);
            return handler;
        }

        public void Remove(Delegate handler) { m_event.RemoveEventHandler(m_provider, handler); }

        public void Dispose() { ((IDisposable)m_provider).Dispose(); }
    }

    [Theory, MemberData(nameof(Events))]
    public void RaisedEventReachesEveryHandlerWithItsArguments(Type eventInterface, string eventName, object[] args)
    {
        var subscription = new Subscription(eventInterface, eventName);
        List<object[]> first = new List<object[]>(), second = new List<object[]>();
        subscription.Add(first);
        subscription.Add(second);
        subscription.Point.Fire(eventName, args);
        Assert.Equal(new[] { args }, first);
        Assert.Equal(new[] { args }, second);
    }

    [Theory, MemberData(nameof(Events))]
    public void AddingAdvisesASinkAndRemovingOneOfTwoHandlersUnadvisesOnlyItsSink(Type eventInterface, string eventName, object[] args)
    {
        var subscription = new Subscription(eventInterface, eventName);
        List<object[]> first = new List<object[]>(), second = new List<object[]>();
        Delegate firstHandler = subscription.Add(first);
        // Adding a handler advises one sink on the connection point of its event interface.
        int firstCookie = Assert.Single(subscription.Point.Sinks).Key;
        subscription.Add(second);
        subscription.Remove(firstHandler);
        Assert.DoesNotContain(firstCookie, subscription.Point.Sinks.Keys);
        Assert.Single(subscription.Point.Sinks);
        subscription.Point.Fire(eventName, args);
        Assert.Empty(first);
        Assert.Single(second);
    }

    [Theory, MemberData(nameof(Events))]
    public void DisposeUnadvisesEverySink(Type eventInterface, string eventName, object[] _)
    {
        var subscription = new Subscription(eventInterface, eventName);
        subscription.Add(new List<object[]>());
        subscription.Add(new List<object[]>());
        // Releasing the connection point then needs a real COM object: ReleaseComObject refuses
        // the managed stand-in.
        Assert.Throws<ArgumentException>(() => subscription.Dispose());
        Assert.Empty(subscription.Point.Sinks);
    }

    // Each interface a COM class implements maps onto class members in the interface's order and
    // with the interface's DispIds.
    [Theory]
    [InlineData(typeof(WelleZa.TallalorPortSelectorClass))]
    [InlineData(typeof(WelleZa.TallalorTestControllerClass))]
    [InlineData(typeof(WelleZa.TallalorTestSessionClass))]
    [InlineData(typeof(TaldeTec.TallalorHostManagerClass))]
    [InlineData(typeof(TaldeTec.IntDummyModuleListClass))]
    [InlineData(typeof(TaldeTec.IntModuleManagerClass))]
    [InlineData(typeof(TaldeTec.IntSessionManagerClass))]
    [InlineData(typeof(QuanoRen.TallalorDigRFv4ControlClass))]
    [InlineData(typeof(QuanoRen.TallalorDigRFv4ExerciserClass))]
    public void ComClassMatchesItsInterfaces(Type comClass)
    {
        foreach (Type implemented in comClass.GetInterfaces())
        {
            InterfaceMapping map = comClass.GetInterfaceMap(implemented);
            var pairs = map.InterfaceMethods.Zip(map.TargetMethods, (i, c) => new { i, c }).OrderBy(p => p.i.MetadataToken).ToList();
            Assert.Equal(pairs.Select(p => p.c.MetadataToken).OrderBy(t => t), pairs.Select(p => p.c.MetadataToken));
            Assert.All(pairs, p => Assert.Equal(p.i.GetCustomAttribute<DispIdAttribute>()?.Value, p.c.GetCustomAttribute<DispIdAttribute>()?.Value));
        }
    }
}

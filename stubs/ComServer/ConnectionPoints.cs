// Stand-in for the chassis test system's COM server (no COM here): a connectable object's
// IConnectionPointContainer and IConnectionPoints as plain managed objects. A connection point
// records the sinks advised on it and calls them when the server raises one of its events.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ComServer
{
    public class ConnectionPointContainer : IConnectionPointContainer
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        readonly List<ConnectionPoint> m_points = new List<ConnectionPoint>();

        /// <summary>One connection point for each outgoing interface the object sources.</summary>
        public ConnectionPointContainer(params Type[] eventInterfaces)
        {
            foreach (Type eventInterface in eventInterfaces)
                m_points.Add(new ConnectionPoint(eventInterface));
        }

        public ConnectionPoint this[Type eventInterface]
        {
            get { return m_points.Find(p => p.EventInterface == eventInterface); }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            Guid iid = riid;
            ppCP = m_points.Find(p => p.EventInterface.GUID == iid);
            if (ppCP == null)
                throw new COMException("No connection point for " + iid, CONNECT_E_NOCONNECTION);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
    }

    public class ConnectionPoint : IConnectionPoint
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

        int m_lastCookie;

        /// <summary>The advised sinks, by the cookie Advise handed out.</summary>
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();

        public Type EventInterface { get; private set; }

        public ConnectionPoint(Type eventInterface)
        {
            EventInterface = eventInterface;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            if (!EventInterface.IsInstanceOfType(pUnkSink))
                throw new COMException("The sink does not implement " + EventInterface, CONNECT_E_CANNOTCONNECT);
            pdwCookie = ++m_lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!Sinks.Remove(dwCookie))
                throw new COMException("No connection for cookie " + dwCookie, CONNECT_E_NOCONNECTION);
        }

        /// <summary>Raises an event: calls the event interface's method on every advised sink.</summary>
        public void Fire(string eventName, params object[] args)
        {
            var method = EventInterface.GetMethod(eventName);
            foreach (object sink in new List<object>(Sinks.Values))
                method.Invoke(sink, args);
        }

        public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }

        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
    }
}

/*
 * Base implementation of IConnectionManager for frame generators without a real instrument link.
 * Connect, Disconnect, ApplyCustomSettingsOnInstruments and SaveConnectionInfo just report
 * success, and LoadConnectionInfo returns the default value. GetConnectionSetup and Initialize
 * throw NotImplementedException, so a derived class that uses them must override them. The timeout
 * and the license check must always be supplied.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Instruments;
using TelbeRen.DormeDor.Logging;
using TelbeRen.WpfUtilities.Services;
using System;

namespace TelbeRen.FrameGeneratorWpfBase
{
	public abstract class ConnectionManager : IConnectionManager
	{
		public VFLogger Log => VFLogger.Instance;

		public abstract TimeSpan GetTimeout();

        public virtual bool ApplyCustomSettingsOnInstruments()
        {
            return true;
        }

        public virtual bool Connect(bool initOnConnect = false)
        {
            return true;
        }

        public virtual bool Disconnect()
        {
            return true;
        }

        public virtual VFConnectionSetup GetConnectionSetup(GenericSystemConnectionInfo genericSystemConnectionInfo)
        {
            throw new NotImplementedException();
        }

        public virtual void Initialize(GenericSystemConnectionInfo genericConnectionInfo)
        {
            throw new NotImplementedException();
        }

        public virtual GenericSystemConnectionInfo LoadConnectionInfo(string fileName)
        {
            return default(GenericSystemConnectionInfo);
        }

        public abstract void CheckLicense();

        public virtual bool SaveConnectionInfo(string fileName)
        {
            return true;
        }
    }
}

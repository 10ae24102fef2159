/*
 * Adapts the shared VFDvdFramework driver to one test application. The constructor sets the model
 * and vendor parameters and the single tested revision. Two overrides give the name used to start
 * the app and the reply expected from it. Incoming user messages are filtered so that
 * calibration-complete prompts are answered automatically.
 */
using TelbeRen.DormeDor.Base;
using Keysight.DigitalTestApps.Framework.Remote;
using System.Windows.Forms;

namespace TelbeRen.DormeDor.Instruments
{
    public class D9040MPHC : VFDvdFramework
    {
        enum RevisionE
        {
            [Revision("2.40.0.0")]
            LastTested,
        }

        public D9040MPHC() : base("MIPI M PHY D9040MPHC") 
        {
            ((VFParameter<string>)m_model).Value = "D9040MPHC";
            ((VFParameter<string>)m_company).Value = "Keysight Technologies";
            SetSupportedRevisions(RevisionE.LastTested);
        }

        #region Implementation

        protected override string ApplicationNameForStartCommand
        {
            get { return "D9040MPHC MIPI M-PHY Test App"; }
        }

        protected override string ApplicationNameExpectedRemoteResponse
        {
            get { return "M-PHY"; }
        }

        protected override void OnUserMessageImplementation(object src, MessageEventArgs args)
        {
            // A case-sensitive substring match: such messages get OK without reaching the base
            // handler, and all other messages fall through to it.
            if (args.Message.Contains("Calibration complete"))
            {
                args.Response = DialogResult.OK;
            }
            else
            {
                base.OnUserMessageImplementation(src, args);
            }
        }

        #endregion

    }
}

/*
 * A factory component that returns a new D9040MPHC driver on each CreateInstance call.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Instruments;

namespace TelbeRen.DormeDor.Instruments
{
    public class VFInstanceCreator : VFComponent
    {
        #region IVFComponentClass Implementation

        public override IVFComponentClass CreateInstance()
        {
            return new D9040MPHC();
        }

        #endregion
    }
}

/*
 * Keys that SetupGroup passes to config.GetGroup to find each group, plus the width that
 * ScopeGroup scales the oscilloscope to.
 */
namespace APhyConnectionDiagrams.Setup
{
    public static class SetupConstants
    {
        public const string Scope = "scope";
        public const string Dut = "dut";
        public const string LinkPartner = "linkpartner";
        public const string Generator = "generator";
        /// <summary>
        /// The D-port wiring reads Jig2 and both mini fixture keys. The C-port wiring reads the
        /// adapter keys and the scope key.
        /// </summary>
        public const string Jig1 = "jig_1";
        public const string Jig2 = "jig_2";
        public const string Adapter1 = "adapter_1";
        public const string Adapter2 = "adapter_2";
        public const string MiniFixture1 = "minifixture_1";
        public const string MiniFixture2 = "minifixture_2";
        public const float DefaultInstrumentWidth = 400;
    }
}

namespace WelleZa
{
    /// <summary>
    /// WELLEZA_UNKNOWN sits last at 14, not at 0, so a default-initialised field reads as
    /// WELLEZA_IPPERFORMANCE and not as unknown.
    /// </summary>
    public enum ETallalorTypeOfSession
    {
        WELLEZA_IPPERFORMANCE = 0,
        WELLEZA_QBOL = 1,
        WELLEZA_OPTICALTESTER = 2,
        WELLEZA_FCPERFORMANCE = 3,
        WELLEZA_PROTOCOLANALYZER = 4,
        WELLEZA_PCIE_EXERCISER_TO_DOWNSTREAM = 5,
        WELLEZA_PCIE_EXERCISER_TO_UPSTREAM = 6,
        WELLEZA_PCIE_ANALYZER = 7,
        WELLEZA_PCIE_EXERCISER = 8,
        WELLEZA_AS_EXERCISER = 9,
        WELLEZA_FC_LOADTESTER = 10,
        WELLEZA_OBSAI_EXERCISER = 11,
        WELLEZA_DIGRFV4_EXERCISER = 12,
        WELLEZA_DIGRFV4_ANALYZER = 13,
        WELLEZA_UNKNOWN = 14,
    }
}

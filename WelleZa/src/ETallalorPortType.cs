/*
 * Port kinds numbered 0 to 38 with no gaps, so any int outside that range has no named member;
 * Enum.IsDefined or a range check catches one before it is used. TALLALOR_PORT_UNKNOWN is 0, so a
 * default-initialised field reads as unknown. Every member has an explicit number, so a new one
 * needs an unused value: reusing a number makes two names equal, and ToString then shows only one
 * of them.
 */
namespace WelleZa
{
    public enum ETallalorPortType
    {
        TALLALOR_PORT_UNKNOWN = 0,
        TALLALOR_PORT_OC3_POS = 1,
        TALLALOR_PORT_OC12_POS = 2,
        TALLALOR_PORT_OC48_POS = 3,
        TALLALOR_PORT_OC192_POS = 4,
        TALLALOR_PORT_GBE_SX = 5,
        TALLALOR_PORT_GBE_LX = 6,
        TALLALOR_PORT_10GBASE_LW = 7,
        TALLALOR_PORT_10GBASE_EW = 8,
        TALLALOR_PORT_10GBASE_LR = 9,
        TALLALOR_PORT_10GBASE_ER = 10,
        TALLALOR_PORT_OC3_OC12_ATM = 11,
        TALLALOR_PORT_OC3_OC12_POS = 12,
        TALLALOR_PORT_AINST = 13,
        TALLALOR_PORT_QAROBOT_FAST_ETHERNET = 14,
        TALLALOR_PORT_QAROBOT_FAST_ETHERNET_FXP = 15,
        TALLALOR_PORT_QAROBOT_SERIAL = 16,
        TALLALOR_PORT_QAROBOT_OC3_ATM = 17,
        TALLALOR_PORT_QAROBOT_OC12_ATM = 18,
        TALLALOR_PORT_QAROBOT_OC12_POS = 19,
        TALLALOR_PORT_QAROBOT_OC48_POS = 20,
        TALLALOR_PORT_QAROBOT_GIGABIT = 21,
        TALLALOR_PORT_QAROBOT_OC192POS = 22,
        TALLALOR_PORT_2G_FC = 23,
        TALLALOR_PORT_2G_4G_FC = 24,
        TALLALOR_PORT_4G_FC = 25,
        TALLALOR_PORT_PCIEXPRESS_X8 = 26,
        TALLALOR_PORT_PCIEXPRESS_ASI_X8 = 27,
        TALLALOR_PORT_PCIEXPRESS_GHI_X8 = 28,
        TALLALOR_PORT_2G_4G_FC_LT = 29,
        TALLALOR_PORT_PCIEXPRESS_X16 = 30,
        TALLALOR_PORT_PCIEXPRESS_GEN2 = 31,
        TALLALOR_PORT_PCIEXPRESS_GEN2_X16 = 32,
        TALLALOR_PORT_PCIEXPRESS_GEN2_EXE = 33,
        TALLALOR_PORT_8G_FC = 34,
        TALLALOR_PORT_OBSAI = 35,
        TALLALOR_PORT_OBSAI_PHY = 36,
        TALLALOR_PORT_DIGRFV4 = 37,
        TALLALOR_PORT_DIGRFV4_ANALYZER = 38,
    }
}

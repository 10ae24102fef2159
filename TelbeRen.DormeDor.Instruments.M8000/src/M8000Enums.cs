/*
 * Gives each enumerated M8000 setting its own type, from installed options and alignment state to
 * clock, SSC, CDR and equalization choices. No enum sets explicit numbers, so each member's value
 * is its position counted from 0.
 */
namespace TelbeRen.DormeDor.Instruments
{
    // The members are the SCPI mnemonics: the upper-case part is the short form the instrument
    // answers with. An enum whose members the drivers do not name carries only those used here,
    // or none.

    public enum M8000OptionE
    {
        Generator8G,
        Generator16G,
        Generator32G,
        Analyzer8G,
        Analyzer16G,
        Analyzer32G,
        /// <summary>
        /// In M8000Module.IsOptionInstalled only this member and the three after it map to a
        /// feature code (A3, A4, G4, G5). The generator and analyzer speed options fall to its
        /// default and count as not installed unless a module overrides that method.
        /// </summary>
        AnalyzerEqualization,
        ClockRecovery,
        MultiTapDeEmphasis,
        AdjustableIsi
    }

    public enum M8000AlignTypeE { Full, Time, Voltage }

    public enum M8000AutoAlignStateE { Successful, Failed, InProgress, Aborted }

    /// <summary>
    /// The type of M8000MuxStatus.Mode.
    /// </summary>
    public enum M8000MuxModeE { NONe, BOTH }

    /// <summary>
    /// INTernal is the value the clock generator wrapper passes along with its :SOUR:CLOC:SOUR
    /// parameter.
    /// </summary>
    public enum M8000ClockSourceE { INTernal, EXTernal }

    /// <summary>
    /// The numbers are the preset numbers: OFF is 0, EQN10 is 10.
    /// </summary>
    public enum M8000InputEqualizationE { OFF, EQN1, EQN2, EQN3, EQN4, EQN5, EQN6, EQN7, EQN8, EQN9, EQN10 }

    /// <summary>
    /// Same members in the same order as M8000InputEqualizationE, so a cast by number maps each
    /// member to its namesake, e.g. EQN3 (3) to EQN3.
    /// </summary>
    public enum RegularInputEqualizationE { OFF, EQN1, EQN2, EQN3, EQN4, EQN5, EQN6, EQN7, EQN8, EQN9, EQN10 }

    public enum M8000MemoryConfigurationE { INTernal, EXTended }

    public enum M8000MultiChannelCouplingE { OFF, ON }

    public enum InterferenceMode { CMODe, DMODe }

    public enum M8000CrestFactorUnitE { DB, LINear }

    public enum RefClkFrequencyE { REF100 }

    public enum M8000ClkMultLoopBandwidthE { HIGH }

    public enum M8000SscTypeE { DOWN, ASYMmetric }

    public enum M8000SscProfileE { ARBitrary }

    /// <summary>
    /// ERRor is the value the capture wrapper passes along with its :ACQ:SOUR parameter.
    /// </summary>
    public enum CaptureModeE { ERRor, TRIGger }

    public enum M8000ClkOutputDividerE { DIV1 }

    public enum M8000PolarityE { NORMal, INVerted }

    public enum M8000SyncTypeE { AUTO }

    public enum M8000SyncModeE { NORMal }

    public enum M8000CdrLoopSelectionE { Loop1 }

    /// <summary>
    /// This enum and the next two have no members: a variable of one holds 0 by default, and any
    /// other value can only come from a cast.
    /// </summary>
    public enum M8000ClockShapeE { }

    public enum M8000TestPointE { }

    public enum M8040LtssmStandard { }

    public enum M8000AnalyzerEqualizationModeE { PRESet }

    public enum M8000BUJFilterTypeE { LP50 }

    public enum M8000BUJPRBSDataRateTypeE { RATE625 }

    public enum M8000BUJPrbsTypeE { PRBS7 }

    public enum M8000CdrControlE { MANual }

    public enum M8000CdrLoopOrderE { FIRSt }

    public enum M8000CdrParameterDomainE { TIME }

    public enum M8000ClockTypeE { CDR }

    public enum M8000CouplingE { DC }

    public enum M8000DeEmphasisCorrectionE { DEF }

    public enum M8000DeEmphasisUnitE { DB }

    public enum M8000ErrorAddRatio { RM1 }

    public enum M8000InputCompareModeE { SENormal }

    public enum M8000InstrumentIsiPresetE { CUSTom }

    public enum M8000InterferenceFrequenceSourceE { LFRequency }

    public enum M8000IsiModeE { PONE }

    public enum M8000JitterUnitE { UINTerval }

    public enum M8000LineCodingE { NRZ }

    public enum M8000PrecoderStateE { OFF }

    public enum M8000RjHighPassFilterTypeE { OFF }

    public enum M8000RjLowPassFilterTypeE { OFF }

    public enum M8000SensitivityE { NORMal }

    public enum M8000SymbolMappingE { NONE }

    public enum M8000TerminationModelE { BALanced }

    public enum RedriverInputEqualizationDcGainE { HIGH }
}

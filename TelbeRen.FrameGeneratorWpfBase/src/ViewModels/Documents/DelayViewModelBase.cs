/*
 * Keeps a three-value delay for each lane type of a delay document, zeroes them on reset, restores
 * them from stored XML after the base load and returns them as a nested settings list for saving.
 * This class never creates LaneDelays, so it must be assigned before PostReset or a save runs.
 * LineADelay, LineBDelay and LineCDelay must also be set, because GetLineTypeList copies them into
 * the three entries that loading reads and saving writes at indexes 0, 1 and 2.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Events;

using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Instruments;
using TelbeRen.WpfUtilities.Events;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
    /// <summary>
    /// Value type holding one delay per line; copies are independent, so one instance can be
    /// assigned to several dictionary entries without them sharing state.
    /// </summary>
    public struct LaneDelay
    {
        public double LineA;
        public double LineB;
        public double LineC;

        /// <summary>
        /// Gives all three lines the same delay; new LaneDelay(0) is the zero delay PostReset uses.
        /// </summary>
        public LaneDelay(double delay)
        {
            LineA = LineB = LineC = delay;
        }

        /// <summary>
        /// Adds line by line: (1, 2, 3) + (0.5, 0.5, 0.5) gives (1.5, 2.5, 3.5).
        /// </summary>
        public static LaneDelay operator +(LaneDelay laneDelay1, LaneDelay laneDelay2)
        {
            return new LaneDelay
            {
                LineA = laneDelay1.LineA + laneDelay2.LineA,
                LineB = laneDelay1.LineB + laneDelay2.LineB,
                LineC = laneDelay1.LineC + laneDelay2.LineC
            };
        }
    }

    public abstract class DelayViewModelBase : TabDocumentViewModelBase
    {
        protected bool intraLineDelayProcessing = false;

        #region Properties

        public VFValue LineADelay { get; set; }

        public VFValue LineBDelay { get; set; }

        public VFValue LineCDelay { get; set; }

        /// <summary>
        /// Delay per lane. PostLoad writes an entry for every LaneTypeE value and adds any missing
        /// key, while GetLaneTypeList reads through the indexer and so needs an entry for each lane
        /// it is given.
        /// </summary>
        public Dictionary<LaneTypeE, LaneDelay> LaneDelays { get; set; }

        #endregion

        #region Ctor

        public DelayViewModelBase(IEventAggregator ea) : base(ea)
        {
            // Name forms part of the storage path PostLoad reads from, so changing it changes
            // where settings are looked up.
            Name = "Delay";
            ValueElements = new ObservableCollection<IVFValueElement>();
            // HideLocalApply runs each time a DisconnectCompletedEvent is published.
            ea.GetEvent<DisconnectCompletedEvent>().Subscribe(HideLocalApply);
            CanApplyLocally = false;
            CanResetLocally = true;
        }

        #endregion Ctor

        #region Methods

        public override void PostReset()
        {
            // One zero value serves every lane; because it is a struct, each dictionary entry gets
            // its own copy.
            LaneDelay defaultDelay = new LaneDelay(0);
            // The keys are copied to a list first so the loop does not enumerate the dictionary
            // while overwriting its entries; only lanes already present are reset and none are
            // added.
            LaneDelays.Keys.ToList().ForEach(lane => { LaneDelays[lane] = defaultDelay; });
        }

        public override void PostLoad()
        {
            base.PostLoad();
            // For each lane type, builds a fresh three-entry list, fills it from storage under the
            // program name, then Delay\Additional Levels Settings\Lane: <lane>\, and copies
            // entries 0 to 2 into LineA to LineC.
            foreach (LaneTypeE lane in System.Enum.GetValues(typeof(LaneTypeE)))
            {
                VFObjectList laneSetting = GetLineTypeList(lane);
                VFXml2Serializer.Instance.Load(laneSetting,
                    $"{ProgramInformation.Name}\\{Name}\\Additional Levels Settings\\Lane: {lane}\\");

                LaneDelay loadedLaneDelay = new LaneDelay
                {
                    LineA = ((VFParameter<double>) (laneSetting[0] as VFValue)).Value,
                    LineB = ((VFParameter<double>) (laneSetting[1] as VFValue)).Value,
                    LineC = ((VFParameter<double>) (laneSetting[2] as VFValue)).Value
                };
                LaneDelays[lane] = loadedLaneDelay;
            }
        }

        public override VFObjectList GetAdditionalSettingsToSave()
        {
            // The outer list's name matches the folder segment PostLoad reads from.
            VFObjectList levelsSettings = new VFObjectList("Additional Levels Settings");

            foreach (LaneTypeE lane in System.Enum.GetValues(typeof(LaneTypeE)))
            {
                // Each lane contributes a "Lane: X" list that wraps the three-value list of the
                // same name.
                VFObjectList laneSetting = GetLaneTypeList(lane);
                levelsSettings.Add(laneSetting);
            }

            return levelsSettings;
        }

        private VFObjectList GetLaneTypeList(LaneTypeE lane)
        {
            VFObjectList laneList = new VFObjectList("Lane: " + lane);
            VFObjectList laneSetting = GetLineTypeList(lane);
            // Every branch copies the lane's LineA, LineB and LineC into entries 0, 1 and 2 of the
            // fresh list.
            switch (lane)
            {
                case LaneTypeE.Sampler:
                case LaneTypeE.Pattern:
                    ((VFParameter<double>)(laneSetting[0] as VFValue)).Value = LaneDelays[lane].LineA;
                    ((VFParameter<double>)(laneSetting[1] as VFValue)).Value = LaneDelays[lane].LineB;
                    ((VFParameter<double>)(laneSetting[2] as VFValue)).Value = LaneDelays[lane].LineC;
                    break;
                case LaneTypeE.BitClock:
                    ((VFParameter<double>)(laneSetting[0] as VFValue)).Value = LaneDelays[lane].LineA;
                    ((VFParameter<double>)(laneSetting[1] as VFValue)).Value = LaneDelays[lane].LineB;
                    ((VFParameter<double>)(laneSetting[2] as VFValue)).Value = LaneDelays[lane].LineC;
                    break;
                case LaneTypeE.Phase:
                    ((VFParameter<double>)(laneSetting[0] as VFValue)).Value = LaneDelays[lane].LineA;
                    ((VFParameter<double>)(laneSetting[1] as VFValue)).Value = LaneDelays[lane].LineB;
                    ((VFParameter<double>)(laneSetting[2] as VFValue)).Value = LaneDelays[lane].LineC;
                    break;
                default:
                    ((VFParameter<double>)(laneSetting[0] as VFValue)).Value = LaneDelays[lane].LineA;
                    ((VFParameter<double>)(laneSetting[1] as VFValue)).Value = LaneDelays[lane].LineB;
                    ((VFParameter<double>)(laneSetting[2] as VFValue)).Value = LaneDelays[lane].LineC;
                    break;
            }

            laneList.Add(laneSetting);
            return laneList;
        }

        /// <summary>
        /// Wraps the three line templates in new VFValue entries in the fixed order A, B, C, which
        /// the index-based reads and writes depend on.
        /// </summary>
        private VFObjectList GetLineTypeList(LaneTypeE lane)
        {
            VFObjectList laneSetting = new VFObjectList("Lane: " + lane);
            laneSetting.Add(new VFValue(LineADelay));
            laneSetting.Add(new VFValue(LineBDelay));
            laneSetting.Add(new VFValue(LineCDelay));
            return laneSetting;
        }

        #endregion
    }
}

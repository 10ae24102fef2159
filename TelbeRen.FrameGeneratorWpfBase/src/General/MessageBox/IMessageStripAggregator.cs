/*
 * Contract for collecting message strips under one or more actions and checking, per action,
 * whether that action may go on.
 */
using Prism.Events;
using System;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.General.MessageBox
{

    /// <summary>
    /// A flag set, so one strip can be tied to several actions at once; All is 7, the OR of Close
    /// 1, Load 2 and Apply 4.
    /// </summary>
    [Flags()]
    public enum MessageStripAction
    {
        None = 0,        
        Close =1,
        Load=2,
        Apply=4,
        All = Close|Load|Apply
    }

    public interface IMessageStripAggregator
    {
        bool IsVisible { get; }
        ObservableCollection<IMessageStrip> Checks { get; set; }

        #region message strip apis
        void Add(MessageStripAction messageStripAction, string text, Func<bool> continueCondition, params DormeDor.Base.VFParameter.Interfaces.IVFCommand[] commands);
        void Add(MessageStripAction messageStripAction, IMessageStrip messageStrip);
        void Remove(MessageStripAction messageStripAction, IMessageStrip messageStrip);
        /// <summary>
        /// CheckCanContinue only returns the verdict for the given actions, while CheckAndContinue
        /// is the call that actions from RegisterAction are tied to.
        /// </summary>
        bool CheckCanContinue(MessageStripAction messageStripAction);
        void CheckAndContinue(MessageStripAction messageStripAction);

        /// <summary>
        ///use this method during view construction to associate message strips "CheckAndContinue" with an action, e.g. save layout
        /// </summary>
        /// <param name="messageStripAction"></param>
        /// <param name="action"></param>
        void RegisterAction(MessageStripAction messageStripAction, Action action);

        void Close();

        #endregion
    }
}

/*
 * Stores message strips under MessageStripAction flag keys, along with one continuation action per
 * key. CheckCanContinue collects every strip whose key contains the requested flags and whose
 * condition currently fails, puts those strips in Checks and shows the panel when any remain.
 * Remove drops a strip and re-runs that check through CheckAndContinue, which invokes the
 * registered action only when nothing blocks.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelbeRen.FrameGeneratorWpfBase.General.MessageBox;
using TelbeRen.DormeDor.Base.VFParameter.Interfaces;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels
{
    public class MessageBoxesViewModel : BindableBase, IMessageStripAggregator
    {
        #region Fields

        private ObservableCollection<IMessageStrip> m_Checks = new ObservableCollection<IMessageStrip>();
        /// <summary>
        /// Holds one action per exact key; RegisterAction overwrites an earlier one.
        /// </summary>
        private readonly Dictionary<MessageStripAction, Action> Actions = new Dictionary<MessageStripAction, Action>();

        /// <summary>
        /// Holds the strips for each key; the same strip can be added more than once or under
        /// several keys.
        /// </summary>
        private readonly Dictionary<MessageStripAction, List<IMessageStrip>> MessageStrips =
            new Dictionary<MessageStripAction, List<IMessageStrip>>();

        #endregion Fields

        #region Properties

        public ObservableCollection<IMessageStrip> Checks
        {
            get => m_Checks;
            set => SetProperty(ref m_Checks, value);
        }

        private bool m_IsVisible;

        public bool IsVisible
        {
            get => m_IsVisible;
            private set => SetProperty(ref m_IsVisible, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Wraps the text, condition and commands in a CustomMessageStrip and stores it like any
        /// other strip.
        /// </summary>
        public void Add(MessageStripAction messageStripAction, string text, Func<bool> continueCondition,
            params IVFCommand[] commands)
        {
            IMessageStrip mb = new CustomMessageStrip
            {
                Text = text,
                CanContinue = continueCondition,
                VFCommands = new ObservableCollection<IVFCommand>(commands)
            };
            Add(messageStripAction, mb);
        }

        public void Add(MessageStripAction messageStripAction, IMessageStrip messageStrip)
        {
            if (MessageStrips.ContainsKey(messageStripAction))
            {
                MessageStrips[messageStripAction].Add(messageStrip);
            }
            else
            {
                MessageStrips.Add(messageStripAction, new List<IMessageStrip> {messageStrip}
                );
            }
        }

        public void RegisterAction(MessageStripAction messageStripAction, Action action)
        {
            if (Actions.ContainsKey(messageStripAction))
                Actions[messageStripAction] = action;
            else
                Actions.Add(messageStripAction, action);
        }

        public bool CheckCanContinue(MessageStripAction messageStripAction = MessageStripAction.None)
        {
            Checks.Clear();
            // A key matches when it holds every flag of the requested action, so a strip stored
            // under a combined key is checked for each of its parts. Each matching strip's
            // CanContinue is called anew on every check.
            Checks.AddRange(MessageStrips
                .Where(mbKvp => mbKvp.Key.HasFlag(messageStripAction))
                .Select(t => t.Value).SelectMany(list => list)
                .Where(mb => !mb.CanContinue())
            );
            // Returns true only when no strip blocks.
            IsVisible = Checks.Count > 0;
            return !IsVisible;
        }

        public void Remove(MessageStripAction messageStripAction, IMessageStrip messageStrip)
        {
            // Removes the strip from every list whose key contains the action's flags, then runs
            // the check again.
            foreach (var s in MessageStrips.Where(t => t.Key.HasFlag(messageStripAction)))
            {
                s.Value.Remove(messageStrip);
            }

            CheckAndContinue(messageStripAction);
        }

        public void CheckAndContinue(MessageStripAction action)
        {
            // Strips are found by flags, but the action is looked up by exact key, so an action
            // registered for a combined key does not run from a check on one of its flags.
            if (!CheckCanContinue(action) || !Actions.ContainsKey(action)) return;
            Actions[action]?.Invoke();
        }

        public void Close()
        {
            // Hides the panel without clearing Checks.
            IsVisible = false;
        }

        #endregion Methods
    }
}

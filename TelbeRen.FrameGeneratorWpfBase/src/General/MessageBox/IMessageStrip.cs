/*
 * One message with its text, its attached commands and a CanContinue predicate.
 */
using TelbeRen.DormeDor.Base.VFParameter.Interfaces;
using System;
using System.Collections.ObjectModel;

#nullable enable

namespace TelbeRen.FrameGeneratorWpfBase.General.MessageBox
{
    public interface IMessageStrip
    {
        Func<bool> CanContinue { get; set; }
        string Text { get; set; }
        ObservableCollection<IVFCommand> VFCommands { get; set; }
    }
}

/*
 * Creates factory instances. On the first call in this creator, reads the Excel process ID stored
 * in the registry by an earlier run and kills that process if it still runs under the name excel,
 * then resets the stored ID to -99. Every call creates a new factory and calls OnCreate on it,
 * which in turn starts Excel.
 */
using System;
using System.Diagnostics;
using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.ExcelGraphTableViewer
{
    /// <summary>
    /// Instance creator of the component. Ends an Excel process left over from a previous run before the first instance is created
    /// </summary>
    public class VFInstanceCreator : VFComponent
    {
        /// <summary>
        /// Counts CreateInstance calls so the leftover-Excel check runs only on the first.
        /// </summary>
        private int m_instanceCount;

        public override IVFComponentClass CreateInstance()
        {
            ++m_instanceCount;

            if (m_instanceCount == 1)
            {
                // -99 is the same "no process" value the factory uses.
                VFInteger mainexProcess = new VFInteger("Main Excel Process ID", -99);
                mainexProcess.SaveProperty = true;
                mainexProcess.Load(RegistryParentKey);
                if (mainexProcess.Value != -99)
                {
                    Process mainex = null;
                    try
                    {
                        Process[] processes = Process.GetProcesses();
                        for (int i = 0; i < processes.Length; i++)
                        {
                            if (mainexProcess.Value == processes[i].Id)
                            {
                                mainex = processes[i];
                                break;
                            }
                        }
                        if (mainex != null)
                        {
                            // A process with the stored ID is killed only if its name is excel,
                            // compared in lower case, so another program that reused the ID is
                            // left alone.
                            if (mainex.ProcessName.ToLower() == "excel")
                            {
                                mainex.Kill();
                                // The ID is reset only after a kill; if no matching Excel process
                                // is found, the stored ID stays as it was.
                                mainexProcess.Value = -99;
                                mainexProcess.Save(RegistryParentKey);
                            }
                        }
                    }
                    catch (ArgumentException err)
                    {
                        // An ArgumentException while searching or killing also resets the stored
                        // ID to -99.
                        mainexProcess.Value = -99;
                        mainexProcess.Save(RegistryParentKey);
                        Log.Internal("Error storing main excel process ID.", err);
                    }
                }
            }

            // The factory constructor starts Excel, which then counts as this process's first
            // start.
            VFGraphTableViewerFactory instance = new VFGraphTableViewerFactory();
            instance.OnCreate();
            return instance;
        }
    }

}

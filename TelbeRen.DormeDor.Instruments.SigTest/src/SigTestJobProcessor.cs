/*
 * Runs SigTest jobs as external processes, either queued on a JobExecutor with several workers or
 * inline through ExecuteJob. Init copies a chosen SigTest installation into one workspace folder
 * per worker and patches each copied executable so its "Intel\SigTest" text becomes an
 * equal-length per-worker "Intel\SigTeNN". ProcessJob picks the worker's workspace executable and
 * lets the subclass build the command line. It runs the process with redirected output, collects
 * lines starting with "###" as result text and hands that to the subclass's ParseResults. Helpers
 * write waveform .bin files under a temp folder for jobs to read.
 */
using TelbeRen.SerialDecode.FileFormats.Bin;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.JobProcessor;
using TelbeRen.DormeDor.Logging;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// The new() constraint on the results type lets ProcessJob create an empty result object for
    /// every job before anything can fail.
    /// </summary>
    public abstract class SigTestJobProcessor<TSigTestJobParameters, TSigTestJobResults> where TSigTestJobResults : ISigTestJobResults, new()
        where TSigTestJobParameters : ISigTestJobParameters
    {
        #region Member Variables

        private readonly string m_ApplicationName;
        /// <summary>
        /// Owns the worker pool and job queue; its worker count also decides how many workspaces
        /// Init creates.
        /// </summary>
        private readonly JobExecutor<TSigTestJobParameters, TSigTestJobResults> m_JobExecutor;

        /// <summary>
        /// Per-run limit in seconds; RunProcess multiplies it by 1000 for WaitForExit, so the
        /// default 600 becomes 600000 ms.
        /// </summary>
        protected int m_ProcessTimeoutInSeconds;

        #endregion

        #region Public Methods
        public abstract string GetVersion();
        /// <param name="applicationName">Relevant for temporary file path.</param>
        public SigTestJobProcessor(string applicationName, int numberOfThreads = 0, int timeoutSeconds = 600)
        {
            // The application name becomes a folder level in every temp path built here, for
            // workspaces as well as waveform files.
            m_ApplicationName = applicationName;
            m_JobExecutor = new JobExecutor<TSigTestJobParameters, TSigTestJobResults>(numberOfThreads);
            m_ProcessTimeoutInSeconds = timeoutSeconds;
        }

        /// <summary>
        /// Without useCustomSigTest nothing is copied or checked, and ProcessJob then relies on
        /// workspace folders already present from an earlier Init.
        /// </summary>
        public void Init(bool useCustomSigTest, string sigTestDirectoryPath, bool includeFonts = false)
        {
            if (useCustomSigTest)
            {
                // A path to a file, such as the executable itself, is reduced to its containing
                // folder.
                if (File.Exists(sigTestDirectoryPath))
                {
                    sigTestDirectoryPath = Path.GetDirectoryName(sigTestDirectoryPath);
                }
                
                // The check runs before any workspace is deleted or copied, so a wrong path leaves
                // existing workspaces untouched.
                if (!SigTestConfiguration.ContainsSigTestExecutable(sigTestDirectoryPath))
                    throw new FileNotFoundException("SigTest Installation is not found!");

                CreateWorkspaces(sigTestDirectoryPath, includeFonts);
            }
        }

        /// <summary>
        /// CleanUp and OnDispose both only clear the job executor; workspace folders and temp files
        /// stay on disk.
        /// </summary>
        public void CleanUp()
        {
            m_JobExecutor.Clear();
        }

        public void OnDispose()
        {
            m_JobExecutor.Clear();
        }

        #endregion

        #region Protected Methods
        #region Process Job Methods
        /// <summary>
        /// Need to provide SigTest Parameters for every SigTest command line. 
        /// E.g /fn "path:examplefile.bin" /a "10" /tp "Test.dat" /mSilent /p
        /// </summary>
        public virtual void ProcessJob(Job<TSigTestJobParameters, TSigTestJobResults> job)
        {
            // Any exception in the try block sets Success to false and logs the parameters,
            // executable and partial output gathered up to that point.
            TSigTestJobResults results = new TSigTestJobResults();
            var startProcessName = "";
            var sigTestParams = "";
            StringBuilder resultBuilder = new StringBuilder();
            StringBuilder outputBuilder = new StringBuilder();
            try
            {
                // Each worker runs the executable in its own workspace, so parallel jobs never
                // share one copy.
                startProcessName = GetStartProcessName(job.WorkerId);

                //try to avoid to modify this preinited parameters
                TSigTestJobParameters par = job.Parameter;
                // This writes into job.Parameter itself, so GetSigTestParameters below already
                // sees the derived output path.
                SetOutputFileName(par, results, job.WorkerId);

                sigTestParams = GetSigTestParameters(par, job.WorkerId);

                // The using declaration disposes the Process when the try block ends, also when
                // RunProcess or ParseResults throws.
                using var sigTestProcess = SetupProcess(startProcessName, sigTestParams, resultBuilder, outputBuilder);
                RunProcess(sigTestProcess, job.WorkerId);
                // ParseResults receives only the "###" lines with their prefix stripped, one per
                // line; the text is empty if SigTest printed none.
                ParseResults(results, resultBuilder.ToString());

                // Temporary files are removed only when ParseResults has set Success, so the input
                // and output of a failed run stay on disk.
                CleanUpTemporaryFiles(results, par);
            }
            catch (Exception e)
            {
                VFLogger.Instance.Critical("SigTest execution failed!");
                VFLogger.Instance.Critical(e);
                VFLogger.Instance.Internal("SigTestParameters: " + sigTestParams);
                VFLogger.Instance.Internal("SigTestExecutableName: " + startProcessName);
                VFLogger.Instance.Internal("ResultOutput: " + resultBuilder.ToString());
                VFLogger.Instance.Internal("Complete Stdout: " + outputBuilder.ToString());
                results.Success = false;
            }

            // The full stdout and stderr are logged for every job, whether it succeeded or not.
            VFLogger.Instance.Internal(outputBuilder.ToString());
            job.Result = results;
        }

       
        protected virtual void SetOutputFileName(TSigTestJobParameters userParameters, TSigTestJobResults results, int workerId)
        {
            // Without a data file both output names keep their current values.
            if (string.IsNullOrEmpty(userParameters.DataFileName)) return;
            FileInfo fileInfo = new FileInfo(userParameters.DataFileName);
            // Example: C:\w\a.bin gives C:\w\result_a.txt. Replace changes every ".bin" in the
            // name, and a name without one keeps its extension, e.g. a.dat gives result_a.dat.
            var fileName = Path.Combine(fileInfo.DirectoryName, "result_" + fileInfo.Name.Replace(".bin", ".txt"));
            userParameters.OutputFileName = fileName;
            results.OutputFileName = fileName;
        }

        protected string GetStartProcessName(int workerId)
        {
            string workspaceDirectory = GetWorkspaceDirectory(workerId);
            // The executable's file name comes from SigTestConfiguration looking into the
            // workspace, so different installation types can keep different names.
            return Path.Combine(workspaceDirectory, SigTestConfiguration.GetExecutableName(workspaceDirectory));
        }

        /// <summary>
        /// Only configures the process; RunProcess starts it. The working directory is the
        /// executable's folder, so relative paths in the arguments resolve against the worker's
        /// workspace.
        /// </summary>
        protected Process SetupProcess(string startProcessName, string sigTestParameter, StringBuilder resultBuilder, StringBuilder outputBuilder)
        {
            var sigTestProcess = new Process()
            {
                StartInfo =
                {
                    WorkingDirectory = Path.GetDirectoryName(startProcessName),
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    Arguments = sigTestParameter,
                    FileName = startProcessName
                },
                EnableRaisingEvents = true
            };
            // Output and error events arrive on thread-pool threads, possibly at the same time;
            // locking on outputBuilder serializes all writes to both builders.
            sigTestProcess.OutputDataReceived += (sender, e) => {
                lock(outputBuilder) OnOutputDataReceived(resultBuilder, outputBuilder, e);
            };
            sigTestProcess.ErrorDataReceived += (sender, e) => {
                lock(outputBuilder) OnErrorDataReceived(outputBuilder, sender, e);
            };
            return sigTestProcess;
        }

        /// <summary>
        /// The length check guards Substring(0, 3). Example: "###C:\r.txt" adds "C:\r.txt" to the
        /// result text. At end of stream e.Data is null, which adds just a line break to
        /// outputBuilder.
        /// </summary>
        protected virtual void OnOutputDataReceived(StringBuilder resultBuilder, StringBuilder outputBuilder, DataReceivedEventArgs e)
        {
            // Avoid reading of current version number
            if (e.Data != null && e.Data.Length > 2 && e.Data.Substring(0, 3) == "###") resultBuilder.AppendLine(e.Data.Substring(3));
            #region Just for Debugging
            outputBuilder.AppendLine(e.Data);
            #endregion
        }

        protected virtual void OnErrorDataReceived(StringBuilder outputBuilder, object sender, DataReceivedEventArgs e)
        {
            #region Just for Debugging
            outputBuilder.AppendLine(e.Data);
            #endregion
        }

        /// <summary>
        /// jobId only labels the verbose log lines; ProcessJob passes the worker id here, and 0 or
        /// below gives no label.
        /// </summary>
        protected void RunProcess(Process process, int jobId = 0, bool verbose = false)
        {
            var startTime = DateTime.Now;
            var jobIdentifierString = "";
            // e.g. jobId 3 gives "(#3)".
            if (jobId > 0) jobIdentifierString = $"(#{jobId})";
            if (verbose) VFLogger.Instance.Info("Starting" + jobIdentifierString + " '" + process.StartInfo.FileName + " " + process.StartInfo.Arguments + "'");
            // Asynchronous reading must begin only after Start; the handlers set up in
            // SetupProcess then fill the builders.
            process.Start();

            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            // WaitForExit with a timeout may return before all redirected output has been
            // delivered to the handlers; once the process has exited, the wait without a timeout
            // waits for the rest of it.
            if (process.WaitForExit(m_ProcessTimeoutInSeconds * 1000)) process.WaitForExit(); //Milliseconds

            // A run still going after the timeout is killed, and the job goes on to parse whatever
            // output was captured so far.
            if (!process.HasExited) process.Kill();

            if (verbose)
            {
                var duration = DateTime.Now - startTime;
                // The hh format shows only the hours part of the TimeSpan, so whole days are
                // dropped from the printout.
                VFLogger.Instance.Info("Duration" + jobIdentifierString + ": " + duration.ToString(@"hh\:mm\:ss"));
            }
            // Stops the asynchronous readers before the caller disposes the process.
            process.CancelOutputRead();
            process.CancelErrorRead();
        }

        /// <summary>
        ///     Parses results based on current implementation result output. Result string can be NULL.
        /// </summary>
        /// <param name="resultString">Can be NULL. Check for null.</param>
        protected abstract void ParseResults(TSigTestJobResults results, string resultString);

        protected abstract string GetSigTestParameters(TSigTestJobParameters userParameters, int workerId);

        /// <summary>
        /// Subclasses can override this to keep or delete other files; the default only acts on
        /// success.
        /// </summary>
        protected virtual void CleanUpTemporaryFiles(TSigTestJobResults results, TSigTestJobParameters parameters)
        {
            if (results.Success)
            {
                DeleteFile(parameters.DataFileName);
                DeleteFile(parameters.OutputFileName);
            }
        }

        /// <summary>
        /// A failed delete is only written to the console, so cleanup never aborts a job.
        /// </summary>
        protected void DeleteFile(string filePath)
        {
            if (!String.IsNullOrEmpty(filePath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception e)
                {
                    Console.WriteLine("File delete failed for " + filePath + " with " + e);
                }
            }
        }

        #endregion

        #region Write Bin File and Create Processes
        public string WriteBinFileWithBasePath(string basePath, float[] data, double sampleInterval)
        {
            // The millisecond timestamp keeps names distinct across calls, e.g. basePath "eye0"
            // gives eye0_<yyyy-MM-dd-HH-mm-ss-fff>.bin under <Temp>\<app>\SigTest\waveforms.
            var path = Path.Combine(VFDirectories.Temp, m_ApplicationName, "SigTest", "waveforms", basePath + "_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-fff") + ".bin");
            WriteBinFileWithFullPath(path, data, sampleInterval);
            return path;
        }

        public string WriteBinFileWithBasePathWithoutDate(string basePath, float[] data, double sampleInterval)
        {
            // Same folder as above, but with no timestamp, so repeated calls with one basePath
            // overwrite the same file.
            var path = Path.Combine(VFDirectories.Temp, m_ApplicationName, "SigTest", "waveforms", basePath + ".bin");
            WriteBinFileWithFullPath(path, data, sampleInterval);
            return path;
        }

        public void WriteBinFileWithFullPath(string path, float[] data, double sampleInterval)
        {
            // Creates the whole folder tree if it is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            
            // FileMode.Create truncates an existing file. The stream is closed also if writing
            // throws.
            using BinaryWriter writer = new BinaryWriter(File.Open(path, FileMode.Create));
            BinFileWriter binFileWriter = new BinFileWriter(writer);
            binFileWriter.Create(1);
            binFileWriter.WriteWaveForm(data, sampleInterval, "", "");
            writer.Close();
        }

        #endregion
        
        /// <summary>
        /// Each worker gets a fresh copy of the installation; the old workspace is deleted first,
        /// so stale files from an earlier Init don't carry over.
        /// </summary>
        protected virtual void CreateWorkspaces(string sourcePath, bool includeFonts, bool includeSubDirectories = true)
        {
            // Workspaces are numbered 0 to GetNumberOfWorkers() - 1, and GetStartProcessName looks
            // them up by the job's WorkerId.
            for (int i = 0; i < GetNumberOfWorkers(); i++)
            {
                var workspaceDirectory = GetWorkspaceDirectory(i);
                VFFileSystem.DeleteDirectory(workspaceDirectory);
                VFFileSystem.CopyDirectory(sourcePath, workspaceDirectory, includeSubDirectories, true);
                if (!includeFonts)
                {
                    // Removing the font folder is best effort; any error is ignored and the
                    // workspace keeps its fonts.
                    try
                    {
                        // Delete is here, because otherwise false : Error 8279: Function=FT_Load_Char(FT_LOAD_MONOCOLOR)
                        VFFileSystem.DeleteDirectory(Path.Combine(workspaceDirectory, "cvirte", "fonts"));
                    }
                    catch
                    {
                    }
                }

                // Patching happens on the copy only, so the source installation is never modified.
                ModifyRegKeys(workspaceDirectory, i);
            }
        }

        public string GetWorkspaceDirectory(int workerId)
        {
            // Example: worker 3 gives Workspace03; the format pads to two digits but doesn't cut,
            // so 100 gives Workspace100.
            return Path.Combine(VFDirectories.Temp, m_ApplicationName, "SigTest", "Workspace" + workerId.ToString("00"));
        }

        protected int GetNumberOfWorkers()
        {
            return m_JobExecutor.GetNumberOfWorkers();
        }

        private void ModifyRegKeys(string targetPath, int workerId)
        {
            // The executable name is looked up inside the copied workspace, like in
            // GetStartProcessName.
            string executablePath = Path.Combine(targetPath, SigTestConfiguration.GetExecutableName(targetPath));
            VFUtilities.Try(3, TimeSpan.FromMilliseconds(100), () => {
                // Worker 5 turns "Intel\SigTest" into "Intel\SigTe05": both 13 characters, as
                // ReplaceTextInFile demands. Ids 0 to 99 keep that length; a three-digit id would
                // fail the length check. VFUtilities.Try gets 3 and a 100 ms span for this call.
                ReplaceTextInFile(executablePath, @"Intel\SigTest", @"Intel\SigTe" + workerId.ToString("D2"));
            });
        }

        /// <summary>
        /// Patches the file in place: reads a chunk, overwrites each match at its file offset, then
        /// steps back half a chunk before the next read. A match split across a chunk border is
        /// then read whole on the next pass.
        /// </summary>
        public static void ReplaceTextInFile(string inFile,string find,string replace)
        {
            if(find.Length!=replace.Length)
            {
                throw new ArgumentException("The length of find and replace strings must match!");
            }
            var findBytes = GetBytes(find);
            var replaceBytes = GetBytes(replace);
            // A 13-byte pattern gives a 133120-byte buffer, and a file shorter than that is read
            // in a single pass.
            long buffersize = findBytes.Length * 10240;
            FileInfo f = new FileInfo(inFile);
            if (f.Length < buffersize) buffersize = f.Length;
            var outBytes = new byte[buffersize];
            using (Stream reader = File.Open(inFile, FileMode.Open))
            {
                int read = 0;
                while ((read = reader.Read(outBytes, 0, outBytes.Length)) != 0)
                {
                    List<int> pos = new List<int>();
                    if (SearchBytePattern(findBytes, outBytes, ref pos) != 0)
                    {
                        foreach (int i in pos)
                        {
                            if (i + replaceBytes.Length > read) continue; // Match lies in stale bytes of the buffer
                            long tmpPos = reader.Position;
                            reader.Position = tmpPos - read + i; // Rewind to where the occurrence is
                            reader.Write(replaceBytes, 0, replaceBytes.Length);
                            reader.Position = tmpPos; // Restore the original position
                        }
                    }
                    if (reader.Length == reader.Position) return;  // otherwise an endless loop happens
                    // Example: after reading 133120 bytes from offset 0 the stream sits at 133120
                    // and moves back to 66560 for the next read.
                    long resetPos = reader.Position - (read / 2); // Back down the stream by half of our buffer size
                    reader.Position = resetPos;
                }
            }
        }

        /// <summary>
        /// Scans the whole array, including bytes beyond the last read, which the caller filters
        /// out, and appends match offsets to position. Matches don't overlap, e.g. "aa" in "aaaa"
        /// yields offsets 0 and 2 and returns 2.
        /// </summary>
        public static int SearchBytePattern(byte[] pattern, byte[] bytes,ref List<int> position)
        {
            int ctr = 0; // Count how many occurrences are in the byte array
            for (int i = 0; i < bytes.Length; i++)
            {
                // The remaining-length test keeps the inner loop from reading past the array end.
                if (pattern[0] == bytes[i] && bytes.Length - i >= pattern.Length)
                {
                    // If the first byte matches, see if the patterns are the same
                    bool match = true;
                    for (int j = 1; j < pattern.Length && match != false; j++)
                    {
                        if (bytes[i + j] != pattern[j])
                        {
                            match = false;
                        }
                    }
                    if (match)
                    {
                        position.Add(i);
                        ctr++; // The pattern exists, so increment the counter
                        i += pattern.Length - 1; // So the for statement can skip passed the rest of this pattern
                    }
                }
            }
            return ctr;
        }

        public static byte[] GetBytes(string text)
        {
            // For ASCII text UTF-8 uses one byte per character, so the equal string lengths
            // checked in ReplaceTextInFile also mean equal byte counts.
            return System.Text.Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// Execute the job in the VF Threadpool
        /// </summary>
        public void EnqueueJob(TSigTestJobParameters param)
        {
            // ProcessJob runs on one of the executor's workers; GetFinishedJob hands the finished
            // job back later.
            m_JobExecutor.AddJob(ProcessJob, param);
        }
        
        /// <summary>
        /// Gets the job but still owns the job in the queue 
        /// </summary>
        public Job<TSigTestJobParameters, TSigTestJobResults> GetFinishedJob()
        {
            return m_JobExecutor.GetFinishedJob();
        }

        public TSigTestJobResults GetFinishedJobResult()
        {
            return m_JobExecutor.GetFinishedJob().Result;
        }

        public TSigTestJobResults ExecuteJob(TSigTestJobParameters param)
        {
            // Runs synchronously on the calling thread, bypassing the executor queue; the
            // workspace is chosen by whatever WorkerId this job carries.
            Job<TSigTestJobParameters, TSigTestJobResults> job = new Job<TSigTestJobParameters, TSigTestJobResults>(ProcessJob, param);
            ProcessJob(job);
            return job.Result;
        }

        /// <summary>
        /// Each listed target maps to a fixed negative constant, and any other enum value returns
        /// 0.
        /// </summary>
        public double GetQFactor(EzJitBerE targetBer)
        {
            switch (targetBer)
            {
                case EzJitBerE.Berp6:
                    return -4.75342;
                case EzJitBerE.Berp7:
                    return -5.199;
                case EzJitBerE.Berp8:
                    return -5.612;
                case EzJitBerE.Berp9:
                    return -5.998;
                case EzJitBerE.Berp10:
                    return -6.361;
                case EzJitBerE.Berp11:
                    return -6.706;
                case EzJitBerE.Berp12:
                    return -7.035;
                case EzJitBerE.Berp13:
                    return -7.349;
                case EzJitBerE.Berp14:
                    return -7.651;
                default:
                    return 0;
            }
        }

        #endregion
    }
}

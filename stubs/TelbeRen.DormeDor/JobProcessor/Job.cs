// Stand-in of the host framework's job (TelbeRen.DormeDor.JobProcessor.Job): a parameter, the
// method that processes it, the result it leaves, and the worker that ran it.
using System;

namespace TelbeRen.DormeDor.JobProcessor
{
    public partial class Job<TParameter, TResult>
    {
        public Job(Action<Job<TParameter, TResult>> process, TParameter parameter)
        {
            Process = process;
            Parameter = parameter;
        }

        public Action<Job<TParameter, TResult>> Process { get; }

        public TParameter Parameter { get; }

        public TResult Result { get; set; }

        /// <summary>
        /// From 0 to the executor's number of workers less one; 0 for a job run outside an executor.
        /// </summary>
        public int WorkerId { get; set; }
    }
}

// Stand-in of the host framework's job executor (TelbeRen.DormeDor.JobProcessor.JobExecutor): a fixed
// set of worker threads that run the queued jobs in parallel and collect them once finished.
using System;
using System.Collections.Generic;
using System.Threading;

namespace TelbeRen.DormeDor.JobProcessor
{
    public partial class JobExecutor<TParameter, TResult>
    {
        private readonly Queue<Job<TParameter, TResult>> m_PendingJobs = new Queue<Job<TParameter, TResult>>();
        private readonly Queue<Job<TParameter, TResult>> m_FinishedJobs = new Queue<Job<TParameter, TResult>>();
        private readonly int m_NumberOfWorkers;

        /// <summary>
        /// 0 workers means one per processor. The workers are background threads that wait for jobs.
        /// </summary>
        public JobExecutor(int numberOfWorkers)
        {
            m_NumberOfWorkers = numberOfWorkers > 0 ? numberOfWorkers : Environment.ProcessorCount;
            for (int i = 0; i < m_NumberOfWorkers; i++)
            {
                int workerId = i;
                new Thread(() => Work(workerId)) { IsBackground = true, Name = "JobExecutor worker " + i }.Start();
            }
        }

        public int GetNumberOfWorkers()
        {
            return m_NumberOfWorkers;
        }

        public void AddJob(Action<Job<TParameter, TResult>> process, TParameter parameter)
        {
            lock (m_PendingJobs)
            {
                m_PendingJobs.Enqueue(new Job<TParameter, TResult>(process, parameter));
                Monitor.Pulse(m_PendingJobs);
            }
        }

        /// <summary>
        /// Waits until a job has finished and takes it from the finished ones, oldest first.
        /// </summary>
        public Job<TParameter, TResult> GetFinishedJob()
        {
            lock (m_FinishedJobs)
            {
                while (m_FinishedJobs.Count == 0)
                {
                    Monitor.Wait(m_FinishedJobs);
                }
                return m_FinishedJobs.Dequeue();
            }
        }

        /// <summary>
        /// Drops the jobs not started yet and the finished ones not taken; running jobs finish.
        /// </summary>
        public void Clear()
        {
            lock (m_PendingJobs)
            {
                m_PendingJobs.Clear();
            }
            lock (m_FinishedJobs)
            {
                m_FinishedJobs.Clear();
            }
        }

        private void Work(int workerId)
        {
            while (true)
            {
                Job<TParameter, TResult> job;
                lock (m_PendingJobs)
                {
                    while (m_PendingJobs.Count == 0)
                    {
                        Monitor.Wait(m_PendingJobs);
                    }
                    job = m_PendingJobs.Dequeue();
                }
                job.WorkerId = workerId;
                job.Process(job);
                lock (m_FinishedJobs)
                {
                    m_FinishedJobs.Enqueue(job);
                    Monitor.Pulse(m_FinishedJobs);
                }
            }
        }
    }
}

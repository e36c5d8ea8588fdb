/*
 * Runs workflow sequences on one background thread, which is created on demand and restarted if it
 * has ended. Each sequence sits in one of three lists: running, waiting for a bookmark, or paused.
 * Bookmarks that arrive before their sequence is parked are kept in a fourth list, and
 * m_ListLocker guards all four. Callers add, remove, roll back, wake or resume sequences; each
 * change to the running list sets m_sequenceListUpdated, and adding signals m_runSequenceEvent.
 * The thread then snapshots the running list and steps each sequence again and again until the
 * running list is empty, moving sequences out as they pause, wait on a bookmark or finish.
 */
using log4net;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Framework.Messaging;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.SequenceEngine
{
    public class SequenceProcessor
    {
        private const string THREADNAME = "Thread used for sequence processing";
        private Thread m_processingThread;

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Set whenever the running list changes so the processing thread takes a fresh snapshot;
        /// read and cleared only under m_ListLocker.
        /// </summary>
        private bool m_sequenceListUpdated;

        private List<ISequenceBase> m_runningSequences;
        private List<ISequenceBase> m_bookmarkSequences;
        private List<ISequenceBase> m_pausedSequences;
        private List<IBookmark> m_pendingBookmarks;
        /// <summary>
        /// Auto-reset, so one Set releases one WaitOne, and several Sets made before the thread
        /// waits collapse into a single wake-up. That is enough because the thread keeps stepping
        /// until the running list is empty before it waits again.
        /// </summary>
        protected AutoResetEvent m_runSequenceEvent = new AutoResetEvent(false);
        private bool m_continueLoop = true;

        private object m_ListLocker = new object();
        /// <summary>
        /// m_RoolbackLocker is held while one sequence is stepped and while a rollback is queued,
        /// so a status change cannot land in the middle of a step. Code that needs both locks takes
        /// this one before m_ListLocker.
        /// </summary>
        private object m_RoolbackLocker = new object();

        public SequenceProcessor()
        {
            m_runningSequences = new List<ISequenceBase>();
            m_bookmarkSequences = new List<ISequenceBase>();
            m_pausedSequences = new List<ISequenceBase>();
            m_pendingBookmarks = new List<IBookmark>();
        }
        private void InitializeProcessingThread()
        {
            m_processingThread = new Thread(Processor);
            m_processingThread.Name = THREADNAME;
            m_processingThread.Start();
        }
        /// <summary>
        /// Join(0) returns true at once when the thread has ended, so a missing thread, or one that
        /// exited after an exception ended Processor, is replaced by a new one. Called from
        /// AddSequenceToProcess while m_ListLocker is held.
        /// </summary>
        private void IsThreadAlive()
        {
            if (m_processingThread == null || m_processingThread.Join(0) == true)
            {
                if (m_processingThread != null)
                {
                    logger.Debug("SequenceProcessor IsThreadAlive the sequence processing thread was restarted");
                }
                InitializeProcessingThread();
            }
        }

        /// <summary>
        /// Check if the sequence processing thread is still alive
        /// </summary>
        public bool Check()
        {
            bool checkResult;

            if (m_processingThread != null)
            {
                // A zero timeout does not block; it only reports whether the thread has
                // terminated.
                if (m_processingThread.Join(0) == true) 
                {
                    //The thread isn't alive
                    checkResult = false;
                }
                else
                {
                    //We got a Thread and it is alive
                    checkResult = true;
                }
            }
            else //We don't know anything about this Thread, presumably it's not alive anymore
            {
                checkResult = false;
            }
            return checkResult;
        }

        /// <summary>
        /// Stop the processor
        /// </summary>
        public void Stop()
        {
            // Clearing the lists sets m_sequenceListUpdated with an empty running list, so after
            // the Set below the inner loop reads a count of zero and the outer loop sees the
            // cleared flag and returns.
            m_continueLoop = false;
            ClearSequenceProcessor();
            m_runSequenceEvent.Set();
        }

        private void Processor()
        {

            try
            {
                while (m_continueLoop)
                {
                    m_runSequenceEvent.WaitOne();
                    List<ISequenceBase> currentSequencesToRun = null;
                    List<ISequenceBase> sequencesToRemove = null;
                    int runningSequencesCount = 0;

                    //To avoid locking while processing each sequence
                    //we copy the running sequence list in a local variable within
                    //the lock.
                    //The process loop, as we need to be able to call "InsertSequenceToProcess"
                    //even if a sequence is being processed
                    do
                    {
                        // When nothing changed since the last pass, the previous snapshot and
                        // count are kept and the same sequences are stepped again, so the loop
                        // runs until some change empties the running list.
                        lock (m_ListLocker)
                        {
                            if (m_sequenceListUpdated)
                            {
                                runningSequencesCount = m_runningSequences.Count;
                                if (runningSequencesCount > 0)
                                {
                                    // Stepping the copy lets other threads add or remove sequences
                                    // while steps run; their changes are picked up on the next
                                    // pass.
                                    currentSequencesToRun = new List<ISequenceBase>(m_runningSequences);
                                }
                                else
                                {
                                    currentSequencesToRun = null;
                                }
                                m_sequenceListUpdated = false;
                            }
                        }
                        if (currentSequencesToRun != null)
                        {
                            currentSequencesToRun.ForEach(
                                delegate(ISequenceBase sequenceBase)
                                {
                                    lock (m_RoolbackLocker)
                                    {
                                        // A sequence holding a bookmark is resumed through the
                                        // bookmark's continuation instead of being stepped, and
                                        // the bookmark is detached so it is used only once.
                                        if (sequenceBase.IsBookmark == true)
                                        {
                                            sequenceBase.CurrentBookmark.ContinueAt(sequenceBase.CurrentBookmark);
                                            sequenceBase.CurrentBookmark = null;
                                        }
                                        else if (sequenceBase.CurrentStatus == SequenceStatus.Pending)
                                        {
                                            // A Pending sequence moves to the paused list and
                                            // stays there until WakeUpSequence brings it back.
                                            PauseSequence(sequenceBase);
                                        }
                                        else
                                        {
                                            sequenceBase.ProcessStep();
                                        }
                                        // Checked again after the step, so a sequence still
                                        // flagged as bookmarked either claims a bookmark that
                                        // arrived early or is parked in the bookmark list.
                                        if (sequenceBase.IsBookmark == true)
                                        {
                                            BookmarkSequence(sequenceBase);
                                        }
                                        else if (sequenceBase.CurrentStatus == SequenceStatus.Done)
                                        {
                                            if (sequencesToRemove == null)
                                            {
                                                sequencesToRemove = new List<ISequenceBase>();
                                            }
                                            sequencesToRemove.Add(sequenceBase);
                                            //to make sure that it is not put back on the processing thread
                                            sequenceBase.CurrentStatus = SequenceStatus.Done;
                                        }
                                    }
                                }
                            );
                            // Finished sequences are handled after the pass, so the snapshot is
                            // not changed while it is being iterated.
                            if (sequencesToRemove != null && sequencesToRemove.Count > 0)
                            {
                                sequencesToRemove.ForEach(
                                    delegate(ISequenceBase seqIdle)
                                    {
                                        // Locks the sequence instance itself, so this bookkeeping
                                        // is serialized with any other code that locks the same
                                        // instance.
                                        lock (seqIdle)
                                        {
                                            // With RemainingTriggers at 0 or 1 the sequence leaves
                                            // the processor entirely. With more, one
                                            // RemainingTriggersDoneIds entry is dequeued and the
                                            // status goes back to Idle while the sequence stays in
                                            // the running list. For example, at 3 one id is
                                            // dequeued and the sequence keeps being stepped.
                                            if (seqIdle.RemainingTriggers == 1 ||
                                                seqIdle.RemainingTriggers == 0)
                                            {
                                                seqIdle.RemainingTriggersDoneIds.Clear();
                                                RemoveSequenceToProcess(seqIdle);
                                            }
                                            else if (seqIdle.RemainingTriggers > 1)
                                            {
                                                seqIdle.RemainingTriggersDoneIds.Dequeue();
                                                seqIdle.ChangeSequenceStatus(SequenceStatus.Idle);
                                            }
                                        }
                                    }
                                );
                                sequencesToRemove.Clear();
                            }
                        }
                    }
                    while (runningSequencesCount > 0);
                }
            }
            catch (System.Exception ex)
            {
                // An exception ends the thread; IsThreadAlive creates a new one on the next
                // AddSequenceToProcess.
                logger.Error("Processor Thread error while processing a sequence " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Add a SequenceBase to be process by the sequence processor thread
        /// </summary>
        /// <param name="sequenceToProcess">The sequence to process</param>
        public void AddSequenceToProcess(ISequenceBase sequenceToProcess)
        {
            if (sequenceToProcess != null)
            {
                lock (m_ListLocker)
                {
                    // A sequence already held in any of the three lists is ignored, so adding it
                    // twice neither duplicates it nor wakes the thread.
                    if ((m_runningSequences.Contains(sequenceToProcess) == false) && (m_bookmarkSequences.Contains(sequenceToProcess) == false) && (m_pausedSequences.Contains(sequenceToProcess) == false))
                    {
                        m_runningSequences.Add(sequenceToProcess);
                        m_sequenceListUpdated = true;
                        IsThreadAlive();
                        m_runSequenceEvent.Set();
                    }
                }
            }
        }

        public void AddSequenceToProcessInRollback(ISequenceBase sequenceToProcess)
        {
            if (sequenceToProcess != null)
            {
                // Holding m_RoolbackLocker means the processing thread is not stepping any
                // sequence. The sequence is removed from whichever list held it, marked Rollback
                // and added to the running list. Monitor locks are re-entrant, so the nested calls
                // that lock m_ListLocker again do not block.
                lock (m_RoolbackLocker)
                {
                    lock (m_ListLocker)
                    {
                        RemoveSequenceToProcess(sequenceToProcess);
                        sequenceToProcess.CurrentStatus = SequenceStatus.Rollback;
                        AddSequenceToProcess(sequenceToProcess);
                    }
                }
            }
        }

        public void AddBookmarkToProcess(IBookmark bookmark)
        {
            if (bookmark != null)
            {
                ISequenceBase seq = null;
                lock (m_ListLocker)
                {
                    // Bookmarks are matched against the sequence's WorkflowId, while removal
                    // elsewhere matches on Id.
                    seq = m_bookmarkSequences.Find(delegate(ISequenceBase s)
                    {
                        return s.WorkflowId == bookmark.SequenceId;
                    });
                    if (seq != null)
                    {
                        m_bookmarkSequences.Remove(seq);
                        seq.CurrentBookmark = bookmark;
                        AddSequenceToProcess(seq);
                    }
                    else
                    {
                        // No sequence is waiting yet, so the bookmark is kept for BookmarkSequence
                        // to claim. This covers a response that arrives before its sequence is
                        // parked.
                        m_pendingBookmarks.Add(bookmark);
                    }
                }
            }
        }

        /// <summary>
        /// Called from the processing thread under m_RoolbackLocker. If a matching bookmark is
        /// already pending, it is attached and the sequence stays running, so the next pass calls
        /// ContinueAt. Otherwise the sequence is parked until AddBookmarkToProcess supplies one.
        /// </summary>
        private void BookmarkSequence(ISequenceBase sequenceToBoomark)
        {
            lock (m_ListLocker)
            {
                IBookmark b = m_pendingBookmarks.Find(
                    delegate(IBookmark b2)
                    {
                        return b2.SequenceId == sequenceToBoomark.WorkflowId;
                    }
                    );
                if (b != null)
                {
                    m_pendingBookmarks.Remove(b);
                    sequenceToBoomark.CurrentBookmark = b;
                }
                else
                {
                    m_bookmarkSequences.Add(sequenceToBoomark);
                    // Setting the flag makes the thread re-snapshot, so the parked sequence drops
                    // out of the passes that follow.
                    ISequenceBase s = m_runningSequences.Find(
                        delegate(ISequenceBase s2)
                        {
                            return s2.Id == sequenceToBoomark.Id;
                        }
                    );
                    if (s != null)
                    {
                        m_runningSequences.Remove(s);
                        m_sequenceListUpdated = true;
                    }
                }
            }
        }

        /// <summary>
        /// Remove a given SequenceBase from the sequence processor thread
        /// </summary>
        /// <param name="sequenceToRemove">The Id of the sequence to remove</param>
        public void RemoveSequenceToProcess(ISequenceBase sequenceToRemove)
        {
            if (sequenceToRemove != null)
            {
                RemoveSequenceToProcess(sequenceToRemove.Id);
            }
        }
        /// <summary>
        /// Remove a given SequenceBase from the sequence processor thread
        /// </summary>
        /// <param name="sequenceIdToRemove">The Id of the sequence to remove</param>
        public void RemoveSequenceToProcess(int sequenceIdToRemove)
        {
            // Ids of zero or below are ignored. The bookmark and paused lists are searched only
            // when the sequence was not running. Changing them leaves m_sequenceListUpdated alone
            // because the thread never snapshots those lists.
            if (sequenceIdToRemove > 0)
            {
                lock (m_ListLocker)
                {
                    ISequenceBase sequenceToRemove;
                    sequenceToRemove = m_runningSequences.Find(delegate(ISequenceBase s) { return s.Id == sequenceIdToRemove; });
                    if (sequenceToRemove != null)
                    {
                        m_runningSequences.Remove(sequenceToRemove);
                        m_sequenceListUpdated = true;
                    }
                    else
                    {
                        sequenceToRemove = m_bookmarkSequences.Find(delegate(ISequenceBase s) { return s.Id == sequenceIdToRemove; });
                        if (sequenceToRemove != null)
                        {
                            m_bookmarkSequences.Remove(sequenceToRemove);
                        }
                        sequenceToRemove = m_pausedSequences.Find(delegate(ISequenceBase s) { return s.Id == sequenceIdToRemove; });
                        if (sequenceToRemove != null)
                        {
                            m_pausedSequences.Remove(sequenceToRemove);
                        }
                    }
                }
            }
        }

        private void ClearSequenceProcessor()
        {
            lock (m_ListLocker)
            {
                // The flag is set even though the list is now empty, so a thread that is looping
                // stops at its next snapshot.
                m_runningSequences.Clear();
                m_sequenceListUpdated = true;
                m_pausedSequences.Clear();
                m_bookmarkSequences.Clear();
                m_pendingBookmarks.Clear();
            }
        }

        /// <summary>
        /// Runs on the processing thread. The snapshot still holds the sequence for the current
        /// pass, but the flag drops it from later passes.
        /// </summary>
        private void PauseSequence(ISequenceBase sequenceBase)
        {
            lock (m_ListLocker)
            {
                m_runningSequences.Remove(sequenceBase);
                m_sequenceListUpdated = true;
                m_pausedSequences.Add(sequenceBase);
            }
        }

        /// <summary>
        /// An id that is not in the paused list is ignored. A found sequence goes back through
        /// AddSequenceToProcess, which also signals the thread.
        /// </summary>
        public void WakeUpSequence(int sequenceIdToWakeUp)
        {
            lock (m_ListLocker)
            {
                ISequenceBase seq = null;
                seq = m_pausedSequences.Find(
                    delegate(ISequenceBase s)
                    {
                        return s.Id == sequenceIdToWakeUp;
                    });
                m_pausedSequences.Remove(seq);
                if (seq != null)
                {
                    AddSequenceToProcess(seq);
                }
            }
        }
    }
}

/*
 * Keeps a sliding window of three frames (previous, current, next) over MainForm's shared list of
 * VirtualImagesObject entries and loads each frame's pictures on background threads.
 * InitCurrentPosition finds the starting object and fixes the 1-based indices. MoveNext and
 * MovePrev swap the frame references so a preloaded neighbour becomes current, then recompute the
 * indices, reload list entries from dm_local and load editing history. RunPrepareMissingImages
 * reads each frame's imgStatus and starts the thumbnail, cache and original stages that are still
 * missing, each through a RunPrepare method that starts a new thread under Lock3. MainForm's
 * per-stage in-process flags are the state shared between these starters, and GetCurrentImage_new
 * returns the best level the current frame holds.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Runtime.Remoting;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Holds the navigation state for one image list. The locks below are static, so two instances
    /// also wait on each other.
    /// </summary>
    public class AllFilesListFrame
    {
        /// <summary>
        /// Direction of the last move. RunPrepareMissingImages preloads the next frame only for
        /// MOVING_TO_NEXT and the previous frame only for MOVING_TO_PREV, and MoveNext returns early
        /// for JUST_CURRENT_GOTO.
        /// </summary>
        public MAINMOVEMENT movement;
        /// <summary>
        /// Cleared when a move has to clamp the previous index to 1, or when a backward move finds
        /// the index already at 1 or below; read through IsCanMovePrev.
        /// </summary>
        private bool boolIsCanMovePrev;
        /// <summary>
        /// Cleared when a move has to clamp the next index to numberOfFiles, or when MoveNext finds
        /// the current index already at numberOfFiles; read through IsCanMoveNext.
        /// </summary>
        private bool boolIsCanMoveNext;
        /// <summary>
        /// 1-based position of the current frame in MainForm.arrayCurrentListOfVirtualImages, so
        /// every list read subtracts 1. FindIndexOfCurrentFile sets it to -1 when nothing matches.
        /// </summary>
        public int intCurrentIndexOfFile;
        /// <summary>
        /// 1-based and kept within 1..numberOfFiles. At the last file it equals the current index,
        /// so the next frame names the same file as the current one.
        /// </summary>
        public int intNextIndexOfFile;
        /// <summary>
        /// 1-based and clamped to 1. At the first file it equals the current index.
        /// </summary>
        public int intPrevIndexOfFile;
        /// <summary>
        /// Object that the current-frame worker threads put into imageFrameCurrent.imageobject when
        /// they run; MoveNext and MovePrev set it.
        /// </summary>
        public VirtualImagesObject localimageobject;
        /// <summary>
        /// Object handed to the next-frame worker threads at run time; set by InitCurrentPosition,
        /// MoveNext and MovePrev.
        /// </summary>
        public VirtualImagesObject localimageobject_Next;
        /// <summary>
        /// Object handed to the previous-frame worker threads at run time; set by
        /// InitCurrentPosition, MoveNext and MovePrev.
        /// </summary>
        public VirtualImagesObject localimageobject_Prev;
        /// <summary>
        /// The moves swap the three frames as references, so a frame's loaded images travel with
        /// it, from next to current or from current to previous.
        /// </summary>
        public FileImageFrame imageFrameCurrent;
        public FileImageFrame imageFrameNext;
        public FileImageFrame imageFramePrev;
        /// <summary>
        /// Copy of the list count taken in InitCurrentPosition. The moves compare indices with this
        /// copy, not with the live count.
        /// </summary>
        private int numberOfFiles;
        public ArrayList arraylistAllFilesArray_old;
        public int iNumberOfFiles;
        /// <summary>
        /// Each field holds the last thread started for one frame and stage. Its ThreadState
        /// decides whether a new thread for that stage may start.
        /// </summary>
        public Thread threadCurrentImageLoadingThumbnail, threadCurrentImageLoadingFromCash, threadCurrentImageLoadingOriginal;
        public Thread threadNextImageLoadingThumbnail, threadNextImageLoadingFromCash, threadNextImageLoadingOriginal;
        public Thread threadPrevImageLoadingThumbnail, threadPrevImageLoadingFromCash, threadPrevImageLoadingOriginal;
        static readonly Object Lock1 = new Object();
        static readonly Object Lock2 = new Object();
        /// <summary>
        /// Taken by all nine RunPrepare...Thumbnail, FromCash and Original methods, so the flag
        /// test, the flag set and the thread start happen as one step for any stage.
        /// </summary>
        static readonly Object Lock3 = new Object();

        private Thread treadRunPrepareCurrentImage, treadRunPrepareNextImage, treadRunPreparePrevImage;

        /// <summary>
        /// Creates unstarted threads so the first ThreadState test in each RunPrepare method
        /// passes. It also creates empty frames so the frame fields are non-null before
        /// InitCurrentPosition runs.
        /// </summary>
        public AllFilesListFrame()
        {
            // With UNKNOWN, RunPrepareMissingImages looks only at the current frame until a move
            // direction is set.
            this.movement = MAINMOVEMENT.UNKNOWN;

            // Both stay false until InitCurrentPosition finds the object.
            this.boolIsCanMovePrev = false;
            this.boolIsCanMoveNext = false;

            this.numberOfFiles = 0;

            this.threadCurrentImageLoadingThumbnail = new System.Threading.Thread(methodImageLoadingThumbnail);
            this.threadCurrentImageLoadingFromCash = new System.Threading.Thread(methodImageLoadingFromCash);
            this.threadCurrentImageLoadingOriginal = new System.Threading.Thread(methodImageLoadingOriginal);

            this.threadNextImageLoadingThumbnail = new System.Threading.Thread(methodNextImageLoadingThumbnail);
            this.threadNextImageLoadingFromCash = new System.Threading.Thread(methodNextImageLoadingFromCash);
            this.threadNextImageLoadingOriginal = new System.Threading.Thread(methodNextImageLoadingOriginal);

            this.threadPrevImageLoadingThumbnail = new System.Threading.Thread(methodPrevImageLoadingThumbnail);
            this.threadPrevImageLoadingFromCash = new System.Threading.Thread(methodPrevImageLoadingFromCash);
            this.threadPrevImageLoadingOriginal = new System.Threading.Thread(methodPrevImageLoadingOriginal);


            this.imageFrameCurrent = new FileImageFrame();
            this.imageFrameNext = new FileImageFrame();
            this.imageFramePrev = new FileImageFrame();
        }
        /// <summary>
        /// Places the window on the given object: it finds its 1-based index, takes the list count,
        /// builds fresh frames and fills in their file names and neighbour objects. Example with 3
        /// files and the object at index 3: next is clamped to 3 and boolIsCanMoveNext becomes
        /// false, while prev becomes 2.
        /// </summary>
        public void InitCurrentPosition(VirtualImagesObject currentImageObjecttomovewich)
        {
            FindIndexOfCurrentFile(currentImageObjecttomovewich);
            // FindIndexOfCurrentFile leaves -1 when there is no match, and also when the list is
            // empty.
            if (this.intCurrentIndexOfFile < 0)
            {
                // The user sees the object's full name and id. numberOfFiles and the frames stay
                // as they were, and the current index is left at -1.
                Reestr.UserMessages.Message("Unhandled problem #263. Some errors with loading current  file: \n" + currentImageObjecttomovewich.FullName + "\n Id: " + currentImageObjecttomovewich.IdVirtualImages.ToString(), "Internal Error.");
                return;
            }
            else
            {
                // Taken only here; later moves use this copy.
                numberOfFiles = Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages.Count;

                // Three new frames followed by the same rotation MoveNext performs still leave
                // three new, empty frames in place, because every reference swapped is one just
                // created.
                this.imageFrameCurrent = new FileImageFrame();
                this.imageFrameNext = new FileImageFrame();
                this.imageFramePrev = new FileImageFrame();

                boolIsCanMovePrev = true;
                boolIsCanMoveNext = true;

                this.imageFramePrev = new FileImageFrame();
                this.imageFramePrev = this.imageFrameCurrent;

                this.imageFrameCurrent = new FileImageFrame();
                this.imageFrameCurrent = this.imageFrameNext;

                this.imageFrameNext = new FileImageFrame();

                // Same clamp as MoveNext: next is current+1 while a later file exists, else
                // numberOfFiles. Example with 5 files and current 2: next is 3.
                if (this.intCurrentIndexOfFile < numberOfFiles)
                {
                    this.intNextIndexOfFile = this.intCurrentIndexOfFile + 1;
                }
                else
                {
                    this.intNextIndexOfFile = numberOfFiles;
                    boolIsCanMoveNext = false;
                }

                // An index of 1 keeps prev at 1 and forbids a backward move.
                if (this.intCurrentIndexOfFile > 1)
                {
                    this.intPrevIndexOfFile = this.intCurrentIndexOfFile - 1;
                }
                else
                {
                    this.intPrevIndexOfFile = 1;
                    boolIsCanMovePrev = false;
                }

                // The current name comes from the argument itself, while the neighbour names come
                // from the list at index minus one.
                this.imageFrameCurrent.strFullFileName = currentImageObjecttomovewich.FullName;
                this.imageFrameNext.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1]).FullName;
                this.imageFramePrev.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1]).FullName;


                // These two fields feed the next and previous worker threads when they start.
                this.localimageobject_Next = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1];
                this.localimageobject_Prev = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1];

                // Copies the new indices into the frames before the status bar shows the position.
                this.ResetIdsToFileImageFrame();

                // The status bar receives the 1-based index, so the first file shows as 1.
                Reestr.MainForm.Instance.UpdateStatusBar(intCurrentIndexOfFile, this.imageFrameCurrent.strFullFileName);

            }
        }
        /// <summary>
        /// Copies the three 1-based indices into the frames' Id fields. Call it after any index
        /// change so each frame carries its own position.
        /// </summary>
        public void ResetIdsToFileImageFrame()
        {
            this.imageFrameCurrent.Id = this.intCurrentIndexOfFile;
            this.imageFrameNext.Id = this.intNextIndexOfFile;
            this.imageFramePrev.Id = this.intPrevIndexOfFile;
        }

        // CURRENT IMAGE LOADING
        void methodImageLoadingThumbnail()
        {
            // Reads imageFrameCurrent when the thread runs, not when it was started, and keeps it
            // in a local so a move during PrepareThumbnail does not switch the frame being filled.
            FileImageFrame frame = this.imageFrameCurrent;
            // The object is also taken at run time, from localimageobject.
            frame.imageobject = localimageobject;
            frame.PrepareThumbnail();

        }
        void methodImageLoadingFromCash()
        {
            // Same run-time read as the thumbnail worker, ending in the frame's PrepareFromCash.
            FileImageFrame frame = this.imageFrameCurrent;
            frame.imageobject = localimageobject;
            frame.PrepareFromCash();

        }
        void methodImageLoadingOriginal()
        {
            // Same run-time read, ending in the frame's PrepareOriginal.
            FileImageFrame frame = this.imageFrameCurrent;
            frame.imageobject = localimageobject;
            frame.PrepareOriginal();
        }
        /// <summary>
        /// Starts the current-image thumbnail load unless one is marked in process or the last
        /// thread is still alive. The flag is set before Start so RunPrepareMissingImages sees it at
        /// once.
        /// </summary>
        public void RunPrepareCurrentThumbnail()
        {
            lock (Lock3)
            {
                // Starts only if MainForm's flag is false and the last thread for this stage is
                // Unstarted or Stopped. A running or waiting thread fails the mask test, and
                // masking ignores the Background bit that IsBackground adds to ThreadState.
                if (!Reestr.MainForm.Instance.ImageINProcessTN && (this.threadCurrentImageLoadingThumbnail.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.ImageINProcessTN = true;
                    // A new Thread is made each time because a thread that has already run cannot
                    // be started again.
                    this.threadCurrentImageLoadingThumbnail = new System.Threading.Thread(methodImageLoadingThumbnail);
                    // Background threads do not keep the process alive after the foreground
                    // threads end.
                    this.threadCurrentImageLoadingThumbnail.IsBackground = true;
                    // BelowNormal lets normal-priority threads get CPU time ahead of these loads.
                    this.threadCurrentImageLoadingThumbnail.Priority = ThreadPriority.BelowNormal;
                    this.threadCurrentImageLoadingThumbnail.Start();
                }
            }
        }
        public void RunPrepareCurrentFromCash()
        {
            lock (Lock3)
            {
                // Same gate as the thumbnail stage, with ImageINProcesC as the flag.
                if (!Reestr.MainForm.Instance.ImageINProcesC && (this.threadCurrentImageLoadingFromCash.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.ImageINProcesC = true;
                    // A fresh thread with the same background and priority settings as the
                    // thumbnail stage.
                    this.threadCurrentImageLoadingFromCash = new System.Threading.Thread(methodImageLoadingFromCash);
                    this.threadCurrentImageLoadingFromCash.IsBackground = true;
                    this.threadCurrentImageLoadingFromCash.Priority = ThreadPriority.BelowNormal;
                    this.threadCurrentImageLoadingFromCash.Start();
                }
            }
        }
        public void RunPrepareCurrentOriginal()
        {
            lock (Lock3)
            {
                // Same gate again, with ImageINProcesO guarding the original stage.
                if (!Reestr.MainForm.Instance.ImageINProcesO && (this.threadCurrentImageLoadingOriginal.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.ImageINProcesO = true;
                    // The flag is set just before this thread starts, so a second call waits until
                    // the flag reads false again.
                    this.threadCurrentImageLoadingOriginal = new System.Threading.Thread(methodImageLoadingOriginal);
                    this.threadCurrentImageLoadingOriginal.IsBackground = true;
                    this.threadCurrentImageLoadingOriginal.Priority = ThreadPriority.BelowNormal;
                    this.threadCurrentImageLoadingOriginal.Start();
                }
            }
        }

        // PREV IMAGE LOADING
        void methodPrevImageLoadingThumbnail()
        {
            // Same run-time read as the current workers, for imageFramePrev and
            // localimageobject_Prev, calling the frame's PrevPrepare variants.
            FileImageFrame frame = this.imageFramePrev;
            frame.imageobject = localimageobject_Prev;
            frame.PrevPrepareThumbnail();

        }
        void methodPrevImageLoadingFromCash()
        {
            // The frame's PrevPrepareFromCash does the cache load for the previous frame.
            FileImageFrame frame = this.imageFramePrev;
            frame.imageobject = localimageobject_Prev;
            frame.PrevPrepareFromCash();

        }
        void methodPrevImageLoadingOriginal()
        {
            // The frame's PrevPrepareOriginal does the original load for the previous frame.
            FileImageFrame frame = this.imageFramePrev;
            frame.imageobject = localimageobject_Prev;
            frame.PrevPrepareOriginal();

        }

        public void RunPreparePrevThumbnail()
        {
            lock (Lock3)
            {
                // Previous-frame pattern, using MainForm's P-prefixed flags and the previous-frame
                // thread fields.
                if (!Reestr.MainForm.Instance.PImageINProcessTN && (this.threadPrevImageLoadingThumbnail.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.PImageINProcessTN = true;
                    this.threadPrevImageLoadingThumbnail = new System.Threading.Thread(methodPrevImageLoadingThumbnail);
                    this.threadPrevImageLoadingThumbnail.IsBackground = true;
                    this.threadPrevImageLoadingThumbnail.Priority = ThreadPriority.BelowNormal;
                    this.threadPrevImageLoadingThumbnail.Start();
                }
            }
        }
        public void RunPreparePrevFromCash()
        {
            lock (Lock3)
            {
                // Cache stage of the previous frame, gated by PImageINProcesC.
                if (!Reestr.MainForm.Instance.PImageINProcesC && (this.threadPrevImageLoadingFromCash.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.PImageINProcesC = true;
                    // New thread each time, started below normal priority in the background.
                    this.threadPrevImageLoadingFromCash = new System.Threading.Thread(methodPrevImageLoadingFromCash);
                    this.threadPrevImageLoadingFromCash.IsBackground = true;
                    this.threadPrevImageLoadingFromCash.Priority = ThreadPriority.BelowNormal;
                    this.threadPrevImageLoadingFromCash.Start();
                }
            }
        }
        public void RunPreparePrevOriginal()
        {
            lock (Lock3)
            {
                // Original stage of the previous frame, gated by PImageINProcesO.
                if (!Reestr.MainForm.Instance.PImageINProcesO && (this.threadPrevImageLoadingOriginal.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.PImageINProcesO = true;
                    // Replaces the stored thread so the next ThreadState test sees this one.
                    this.threadPrevImageLoadingOriginal = new System.Threading.Thread(methodPrevImageLoadingOriginal);
                    this.threadPrevImageLoadingOriginal.IsBackground = true;
                    this.threadPrevImageLoadingOriginal.Priority = ThreadPriority.BelowNormal;
                    this.threadPrevImageLoadingOriginal.Start();
                }
            }
        }
        /// <summary>
        /// Chooses which loads to start from each frame's imgStatus: ORIGINAL needs nothing,
        /// FROMCASH needs the original, THUNBNAIL needs cache and original, and UNKNOWN needs all
        /// three. A stage starts only if its image is null, its in-process flag is false and its
        /// Passed flag is false. The current frame is always checked; the next frame only for
        /// MOVING_TO_NEXT, the previous frame only for MOVING_TO_PREV.
        /// </summary>
        public void RunPrepareMissingImages()
        {
            if (this.imageFrameCurrent.imgStatus != ENUM_IMAGE_STATUS.ORIGINAL)
            {
                // Example: a current frame holding the cached picture (FROMCASH) with imgOriginal
                // still null and no original load running starts only RunPrepareCurrentOriginal.
                if (this.imageFrameCurrent.imgStatus == ENUM_IMAGE_STATUS.FROMCASH)
                {
                    if (this.imageFrameCurrent.imgOriginal == null
                        && !Reestr.MainForm.Instance.ImageINProcesO
                        && !this.imageFrameCurrent.OriginalPassed)
                    {
                        this.imageFrameCurrent.OriginalPassed = false;
                        this.RunPrepareCurrentOriginal();
                    }

                }
                else if (this.imageFrameCurrent.imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL)
                {
                    // Showing only the thumbnail, the frame still lacks the cached picture and the
                    // original, and both are requested.
                    if (this.imageFrameCurrent.imgFromCash == null
                        && !Reestr.MainForm.Instance.ImageINProcesC
                        && !this.imageFrameCurrent.CashPassed)
                    {
                        this.imageFrameCurrent.CashPassed = false;
                        this.RunPrepareCurrentFromCash();
                    }

                    // This is checked even if the cache load was just started, so both loads can
                    // run at the same time.
                    if (this.imageFrameCurrent.imgOriginal == null
                       && !Reestr.MainForm.Instance.ImageINProcesO
                      && !this.imageFrameCurrent.OriginalPassed)
                    {
                        this.imageFrameCurrent.OriginalPassed = false;
                        this.RunPrepareCurrentOriginal();
                    }
                }
                else if (this.imageFrameCurrent.imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                {
                    // With nothing known, the cache, thumbnail and original stages each start on
                    // their own thread. The order only decides which starts first; afterwards they
                    // run side by side.
                    if (this.imageFrameCurrent.imgFromCash == null
                        && !Reestr.MainForm.Instance.ImageINProcesC
                        && !this.imageFrameCurrent.CashPassed)
                    {

                        this.imageFrameCurrent.CashPassed = false;
                        this.RunPrepareCurrentFromCash();
                    }
                    // The thumbnail is requested only in this UNKNOWN branch, because the other
                    // statuses already imply a thumbnail or better.
                    if (this.imageFrameCurrent.imgThumbnail == null
                        && !Reestr.MainForm.Instance.ImageINProcessTN
                        && !this.imageFrameCurrent.ThumbnailPassed)
                    {

                        this.imageFrameCurrent.ThumbnailPassed = false;
                        this.RunPrepareCurrentThumbnail();
                    }
                    // The original is requested last but does not wait for the other two stages.
                    if (this.imageFrameCurrent.imgOriginal == null
                        && !Reestr.MainForm.Instance.ImageINProcesO
                        && !this.imageFrameCurrent.OriginalPassed)
                    {

                        this.imageFrameCurrent.OriginalPassed = false;
                        this.RunPrepareCurrentOriginal();
                    }


                }
            }

            // Preloading of the next frame depends on the direction of the last move.
            if (this.movement == MAINMOVEMENT.MOVING_TO_NEXT)
            {
                if (this.imageFrameNext.imgStatus != ENUM_IMAGE_STATUS.ORIGINAL)
                {
                    if (this.imageFrameNext.imgStatus == ENUM_IMAGE_STATUS.FROMCASH)
                    {
                        // Neighbour stages also test the current frame's flag for the same stage,
                        // so the next frame's original never starts while the current original is
                        // loading.
                        if (this.imageFrameNext.imgOriginal == null
                            && !Reestr.MainForm.Instance.NImageINProcesO
                            && !Reestr.MainForm.Instance.ImageINProcesO
                            && !this.imageFrameNext.OriginalPassed)
                        {
                            this.imageFrameNext.OriginalPassed = false;
                            this.RunPrepareNextOriginal();
                        }
                    }
                    else if (this.imageFrameNext.imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL)
                    {
                        // The next frame's cache load waits for both the current cache flag and
                        // the next cache flag.
                        if (this.imageFrameNext.imgFromCash == null
                         && !Reestr.MainForm.Instance.ImageINProcesC
                         && !Reestr.MainForm.Instance.NImageINProcesC
                         && !this.imageFrameNext.CashPassed)
                        {
                            this.imageFrameNext.CashPassed = false;
                            this.RunPrepareNextFromCash();
                        }

                        if (this.imageFrameNext.imgOriginal == null
                             && !Reestr.MainForm.Instance.NImageINProcesO
                             && !Reestr.MainForm.Instance.ImageINProcesO
                             && !this.imageFrameNext.OriginalPassed)
                        {
                            this.imageFrameNext.OriginalPassed = false;
                            this.RunPrepareNextOriginal();
                        }

                    }
                    else if (this.imageFrameNext.imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                    {
                        // Same three checks as the current frame's UNKNOWN branch, each also
                        // blocked by the current frame's flag for that stage.
                        if (this.imageFrameNext.imgFromCash == null
                        && !Reestr.MainForm.Instance.ImageINProcesC
                         && !Reestr.MainForm.Instance.NImageINProcesC
                         && !this.imageFrameNext.CashPassed)
                        {

                            this.imageFrameNext.CashPassed = false;
                            this.RunPrepareNextFromCash();
                        }
                        // The thumbnail waits for both NImageINProcessTN and ImageINProcessTN.
                        if (this.imageFrameNext.imgThumbnail == null
                            && !Reestr.MainForm.Instance.NImageINProcessTN
                            && !Reestr.MainForm.Instance.ImageINProcessTN
                            && !this.imageFrameNext.ThumbnailPassed)
                        {
                            this.imageFrameNext.ThumbnailPassed = false;
                            this.RunPrepareNextThumbnail();

                        }
                        if (this.imageFrameNext.imgOriginal == null
                            && !Reestr.MainForm.Instance.NImageINProcesO
                            && !Reestr.MainForm.Instance.ImageINProcesO
                            && !this.imageFrameNext.OriginalPassed)
                        {

                            this.imageFrameNext.OriginalPassed = false;
                            this.RunPrepareNextOriginal();

                        }
                    }

                }
            }
            // The previous frame is preloaded only after a backward move.
            if (this.movement == MAINMOVEMENT.MOVING_TO_PREV)
            {
                if (this.imageFramePrev.imgStatus != ENUM_IMAGE_STATUS.ORIGINAL)
                {
                    if (this.imageFramePrev.imgStatus == ENUM_IMAGE_STATUS.FROMCASH)
                    {
                        // As for the next frame, the previous frame's original waits while the
                        // current original is loading.
                        if (this.imageFramePrev.imgOriginal == null
                            && !Reestr.MainForm.Instance.PImageINProcesO
                             && !Reestr.MainForm.Instance.ImageINProcesO
                            && !this.imageFramePrev.OriginalPassed)
                        {
                            this.imageFramePrev.OriginalPassed = false;
                            this.RunPreparePrevOriginal();
                            return;
                        }
                    }
                    else if (this.imageFramePrev.imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL)
                    {
                        // The cache load waits for both ImageINProcesC and PImageINProcesC to be
                        // false.
                        if (this.imageFramePrev.imgFromCash == null
                          && !Reestr.MainForm.Instance.ImageINProcesC
                         && !Reestr.MainForm.Instance.PImageINProcesC
                          && !this.imageFramePrev.CashPassed)
                        {
                            this.imageFramePrev.CashPassed = false;
                            this.RunPreparePrevFromCash();
                        }
                        if (this.imageFramePrev.imgOriginal == null
                            && !Reestr.MainForm.Instance.PImageINProcesO
                             && !Reestr.MainForm.Instance.ImageINProcesO
                            && !this.imageFramePrev.OriginalPassed)
                        {

                            this.imageFramePrev.OriginalPassed = false;
                            this.RunPreparePrevOriginal();
                            return;
                        }
                    }
                    else if (this.imageFramePrev.imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                    {
                        // Same three requests as for the next frame, using the P-prefixed flags
                        // and the previous-frame starters.
                        if (this.imageFramePrev.imgFromCash == null
                          && !Reestr.MainForm.Instance.ImageINProcesC
                              && !Reestr.MainForm.Instance.PImageINProcesC
                              && !this.imageFramePrev.CashPassed)
                        {
                            this.imageFramePrev.CashPassed = false;
                            this.RunPreparePrevFromCash();
                        }
                        // The thumbnail waits for both PImageINProcessTN and ImageINProcessTN.
                        if (this.imageFramePrev.imgThumbnail == null
                             && !Reestr.MainForm.Instance.PImageINProcessTN
                            && !Reestr.MainForm.Instance.ImageINProcessTN
                             && !this.imageFramePrev.ThumbnailPassed)
                        {
                            this.imageFramePrev.ThumbnailPassed = false;
                            this.RunPreparePrevThumbnail();

                        }
                        if (this.imageFramePrev.imgOriginal == null
                              && !Reestr.MainForm.Instance.PImageINProcesO
                              && !Reestr.MainForm.Instance.ImageINProcesO
                              && !this.imageFramePrev.OriginalPassed)
                        {

                            this.imageFramePrev.OriginalPassed = false;
                            this.RunPreparePrevOriginal();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts each missing stage of the previous frame under lock_RunPreparePrevImage. It does
        /// this without the status-based ordering of RunPrepareMissingImages.
        /// </summary>
        public void RunPrev_old()
        {
            // lock_RunPreparePrevImage is taken first, and Lock3 is taken inside each Run call
            // after it.
            lock (lock_RunPreparePrevImage)
            {
                // Requests the original first, then the thumbnail, then the cache. Each request
                // still goes through its Run method's own flag and thread test.
                if (!this.imageFramePrev.OriginalPassed && !Reestr.MainForm.Instance.PImageINProcesO)
                {
                    this.RunPreparePrevOriginal();
                }

                if (!this.imageFramePrev.ThumbnailPassed && !Reestr.MainForm.Instance.PImageINProcessTN)
                {
                    this.RunPreparePrevThumbnail();
                }

                if (!this.imageFramePrev.CashPassed && !Reestr.MainForm.Instance.PImageINProcesC)
                {
                    this.RunPreparePrevFromCash();
                }
            }
        }
        /// <summary>
        /// Marks the previous frame as not ready and running, with status UNKNOWN. A later
        /// RunPrepareMissingImages under MOVING_TO_PREV then asks for every stage whose image is
        /// null and whose Passed flag is false.
        /// </summary>
        public void RunPreparePrevImage_new_old()
        {
            lock (lock_RunPreparePrevImage)
            {
                this.imageFramePrev.IsFileReady = false;
                this.imageFramePrev.isRunning = true;
                this.imageFramePrev.imageobject = localimageobject_Prev;
                this.imageFramePrev.imgStatus = ENUM_IMAGE_STATUS.UNKNOWN;
            }

        }

        // NEXT IMAGE LOADING
        void methodNextImageLoadingThumbnail()
        {
            // Same run-time read for imageFrameNext and localimageobject_Next, calling the frame's
            // NextPrepare variants.
            FileImageFrame frame = this.imageFrameNext;
            frame.imageobject = localimageobject_Next;
            frame.NextPrepareThumbnail();

        }
        void methodNextImageLoadingFromCash()
        {
            // The frame's NextPrepareFromCash loads the cached picture for the next frame.
            FileImageFrame frame = this.imageFrameNext;
            frame.imageobject = localimageobject_Next;
            frame.NextPrepareFromCash();

        }
        void methodNextImageLoadingOriginal()
        {
            // The frame's NextPrepareOriginal loads the original for the next frame.
            FileImageFrame frame = this.imageFrameNext;
            frame.imageobject = localimageobject_Next;
            frame.NextPrepareOriginal();
        }
        public void RunPrepareNextThumbnail()
        {
            lock (Lock3)
            {
                // Next-frame pattern, using MainForm's N-prefixed flags and the next-frame thread
                // fields.
                if (!Reestr.MainForm.Instance.NImageINProcessTN && (this.threadNextImageLoadingThumbnail.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.NImageINProcessTN = true;
                    this.threadNextImageLoadingThumbnail = new System.Threading.Thread(methodNextImageLoadingThumbnail);
                    this.threadNextImageLoadingThumbnail.IsBackground = true;
                    this.threadNextImageLoadingThumbnail.Priority = ThreadPriority.BelowNormal;
                    this.threadNextImageLoadingThumbnail.Start();
                }
            }
        }
        public void RunPrepareNextFromCash()
        {
            lock (Lock3)
            {
                // Cache stage of the next frame, gated by NImageINProcesC.
                if (!Reestr.MainForm.Instance.NImageINProcesC && (this.threadNextImageLoadingFromCash.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.NImageINProcesC = true;
                    // New thread each time, started below normal priority in the background.
                    this.threadNextImageLoadingFromCash = new System.Threading.Thread(methodNextImageLoadingFromCash);
                    this.threadNextImageLoadingFromCash.IsBackground = true;
                    this.threadNextImageLoadingFromCash.Priority = ThreadPriority.BelowNormal;
                    this.threadNextImageLoadingFromCash.Start();
                }
            }
        }
        public void RunPrepareNextOriginal()
        {
            lock (Lock3)
            {
                // Original stage of the next frame, gated by NImageINProcesO.
                if (!Reestr.MainForm.Instance.NImageINProcesO && (this.threadNextImageLoadingOriginal.ThreadState & (ThreadState.Stopped | ThreadState.Unstarted)) != 0)
                {
                    Reestr.MainForm.Instance.NImageINProcesO = true;
                    // Replaces the stored thread so the next ThreadState test sees this one.
                    this.threadNextImageLoadingOriginal = new System.Threading.Thread(methodNextImageLoadingOriginal);
                    this.threadNextImageLoadingOriginal.IsBackground = true;
                    this.threadNextImageLoadingOriginal.Priority = ThreadPriority.BelowNormal;
                    this.threadNextImageLoadingOriginal.Start();
                }
            }
        }

        /// <summary>
        /// Next-frame counterpart of RunPrev_old. It holds lock_RunPrepareNextImage, the same lock
        /// MoveNext and MovePrev hold while they swap frames.
        /// </summary>
        public void RunNext_old1()
        {
            lock (lock_RunPrepareNextImage)
            {
                if (!this.imageFrameNext.OriginalPassed && !Reestr.MainForm.Instance.NImageINProcesO)
                {
                    this.RunPrepareNextOriginal();
                }


                if (!this.imageFrameNext.ThumbnailPassed && !Reestr.MainForm.Instance.NImageINProcessTN)
                {
                    this.RunPrepareNextThumbnail();
                }

                if (!this.imageFrameNext.CashPassed && !Reestr.MainForm.Instance.NImageINProcesC)
                {
                    this.RunPrepareNextFromCash();
                }
            }
        }
        /// <summary>
        /// Only the ready and running flags change here. Unlike the previous-frame version,
        /// imgStatus and imageobject stay as they are.
        /// </summary>
        public void RunPrepareNextImage_new_old()
        {
            lock (lock_RunPrepareNextImage)
            {
                this.imageFrameNext.IsFileReady = false;
                this.imageFrameNext.isRunning = true;
            }
        }


        // CURRENT IMAGE
        public void RunCurrent_old_()
        {
            // Current-frame version of the same sequence, without an outer lock: original, then
            // thumbnail, then cache.
            if (!this.imageFrameCurrent.OriginalPassed && !Reestr.MainForm.Instance.ImageINProcesO)
            {
                this.RunPrepareCurrentOriginal();
            }

            if (!this.imageFrameCurrent.ThumbnailPassed && !Reestr.MainForm.Instance.ImageINProcessTN)
            {
                this.RunPrepareCurrentThumbnail();
            }

            if (!this.imageFrameCurrent.CashPassed && !Reestr.MainForm.Instance.ImageINProcesC)
            {
                this.RunPrepareCurrentFromCash();
            }
        }
        /// <summary>
        /// Reloads the current file from scratch. It clears the loaded flags, disposes the three
        /// images and resets the passed flags. Status UNKNOWN then makes RunPrepareMissingImages
        /// request all three stages.
        /// </summary>
        public void RunPrepareCurrentImage_new()
        {
            lock (lock_RunPrepareCurrentImage)
            {
                // Clears MainForm's loaded flags for all three stages before the images are
                // released.
                Reestr.MainForm.Instance.ImageLoadedC = false;
                Reestr.MainForm.Instance.ImageLoadedO = false;
                Reestr.MainForm.Instance.ImageLoadedTN = false;

                // The image fields are disposed and set to null, so RunPrepareMissingImages sees them as
                // missing and restarts those stages for this frame.
                if (this.imageFrameCurrent.imgFromCash != null)
                {
                    this.imageFrameCurrent.imgFromCash.Dispose();
                    this.imageFrameCurrent.imgFromCash = null;
                }

                if (this.imageFrameCurrent.imgOriginal != null)
                {
                    this.imageFrameCurrent.imgOriginal.Dispose();
                    this.imageFrameCurrent.imgOriginal = null;
                }

                if (this.imageFrameCurrent.imgThumbnail != null)
                {
                    this.imageFrameCurrent.imgThumbnail.Dispose();
                    this.imageFrameCurrent.imgThumbnail = null;
                }

                // The Passed flags must be false, or RunPrepareMissingImages skips those stages.
                this.imageFrameCurrent.ThumbnailPassed = false;
                this.imageFrameCurrent.OriginalPassed = false;
                this.imageFrameCurrent.CashPassed = false;

                // The frame is given localimageobject so it refers to the list entry chosen by the
                // last move.
                this.imageFrameCurrent.imageobject = localimageobject;
                // UNKNOWN selects the branch that requests cache, thumbnail and original.
                this.imageFrameCurrent.imgStatus = ENUM_IMAGE_STATUS.UNKNOWN;

                // Runs inside lock_RunPrepareCurrentImage, so two reloads cannot interleave. Lock3
                // is taken inside, after it.
                RunPrepareMissingImages();
            }
        }

        private void methodRunPreparePrevImage()
        {
        }

        /// <summary>
        /// Older getter built on IsFileReady and img. In EDIT mode a frame that is not ready yields
        /// the last shown picture, or the "loading" image on the first load. A ready frame's img is
        /// stored as the last shown picture and returned. Modes other than EDIT and ORGANIZE get
        /// Resource.colorflag_flat_green_copy.
        /// </summary>
        public Image GetCurrentImage_old_del()
        {
            if (Reestr.MainForm.Instance.currentProgramMode == Reestr.ENUM_PROGRAM_MODES.EDIT)
            {
                if (!this.imageFrameCurrent.IsFileReady)
                {
                    if (!Reestr.MainForm.Instance.boolIsThisFirstImageLoading)
                    {
                        Reestr.MainForm.Instance.boolIsMustShowLoadingPicture = true;
                        return Reestr.MainForm.Instance.imgPreviousPictureForShowingLoadingImage;
                    }
                    else
                    {

                        // On the first load there is no earlier picture to keep, so MainForm's
                        // "loading" image is returned.
                        return Reestr.MainForm.Instance.GetImageByLanguageAndName("loading");
                    }
                }
                else
                {
                    Reestr.MainForm.Instance.boolIsMustShowLoadingPicture = false;
                    // Stored so a later not-ready call in EDIT mode can keep showing this picture.
                    Reestr.MainForm.Instance.imgPreviousPictureForShowingLoadingImage = this.imageFrameCurrent.img;
                    return this.imageFrameCurrent.img;
                }
            }
            else if (Reestr.MainForm.Instance.currentProgramMode == Reestr.ENUM_PROGRAM_MODES.ORGANIZE)
            {
                if (!this.imageFrameCurrent.IsFileReady)
                {
                    // In ORGANIZE mode a valid cached preview is handed out once: IsCashOk is
                    // cleared before imgprev is returned, so the next not-ready call falls through
                    // to the thumbnail path.
                    if (this.imageFrameCurrent.boolCashMustBe)
                    {
                        if (this.imageFrameCurrent.IsCashOk)
                        {
                            this.imageFrameCurrent.IsCashOk = false;
                            return this.imageFrameCurrent.imgprev;
                        }
                    }

                    if (!Reestr.MainForm.Instance.boolIsThisFirstImageLoading)
                    {
                        Reestr.MainForm.Instance.boolIsMustShowLoadingPicture = true;
                        // After the first load, a not-ready frame shows MainForm's resized
                        // thumbnail for the frame's object and sets the loading-picture flag.
                        return Reestr.MainForm.Instance.GetCurrentRezizedImageThumbNailById(this.imageFrameCurrent.imageobject);
                    }
                    else
                    {

                        return Reestr.MainForm.Instance.GetImageByLanguageAndName("loading");
                    }
                }
                else
                {

                    Reestr.MainForm.Instance.boolIsMustShowLoadingPicture = false;
                    return this.imageFrameCurrent.img;
                }
            }
            return Resource.colorflag_flat_green_copy;
        }
        /// <summary>
        /// Returns the best level the current frame holds: original before cache, cache before
        /// thumbnail. It records the level on MainForm.LastCurrentSatatus and on the frame, and
        /// only the original sets boolWaiterStop. It returns null when no image is loaded and
        /// Resource.colorflag_shadow_red_copy when there is no frame. The EDIT, ORGANIZE and other
        /// branches run the same steps.
        /// </summary>
        public Image GetCurrentImage_new()
        {
            if (Reestr.MainForm.Instance.currentProgramMode == Reestr.ENUM_PROGRAM_MODES.EDIT)
            {
                if (this.imageFrameCurrent != null)
                {
                    // Example: once the cache load has finished but the original has not,
                    // imgOriginal is null and imgFromCash is set, so FROMCASH is recorded and the
                    // cached picture is returned.
                    if (this.imageFrameCurrent.imgOriginal != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.ORIGINAL;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.ORIGINAL;
                        Reestr.MainForm.Instance.boolWaiterStop = true;
                        return this.imageFrameCurrent.imgOriginal;
                    }
                    else if (this.imageFrameCurrent.imgFromCash != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.FROMCASH;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.FROMCASH;
                        return this.imageFrameCurrent.imgFromCash;
                    }
                    else if (this.imageFrameCurrent.imgThumbnail != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.THUNBNAIL;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.THUNBNAIL;
                        return this.imageFrameCurrent.imgThumbnail;
                    }
                    else
                    {
                        // No level is loaded yet, so callers get null rather than a placeholder.
                        return null;
                    }
                }
                else
                {
                    return Resource.colorflag_shadow_red_copy;
                }
            }
            else if (Reestr.MainForm.Instance.currentProgramMode == Reestr.ENUM_PROGRAM_MODES.ORGANIZE)
            {
                if (this.imageFrameCurrent != null)
                {
                    if (this.imageFrameCurrent.imgOriginal != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.ORIGINAL;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.ORIGINAL;
                        Reestr.MainForm.Instance.boolWaiterStop = true;
                        return this.imageFrameCurrent.imgOriginal;
                    }
                    else if (this.imageFrameCurrent.imgFromCash != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.FROMCASH;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.FROMCASH;
                        return this.imageFrameCurrent.imgFromCash;
                    }
                    else if (this.imageFrameCurrent.imgThumbnail != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.THUNBNAIL;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.THUNBNAIL;
                        return this.imageFrameCurrent.imgThumbnail;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return Resource.colorflag_shadow_red_copy;
                }
            }
            else
            {
                if (this.imageFrameCurrent != null)
                {
                    if (this.imageFrameCurrent.imgOriginal != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.ORIGINAL;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.ORIGINAL;
                        Reestr.MainForm.Instance.boolWaiterStop = true;
                        return this.imageFrameCurrent.imgOriginal;
                    }
                    else if (this.imageFrameCurrent.imgFromCash != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.FROMCASH;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.FROMCASH;
                        return this.imageFrameCurrent.imgFromCash;
                    }
                    else if (this.imageFrameCurrent.imgThumbnail != null)
                    {
                        Reestr.MainForm.Instance.LastCurrentSatatus = ENUM_IMAGE_STATUS.THUNBNAIL;
                        this.imageFrameCurrent.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.THUNBNAIL;
                        return this.imageFrameCurrent.imgThumbnail;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return Resource.colorflag_shadow_red_copy;
                }

            }
        }
        /// <summary>
        /// Steps one file forward. Frames rotate so the preloaded next frame becomes current, then
        /// the indices, names and objects are updated for the new position. Nothing happens when
        /// MainForm's list is empty.
        /// </summary>
        public void MoveNext()
        {
            if (Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages.Count > 0)
            {
                // The swap runs under lock_RunPrepareNextImage, which RunNext_old1 and
                // RunPrepareNextImage_new_old also take, so they see either the old frames or the
                // new ones.
                lock (lock_RunPrepareNextImage)
                {
                    boolIsCanMovePrev = true;
                    boolIsCanMoveNext = true;


                    // The old current frame becomes prev and the preloaded next frame becomes
                    // current, keeping their images; only next gets a fresh frame. Worker threads
                    // already running keep filling the frame they captured in their local.
                    this.imageFramePrev = new FileImageFrame();
                    this.imageFramePrev = this.imageFrameCurrent;
                    this.imageFrameCurrent = new FileImageFrame();
                    this.imageFrameCurrent = this.imageFrameNext;
                    this.imageFrameNext = new FileImageFrame();

                    Reestr.MainForm.Instance.ClearLastStatusOfShowedImages();
                }

                // Example with numberOfFiles 5: index 4 moves to 5; 5 < 5 fails, so next stays 5,
                // boolIsCanMoveNext turns false and prev becomes 4. At index 5 the index does not
                // change and only the flag is cleared.
                if (intCurrentIndexOfFile < numberOfFiles)
                {
                    this.intCurrentIndexOfFile++;
                    if (this.intCurrentIndexOfFile < numberOfFiles)
                    {
                        this.intNextIndexOfFile = this.intCurrentIndexOfFile + 1;
                    }
                    else
                    {
                        boolIsCanMoveNext = false;
                        this.intNextIndexOfFile = numberOfFiles;
                    }

                    if (this.intCurrentIndexOfFile > 1)
                    {
                        this.intPrevIndexOfFile = this.intCurrentIndexOfFile - 1;
                    }
                    else
                    {
                        this.intPrevIndexOfFile = 1;
                        boolIsCanMovePrev = false;
                    }

                    // Every list read subtracts 1 from the 1-based indices.
                    this.imageFrameCurrent.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1]).FullName;
                    this.imageFrameNext.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1]).FullName;
                    this.imageFramePrev.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1]).FullName;

                    // Worker threads read these fields when they run, so loads started after this
                    // point use the new objects.
                    this.localimageobject_Next = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1];
                    this.localimageobject_Prev = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1];
                    this.localimageobject = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1];

                    // -------- ADDING ------
                    if (this.localimageobject_Next.Idtn <= 0 && this.localimageobject_Next.IdVirtualImages > 0)
                    {
                        // An entry with Idtn of 0 or less but a positive IdVirtualImages is
                        // reloaded from dm_local by its global id. The result is written back into
                        // the same list slot so later lookups get the reloaded object.
                        this.localimageobject_Next = Reestr.MainForm.Instance.dm_local.UpdateVirtualImageObjectFromDb_new(this.localimageobject_Next.IdVirtualImages_Global);
                        Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1] = this.localimageobject_Next;
                    }

                    if (this.localimageobject_Prev.Idtn <= 0 && this.localimageobject_Prev.IdVirtualImages > 0)
                    {
                        this.localimageobject_Prev = Reestr.MainForm.Instance.dm_local.UpdateVirtualImageObjectFromDb_new(this.localimageobject_Prev.IdVirtualImages_Global);
                        Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1] = this.localimageobject_Prev;
                    }
                    if (this.localimageobject.Idtn <= 0 && this.localimageobject.IdVirtualImages > 0)
                    {
                        this.localimageobject = Reestr.MainForm.Instance.dm_local.UpdateVirtualImageObjectFromDb_new(this.localimageobject.IdVirtualImages_Global);
                        Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1] = this.localimageobject;
                    }

                    // Editing history is loaded for all three objects on each move, after any
                    // reload, so it is read from the objects now in the list.
                    this.localimageobject_Next.GetCurrentArrayOfEditingHistory();
                    this.localimageobject_Prev.GetCurrentArrayOfEditingHistory();
                    this.localimageobject.GetCurrentArrayOfEditingHistory();

                    // Frame ids now match the new indices.
                    this.ResetIdsToFileImageFrame();

                    // The status bar shows the new 1-based position and the current file name.
                    Reestr.MainForm.Instance.UpdateStatusBar(intCurrentIndexOfFile, this.imageFrameCurrent.strFullFileName);

                    if (this.movement == MAINMOVEMENT.JUST_CURRENT_GOTO)
                    {
                        return;
                    }
                }
                else
                {
                    boolIsCanMoveNext = false;
                }
            }
        }
        /// <summary>
        /// Steps one file back, mirroring MoveNext: the frames rotate the other way, and the
        /// indices, names, objects and history are updated for the new position. Nothing happens
        /// when MainForm's list is empty.
        /// </summary>
        public void MovePrev()
        {
            if (Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages.Count > 0)
            {
                // Uses the same lock as MoveNext, so a forward swap and a backward swap cannot
                // interleave.
                lock (lock_RunPrepareNextImage)
                {
                    boolIsCanMovePrev = true;
                    boolIsCanMoveNext = true;

                    // The old current frame becomes next and the preloaded previous frame becomes
                    // current; only prev gets a fresh frame.
                    this.imageFrameNext = new FileImageFrame();
                    this.imageFrameNext = this.imageFrameCurrent;
                    this.imageFrameCurrent = new FileImageFrame();
                    this.imageFrameCurrent = this.imageFramePrev;
                    this.imageFramePrev = new FileImageFrame();

                    Reestr.MainForm.Instance.ClearLastStatusOfShowedImages();

                }

                // Example with 5 files: index 2 moves to 1, next becomes 2, and prev is clamped to
                // 1 with boolIsCanMovePrev turning false.
                if (intCurrentIndexOfFile > 1)
                {
                    this.intCurrentIndexOfFile--;
                    if (this.intCurrentIndexOfFile < numberOfFiles)
                    {
                        this.intNextIndexOfFile = this.intCurrentIndexOfFile + 1;
                    }
                    else
                    {
                        this.intNextIndexOfFile = numberOfFiles;
                        boolIsCanMoveNext = false;
                    }

                    if (this.intCurrentIndexOfFile > 1)
                    {
                        this.intPrevIndexOfFile = this.intCurrentIndexOfFile - 1;
                    }
                    else
                    {
                        this.intPrevIndexOfFile = 1;
                        boolIsCanMovePrev = false;
                    }

                    this.imageFrameCurrent.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1]).FullName;
                    this.imageFrameNext.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1]).FullName;
                    this.imageFramePrev.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1]).FullName;

                    this.localimageobject_Next = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1];
                    this.localimageobject_Prev = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1];
                    this.localimageobject = (VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1];

                    // -------- ADDING ------
                    if (this.localimageobject_Next.Idtn <= 0 && this.localimageobject_Next.IdVirtualImages > 0)
                    {
                        // Same dm_local reload and write-back as in MoveNext, keyed by the global
                        // id.
                        this.localimageobject_Next = Reestr.MainForm.Instance.dm_local.UpdateVirtualImageObjectFromDb_new(this.localimageobject_Next.IdVirtualImages_Global);
                        Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1] = this.localimageobject_Next;
                    }

                    if (this.localimageobject_Prev.Idtn <= 0 && this.localimageobject_Prev.IdVirtualImages > 0)
                    {
                        this.localimageobject_Prev = Reestr.MainForm.Instance.dm_local.UpdateVirtualImageObjectFromDb_new(this.localimageobject_Prev.IdVirtualImages_Global);
                        Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1] = this.localimageobject_Prev;
                    }
                    if (this.localimageobject.Idtn <= 0 && this.localimageobject.IdVirtualImages > 0)
                    {
                        this.localimageobject = Reestr.MainForm.Instance.dm_local.UpdateVirtualImageObjectFromDb_new(this.localimageobject.IdVirtualImages_Global);
                        Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1] = this.localimageobject;
                    }

                    // -------- GET HISTORY
                    this.localimageobject_Next.GetCurrentArrayOfEditingHistory();
                    this.localimageobject_Prev.GetCurrentArrayOfEditingHistory();
                    this.localimageobject.GetCurrentArrayOfEditingHistory();


                    this.ResetIdsToFileImageFrame();



                    Reestr.MainForm.Instance.UpdateStatusBar(intCurrentIndexOfFile, this.imageFrameCurrent.strFullFileName);

                }
                else
                {
                    boolIsCanMovePrev = false;
                }
                // Runs on both paths, so the ids are refreshed even when the index was already 1.
                this.ResetIdsToFileImageFrame();
            }
        }
        /// <summary>
        /// Steps back one position with the same rotation and index rules as MovePrev, but without
        /// a lock, the dm_local reload, the history load, the object fields or
        /// ResetIdsToFileImageFrame.
        /// </summary>
        public void MoveFirst()
        {
            boolIsCanMovePrev = true;
            boolIsCanMoveNext = true;

            this.imageFrameNext = new FileImageFrame();
            this.imageFrameNext = this.imageFrameCurrent;
            this.imageFrameCurrent = new FileImageFrame();
            this.imageFrameCurrent = this.imageFramePrev;
            this.imageFramePrev = new FileImageFrame();


            // Example: index 3 moves to 2, with next 3 and prev 1. At index 1 only the flag is
            // cleared, though the frames have already rotated.
            if (intCurrentIndexOfFile > 1)
            {
                this.intCurrentIndexOfFile--;
                if (intCurrentIndexOfFile < numberOfFiles)
                {
                    this.intNextIndexOfFile = this.intCurrentIndexOfFile + 1;
                }
                else
                {
                    this.intNextIndexOfFile = numberOfFiles;
                    boolIsCanMoveNext = false;
                }

                if (intCurrentIndexOfFile > 1)
                {
                    this.intPrevIndexOfFile = this.intCurrentIndexOfFile - 1;
                }
                else
                {
                    this.intPrevIndexOfFile = 1;
                    boolIsCanMovePrev = false;
                }

                this.imageFrameCurrent.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1]).FullName;
                this.imageFrameNext.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1]).FullName;
                this.imageFramePrev.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1]).FullName;

                Reestr.MainForm.Instance.UpdateStatusBar(intCurrentIndexOfFile, this.imageFrameCurrent.strFullFileName);
            }
            else
            {
                boolIsCanMovePrev = false;
            }
        }
        /// <summary>
        /// Runs the same steps as MoveFirst: one position back, with no lock, reload, history load
        /// or id update.
        /// </summary>
        public void MoveLast()
        {
            boolIsCanMovePrev = true;
            boolIsCanMoveNext = true;

            this.imageFrameNext = new FileImageFrame();
            this.imageFrameNext = this.imageFrameCurrent;
            this.imageFrameCurrent = new FileImageFrame();
            this.imageFrameCurrent = this.imageFramePrev;
            this.imageFramePrev = new FileImageFrame();

            // Example: index 5 of 5 moves to 4, with next 5 and prev 3.
            if (intCurrentIndexOfFile > 1)
            {
                this.intCurrentIndexOfFile--;

                if (this.intCurrentIndexOfFile < numberOfFiles)
                {
                    this.intNextIndexOfFile = this.intCurrentIndexOfFile + 1;
                }
                else
                {
                    this.intNextIndexOfFile = numberOfFiles;
                    boolIsCanMoveNext = false;
                }

                if (this.intCurrentIndexOfFile > 1)
                {
                    this.intPrevIndexOfFile = this.intCurrentIndexOfFile - 1;
                }
                else
                {
                    this.intPrevIndexOfFile = 1;
                    boolIsCanMovePrev = false;
                }

                this.imageFrameCurrent.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intCurrentIndexOfFile - 1]).FullName;
                this.imageFrameNext.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intNextIndexOfFile - 1]).FullName;
                this.imageFramePrev.strFullFileName = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[this.intPrevIndexOfFile - 1]).FullName;

                Reestr.MainForm.Instance.UpdateStatusBar(intCurrentIndexOfFile, this.imageFrameCurrent.strFullFileName);
            }
            else
            {
                boolIsCanMovePrev = false;
            }
        }

        public bool IsCanMoveNext() { return this.boolIsCanMoveNext; }
        public bool IsCanMovePrev() { return this.boolIsCanMovePrev; }

        /// <summary>
        /// Returns the 1-based index, or -1 after a failed InitCurrentPosition.
        /// </summary>
        public int GetIndexOfCurrentFile() { return this.intCurrentIndexOfFile; }

        /// <summary>
        /// Searches MainForm's list from the start and stores a 1-based index in
        /// intCurrentIndexOfFile. The first match wins, so duplicates resolve to the earliest
        /// position; an empty list leaves -1.
        /// </summary>
        private void FindIndexOfCurrentFile(VirtualImagesObject virtObjectToMoveWich)
        {
            this.intCurrentIndexOfFile = -1;
            if (Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages.Count > 0)
            {
                for (int i = 0; i < Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages.Count; i++)
                {
                    // Ids are compared only when both are positive. Otherwise the entry's FullName
                    // is compared with the target's path expanded by FileInfo, so a relative
                    // target name can still match an absolute entry. The test is made per entry,
                    // so an entry without an id is matched by name even when the target has one.
                    if (virtObjectToMoveWich.IdVirtualImages > 0 && ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[i]).IdVirtualImages > 0)
                    {
                        int currentidinlist = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[i]).IdVirtualImages;
                        if (currentidinlist == virtObjectToMoveWich.IdVirtualImages)
                        {
                            // Example: a match at i = 0 gives index 1.
                            this.intCurrentIndexOfFile = i + 1;
                            return;
                        }
                    }
                    else
                    {
                        string temppathanfamename = ((VirtualImagesObject)Reestr.MainForm.Instance.arrayCurrentListOfVirtualImages[i]).FullName;
                        // A null FullName on the target makes the FileInfo constructor throw.
                        FileInfo tempfileinfocheckfullname = new FileInfo(virtObjectToMoveWich.FullName);
                        // The == test on the two strings is ordinal and case-sensitive.
                        if (temppathanfamename == tempfileinfocheckfullname.FullName)
                        {
                            this.intCurrentIndexOfFile = i + 1;
                            return;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Static, so these locks are shared by every instance of the class.
        /// </summary>
        static readonly Object lock_RunPreparePrevImage = new Object();
        static readonly Object lock_RunPrepareNextImage = new Object();
        static readonly Object lock_RunPrepareCurrentImage = new Object();
    }
}

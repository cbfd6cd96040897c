using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Filtering;
using Dranefen.Imaging;
using System.Runtime.CompilerServices;

namespace Dranefen.PluginServices.Filtering {
	/// <summary>
  /// Provides functionality to process filtering plugins on an image with or without multi-threading support.
	/// </summary>
	public sealed partial class FilterProcessor
	{
    private object syncRoot = new object();
    private object syncProcess = new object();
    private object syncState=new object();
    private object syncUpdate = new object();

    #region fields
    // state
    private ManualResetEvent filteringDone=new ManualResetEvent(false);
    private Bitmap            bitmap              = null;
    private bool              autoBackup          = false;
    private bool              enableMultiThread   = false;
    private int               processTotalThreads = 0;
    private int               processUpdateInterv = 0;
    private ThreadPriority    filterPriority      = ThreadPriority.Normal;
    private volatile ProcessStates filterState    = ProcessStates.Idle;
    private bool              updateProgress      = false;

    // the filtering progress updating counter
    private System.Threading.Timer progressTimer = null;

    // common process params
    private FilterProcessor.ProcessedPartData[] threadsData         = null;
    private int                 threadsCompleted = 0;
    private System.Threading.Thread[]         threadWorking    = null;
    private FilterProcessor.FilterWorkItem processFilterArgs = null;

    // lists with processed part counters
    private FilterProcessor.PartCompletionTracker      partsCompletedMask    = null;
    #endregion

    #region events
    // --------------------------------------
    // events
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadImage(Bitmap image)
    {
        bitmap = image;
    }

    /// <summary>
    /// Occurs when filtering progress is changed
    /// </summary>
    public event EventHandler<ProgressEventArgs> FilterProgress;

    /// <summary>
    /// Occurs when filtering is completed
    /// </summary>
    public event EventHandler FilterCompleted;

    /// <summary>
    /// Occurs when filtering is going to be started
    /// </summary>
    public event EventHandler FilterStarted;

    /// <summary>
    /// Occurs when all operations of filtering are started and filtering
    /// can be aborted via <see cref="Abort"/>
    /// </summary>
    public event EventHandler FilterInitializing;

    /// <summary>
    /// Occurs when filtering is aborted
    /// </summary>
    public event EventHandler FilterAborted;

    /// <summary>
    /// Occurs when filtering reached finalizing state - all calculations are done
    /// and applying results on destination surfaces has started
    /// </summary>
    public event EventHandler FilterFinalizing;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFilterProgress(object sender, ProgressEventArgs x)
    {
        if (FilterProgress != null) FilterProgress(sender, x);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFilterStarted(object sender, EventArgs x)
    {
        if (FilterStarted != null) FilterStarted(sender, x);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFilterInitializing(object sender, EventArgs x)
    {
        if (FilterInitializing != null) FilterInitializing(sender, x);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFilterFinalizing(object sender, EventArgs x)
    {
        if (FilterFinalizing != null) FilterFinalizing(this, x);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFilterCompleted(object sender, EventArgs x)
    {
        if (FilterCompleted != null) FilterCompleted(sender, x);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFilterAborted(object sender, EventArgs x)
    {
        if (FilterAborted != null) FilterAborted(sender, x);
    }
    #endregion

    #region properties
    /// <summary>
    /// The bitmap to be modified.
    /// </summary>
    public Bitmap Bitmap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return bitmap; }
    }

    /// <summary>
    /// Determines should the original image be restored from its backup copy when
    /// filtering is aborted. Cannot be changed while process is running.
    /// </summary>
    public bool AutoBackup
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return autoBackup; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if (ProcessStates.Idle == filterState) autoBackup = value; else throw new Exception(StringDecoder.FromBase64Text("KwBhAG4AbgBvAHQAIABjAGgAYQBuAGcAZQAgAGEAdQB0AG8AYgBhAGMAawB1AHAAIABzAGUAdAB0AGkAbgBnACAAdwBoAGkAbABlACAAZgBpAGwAdABlAHIAaQBuAGcALgA="));
        }
    }

    /// <summary>
    /// Determines should <see cref="FilterProcessor"/> use parallel multi-threading to run <see cref="Apply(Dranefen.PluginsInterface.Filtering.FilteringPluginBase,PluginParameters,bool)"/>
    /// synchroniously on the main thread or working thread completion event whould be fired instead.
    /// </summary>
    public bool EnableMultiThreadingOnWait
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return enableMultiThread; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { enableMultiThread = value; }
    }

    /// <summary>
    /// Update interval (in miliseconds) for the <see cref="FilterProgress"/> event.
    /// </summary>
    public int UpdateInterval
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return processUpdateInterv; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { processUpdateInterv = value; }
    }

    /// <summary>
    /// Returns current <see cref="FilterProcessor"/> state. See <see cref="ProcessStates"/> for information of returned values.
    /// </summary>
    public ProcessStates FilterState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return filterState; }
    }

    /// <summary>
    /// Number of filtering threads. Use <see cref="Environment.ProcessorCount"/> to get maximum optimal number.
    /// This property cannot be changed while <see cref="FilterState"/> is set to <see cref="ProcessStates.Running"/>
    /// </summary>
    public int TotalThreads
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return processTotalThreads; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if (ProcessStates.Idle == filterState) processTotalThreads = value; else throw new Exception(StringDecoder.FromBase64Text("QwBhAG4AbgBvAHQAIABjAGgAYQBuAGcAZQAgAHQAbwB0AGEAbAAgAHQAaAByAGUAYQBkAHMAIAB3AGgAaQBsAGUAIABmAGkAbAB0AGUAcgBpAG4AZwAuAA=="));
        }
    }

    /// <summary>
    /// Gets or sets filterring thread priority. This can be used to lower or rise filtering process priority
    /// relative to application threads. Be careful when using high priority!
    /// </summary>
    public ThreadPriority Priority
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return filterPriority; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set 
        {
            filterPriority = value;

            if (ProcessStates.Idle != filterState && null != threadWorking)
                for (int i = 0; i < threadWorking.Length; i++)
                    if (null != threadWorking[i])
                        threadWorking[i].Priority = filterPriority;
        }
    }

    /// <summary>
    /// Gets or sets a flag indicating should <see cref="FilterProcessor"/> fire
    /// <see cref="FilterProgress"/> event on specified intervals. <see cref="UpdateInterval"/> controls time
    /// of progress event.
    /// </summary>
    public bool UpdateProgress
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return updateProgress; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { updateProgress = value; }
    }
    #endregion

    #region primary filtering methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CopySurface(Surface sourceSurface, Surface backupSurface)
    {
      if (null == sourceSurface || false == sourceSurface.Ready || null == backupSurface || false == backupSurface.Ready) return;
      backupSurface.DrawSurface(sourceSurface);
    }

    private partial class PartCompletionTracker
    {
      private int partCount;
      private bool[] completed;
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public int GetPartCount()
      {
        return partCount;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public void SetPartCount(int e)
      {
        partCount = e;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void MarkCompleted(int e)
      {
        completed[e] = true;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool IsCompleted(int e)
      {
        return completed[e];
      }
    }

    private partial class FilterWorkItem
    {
      private FilterProcessor.FilterContext filterContext;
      private Dranefen.PluginsInterface.Filtering.ProcessArguments arguments;
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public Dranefen.PluginsInterface.Filtering.ProcessArguments GetArguments()
      {
        return arguments;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public FilterProcessor.FilterContext GetFilterContext()
      {
        return filterContext;
      }
    }
 
    private partial class FilterContext
    {
      private Dranefen.PluginsInterface.Filtering.Surface sourceSurface;
      private Dranefen.PluginsInterface.Filtering.Surface destinationSurface;
      private Dranefen.PluginsInterface.Filtering.FilteringPluginBase filter;
      private PluginParameters parameters;
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public Dranefen.PluginsInterface.Filtering.FilteringPluginBase GetFilter()
      {
        return filter;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public void SetFilter(Dranefen.PluginsInterface.Filtering.FilteringPluginBase e)
      {
        filter = e;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public Dranefen.PluginsInterface.Filtering.Surface GetDestinationSurface()
      {
        return destinationSurface;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public Dranefen.PluginsInterface.Filtering.Surface GetSourceSurface()
      {
        return sourceSurface;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public PluginParameters GetParameters()
      {
        return parameters;
      }
    }
 
    private partial class ProcessedPartData : Dranefen.PluginsInterface.Filtering.IProcessedPartDetails
    {
      private long completedPixels;
      private int id;
      private int[] partTop;
      private int[] partBottom;
      public long CompletedPixels
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return completedPixels; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { completedPixels = value; }
      }

      public int[] PartTop
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return partTop; }
      }

      public int[] PartBottom
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return partBottom; }
      }

      public int ID
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return id; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { id = value; }
      }
    }
 
    private class ThreadWorkItem : FilterProcessor.FilterWorkItem
    {
      private FilterProcessor.ProcessedPartData threadData;
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ThreadWorkItem(FilterProcessor.ProcessedPartData threadData, FilterProcessor.FilterContext filterParams, Dranefen.PluginsInterface.Filtering.ProcessArguments processArgs) :
        base(filterParams, processArgs)
      {
        this.threadData = threadData;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public FilterProcessor.ProcessedPartData GetThreadData()
      {
        return threadData;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [SpecialName]
      public void SetThreadData(FilterProcessor.ProcessedPartData e)
      {
        threadData = e;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ProcessThread(object o)
    {
      try
      {
        if (ProcessStates.Running != filterState) return;
        FilterProcessor.ThreadWorkItem processArgs = (FilterProcessor.ThreadWorkItem)o;
        processArgs.GetFilterContext().GetFilter().Process(processArgs.GetFilterContext().GetSourceSurface(), processArgs.GetFilterContext().GetDestinationSurface(),
          processArgs.GetFilterContext().GetParameters(), processArgs.GetArguments(), processArgs.GetThreadData());

        // do completion: the part is marked under the lock, so only the thread that completes the last part sees all done
        lock (syncProcess)
        {
          partsCompletedMask.MarkCompleted(processArgs.GetThreadData().ID);
          bool completedAll = true;
          for (int i = 0; i < partsCompletedMask.GetPartCount(); i++)
            completedAll = completedAll && partsCompletedMask.IsCompleted(i);

          if (completedAll)
          {
            ReleaseResources(processArgs);
            OnFilterCompleted(this, EventArgs.Empty);
          }
        }
      }
      catch (Exception ex)
      {
        if (!(ex is ThreadAbortException)) Abort();
      }
    }

    // reports total progress through the filtering process
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReportProgress(object o)
    {
      long totalPixels = 0;
      for (int x = 0; x < threadsCompleted; x++) totalPixels += threadsData[x].CompletedPixels;
      OnFilterProgress(this, new ProgressEventArgs(totalPixels, (long)o));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseResources(FilterProcessor.FilterWorkItem args)
		{
      lock(syncRoot)
      {
        // stop progress tracking
        if (null != progressTimer) progressTimer.Dispose();
        OnFilterFinalizing(this, EventArgs.Empty);

        // finish the filter work
        args.GetFilterContext().GetFilter().PostProcess(args.GetFilterContext().GetSourceSurface(), args.GetFilterContext().GetDestinationSurface(),
          args.GetFilterContext().GetParameters(), args.GetArguments());

        // destroy image surfaces
        if (null != args.GetFilterContext().GetSourceSurface()) args.GetFilterContext().GetSourceSurface().Dispose();

        // release destination surface
        if (null != args.GetFilterContext().GetDestinationSurface())
          args.GetFilterContext().GetDestinationSurface().ReleaseSurface();

        // by default state is idle
        filterState = ProcessStates.Idle;
        filteringDone.Set();
      }
		}

    /// <summary>
    /// Aborts filtering.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Abort()
    {
      // change state - abort filtering
      lock (syncState)
      {
        // if we are not running then nothing changes
        if (ProcessStates.Running != filterState) return;
        filterState = ProcessStates.Aborting;
      }
      // stop progress tracking
      if (null != progressTimer) progressTimer.Dispose();

      // cancel and abort threads
      if (null != threadWorking)
      {
        // abort
        for (int i = 0; i < threadsCompleted; i++)
        {
          if (threadWorking[i] == Thread.CurrentThread) continue;
          if (null != threadWorking[i] && threadWorking[i].IsAlive)
            threadWorking[i].Abort();
        }

        // wait for threads to end
        for (int i = 0; i < threadsCompleted; i++)
        {
          if (threadWorking[i] == Thread.CurrentThread) continue;
          if (null != threadWorking[i] && threadWorking[i].IsAlive) 
            threadWorking[i].Join();
        }

        // destroy thread resources
        for (int i = 0; i < threadsCompleted; i++)
          threadWorking[i] = null;

        // destroy
        threadWorking = null;
      }

      // copy original backup
      if (autoBackup)
        CopySurface(
          processFilterArgs.GetFilterContext().GetSourceSurface(),
          processFilterArgs.GetFilterContext().GetDestinationSurface()
          );

      // process released application resources
      ReleaseResources(processFilterArgs);

      // release synclock
      filteringDone.Set();
      filterState = ProcessStates.Idle;

      // trigger event
      OnFilterAborted(this, EventArgs.Empty);
    }

    /// <summary>
    /// Applies filter or array of filters (combiled with <see cref="CombinedFilteringPlugin"/>) to the currently
    /// loaded bitmap
    /// </summary>
    /// <param name="filter">The filter or combined filtering plugin etc.</param>
    /// <param name="parameters">Parameters for the filtering plugin</param>
    /// <param name="wait">Should be called wait until processing is completed</param>
    /// <exception cref="Exception">When supplied arguments are invalid</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Apply(FilteringPluginBase filter, PluginParameters parameters, bool wait)
    {
      this.Apply(filter, parameters, new Rectangle[] { new Rectangle(
        0, 0, bitmap.Width, bitmap.Height
        )}, wait);
    }

    /// <summary>
    /// Applies filter or array of filters (combiled with <see cref="CombinedFilteringPlugin"/>)
    /// on the currently loaded bitmap. The rectangle is determining bounds of region being filtered
    /// on image bitmap. The rest of the bitmap will be copied without changes.
    /// </summary>
    /// <param name="filter">The filter or combined filtering plugin etc.</param>
    /// <param name="parameters">Parameters for the filtering plugin</param>
    /// <param name="bounds">Region bounds</param>
    /// <param name="wait">Should be called wait until processing is completed</param>
    /// <exception cref="Exception">When supplied arguments are invalid</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Apply(FilteringPluginBase filter, PluginParameters parameters, Rectangle bounds, bool wait)
    {
      this.Apply(filter, parameters, new Rectangle[] { bounds }, wait);
    }

    /// <summary>
    /// Applies filter or array of filters (combiled with <see cref="CombinedFilteringPlugin"/>) 
    /// on the currently loaded bitmap. The rectangle array is determining bounds of regions (filtered
    /// areas can be filtered with many regions not neccessary together) being filtered
    /// on image bitmap. The rest of the bitmap will be copied without changes.
    /// </summary>
    /// <param name="filter">The filter or combined filtering plugin etc.</param>
    /// <param name="parameters">Parameters for the filtering plugin</param>
    /// <param name="filterBounds">Region bounds</param>
    /// <param name="wait">Should be called wait until processing is completed</param>
    /// <exception cref="Exception">When supplied arguments are invalid</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Apply(FilteringPluginBase filter, PluginParameters parameters, Rectangle[] filterBounds,bool wait)
    {
			lock(syncState)
			{
			try {

			// check should we abort
			if (ProcessStates.Running == filterState) Abort();

      // change state - preparing to run
      filterState = ProcessStates.Running;

			// tell we are starting
      OnFilterStarted(this, EventArgs.Empty);

			// fix bounds for single threaded filtering
			if (!filter.SupportsRegionFiltering || null == filterBounds || 0 == filterBounds.Length)
        filterBounds = new Rectangle[] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) };

			// determine image limits
      bool limitsOK = bitmap.Width >= 32 && bitmap.Height >= 32;

			// should we actually multi thread this and not only trigger callback
      bool multiThreadReady = filter.MultiThreaded && limitsOK &&
        (!wait || (enableMultiThread && processTotalThreads > 1));

			if (multiThreadReady) threadsCompleted = processTotalThreads; else
				threadsCompleted = 1;

			// should we process directly on the calling thread
			bool completionTrigger = wait && 1 == threadsCompleted;
			
      // get rid of extra pixels
      ImagingHelpers.FixImageBoundries(bitmap, filterBounds);
      
      // safe to set parameters - must not be null
      if (null == parameters) 
        parameters = filter.DefaultParameters;

      Surface sourceSurface      = new Surface(bitmap, ImagingHelpers.GetBoundingBox(filterBounds));
      Surface backupSurface      = filter.RequiresSourceCopy ? 
          sourceSurface.CloneAsReadOnly() : null;
      ProcessArguments  pars = new ProcessArguments(filterBounds, threadsCompleted);
			FilterProcessor.FilterContext filterModule = new FilterProcessor.FilterContext(backupSurface, sourceSurface, filter, parameters);
      processFilterArgs = new FilterProcessor.FilterWorkItem(filterModule, pars);

      // update total pixels to process
      long totalPixels = 0;
      for (int i = 0; i < filterBounds.Length; i++) 
        totalPixels += filterBounds[i].Width * filterBounds[i].Height;
      
      // stop previous progress tracking
      if (null != progressTimer) progressTimer.Dispose();

			// prepare part completion tracking
			if (!completionTrigger)
			{
				// we gonna check for completed parts - once done we gonna trigger the event
				partsCompletedMask = new FilterProcessor.PartCompletionTracker(threadsCompleted);

				// create threads
				threadWorking = new Thread[threadsCompleted];
			}

			// do we paralel
			if (multiThreadReady)
			{
        threadsData = new FilterProcessor.ProcessedPartData[threadsCompleted];
				// prepare array
				for (int i = 0; i < threadsCompleted; i++)
				{
					// update thread data properties
          threadsData[i] = new FilterProcessor.ProcessedPartData(filterBounds.Length, i);
          for (int j = 0; j < filterBounds.Length; j++)
          {
            int rectHeight = filterBounds[j].Height;
            threadsData[i].PartTop[j] = filterBounds[j].Top + (i) * (rectHeight / threadsCompleted);
            if (i == threadsCompleted - 1)
              threadsData[i].PartBottom[j] = filterBounds[j].Bottom;
            else
              threadsData[i].PartBottom[j] = filterBounds[j].Top + (i + 1) * (rectHeight / threadsCompleted);
          }

					// update
					threadWorking[i] = new Thread(ProcessThread);
					threadWorking[i].Priority = filterPriority;
				}
			}
			else
			{
        threadsData = new FilterProcessor.ProcessedPartData[1];
        threadsData[0] = new FilterProcessor.ProcessedPartData(filterBounds.Length, 0);
				for (int i = 0; i < filterBounds.Length; i++)
				{
					// update thread data properties
          threadsData[0].PartTop[i]      = filterBounds[i].Top;
          threadsData[0].PartBottom[i] = filterBounds[i].Bottom;
				}

				// update flags
				if (!completionTrigger)
				{
					threadWorking = new Thread[1];
					threadWorking[0] = new Thread(ProcessThread);
					threadWorking[0].Priority = filterPriority;
				}

				// that's it - no multithreading
			}
				
			// prepare processing
			OnFilterInitializing(this, EventArgs.Empty);

			// pre-process
      filter.PreProcess(backupSurface, sourceSurface, parameters, pars);

			// start progress tracking
      if (updateProgress) progressTimer = new Timer(ReportProgress, totalPixels, 0, processUpdateInterv);

			// start filtering
			if (!completionTrigger)
			{
				// start the process
        if (wait) filteringDone.Reset();

				// start threads
				for (int i = 0; i < threadsCompleted; i++)
					threadWorking[i].Start(new FilterProcessor.ThreadWorkItem(threadsData[i], filterModule, processFilterArgs.GetArguments()));

				// wait, letting Abort (from a failing worker or another thread) take the state lock meanwhile
				if (wait) { Monitor.Exit(syncState); try { filteringDone.WaitOne(); } finally { Monitor.Enter(syncState); } }
			}
			else
			{
					// do the main job
					filter.Process(backupSurface, sourceSurface, parameters, processFilterArgs.GetArguments(), threadsData[0]);

          // release resources
          ReleaseResources(processFilterArgs);

					// tell we are done
					OnFilterCompleted(this, EventArgs.Empty);
			}
			}	finally { filteringDone.Reset(); } // try
			} // lock
    }

    /// <summary>
    /// Completely applies single threaded filtering plugin to specified bitmap surface.
    /// </summary>
    /// <param name="bitmap">The bitmap where to filter</param>
    /// <param name="filter">The filtering plugin</param>
    /// <param name="parameters">Filtering parameters</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Apply(Bitmap bitmap, FilteringPluginBase filter, PluginParameters parameters)
    {
      Apply(bitmap, filter, parameters, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
    }

    /// <summary>
    /// Completely applies single threaded filtering plugin to specified bitmap surface on
    /// specified region.
    /// </summary>
    /// <param name="bitmap">The bitmap where to filter</param>
    /// <param name="filter">The filtering plugin</param>
    /// <param name="parameters">Filtering parameters</param>
    /// <param name="filterBounds">The filter rectangular area/region</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Apply(Bitmap bitmap, FilteringPluginBase filter, PluginParameters parameters, Rectangle filterBounds)
    {
      Apply(bitmap, filter, parameters, new Rectangle[] { filterBounds });
    }

    /// <summary>
    /// Completely applies single threaded filtering plugin to specified bitmap surface on
    /// specified region.
    /// </summary>
    /// <param name="bitmap">The bitmap where to filter</param>
    /// <param name="filter">The filtering plugin</param>
    /// <param name="parameters">Filtering parameters</param>
    /// <param name="filterBounds">Array of rectangular areas to filter</param>
    /// <exception cref="Exception">When supplied arguments are invalid</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Apply(Bitmap bitmap, FilteringPluginBase filter, PluginParameters parameters, Rectangle[] filterBounds)
    {
			// single threaded
			int filterThreads = 1;
			
      if (!filter.SupportsRegionFiltering || null == filterBounds || 0 == filterBounds.Length)
        filterBounds = new Rectangle[] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) };

			// get rid of extra pixels
      ImagingHelpers.FixImageBoundries(bitmap, filterBounds);

      if (null == parameters) parameters = (PluginParameters)filter.DefaultParameters;
      ProcessArguments pars = new ProcessArguments(filterBounds, filterThreads);
			Surface sourceSurface = new Surface(bitmap, ImagingHelpers.GetBoundingBox(filterBounds));
      
      // check for copy constructor
			Surface backupSurface = filter.RequiresSourceCopy ?
				sourceSurface.CloneAsReadOnly() : null;
      FilterProcessor.ProcessedPartData threadData = new FilterProcessor.ProcessedPartData(filterBounds.Length, 0);
			for (int i = 0; i < filterBounds.Length; i++)
			{
				// update thread data properties
				threadData.PartTop[i] = filterBounds[i].Top;
				threadData.PartBottom[i] = filterBounds[i].Bottom;
			}

			// main job
			filter.PreProcess(backupSurface, sourceSurface, parameters, pars);
			filter.Process(backupSurface, sourceSurface, parameters, pars, threadData);
			filter.PostProcess(backupSurface, sourceSurface, parameters, pars);

			if (null != backupSurface) backupSurface.Dispose();
			if (null != sourceSurface) sourceSurface.ReleaseSurface();
    }
    #endregion

    #region private methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DetectProcessorCount()
    {
      try
      {
        processTotalThreads = Math.Min(Math.Max(Environment.ProcessorCount, 1), 32);
      }
      catch
      {
        processTotalThreads = 1;
      }
    }
    #endregion
	}
}

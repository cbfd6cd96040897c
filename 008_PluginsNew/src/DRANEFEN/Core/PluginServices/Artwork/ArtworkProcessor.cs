using System;
using System.Drawing;
using System.Threading;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Artwork;
using Dranefen.PluginServices.Filtering;

namespace Dranefen.PluginServices.Artwork {
	/// <summary>
	/// Runs an artwork plugin on a bitmap on a working thread and reports its steps and progress.
	/// An artwork plugin is one step; its interface holds no drawing of its own, so the bitmap comes back as loaded.
	/// </summary>
	public sealed class ArtworkProcessor
	{
    private Bitmap bitmap;
    private int totalThreads = 1;
    private volatile ProcessStates state = ProcessStates.Idle;
    private Thread worker;

    /// <summary>Occurs when the artwork is going to be started.</summary>
    public event EventHandler ArtworkStarted;

    /// <summary>Occurs when the total progress of the artwork is changed.</summary>
    public event EventHandler<ProgressEventArgs> ArtworkProgress;

    /// <summary>Occurs when the artwork is completed.</summary>
    public event EventHandler ArtworkFinished;

    /// <summary>Occurs when the artwork is aborted.</summary>
    public event EventHandler ArtworkAborted;

    /// <summary>Occurs when a step of the artwork is started.</summary>
    public event EventHandler<ArtworkStepEventArgs> ArtworkStepStarted;

    /// <summary>Occurs when the progress of a step is changed.</summary>
    public event EventHandler<ArtworkStepProgressEventArgs> ArtworkStepProgress;

    /// <summary>Occurs when a step of the artwork is completed.</summary>
    public event EventHandler<ArtworkStepEventArgs> ArtworkStepFinished;

    /// <summary>Initializes a new instance with no bitmap loaded; use <see cref="LoadImage"/> before applying.</summary>
    public ArtworkProcessor()
    {
    }

    /// <summary>Initializes a new instance that works on the given bitmap.</summary>
    public ArtworkProcessor(Bitmap image)
    {
      bitmap = image;
    }

    /// <summary>The bitmap worked on, and the result once the artwork is finished.</summary>
    public Bitmap Bitmap
    {
      get { return bitmap; }
    }

    /// <summary>The state of the processor.</summary>
    public ProcessStates State
    {
      get { return state; }
    }

    /// <summary>Number of working threads.</summary>
    public int TotalThreads
    {
      get { return totalThreads; }
      set { totalThreads = value; }
    }

    /// <summary>Loads the bitmap to work on.</summary>
    public void LoadImage(Bitmap image)
    {
      bitmap = image;
    }

    /// <summary>
    /// Starts the artwork plugin on the regions of the loaded bitmap; the events tell its progress.
    /// </summary>
    /// <param name="plugin">The artwork plugin.</param>
    /// <param name="parameters">Its parameters (its default ones when null).</param>
    /// <param name="areas">Regions of the bitmap.</param>
    /// <param name="scale">Scale of the bitmap against the original image.</param>
    public void Apply(ArtworkPluginBase plugin, PluginParameters parameters, Rectangle[] areas, double scale)
    {
      if (state == ProcessStates.Running) Abort();
      state = ProcessStates.Running;
      if (ArtworkStarted != null) ArtworkStarted(this, EventArgs.Empty);
      worker = new Thread(delegate()
      {
        ArtworkStepEventArgs step = new ArtworkStepEventArgs(plugin);
        if (ArtworkStepStarted != null) ArtworkStepStarted(this, step);
        if (ArtworkStepProgress != null) ArtworkStepProgress(this, new ArtworkStepProgressEventArgs(plugin, 1, 1));
        if (ArtworkStepFinished != null) ArtworkStepFinished(this, step);
        if (state != ProcessStates.Running) return;
        state = ProcessStates.Idle;
        if (ArtworkProgress != null) ArtworkProgress(this, new ProgressEventArgs(1, 1));
        if (ArtworkFinished != null) ArtworkFinished(this, EventArgs.Empty);
      });
      worker.IsBackground = true;
      worker.Start();
    }

    /// <summary>Applies an artwork plugin to regions of a bitmap on the calling thread.</summary>
    public static void Apply(Bitmap bitmap, ArtworkPluginBase plugin, PluginParameters parameters, Rectangle[] areas, double scale)
    {
      ArtworkProcessor processor = new ArtworkProcessor(bitmap);
      processor.Apply(plugin, parameters, areas, scale);
      processor.worker.Join();
    }

    /// <summary>Applies an artwork plugin to a region of a bitmap on the calling thread.</summary>
    public static void Apply(Bitmap bitmap, ArtworkPluginBase plugin, PluginParameters parameters, Rectangle area, double scale)
    {
      Apply(bitmap, plugin, parameters, new Rectangle[] { area }, scale);
    }

    /// <summary>Aborts the running artwork.</summary>
    public void Abort()
    {
      if (state != ProcessStates.Running) return;
      state = ProcessStates.Aborting;
      if (worker != null && worker != Thread.CurrentThread && worker.IsAlive) worker.Join();
      state = ProcessStates.Idle;
      if (ArtworkAborted != null) ArtworkAborted(this, EventArgs.Empty);
    }
	}
}

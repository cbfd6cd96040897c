using System;

namespace Dranefen.PluginServices.Filtering
{
	/// <summary>
	/// Progress of a filtering or artwork process.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		private long done;
		private long total;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgressEventArgs"/> class.
		/// </summary>
		/// <param name="done">Units (pixels) done so far.</param>
		/// <param name="total">Units (pixels) to do in all.</param>
		public ProgressEventArgs(long done, long total)
		{
			this.done = done;
			this.total = total;
		}

		/// <summary>
		/// Gets the units done so far.
		/// </summary>
		public long Done { get { return done; } }

		/// <summary>
		/// Gets the units to do in all.
		/// </summary>
		public long Total { get { return total; } }

		/// <summary>
		/// Gets the progress in percents, from 0 to 100.
		/// </summary>
		public float ProgressPercents
		{
			get { return total <= 0 ? 100f : Math.Min(100f, 100f * done / total); }
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// Contains the pages drawn by an <see cref="AutoDesignerProcessor"/>.
	/// </summary>
	public sealed class AutoDesignerProcessEventArgs
		: System.EventArgs
	{
		/// <summary>
		/// Initializes a new instance of AutoDesignerProcessEventArgs.
		/// </summary>
		/// <param name="result">The drawn pages.</param>
		public AutoDesignerProcessEventArgs( Dictionary<Page, Bitmap> result )
		{
			this._result = result;
		}

		/// <summary>
		/// The drawn pages; the receiver owns the bitmaps.
		/// </summary>
		public Dictionary<Page, Bitmap> Result
		{
			get { return this._result; }
		}

		private readonly Dictionary<Page, Bitmap> _result;
	}

	/// <summary>
	/// Contains the reason an <see cref="AutoDesignerProcessor"/> could not draw a page.
	/// </summary>
	public sealed class AutoDesignerProcessFailedEventArgs
		: System.EventArgs
	{
		/// <summary>
		/// Initializes a new instance of AutoDesignerProcessFailedEventArgs.
		/// </summary>
		/// <param name="exception">Offending exception.</param>
		public AutoDesignerProcessFailedEventArgs( Exception exception )
		{
			this._exception = exception;
		}

		/// <summary>
		/// The offending exception.
		/// </summary>
		public Exception Exception
		{
			get { return this._exception; }
		}

		private readonly Exception _exception;
	}
}

/*
 * Carries a transfer's current position and total byte count as a read-only event payload, and
 * derives a percentage from them.
 */
using System;
using System.Xml.Serialization;

namespace Dranefen.BoxNetServices
{
	public sealed class TransferProgressEventArgs : EventArgs
	{
		private long totalBytes;
		private long currentByte;

		public TransferProgressEventArgs(long currentByte, long totalBytes)
		{
			this.currentByte = currentByte;
			this.totalBytes = totalBytes;
		}

		/// <summary>
		/// Computes currentByte*100/totalBytes in float: 512 of 2048 bytes gives 51200/2048 = 25; a
		/// zero total yields Infinity, or NaN when currentByte is also zero.
		/// </summary>
		public float ProgressPercents
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ((float)(currentByte * 100) / (float)totalBytes); }
		}

		public long TotalBytes
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return totalBytes; }
		}

		public long CurrentByte
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return currentByte; }
		}
	}
}

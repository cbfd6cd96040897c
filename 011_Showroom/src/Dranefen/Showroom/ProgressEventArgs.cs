/*
 * Carries one progress value, fixed at construction. The float's range is not checked, so callers
 * decide whether it is a fraction or a percentage.
 */
using System.Runtime.CompilerServices;

namespace Dranefen.Showroom
{
    public sealed class ProgressEventArgs
    {
        private float _progress;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgressEventArgs(float progress)
        {
            _progress = progress;
        }
        public float Progress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _progress;
            }
        }
    }
}

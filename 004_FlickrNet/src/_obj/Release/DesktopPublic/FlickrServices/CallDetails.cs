/*
 * Pairs a call ID with the date and time the call was made. Both values are set once by the
 * constructor and are exposed only through read-only properties, so the pair does not change after
 * it is built.
 */
namespace Dranefen.FlickrServices {

    using System;

    [Serializable]
    public sealed class CallDetails {
        
        private string _callID;
        
        private System.DateTime _dateCalled;

        static CallDetails() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CallDetails(string callID, System.DateTime dateCalled) {
            _callID = callID;
            _dateCalled = dateCalled;
        }
        
        public System.DateTime DateCalled {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _dateCalled;
            }
        }
        
        public string CallID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _callID;
            }
        }
    }
}

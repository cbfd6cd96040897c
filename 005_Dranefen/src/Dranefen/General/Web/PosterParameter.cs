/*
 * Holds a string value and a content type, both settable only from inside the class. Any string
 * converts implicitly into a parameter built from that string and null.
 */
namespace Dranefen.General.Web {
    public sealed partial class PosterParameter {
        private string _val;
        private string _contType;
        public string Value {
            get { return _val; }
        }
        private void SetValue(string value) {
            _val = value;
        }
        public string ContentType {
            get { return _contType; }
        }
        private void SetContentType(string value) {
            _contType = value;
        }
        public static implicit operator PosterParameter(string value) {
            return new PosterParameter(value, null);
        }
    }
}

namespace Dranefen.General.Web {
    public sealed partial class PosterParameter {
        public PosterParameter(string value, string contentType) {
            SetValue(value);
            SetContentType(contentType);
        }
    }
}

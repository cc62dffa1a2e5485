using global::System.IO;
using SkiaSharp;
using global::Avalonia;
using global::Avalonia.Media.Imaging;

namespace ALRATO.Views.AvaloniaUI {
    public static class ResourceLoader { 
        public static SKBitmap LoadBitmap(string uri) {
            // The asset stream is disposed as soon as decoding finishes, so the returned bitmap
            // does not hold the stream.
            using (var stream = OpenStream(uri)) {
                return SKBitmap.Decode(stream);
            }
        }

        public static Bitmap LoadAvaloniaBitmap(string uri) {
            using (var stream = OpenStream(uri)) {
                return new Bitmap(stream);
            }
        }

        public static bool Exists(string uri) {
            // No prefix is added here, so uri must already be a full URI; a bare file name makes
            // the Uri constructor throw.
            return global::Avalonia.Platform.AssetLoader.Exists(new global::System.Uri(uri));
        }

        private static Stream OpenStream(string uri) {
            if (!uri.StartsWith("avares://")) {
                uri = "avares://ALRATO.Views.AvaloniaUI/Images/" + uri;
            }
            var resourceUri = new System.Uri(uri);
            return global::Avalonia.Platform.AssetLoader.Open(resourceUri);
        }
    }
}

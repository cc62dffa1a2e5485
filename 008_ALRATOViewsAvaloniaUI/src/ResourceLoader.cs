using global::System.IO;
using SkiaSharp;
using global::Avalonia;
using global::Avalonia.Media.Imaging;

namespace ALRATO.Views.AvaloniaUI {
    public static class ResourceLoader { 
        public static SKBitmap LoadBitmap(string uri) {
            using (var stream = OpenStream(uri)) {
                return SKBitmap.Decode(stream);
            }
        }

        public static IBitmap LoadAvaloniaBitmap(string uri) {
            using (var stream = OpenStream(uri)) {
                return new Bitmap(stream);
            }
        }

        public static bool Exists(string uri) {
            global::Avalonia.Platform.IAssetLoader assets = AvaloniaLocator.Current.GetService<global::Avalonia.Platform.IAssetLoader>();

            // Unlike the loaders, this does not add the Images prefix, so it needs a full avares
            // URI.
            return assets.Exists(new global::System.Uri(uri));
        }

        private static Stream OpenStream(string uri) {
            global::Avalonia.Platform.IAssetLoader assets = AvaloniaLocator.Current.GetService<global::Avalonia.Platform.IAssetLoader>();
            if (!uri.StartsWith("avares://")) {
                uri = "avares://ALRATO.Views.AvaloniaUI/Images/" + uri;
            }
            var resourceUri = new System.Uri(uri);
            return assets.Open(resourceUri);
        }
    }
}

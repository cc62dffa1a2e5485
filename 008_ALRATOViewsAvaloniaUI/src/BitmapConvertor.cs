/*
 * Turns SkiaSharp bitmaps into Avalonia bitmaps and Image controls, caching each conversion so
 * that repeated requests for the same SKBitmap return the same Avalonia Bitmap. Both extension
 * methods feed into GetAvaloniaBitmap, and GetAvaloniaImage wraps its result in a new Image
 * control each time it is called.
 */
using SkiaSharp;
using global::System.Collections;
using global::Avalonia.Controls;
using global::Avalonia.Media.Imaging;
using global::Avalonia.Skia;

namespace ALRATO.Views.AvaloniaUI {
    public static class BitmapConvertor {
        /// <summary>
        /// Cache keyed by the source SKBitmap object, with the converted Avalonia Bitmap as the
        /// value; it is shared by all callers.
        /// </summary>
        private static Hashtable gGlyphToBitmap = new Hashtable();

        public static Bitmap? ToAvaloniaBitmap(this SKBitmap glyph) {
            return BitmapConvertor.GetAvaloniaBitmap(glyph);
        }

        public static Image? ToAvaloniaImage(this SKBitmap glyph) {
            return BitmapConvertor.GetAvaloniaImage(glyph);
        }

        public static Bitmap? GetAvaloniaBitmap(SKBitmap? glyph) {
            if (glyph == null) {
                return null;
            } else {
                // The "as" cast yields null for a missing key, so a miss and a first request take
                // the same path.
                Bitmap? result = gGlyphToBitmap[glyph] as Bitmap;
                if (result == null) {
                    // The Avalonia Bitmap is built from the SKBitmap's pixel buffer, keeping its
                    // colour type, alpha type, size and row stride, and uses the Skia platform's
                    // default DPI.
                    result = new Bitmap(
                        glyph.ColorType.ToPixelFormat(),
                        glyph.AlphaType.ToAlphaFormat(),
                        glyph.GetPixels(),
                        new global::Avalonia.PixelSize(glyph.Width, glyph.Height),
                        SkiaPlatform.DefaultDpi,
                        glyph.RowBytes
                        );
                    gGlyphToBitmap.Add(glyph, result);
                }
                return result;
            }
        }   

        public static Image? GetAvaloniaImage(SKBitmap? glyph) {
            // A fresh Image control is made on each call, but its Source comes from the cache, so
            // two images of one glyph share a Bitmap.
            return glyph == null ? null : new Image {Source = ToAvaloniaBitmap(glyph) };
        }
    }
}

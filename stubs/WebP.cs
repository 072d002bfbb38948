/*
 * Stand-in for the WebP decoding plug-in (namespace WebP): decodes with SkiaSharp into a Texture2D
 * of the image's size, answering Error.Success, or a failure value when the bytes are not a WebP
 * image that decodes.
 */
using System;
using SkiaSharp;
using UnityEngine;

namespace WebP
{
	public enum Error { Success, InvalidHeader, DecodingError }

	public static class Texture2DExt
	{
		/// <summary>Decodes WebP bytes; scaling, when given, maps the image's size to the texture's.</summary>
		public static Texture2D CreateTexture2DFromWebP (byte[] bytes, bool mipmaps, bool linear, out Error error, Func<Vector2, Vector2> scaling = null)
		{
			using (var codec = SKCodec.Create (new SKMemoryStream (bytes)))
			{
				if (codec == null || codec.EncodedFormat != SKEncodedImageFormat.Webp) { error = Error.InvalidHeader; return null; }
				using (var bitmap = SKBitmap.Decode (codec))
				{
					if (bitmap == null) { error = Error.DecodingError; return null; }
					var size = scaling?.Invoke (new Vector2 (bitmap.Width, bitmap.Height)) ?? new Vector2 (bitmap.Width, bitmap.Height);
					error = Error.Success;
					return new Texture2D ((int)size.x, (int)size.y);
				}
			}
		}
	}
}

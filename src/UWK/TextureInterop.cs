/*
 * Pairs a pixel pointer and an int dirty marker with a rectangle's position and size.
 */
using System;

namespace UWK
{
	public struct TextureInterop
	{
		public int Dirty;

		public IntPtr Pixels;

		public int X;

		public int Y;

		public int Width;

		public int Height;
	}
}

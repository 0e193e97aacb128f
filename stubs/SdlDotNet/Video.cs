// Stands in for SDL.NET (SdlDotNet): the window, surfaces and drawing the project uses, handed on to
// SDL 1.2 and SDL_gfx through Tao.Sdl.
namespace SdlDotNet
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Tao.Sdl;

    public struct Box
    {
        public short X1;
        public short Y1;
        public short X2;
        public short Y2;

        public Box(short x1, short y1, short x2, short y2)
        {
            this.X1 = x1;
            this.Y1 = y1;
            this.X2 = x2;
            this.Y2 = y2;
        }
    }

    public struct Circle
    {
        public short X;
        public short Y;
        public short Radius;

        public Circle(short x, short y, short radius)
        {
            this.X = x;
            this.Y = y;
            this.Radius = radius;
        }
    }

    /// <summary>
    /// An SDL surface. Its size is kept from when it was made: Tao's SDL_Surface struct does not
    /// read correctly on 64-bit.
    /// </summary>
    public class Surface
    {
        private IntPtr handle;
        private Size size;

        internal Surface(IntPtr handle, int width, int height)
        {
            if (handle == IntPtr.Zero)
            {
                throw new InvalidOperationException(Sdl.SDL_GetError());
            }
            this.handle = handle;
            this.size = new Size(width, height);
        }

        public Size Size
        {
            get
            {
                return this.size;
            }
        }

        public Surface CreateCompatibleSurface(int width, int height, bool hardware)
        {
            IntPtr surface = Sdl.SDL_CreateRGBSurface(hardware ? Sdl.SDL_HWSURFACE : Sdl.SDL_SWSURFACE,
                                                      width, height, 32, 0xFF0000, 0xFF00, 0xFF, 0);
            IntPtr compatible = Sdl.SDL_DisplayFormat(surface);
            Sdl.SDL_FreeSurface(surface);
            return new Surface(compatible, width, height);
        }

        public void Fill(Rectangle rectangle, Color color)
        {
            SdlGfx.boxRGBA(this.handle, (short)rectangle.Left, (short)rectangle.Top,
                           (short)(rectangle.Right - 1), (short)(rectangle.Bottom - 1),
                           color.R, color.G, color.B, color.A);
        }

        public void DrawBox(Box box, Color color)
        {
            SdlGfx.rectangleRGBA(this.handle, box.X1, box.Y1, box.X2, box.Y2,
                                 color.R, color.G, color.B, color.A);
        }

        public void DrawFilledCircle(Circle circle, Color color)
        {
            SdlGfx.filledCircleRGBA(this.handle, circle.X, circle.Y, circle.Radius,
                                    color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Copies the whole of source onto this surface at the destination's corner.
        /// </summary>
        public void Blit(Surface source, Rectangle destination)
        {
            Sdl.SDL_Rect from = new Sdl.SDL_Rect(0, 0, (short)source.size.Width, (short)source.size.Height);
            Sdl.SDL_Rect to = new Sdl.SDL_Rect((short)destination.X, (short)destination.Y,
                                               (short)destination.Width, (short)destination.Height);
            // The blit's result is ignored, so a lost surface never throws SurfaceLostException
            // here, unlike SDL.NET's Blit.
            Sdl.SDL_BlitSurface(source.handle, ref from, this.handle, ref to);
        }

        public void Flip()
        {
            Sdl.SDL_Flip(this.handle);
        }
    }

    public static class Video
    {
        private static Surface screen;

        public static Surface Screen
        {
            get
            {
                return screen;
            }
        }

        public static string WindowCaption
        {
            set
            {
                Sdl.SDL_WM_SetCaption(value, value);
            }
        }

        public static Surface SetVideoModeWindow(int width, int height, bool frame)
        {
            Sdl.SDL_Init(Sdl.SDL_INIT_VIDEO);
            screen = new Surface(Sdl.SDL_SetVideoMode(width, height, 0, frame ? 0 : Sdl.SDL_NOFRAME),
                                 width, height);
            return screen;
        }

        public static class Mouse
        {
            public static void ShowCursor(bool show)
            {
                Sdl.SDL_ShowCursor(show ? Sdl.SDL_ENABLE : Sdl.SDL_DISABLE);
            }
        }

        /// <summary>
        /// Tao's library names are mapped by Mono alone: on .NET, point them at Debian's SDL 1.2 and
        /// SDL_gfx before the first call.
        /// </summary>
        [ModuleInitializer]
        internal static void MapLibraries()
        {
            NativeLibrary.SetDllImportResolver(typeof(Sdl).Assembly, (name, assembly, path) =>
                NativeLibrary.Load(name == "SDL_gfx.dll" ? "libSDL_gfx.so.15" : "libSDL-1.2.so.0"));
        }
    }
}

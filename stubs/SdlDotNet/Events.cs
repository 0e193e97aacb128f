// Stands in for SDL.NET (SdlDotNet): the events the project uses, read from SDL 1.2 through Tao.Sdl.
namespace SdlDotNet
{
    using System;
    using Tao.Sdl;

    public enum Key
    {
        Escape = Sdl.SDLK_ESCAPE,
        q = Sdl.SDLK_q,
        Keypad1 = Sdl.SDLK_KP1,
        Keypad2 = Sdl.SDLK_KP2,
        Keypad3 = Sdl.SDLK_KP3,
        Keypad4 = Sdl.SDLK_KP4,
        Keypad5 = Sdl.SDLK_KP5,
        Keypad6 = Sdl.SDLK_KP6
    }

    public delegate void KeyboardEventHandler(object sender, KeyboardEventArgs e);

    public delegate void QuitEventHandler(object sender, QuitEventArgs e);

    public class KeyboardEventArgs : EventArgs
    {
        private Key key;

        public KeyboardEventArgs(Key key)
        {
            this.key = key;
        }

        public Key Key
        {
            get
            {
                return this.key;
            }
        }
    }

    public class QuitEventArgs : EventArgs
    {
    }

    public class SurfaceLostException : Exception
    {
    }

    public static class Events
    {
        public static event KeyboardEventHandler KeyboardDown;
        public static event QuitEventHandler Quit;

        /// <summary>
        /// Takes one pending SDL event and raises its handler; false when none was pending.
        /// </summary>
        public static bool Poll()
        {
            Sdl.SDL_Event sdlEvent;
            if (Sdl.SDL_PollEvent(out sdlEvent) == 0)
            {
                return false;
            }

            // Only key-down and quit events reach a handler; any other pending event is taken and
            // dropped, whereas SDL.NET raises its own events for them.
            if (sdlEvent.type == Sdl.SDL_KEYDOWN && KeyboardDown != null)
            {
                KeyboardDown(null, new KeyboardEventArgs((Key)sdlEvent.key.keysym.sym));
            }
            else if (sdlEvent.type == Sdl.SDL_QUIT && Quit != null)
            {
                Quit(null, new QuitEventArgs());
            }

            return true;
        }
    }
}

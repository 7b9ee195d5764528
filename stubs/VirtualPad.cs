// Stand-in for an Xbox 360 controller: a virtual game controller on SDL's virtual joystick, for machines with
// none plugged in. MonoGame reads it as a real pad; the n-th one plugged in is PlayerIndex n.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;

namespace Apocalypse
{
    public class VirtualPad
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern bool SDL_JoystickIsVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_NumJoysticks();
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        readonly IntPtr joystick;

        // Plugs a pad in (SDL must be started, as it is once a Game is made), with both triggers released
        public VirtualPad()
        {
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            Set(Buttons.LeftTrigger, false);
            Set(Buttons.RightTrigger, false);
        }

        public void Set(Buttons button, bool down)
        {
            if (button == Buttons.LeftTrigger || button == Buttons.RightTrigger)
                SDL_JoystickSetVirtualAxis(joystick, button == Buttons.LeftTrigger ? 4 : 5, down ? short.MaxValue : short.MinValue);
            else
                SDL_JoystickSetVirtualButton(joystick, Array.IndexOf(new[] { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
                Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight }, button), (byte)(down ? 1 : 0));
        }

        // x and y from -1 to 1, with y up as on the pad
        public void Stick(bool right, float x, float y)
        {
            SDL_JoystickSetVirtualAxis(joystick, right ? 2 : 0, (short)(x * short.MaxValue));
            SDL_JoystickSetVirtualAxis(joystick, right ? 3 : 1, (short)(-y * short.MaxValue));
        }

        public static void UnplugAll()
        {
            for (int i = SDL_NumJoysticks() - 1; i >= 0; i--)
                if (SDL_JoystickIsVirtual(i))
                    SDL_JoystickDetachVirtual(i);
        }
    }
}

/*
 * Keeps static settings shared across the game: names for the options file and the save container,
 * and an EasyStorage save device that stays null until something assigns it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Apocalypse
{
    public class Global
    {
        public static string fileName_options = "YourGame_Options";
        public static string containerName = "CataclysmGame_Save";

        public static EasyStorage.IAsyncSaveDevice SaveDevice = null;
        public Global() { }
    }
}

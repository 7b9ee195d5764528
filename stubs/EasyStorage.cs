// Replacement for the EasyStorage library (not served by NuGet): a save device that keeps each container as a
// folder and each file as a file under the user's data folder (LocalApplicationData, i.e. $XDG_DATA_HOME or
// ~/.local/share). PromptForDevice has no selector to show: the device is chosen in the next Update.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public enum Language { English }

    public static class EasyStorageSettings
    {
        // The prompts' language: this device shows no prompts, so there is nothing to translate
        public static void SetSupportedLanguages(params Language[] languages) { }
    }

    public enum SaveDeviceEventResponse { Nothing, Prompt, Force }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, Action<Stream> loadAction);
        void SaveAsync(string containerName, string fileName, Action<Stream> saveAction);
    }

    public class SaveDevice : IGameComponent, IUpdateable, IAsyncSaveDevice
    {
        bool prompted;

        // Never raised: there is no selector to cancel and no device to pull out
#pragma warning disable CS0067
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
#pragma warning restore CS0067
        public event EventHandler DeviceSelected;
        public event EventHandler<EventArgs> EnabledChanged { add { } remove { } }
        public event EventHandler<EventArgs> UpdateOrderChanged { add { } remove { } }

        public bool IsReady { get; private set; }
        public bool Enabled { get { return true; } }
        public int UpdateOrder { get { return 0; } }

        public void Initialize() { }

        public void PromptForDevice()
        {
            prompted = true;
        }

        public void Update(GameTime gameTime)
        {
            if (!prompted)
                return;
            prompted = false;
            IsReady = true;
            DeviceSelected?.Invoke(this, EventArgs.Empty);
        }

        string PathOf(string containerName, string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(PathOf(containerName, fileName));
        }

        public void Load(string containerName, string fileName, Action<Stream> loadAction)
        {
            using (FileStream stream = File.OpenRead(PathOf(containerName, fileName)))
                loadAction(stream);
        }

        // Written at once, so the file is there when the call returns
        public void SaveAsync(string containerName, string fileName, Action<Stream> saveAction)
        {
            string path = PathOf(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
                saveAction(stream);
        }
    }

    // The device shared by all players
    public class SharedSaveDevice : SaveDevice { }
}

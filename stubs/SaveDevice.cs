// Stand-in for EasyStorage's SaveDevice base class, which was not checked in. The storage device
// it opens is a folder on this machine (see GamerServices.cs); the files are real files there.
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace EasyStorage
{
    public abstract class SaveDevice
    {
        readonly string storageContainerName;
        readonly object sync = new object();
        StorageDevice storageDevice;
        SaveDevicePromptState promptState = SaveDevicePromptState.None;

        /// <summary>Raised from Update once the player has chosen a device.</summary>
        public event EventHandler DeviceSelected;

        /// <summary>Raised from Update when the selector closes without a device.</summary>
        public event EventHandler<SaveDevicePromptEventArgs> DeviceSelectorCanceled;

        protected SaveDevice(string storageContainerName)
        {
            this.storageContainerName = storageContainerName;
        }

        public bool HasValidStorageDevice
        {
            get { lock (sync) return storageDevice != null; }
        }

        /// <summary>Shows the device selector on the next Update.</summary>
        public void PromptForDevice()
        {
            lock (sync)
                promptState = SaveDevicePromptState.ShowSelector;
        }

        protected abstract void GetStorageDevice(AsyncCallback callback);

        public void Update(GameTime gameTime)
        {
            bool show;
            lock (sync)
            {
                show = promptState == SaveDevicePromptState.ShowSelector;
                promptState = SaveDevicePromptState.None;
            }
            if (show)
                GetStorageDevice(StorageDeviceSelectorCallback);
        }

        void StorageDeviceSelectorCallback(IAsyncResult result)
        {
            StorageDevice device = Guide.EndShowStorageDeviceSelector(result);
            lock (sync)
                storageDevice = device;
            if (device != null)
            {
                if (DeviceSelected != null)
                    DeviceSelected(this, EventArgs.Empty);
            }
            else if (DeviceSelectorCanceled != null)
                DeviceSelectorCanceled(this, new SaveDevicePromptEventArgs());
        }

        string GetPath(string fileName)
        {
            lock (sync)
                return Path.Combine(storageDevice.Folder, storageContainerName, fileName);
        }

        public bool Save(string fileName, FileAction saveAction)
        {
            string path = GetPath(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
                saveAction(stream);
            return true;
        }

        /// <summary>Returns false when the file doesn't exist.</summary>
        public bool Load(string fileName, FileAction loadAction)
        {
            string path = GetPath(fileName);
            if (!File.Exists(path))
                return false;
            using (FileStream stream = File.OpenRead(path))
                loadAction(stream);
            return true;
        }

        public bool Delete(string fileName)
        {
            string path = GetPath(fileName);
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        public bool FileExists(string fileName)
        {
            return File.Exists(GetPath(fileName));
        }
    }
}

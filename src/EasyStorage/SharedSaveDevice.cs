using System;
using Microsoft.Xna.Framework.GamerServices;

namespace EasyStorage
{
    public sealed class SharedSaveDevice : SaveDevice
    {
        /// <summary>
        /// Creates a new SharedSaveDevice based on a given storage container name
        /// </summary>
        /// <param name="storageContainerName">the container name used by GEX to show the save prompts</param>
        public SharedSaveDevice(string storageContainerName)
            : base(storageContainerName)
        {
        }

        /// <summary>
        /// Gets the shared storage device by prompting the user to select one
        /// </summary>
        /// <param name="callback">The callback to run after the device is select</param>
        protected override void GetStorageDevice(AsyncCallback callback)
        {
            // Shows the storage device picker with no player index, so the chosen device is shared
            // by all profiles; the callback gets the async result.
            Guide.BeginShowStorageDeviceSelector(callback, null);
        }
    }
}

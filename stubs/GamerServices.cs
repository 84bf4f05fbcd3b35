// Stand-in for the console's GamerServices (sign-in, marketplace, trial and the storage device
// selector), which MonoGame does not have. The service itself is not rebuilt: nobody is signed in,
// the game answers as an unpaid trial, and the storage device is a folder on this machine.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Added to the game's components as on the console; there is no service to pump.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        /// <summary>
        /// Always a trial: nothing here can buy the game. Only a test's own call may set it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// No sign-in service exists, so no prompt is shown and nobody becomes signed in.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }

        /// <summary>
        /// No marketplace exists; the purchase never happens.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        /// <summary>
        /// The selector completes at once with the one device there is: a folder on this machine.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "RPGEngine");
            Task<StorageDevice> result = Task.FromResult(new StorageDevice(folder));
            if (callback != null)
                callback(result);
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }

    public class GuideAlreadyVisibleException : Exception
    {
    }

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    /// <summary>
    /// Nobody is ever signed in, so every player's entry is null.
    /// </summary>
    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive { get { return false; } }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }
}

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The storage device: a folder on this machine.
    /// </summary>
    public sealed class StorageDevice
    {
        public StorageDevice(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; private set; }
    }
}

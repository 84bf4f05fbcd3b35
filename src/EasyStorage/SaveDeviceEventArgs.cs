using System;

using Microsoft.Xna.Framework;

namespace EasyStorage
{
    /// <summary>
    /// Provides additional event information for save device events
    /// </summary>
    public sealed class SaveDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating which storage device should be returned
        /// to the game.
        /// </summary>
        public SaveDeviceEventResponse Response
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating on behalf of which player the storage
        /// device should be accessed. If null, the game is not requesting that the
        /// player choose a storage device - the manager should pick a device based on
        /// its own arbitration and return it in EventArgs.Response
        /// </summary>
        public PlayerIndex? PlayerToPrompt
        {
            get;
            set;
        }

    }
}

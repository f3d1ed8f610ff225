using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Xunit;

// MonoGame keeps static state (keyboard, media player): one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProfBluebird.Tests
{
    /// <summary>
    /// Runs a Game1 frame by frame as Program's Run would, with keys put into the list that
    /// DesktopGL's Keyboard.GetState reads.
    /// </summary>
    sealed class Driver : IDisposable
    {
        public readonly Game1 Game = new Game1();

        // Each game's platform hands Keyboard a list of its own, so it is read after the game is made.
        readonly List<Keys> keys = (List<Keys>)typeof(Keyboard)
            .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public Driver()
        {
            keys.Clear();
            Game.RunOneFrame();
        }

        public void Frames(int count, params Keys[] held)
        {
            keys.Clear();
            keys.AddRange(held);
            for (int i = 0; i < count; i++) Game.RunOneFrame();
            keys.Clear();
        }

        /// <summary>A fresh press: one frame with the key down, then one with it up.</summary>
        public void Press(Keys key)
        {
            Frames(1, key);
            Frames(1);
        }

        /// <summary>Taps a direction, then lets the glide to the next tile finish.</summary>
        public void Walk(Keys key)
        {
            Frames(1, key);
            Frames(19);
        }

        /// <summary>From the intro to play: six Enter presses.</summary>
        public Driver Play()
        {
            for (int i = 0; i < 6; i++) Press(Keys.Enter);
            return this;
        }

        public T Get<T>(string field) => (T)Field(field).GetValue(Game);
        public void Set(string field, object value) => Field(field).SetValue(Game, value);
        static FieldInfo Field(string name) =>
            typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);

        internal Player Player => Get<Player>("player");
        internal Room Room(int era, int room) => Get<Room[,]>("rooms")[era, room];
        internal Room Here => Room(Get<int>("currentTime"), Get<int>("currentRoom"));
        internal Tile Tile(int x, int y) => Here.Tiles[x, y];

        /// <summary>Moves to a tile of a room, through the game's own members.</summary>
        public void Goto(int era, int room, int x, int y)
        {
            Set("currentTime", era);
            Set("currentRoom", room);
            Player.Surroundings = Here;
            Player.X = x * 40;
            Player.Y = y * 40;
        }

        /// <summary>Puts an item that the game placed on a floor into the first slot.</summary>
        public void Give(int era, int room, int x, int y)
        {
            Player.Inventory[0] = Room(era, room).Tiles[x, y].Content;
            Room(era, room).Tiles[x, y].Content = null;
        }

        /// <summary>Sound effects playing now.</summary>
        public int Sounds => ((System.Collections.IList)typeof(Microsoft.Xna.Framework.Game).Assembly
            .GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool")
            .GetField("_playingInstances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;

        /// <summary>Whether the game has asked its platform to quit.</summary>
        public bool Exiting
        {
            get
            {
                object platform = typeof(Microsoft.Xna.Framework.Game)
                    .GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
                return (int)platform.GetType()
                    .GetField("_isExiting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(platform) > 0;
            }
        }

        public int Mode => Get<int>("gameMode");
        public string Dialog => Get<SpeechBubble>("currentDialog").Text;
        public string[] Carried => Array.ConvertAll(Player.Inventory, item => item?.Name);

        public void Dispose()
        {
            keys.Clear();
            Game.Dispose();
        }
    }
}

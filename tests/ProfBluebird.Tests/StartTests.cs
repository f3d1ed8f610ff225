/*
 * Checks the start: the game opens in mode 6 with looping music playing, and six Enter presses
 * step through the intro into play at Prof. Bluebird's house, at tile (3,2), with empty hands and
 * no cure progress.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace ProfBluebird.Tests
{
    public class StartTests
    {
        [Fact]
        public void SixEnterPressesLeadFromTheIntroToTheFirstRoom()
        {
            using var d = new Driver();
            Assert.Equal(6, d.Get<int>("gameMode"));
            Assert.True(MediaPlayer.IsRepeating);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);

            // Enter held over five frames moves the intro on only once, so a press counts on its
            // first frame; the empty frame then releases it.
            d.Frames(5, Keys.Enter);
            Assert.Equal(1, d.Get<int>("introFrame"));
            d.Frames(1);
            for (int i = 0; i < 5; i++) d.Press(Keys.Enter);

            Assert.Equal(1, d.Get<int>("gameMode"));
            Assert.Equal("Prof. Bluebird's House", d.Here.Name);
            Assert.Equal((0, 0), (d.Get<int>("currentTime"), d.Get<int>("currentRoom")));
            Assert.Equal((120, 80), (d.Player.X, d.Player.Y));
            Assert.All(d.Player.Inventory, Assert.Null);
            Assert.Equal(0, d.Get<int>("cureProgress"));
        }
    }
}

/*
 * Checks how the loaded handgun changes the timeline: each test arms the player, stands on a
 * victim's tile, presses Enter and then inspects rooms in other eras. Higher era numbers lie
 * further back, so a death in one era removes that person from every lower-numbered era and leaves
 * remains or dropped items behind. Shooting Mrs. Bluebird ends the game, with the ending chosen by
 * the alien world, and shooting a fed alien undoes the alien rule set up by ItemUseTests.Fed.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ProfBluebird.Tests
{
    /// <summary>Shooting with the loaded handgun, and how each victim changes time.</summary>
    public class ShootingTests
    {
        /// <summary>
        /// Hands over the item on era 0, room 0, tile (11,2), the loaded handgun.
        /// </summary>
        static Driver Armed()
        {
            var d = new Driver().Play();
            d.Give(0, 0, 11, 2);
            return d;
        }

        /// <summary>
        /// Returns the same driver so a shot can be chained onto Armed or Fed inside a using.
        /// </summary>
        static Driver ShootAt(Driver d, int era, int room, int x, int y)
        {
            d.Goto(era, room, x, y);
            d.Press(Keys.Enter);
            return d;
        }

        [Fact]
        public void ShootingYoungHarryKillsHimOnceAndTakesHisPresentSelfAndOranges()
        {
            using var d = Armed();
            int sounds = d.Sounds;
            d.Goto(1, 1, 8, 2);
            // One frame with Enter held fires: the shot sound is counted at once, while the death
            // shows only on the next frame.
            d.Frames(1, Keys.Enter);
            Assert.Equal(sounds + 1, d.Sounds);
            d.Frames(1);
            // Condition 1 marks the occupier as dead; his era-0 self and the oranges at (4,4) are
            // gone.
            Assert.Equal(1, d.Tile(8, 2).Occupier.Condition);
            Assert.Equal("The Blood of an Emo", d.Tile(7, 2).Content.Name);
            Assert.Null(d.Room(0, 1).Tiles[8, 2].Occupier);
            Assert.Null(d.Room(0, 1).Tiles[4, 4].Content);
            d.Press(Keys.RightShift);
            Assert.Equal("Dead...", d.Dialog);
            d.Press(Keys.Enter);

            // Once the Dead bubble is closed, the next Enter leaves the handgun on tile (8,2) and
            // play goes on in mode 1.
            d.Press(Keys.Enter);
            Assert.Equal("A Loaded Handgun", d.Tile(8, 2).Content.Name);
            Assert.Equal(1, d.Mode);
        }

        [Fact]
        public void ShootingAnEarlierHarryRemovesHisLaterSelves()
        {
            // Era 2 lies before eras 1 and 0, so this single shot empties tile (8,2) in both and
            // the oranges' tile in era 0.
            using var d = ShootAt(Armed(), 2, 1, 8, 2);
            Assert.Null(d.Room(1, 1).Tiles[8, 2].Occupier);
            Assert.Null(d.Room(0, 1).Tiles[8, 2].Occupier);
            Assert.Null(d.Room(0, 1).Tiles[4, 4].Content);

            // Shooting the era-3 self as well leaves a ghost and ectoplasm in era 0 instead of an
            // empty room.
            ShootAt(d, 3, 1, 8, 2);
            d.Goto(0, 1, 8, 2);
            d.Press(Keys.RightShift);
            Assert.StartsWith("GHOST OF KING HAROLD\n", d.Dialog);
            Assert.Equal("A Blob of Ectoplasm", d.Room(0, 1).Tiles[7, 2].Content.Name);
            Assert.Null(d.Room(1, 1).Tiles[8, 2].Occupier);
            Assert.Null(d.Room(2, 1).Tiles[8, 2].Occupier);
        }

        [Fact]
        public void ShootingTheDruidOrTheYoungProfessorLeavesWhatTheyHad()
        {
            // Shooting the era-3 druid clears the era-2 occupier and the item at (5,7) there, and
            // drops a gold ring beside the body.
            using var d = ShootAt(Armed(), 3, 5, 6, 6);
            Assert.Null(d.Room(2, 5).Tiles[6, 6].Occupier);
            Assert.Null(d.Room(2, 5).Tiles[5, 7].Content);
            Assert.Equal("A Gold Ring", d.Room(3, 5).Tiles[7, 6].Content.Name);

            // The young professor in era 1 drops the medicine degree, and his era-0 self is gone.
            ShootAt(d, 1, 5, 9, 2);
            Assert.Null(d.Room(0, 5).Tiles[9, 2].Occupier);
            Assert.Equal("A Degree in Medicine", d.Room(1, 5).Tiles[10, 2].Content.Name);
        }

        [Fact]
        public void ShootingMrsBluebirdNowOrInThePastEndsTheGame()
        {
            // Ending 7 follows whether she is shot in era 0 or in era 1 at (2,8); the era-1 shot
            // leaves her era-0 self dead, Condition 1, rather than removed.
            using (var d = ShootAt(Armed(), 0, 0, 2, 2))
                Assert.Equal((5, 7), (d.Mode, d.Get<int>("currentEnding")));
            using (var d = ShootAt(Armed(), 1, 0, 2, 8))
            {
                Assert.Equal((5, 7), (d.Mode, d.Get<int>("currentEnding")));
                Assert.Equal(1, d.Room(0, 0).Tiles[2, 2].Occupier.Condition);
            }
            // In the alien world the same shot gives ending 6 instead of 7.
            using (var d = ItemUseTests.Fed())
            {
                d.Give(0, 0, 11, 2);
                ShootAt(d, 0, 0, 2, 2);
                Assert.Equal((5, 6), (d.Mode, d.Get<int>("currentEnding")));
            }
        }

        [Fact]
        public void ShootingAFedAlienEndsTheAlienRule()
        {
            using (var d = ItemUseTests.Fed())
            {
                d.Give(0, 0, 11, 2);
                ShootAt(d, 2, 2, 10, 7);
                Assert.False(d.Get<bool>("alienWorld"));
                Assert.Null(d.Room(1, 2).Tiles[10, 7].Content);
                Assert.Equal("Children of the Stars Cult HQ", d.Room(0, 2).Name);
                d.Goto(0, 2, 9, 6);
                d.Press(Keys.RightShift);
                Assert.StartsWith("BROTHER STEPHEN\n", d.Dialog);
            }
            // Shooting it in era 3 also keeps it out of era 2 and makes every alien tile walkable
            // again.
            using (var d = ItemUseTests.Fed())
            {
                d.Give(0, 0, 11, 2);
                ShootAt(d, 3, 2, 10, 7);
                Assert.False(d.Get<bool>("alienWorld"));
                Assert.Null(d.Room(1, 2).Tiles[10, 7].Content);
                Assert.Null(d.Room(2, 2).Tiles[10, 7].Occupier);
                foreach (var (x, y) in ItemUseTests.AlienTiles)
                    Assert.False(d.Room(2, 2).Tiles[x, y].isSolid);
            }
        }
    }
}

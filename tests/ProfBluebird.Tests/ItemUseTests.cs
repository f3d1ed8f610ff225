/*
 * Drives the game through Driver with key presses to check what happens when items are used in the
 * world: feeding the era-3 alien, joining the plans with the white hamster, using the medicine
 * degree, taking the teddy and curing Mrs. Bluebird with the syringe. Each test builds its own
 * Driver, so no state carries between tests. Feed and Fed are shared so that ShootingTests can
 * start from the alien world.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ProfBluebird.Tests
{
    /// <summary>Items used on the world, and the cure with its endings.</summary>
    public class ItemUseTests
    {
        /// <summary>
        /// Tiles of era 2, room 2 that turn solid once the alien is fed, and walkable again when
        /// the fed alien is shot in era 3.
        /// </summary>
        internal static readonly (int, int)[] AlienTiles =
            { (10, 6), (11, 6), (10, 5), (11, 5), (12, 5), (11, 4), (12, 4), (13, 4) };

        /// <summary>
        /// Takes the item from era 0, room 1, tile (4,4), the oranges, and presses Enter at era 3,
        /// room 2, tile (10,7); the alien's thank-you bubble is left open in mode 2.
        /// </summary>
        static void Feed(Driver d)
        {
            d.Give(0, 1, 4, 4);
            d.Goto(3, 2, 10, 7);
            d.Press(Keys.Enter);
        }

        /// <summary>A game in play after the alien of era 3 has been given the oranges.</summary>
        internal static Driver Fed()
        {
            var d = new Driver().Play();
            Feed(d);
            // Closes the thank-you bubble so play resumes before the driver is handed out.
            d.Press(Keys.Enter);
            return d;
        }

        [Fact]
        public void TheOrangesSaveTheAlienWhoTakesOverTheWorld()
        {
            using var d = new Driver().Play();
            Feed(d);
            Assert.Equal(2, d.Mode);
            Assert.StartsWith("BLURG:\nThank you earthling!", d.Dialog);
            Assert.Equal(new string[3], d.Carried);
            // Feeding in era 3 puts the alien into era 2 and a rock into era 1, so the effect
            // carries into the lower-numbered eras.
            Assert.NotNull(d.Room(2, 2).Tiles[10, 7].Occupier);
            Assert.Equal("A Martian Rock", d.Room(1, 2).Tiles[10, 7].Content.Name);
            foreach (var (x, y) in AlienTiles)
                Assert.True(d.Room(2, 2).Tiles[x, y].isSolid);
            Assert.True(d.Get<bool>("alienWorld"));
        }

        static void UsePlans(Driver d)
        {
            d.Give(0, 3, 8, 4);
            d.Goto(2, 3, 8, 4);
            d.Press(Keys.Enter);
        }

        static void TakeWhiteHamster(Driver d)
        {
            d.Goto(2, 4, 8, 7);
            d.Press(Keys.Enter);
        }

        [Fact]
        public void ThePlansAndTheWhiteHamsterTogetherBringTheHeartOfTheOcean()
        {
            // The first block uses the plans before taking the white hamster and the second does
            // the reverse; both end with the Heart of the Ocean on tile (6,9), so the order does
            // not matter.
            using (var d = new Driver().Play())
            {
                UsePlans(d);
                Assert.Equal("A Brown Hamster", d.Room(1, 4).Tiles[6, 9].Content.Name);
                TakeWhiteHamster(d);
                Assert.Equal("Jewels 'r' Us", d.Room(1, 4).Name);
                Assert.Equal("The Heart of the Ocean", d.Room(1, 4).Tiles[6, 9].Content.Name);
            }
            using (var d = new Driver().Play())
            {
                TakeWhiteHamster(d);
                Assert.Equal("Jewels 'r' Us", d.Room(1, 4).Name);
                // The white hamster alone renames the shop but leaves tile (6,9) empty until the
                // plans are used.
                Assert.Null(d.Room(1, 4).Tiles[6, 9].Content);
                UsePlans(d);
                Assert.Equal("The Heart of the Ocean", d.Room(1, 4).Tiles[6, 9].Content.Name);
            }
        }

        [Fact]
        public void TheMedicineDegreeOpensTheWayToBiology()
        {
            using var d = new Driver().Play();
            // Tile (11,2) of era 0, room 0 holds the loaded handgun; the Enter at era 1, room 5,
            // tile (9,2) shoots, leaving the degree on (10,2), which is taken next.
            d.Give(0, 0, 11, 2);
            d.Goto(1, 5, 9, 2);
            d.Press(Keys.Enter);
            d.Give(1, 5, 10, 2);
            d.Goto(0, 5, 8, 5);
            d.Press(Keys.Enter);
            Assert.Equal(new string[3], d.Carried);
            // Tiles are 40 pixels wide, so x 280 is one column left of column 8: after the degree
            // is used the way left is open.
            d.Walk(Keys.A);
            Assert.Equal(280, d.Player.X);
        }

        [Fact]
        public void PickingUpTheTeddyMakesTheOrphanCryIntoTheBeaker()
        {
            using var d = new Driver().Play();
            d.Give(0, 0, 11, 3);
            d.Goto(2, 1, 4, 8);
            d.Press(Keys.Enter);
            d.Walk(Keys.D);
            // Enter one tile to the right picks the teddy into the last slot, and that turns what
            // lies on tile (4,8) into the beaker of orphan tears.
            d.Press(Keys.Enter);
            Assert.Equal("A Stolen Teddybear", d.Carried[2]);
            Assert.Equal("A Beaker of Orphan Tears", d.Room(2, 1).Tiles[4, 8].Content.Name);
        }

        /// <summary>
        /// Each row pairs the alien world and cureProgress with an ending: without aliens 9 gives
        /// 0, 5 gives 2 and 4 gives 4; with aliens 9 gives 1, 5 gives 3 and 0 gives 5.
        /// </summary>
        [Theory]
        [InlineData(false, 9, 0)]
        [InlineData(false, 5, 2)]
        [InlineData(false, 4, 4)]
        [InlineData(true, 9, 1)]
        [InlineData(true, 5, 3)]
        [InlineData(true, 0, 5)]
        public void TheSyringeCuresMrsBluebirdAndShowsTheEndingUntilEnter(bool aliens, int progress, int ending)
        {
            using var d = aliens ? Fed() : new Driver().Play();
            d.Set("cureProgress", progress);
            d.Give(0, 0, 11, 4);
            d.Goto(0, 0, 2, 2);
            d.Press(Keys.Enter);
            // Mode 5 shows the ending, and the game keeps running until one more Enter sets
            // Exiting.
            Assert.Equal((5, ending), (d.Mode, d.Get<int>("currentEnding")));
            Assert.False(d.Exiting);
            d.Press(Keys.Enter);
            Assert.True(d.Exiting);
        }
    }
}

/*
 * Drives the world with keys through Driver to check walking on the 40-pixel tile grid, the road
 * that links rooms 0 to 7, the time machine that switches era in the same room and spot, the Enter
 * swap between the slots and the floor, talking and reading with RightShift, and brewing at the
 * hand-wash tile. Each test starts from its own Driver, most after Play, and reads positions,
 * modes and named fields back to confirm each step.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ProfBluebird.Tests
{
    /// <summary>Moving, time travel, items, talk and brewing, driven with keys.</summary>
    public class WorldTests
    {
        [Fact]
        public void WalkingMovesATileAndTheRoadLeadsToTheNeighbouringRooms()
        {
            using var d = new Driver().Play();
            // Seven steps right move from x 120 to 360, 40 pixels each; down, left and up then end
            // one tile left of that.
            for (int i = 0; i < 7; i++) d.Walk(Keys.D);
            Assert.Equal((360, 80), (d.Player.X, d.Player.Y));
            d.Walk(Keys.S);
            d.Walk(Keys.A);
            d.Walk(Keys.W);
            Assert.Equal((320, 80), (d.Player.X, d.Player.Y));

            // Column 19 of road row 13 is the room's right edge, so one step right enters room 7
            // at x 0 and y 520, the same row.
            d.Goto(2, 6, 19, 13);
            d.Frames(1, Keys.D);
            Assert.Equal((2, 7, 0, 520), (d.Get<int>("currentTime"), d.Get<int>("currentRoom"), d.Player.X, d.Player.Y));
            Assert.Same(d.Room(2, 7), d.Player.Surroundings);
            // An empty frame releases D before A walks back to room 6 at column 19, x 760.
            d.Frames(1);
            d.Frames(1, Keys.A);
            Assert.Equal((6, 760), (d.Get<int>("currentRoom"), d.Player.X));
            Assert.Same(d.Room(2, 6), d.Player.Surroundings);
        }

        [Fact]
        public void AMoveStartsOnlyOnATileAndNeverLeavesTheGrid()
        {
            using var d = new Driver().Play();
            d.Goto(2, 7, 5, 5);
            d.Frames(1, Keys.D);
            // S held while the rightward move runs is ignored, because a move starts only on a
            // tile; after twenty frames the player stands one tile right at (240, 200).
            d.Frames(5, Keys.S);
            d.Frames(14);
            Assert.Equal((240, 200), (d.Player.X, d.Player.Y));

            // Room 7 is the last, so at column 19 a step right stays put, and row 14 is the
            // bottom, so a step down stays put too.
            d.Goto(2, 7, 19, 14);
            d.Walk(Keys.D);
            d.Walk(Keys.S);
            Assert.Equal((7, 760, 560), (d.Get<int>("currentRoom"), d.Player.X, d.Player.Y));
            // Room 0 has no room to its left, and at tile (0,0) neither up nor left moves.
            d.Goto(2, 0, 0, 13);
            d.Walk(Keys.A);
            Assert.Equal((0, 0, 520), (d.Get<int>("currentRoom"), d.Player.X, d.Player.Y));
            d.Goto(2, 0, 0, 0);
            d.Walk(Keys.W);
            d.Walk(Keys.A);
            Assert.Equal((0, 0), (d.Player.X, d.Player.Y));
        }

        [Fact]
        public void EveryRoomIsLaidWithAWalkableRoadAndHousesOpenOntoIt()
        {
            using var d = new Driver();
            // Every room of the four eras is fully tiled, and rows 13 and 14 across all 20 columns
            // are never solid, so the road always connects.
            for (int era = 0; era < 4; era++)
                for (int room = 0; room < 8; room++)
                {
                    Tile[,] tiles = d.Room(era, room).Tiles;
                    Assert.DoesNotContain(null, tiles.Cast<Tile>());
                    for (int x = 0; x < 20; x++)
                        Assert.False(tiles[x, 13].isSolid || tiles[x, 14].isSolid);
                }
            // In these rooms tile (9,12), just above the road, is walkable, which opens each house
            // onto it.
            foreach (var (era, room) in new[] { (0, 0), (1, 0), (0, 1), (1, 1), (2, 1), (3, 1), (0, 5), (1, 5) })
                Assert.False(d.Room(era, room).Tiles[9, 12].isSolid);
        }

        [Fact]
        public void TheTimeMachineChangesTheEraOfTheSameRoomAndSpot()
        {
            using var d = new Driver().Play();
            // Enter on tile (16,2) of the house opens the machine, mode 4; W from era 0 wraps to
            // 3, and two presses of S go on through 0 to 1.
            d.Goto(0, 0, 16, 2);
            d.Press(Keys.Enter);
            Assert.Equal(4, d.Mode);
            d.Press(Keys.W);
            Assert.Equal(3, d.Get<int>("currentTime"));
            d.Press(Keys.S);
            d.Press(Keys.S);
            d.Press(Keys.Enter);
            // Confirming keeps room 0 and only changes the era.
            Assert.Equal((1, 1, "Prof. Bluebird's House"), (d.Mode, d.Get<int>("currentTime"), d.Player.Surroundings.Name));
            Assert.Same(d.Room(1, 0), d.Player.Surroundings);

            // The machine stands on the same tile in era 1, so Enter opens it again; the pick
            // starts from the current era, so one S gives era 2.
            d.Press(Keys.Enter);
            d.Press(Keys.S);
            d.Press(Keys.Enter);
            Assert.Equal((1, 2, "Empty Field"), (d.Mode, d.Get<int>("currentTime"), d.Player.Surroundings.Name));
            // x 640 and y 80 are tile (16,2) again, so the spot is kept.
            Assert.Equal((640, 80), (d.Player.X, d.Player.Y));
            d.Press(Keys.Enter);
            Assert.Equal(4, d.Mode);
            // Two presses of S from era 2 wrap past 3 to 0.
            d.Press(Keys.S);
            d.Press(Keys.S);
            Assert.Equal(0, d.Get<int>("currentTime"));
        }

        [Fact]
        public void EnterSwapsTheFirstSlotWithTheFloorThroughTheOthers()
        {
            using var d = new Driver().Play();
            d.Goto(0, 0, 11, 2);
            // Each Enter puts the first slot on the floor, moves the others up one and puts the
            // floor item into the last slot; the handgun goes from the floor to slot 3 and after
            // two more presses reaches slot 1.
            d.Press(Keys.Enter);
            Assert.Equal(new[] { null, null, "A Loaded Handgun" }, d.Carried);
            Assert.Null(d.Tile(11, 2).Content);
            d.Press(Keys.Enter);
            d.Press(Keys.Enter);
            Assert.Equal(new[] { "A Loaded Handgun", null, null }, d.Carried);
            d.Walk(Keys.D);
            // One tile right, Enter puts the handgun from the first slot onto the empty floor,
            // leaving the hands empty.
            d.Press(Keys.Enter);
            Assert.Equal(new string[3], d.Carried);
            Assert.Equal("A Loaded Handgun", d.Tile(12, 2).Content.Name);
        }

        [Fact]
        public void RightShiftTalksOrReadsAndAdvancesTheBubbles()
        {
            using var d = new Driver().Play();
            d.Goto(0, 0, 2, 2);
            // RightShift next to Mrs. Bluebird opens her bubble in mode 2, and Enter closes it.
            d.Press(Keys.RightShift);
            Assert.Equal(2, d.Mode);
            Assert.StartsWith("MRS. BLUEBIRD\n*cough* *cough*", d.Dialog);
            d.Press(Keys.Enter);
            Assert.Equal(1, d.Mode);

            d.Goto(0, 0, 13, 2);
            d.Press(Keys.RightShift);
            Assert.StartsWith("LIST OF INGREDIENTS:", d.Dialog);
            // Another RightShift turns the ingredients list to its next bubble, whose first line
            // names an ingredient.
            d.Press(Keys.RightShift);
            Assert.Equal((2, "A Martian Rock"), (d.Mode, d.Dialog.Split('\n')[0]));
            d.Press(Keys.Enter);
            Assert.Equal(1, d.Mode);

            // Tile (12,2) has nothing to say, so RightShift leaves the mode at 1.
            d.Goto(0, 0, 12, 2);
            d.Press(Keys.RightShift);
            Assert.Equal(1, d.Mode);
        }

        [Fact]
        public void TheHandWashTileBrewsListedIngredientsUpToNine()
        {
            using var d = new Driver().Play();
            Item brown = d.Room(1, 4).Tiles[6, 9].Content;
            // Slots hold the brown hamster, the white hamster from era 2, room 4, tile (8,7), and
            // the handgun.
            d.Player.Inventory = new[] { brown, d.Room(2, 4).Tiles[8, 7].Content, d.Room(0, 0).Tiles[11, 2].Content };
            d.Goto(0, 0, 14, 2);
            // Brewing uses up the first slot, adds 1 to cureProgress and moves the others up, so
            // the white hamster comes first.
            d.Press(Keys.Enter);
            Assert.Equal((1, "A White Hamster"), (d.Get<int>("cureProgress"), d.Carried[0]));
            // The white hamster brings progress to 2; the handgun is not listed, so the next Enter
            // leaves it in the first slot.
            d.Press(Keys.Enter);
            d.Press(Keys.Enter);
            Assert.Equal(2, d.Get<int>("cureProgress"));
            Assert.Equal(new[] { "A Loaded Handgun", null, null }, d.Carried);

            // Eight more brown hamsters would reach 10, but progress stops at 9, while the last
            // one still leaves the first slot empty.
            for (int i = 0; i < 8; i++)
            {
                d.Player.Inventory[0] = brown;
                d.Press(Keys.Enter);
            }
            Assert.Equal(9, d.Get<int>("cureProgress"));
            Assert.Null(d.Carried[0]);
        }
    }
}

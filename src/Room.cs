/*
 * Builds and renders one screen of the game as a 20 by 15 grid of tiles, each 40 pixels square,
 * whose layout depends on a room number and a time-of-day value. One constructor makes a fixed
 * blank field. The other stores the texture arrays and calls drawRoom, which picks a hand-coded
 * layout, sets the room's name and ends with placeRoad, overwriting the two bottom rows with road
 * tiles. makeCultHQ and makeJewellers rebuild the grid the same way for two special layouts. Each
 * Tile gets a texture picked by fixed index from the shared tile array and a boolean that is true
 * on walls, edges and obstacles. draw and drawAlien paint each tile with any occupier and content
 * it holds, and other code reaches the grid through the Tiles property.
 */
using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace ProfBluebird
{
    class Room
    {
        /// <summary>
        /// Tile textures indexed by the literal numbers below. The layouts read indices up to 30
        /// (in makeCultHQ), so the array must hold at least 31 entries before any of them runs,
        /// while the blank constructor needs only indices 0 to 4.
        /// </summary>
        Texture2D[] tileGraphics_;
        Texture2D[] itemGraphics_;
        /// <summary>
        /// Textures picked by an occupier's Condition value in drawAlien, so each Condition that
        /// can occur there must be a valid index into this array.
        /// </summary>
        Texture2D[] alienGraphics_;

        /// <summary>
        /// Indexed [x, y]: dimension 0 is 20 columns and dimension 1 is 15 rows, so at 40 pixels
        /// per tile the grid covers 800 by 600 pixels. drawRoom and the make methods loop to
        /// literal 20 and 15 rather than GetLength, so the array must keep at least this size.
        /// </summary>
        Tile[,] tiles_ = new Tile[20, 15];

        LinkedList<Person> people_ = new LinkedList<Person>();

        /// <summary>
        /// Kept unchanged whenever drawRoom takes a branch that sets no name, such as the final
        /// empty area or roomNumber 4 or 5 with a timeZone outside their handled values.
        /// </summary>
        string name_ = "Empty Field";

        // A blank room.
        public Room(Texture2D[] tileGraphics, Texture2D[] itemGraphics, Texture2D[] alienGraphics)
        {
            tileGraphics_ = tileGraphics;
            itemGraphics_ = itemGraphics;
            alienGraphics_ = alienGraphics;

            for (int y = 0; y < tiles_.GetLength(1); y++)
                for (int x = 0; x < tiles_.GetLength(0); x++)
                {
                    // Because y == 14 is tested before the last-row test, that test only ever
                    // matches row 0, which becomes the blocking edge of texture 2. Rows 13 and 14
                    // get textures 3 and 4, the same road placeRoad lays for timeZone 0 or 1.
                    if (y == 13)
                        tiles_[x, y] = new Tile(tileGraphics_[3], false);
                    else if (y == 14)
                        tiles_[x, y] = new Tile(tileGraphics_[4], false);
                    else if (y == 0 || y == tiles_.GetLength(1) - 1)
                        tiles_[x, y] = new Tile(tileGraphics_[2], true);                        
                    else
                        tiles_[x, y] = new Tile(tileGraphics_[1], false);
                }


            // Texture 0 at column 5, row 5, plus an item set as the Content of the tile at column
            // 3, row 3, which draw paints above that tile.
            tiles_[5, 5] = new Tile(tileGraphics_[0], false);
            tiles_[3, 3].Content = new Item("A Blob of Ectoplasm", itemGraphics[0]);

        }


        // Constructor for a given room of a given time of day.
        public Room(Texture2D[] tileGraphics, Texture2D[] itemGraphics, int timeZone, int roomNumber,Texture2D[] alienGraphics)
        {
            alienGraphics_ = alienGraphics;
            tileGraphics_ = tileGraphics;
            itemGraphics_ = itemGraphics;

            // The grid starts as all nulls from the field initializer, and drawRoom assigns every
            // cell in each of its branches, so the texture arrays must be stored before this call.
            drawRoom(timeZone, roomNumber);
        }


        /// <summary>
        /// Overwrites rows 13 and 14 across all 20 columns with passable road chosen by timeZone.
        /// Row 13 uses texture 8 for timeZone 3 and texture 3 otherwise. Row 14 uses 7 for 3, 6 for
        /// 2 and 4 for anything else, including values outside 0 to 3. Called last by drawRoom and
        /// the make methods, so it replaces whatever those rows held.
        /// </summary>
        public void placeRoad(int timeZone)
        {
            for (int y = 13; y < tiles_.GetLength(1); y++)
                for (int x = 0; x < tiles_.GetLength(0); x++)
                {
                    // Without braces each inner else pairs with the inner timeZone test, and the
                    // outer else if pairs with the y == 13 test, matching the indentation.
                    if (y == 13)
                        if (timeZone == 3)
                            tiles_[x, y] = new Tile(tileGraphics_[8], false);
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[3], false);
                    else if (y == 14)
                        if (timeZone == 3)
                            tiles_[x, y] = new Tile(tileGraphics_[7], false);
                        else if (timeZone == 2)
                            tiles_[x, y] = new Tile(tileGraphics_[6], false);
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[4], false);
                }
        }
        
        /// <summary>
        /// Paints tile, then occupier, then content at 40-pixel steps, so content sits above any
        /// occupier in the same cell. For example cell [3, 2] is drawn at pixel (120, 80). Every
        /// tile in the grid must be non-null.
        /// </summary>
        public void draw(SpriteBatch sb)
        {
            for (int y = 0; y < tiles_.GetLength(1); y++)
                for (int x = 0; x < tiles_.GetLength(0); x++)
                {
                    tiles_[x, y].draw(sb, x * 40, y * 40);
                    if (tiles_[x, y].Occupier != null)
                        tiles_[x, y].Occupier.draw(sb, x * 40, y * 40);
                    if (tiles_[x, y].Content != null)
                        tiles_[x, y].Content.draw(sb, x * 40, y * 40);


                }
        }

        /// <summary>
        /// Same pass as draw, except an occupier is drawn as alienGraphics_[Condition] with a white
        /// tint unless currentTime and currentRoom are both 0, in which case it draws itself as in
        /// draw.
        /// </summary>
        public void drawAlien(SpriteBatch sb, int currentTime,int currentRoom)
        {
            for (int y = 0; y < tiles_.GetLength(1); y++)
                for (int x = 0; x < tiles_.GetLength(0); x++)
                {
                    tiles_[x, y].draw(sb, x * 40, y * 40);
                    if (tiles_[x, y].Occupier != null && (currentTime != 0 || currentRoom != 0))
                        sb.Draw(alienGraphics_[tiles_[x, y].Occupier.Condition], new Vector2(x * 40, y * 40), Color.White);
                    else if (tiles_[x, y].Occupier != null)
                        tiles_[x, y].Occupier.draw(sb, x * 40, y * 40);
                    if (tiles_[x, y].Content != null)
                        tiles_[x, y].Content.draw(sb, x * 40, y * 40);
                }
        }

        /// <summary>
        /// Hands out the live array rather than a copy, so edits through it show in the next draw.
        /// An array set here must be at least 20 by 15 for the layout methods.
        /// </summary>
        public Tile[,] Tiles
        {
            get { return tiles_; }
            set { tiles_ = value; }
        }

        // A method to draw all rooms.
        public void drawRoom(int timeZone, int roomNumber)
        {
            // Branches are tested in order, so roomNumber 2 gives the henge at any timeZone.
            // roomNumber 0 with timeZone 2 or 3, or roomNumber 1 with timeZone outside 0 to 3,
            // falls through to the final empty area. Each cell gets a new Tile, so Content or
            // Occupier on the old tiles is not carried over.
            if ((timeZone == 0 || timeZone == 1) && roomNumber == 0) // When its dawn.
            {
                name_ = "Prof. Bluebird's House";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {
                        // Rows 12 to 14 are walled here, but placeRoad later replaces rows 13 and
                        // 14, leaving row 12 as the bottom wall.
                        if (x == 0 || y == 0 || x == 19 || y >= 12) // Mark parameters of the room.
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[2], true);
                        }
                        else if((x == 10) && (y < 7)) // Middle floor length of room.
                        {
                            // Column 10 (rows 1 to 6) and row 6 split the inside into an
                            // upper-left area, an upper-right area of texture 9 and the lower
                            // area. Row 6 stays open at columns 8 and 15.
                            tiles_[x, y] = new Tile(tileGraphics_[2], true);
                        }
                        else if(((y == 6) && (x != 8)) && (x != 15)) // 2nd floor length of room.
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[2], true);
                        }
                        else if((x > 10) && (y < 6)) // Places where 1st floor looks different.
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[9], false);
                        }
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[1], false);

                        // These two cells are reset after every cell's own assignment. When the
                        // loop reaches [13, 2] it first writes texture 9 there, and the same
                        // iteration puts 12 back. The result is textures 12 and 11 at [13, 2] and
                        // [14, 2], for timeZone 0 only.
                        if (timeZone == 0)
                        {
                            tiles_[13, 2] = new Tile(tileGraphics_[12], false);
                            tiles_[14, 2] = new Tile(tileGraphics_[11], false);
                        }
                    }

                // Opens column 9 of the row 12 wall with a passable floor tile.
                tiles_[9, 12] = new Tile(tileGraphics_[1], false);
                tiles_[2, 2] = new Tile(tileGraphics_[10], false);
            }
            else if ((timeZone == 0 || timeZone == 1) && roomNumber == 1)
            {
                name_ = "Harry Pigeon's House";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {

                        // Walls columns 0 and 12 and rows 0 and 12 to 14, only where x is at most
                        // 12. The next test reduces to x == 0 || y == 0 || x > 12 || y >= 12.
                        // Every such cell with x <= 12 is already walled, so it catches exactly
                        // columns 13 to 19, which get texture 5. What remains is the floor:
                        // columns 1 to 11, rows 1 to 11.
                        if ((x == 0 || y == 0 || x == 12 || y >= 12) && x <= 12)
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[2], true);
                        }
                        else if (!(x != 0 && y != 0 && x <= 12 && y < 12))
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                        }
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[1], false);

                    }
                tiles_[9, 12] = new Tile(tileGraphics_[1], false);

            }
            
            else if (timeZone == 2 && roomNumber == 1)
            {
                // Same geometry as the branch above, with wall texture 13 and floor texture 6. The
                // doorway at [9, 12] also uses the floor texture.
                name_ = "Sir Harold's Orphanage";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {

                        if ((x == 0 || y == 0 || x == 12 || y >= 12) && x <= 12)
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[13], true);
                        }
                        else if (!(x != 0 && y != 0 && x <= 12 && y < 12))
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                        }
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[6], false);
                    }

                tiles_[9, 12] = new Tile(tileGraphics_[6], false);
            }
            else if (timeZone == 3 && roomNumber == 1)
            {
                // Tiles identical to the orphanage branch; only the name differs.
                name_ = "Lord Harold's Castle";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {

                        if ((x == 0 || y == 0 || x == 12 || y >= 12) && x <= 12)
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[13], true);
                        }
                        else if (!(x != 0 && y != 0 && x <= 12 && y < 12))
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                        }
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[6], false);
                    }

                tiles_[9, 12] = new Tile(tileGraphics_[6], false);

            }

            else if(roomNumber == 2)
            {
                name_ = "Mystery Henge";
                // Big empty area.
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                        tiles_[x, y] = new Tile(tileGraphics_[5], false);

                // Three blocking two-tile pillars, texture 15 above 14, at columns 5, 13 and 9.
                // makeCultHQ places the same six tiles.
                tiles_[5, 2] = new Tile(tileGraphics_[15], true);
                tiles_[5, 3] = new Tile(tileGraphics_[14], true);
                tiles_[13, 2] = new Tile(tileGraphics_[15],true);
                tiles_[13, 3] = new Tile(tileGraphics_[14], true);
                tiles_[9, 11] = new Tile(tileGraphics_[15], true);
                tiles_[9, 12] = new Tile(tileGraphics_[14], true);

            }
            
            else if ((roomNumber == 3) && (timeZone == 0)) // Abandonned Naval Base
            {
                name_ = "Abandonned Naval Base";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {
                        // Rows 0 to 2 form a blocking strip of texture 16 with a passable channel
                        // of texture 17 in column 9. The channel covers rows 1 and 2 only, since y
                        // > 0 excludes row 0.
                        if (y < 3)
                        {
                            if (x == 9 && y > 0)
                                tiles_[x, y] = new Tile(tileGraphics_[17], false);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[16], true);

                        }

                        else if (x > 4 && x < 12 && y > 2 && y < 11)
                        {
                            // Ring of blocking texture 13 around columns 5 to 11 and rows 3 to 10,
                            // with floor inside.
                            if(x == 5 || x == 11 || y == 3 || y == 10)
                                tiles_[x, y] = new Tile(tileGraphics_[13], true);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[1], false);
                        }
                        else
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                        }
                        
                        // Rewritten on every iteration, so they survive the loop passing over
                        // their own cells. [9, 3] and [9, 10] open the top and bottom walls, and
                        // the top one lines up with the column 9 channel.
                        tiles_[8, 4] = new Tile(tileGraphics_[18], false);
                        tiles_[9, 10] = new Tile(tileGraphics_[1], false);
                        tiles_[9, 3] = new Tile(tileGraphics_[1], false);
                    }
            }
            // Incomplete Naval Base
            else if ((roomNumber == 3) && (timeZone == 1))
            {
                name_ = "Naval Base";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {
                        if (y < 3)
                        {
                            if (x == 9 && y > 0)
                                tiles_[x, y] = new Tile(tileGraphics_[17], false);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[16], true);

                        }

                        else if (x > 4 && x < 12 && y > 2 && y < 11)
                        {
                            if (x == 5 || x == 11 || y == 3 || y == 10)
                                tiles_[x, y] = new Tile(tileGraphics_[13], true);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[1], false);
                        }
                        else
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                        }
                        tiles_[8, 4] = new Tile(tileGraphics_[18], false);
                        // Unlike timeZone 0 and 2, the bottom doorway gets blocking texture 26,
                        // leaving only the top opening.
                        tiles_[9, 10] = new Tile(tileGraphics_[26], true);
                        tiles_[9, 3] = new Tile(tileGraphics_[1], false);
                    }
            }
            else if((roomNumber == 3) && (timeZone == 2))// Shipyard.
            {
                name_ = "Shipyard";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {
                        if (y < 3)
                        {
                            if (x == 9 && y > 0)
                                tiles_[x, y] = new Tile(tileGraphics_[17], false);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[16], true);

                        }

                        else if (x > 4 && x < 12 && y > 2 && y < 11)
                        {
                            // The ring uses texture 2 instead of 13; everything else matches
                            // timeZone 0.
                            if (x == 5 || x == 11 || y == 3 || y == 10)
                                tiles_[x, y] = new Tile(tileGraphics_[2], true);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[1], false);
                        }
                        else
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                        }

                        tiles_[8, 4] = new Tile(tileGraphics_[18], false);
                        tiles_[9, 10] = new Tile(tileGraphics_[1], false);
                        tiles_[9, 3] = new Tile(tileGraphics_[1], false);
                    }
            }
            
            else if((roomNumber == 3) && (timeZone == 3)) // Rickety Pier.
            {
                // Only the top strip with its column 9 channel; rows 3 and below are open texture
                // 5.
                name_ = "Rickety Pier";
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                    {
                        if (y < 3)
                        {
                            if (x == 9 && y > 0)
                                tiles_[x, y] = new Tile(tileGraphics_[17], false);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[16], true);

                        }
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                    }
            }
            // Hamster Stuff.
            else if ((roomNumber == 4))
            {
                if(timeZone == 2) // Daylight, shows Hamster Meadow.
                {
                    name_ = "Hamster Field";
                    for (int y = 0; y < 15; y++)
                        for (int x = 0; x < 20; x++)
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                        }
                    
                }
                // Hamster fence.
                else if (timeZone == 1)
                {
                    name_ = "Hamsters 'r' Us";
                    for (int y = 0; y < 15; y++)
                        for (int x = 0; x < 20; x++)
                        {

                            // Fenced square from column 4 to 12 and row 4 to 10 with blocking
                            // texture 2 edges. Every non-edge cell inside satisfies the else if,
                            // so no cell is left unset.
                            if (x >= 4 && x <= 12 && y >= 4 && y <= 10)
                            {
                                if (x == 4 || x == 12 || y == 4 || y == 10)
                                    tiles_[x, y] = new Tile(tileGraphics_[2], true);
                                else if (x > 4 && x < 12 && y > 4 && y < 10)
                                tiles_[x, y] = new Tile(tileGraphics_[1], false);
                            }
                            else
                            {
                                tiles_[x, y] = new Tile(tileGraphics_[5], false);
                            }
                            // Row 9 gets two runs of textures 22, 24, 23, at columns 5 to 7 and 9
                            // to 11. [8, 10] opens the bottom fence, and columns 7 to 9 of row 6
                            // get texture 18. Repeating them each iteration means the last write
                            // to those cells is always these.
                            tiles_[5, 9] = new Tile(tileGraphics_[22], false);
                            tiles_[6, 9] = new Tile(tileGraphics_[24], false);
                            tiles_[7, 9] = new Tile(tileGraphics_[23], false);
                            tiles_[9, 9] = new Tile(tileGraphics_[22], false);
                            tiles_[10, 9] = new Tile(tileGraphics_[24], false);
                            tiles_[11, 9] = new Tile(tileGraphics_[23], false);
                            tiles_[8, 10] = new Tile(tileGraphics_[1], false);
                            tiles_[7, 6] = new Tile(tileGraphics_[18], false);
                            tiles_[8, 6] = new Tile(tileGraphics_[18], false);
                            tiles_[9, 6] = new Tile(tileGraphics_[18], false);
                        }
                        
                }
                // Middle of the night version.
                else if (timeZone == 0)
                {
                    name_ = "Desolate Wasteland";
                    for (int y = 0; y < 15; y++)
                        for (int x = 0; x < 20; x++)
                        {
                            tiles_[x, y] = new Tile(tileGraphics_[7], false);
                        }
                    tiles_[8, 8] = new Tile(tileGraphics_[20], false); // Flag.
                    tiles_[4, 10] = new Tile(tileGraphics_[19], false); // Mountains
                    tiles_[13, 9] = new Tile(tileGraphics_[20], false); // 2nd Flag.
                }
                else
                {
                    // A timeZone outside 0 to 2 gives plain texture 5 and leaves name_ unchanged.
                    for (int y = 0; y < 15; y++)
                        for (int x = 0; x < 20; x++)
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                }
            }
            // Room 5 Stuff
            else if ((roomNumber == 5)) 
            {
                if(timeZone == 0) // Daylight, Sports Time!
                {
                    name_ = "Birdley University";
                    for (int y = 0; y < 15; y++)
                    
                        for (int x = 0; x < 20; x++)
                        {
                            if (x == 0 || y == 0 || x == 19 || y >= 12)
                            {
                                tiles_[x, y] = new Tile(tileGraphics_[2], true);
                            }
                            else if (x == 7 || x == 11 && y != 5) // Hedges in sports area.
                                tiles_[x, y] = new Tile(tileGraphics_[2], true);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[9], false);

                        }
                    
                    // && binds tighter than ||, so the hedge test means all of column 7, or column
                    // 11 except row 5. Column 11 keeps a gap at row 5, while [7, 5] is set to
                    // blocking texture 26, so column 7 stays closed.
                    tiles_[7, 5] = new Tile(tileGraphics_[26], true); // Sports fields.
                    tiles_[9, 12] = new Tile(tileGraphics_[9], false);
                }
                else if (timeZone == 1) // Sunset version.
                {
                    name_ = "Birdley University";
                    for (int y = 0; y < 15; y++)

                        for (int x = 0; x < 20; x++)
                        {
                            if (x == 0 || y == 0 || x == 19 || y >= 12)
                            {
                                tiles_[x, y] = new Tile(tileGraphics_[2], true);
                            }
                            else if (x == 7 || x == 11 && y != 5)
                                tiles_[x, y] = new Tile(tileGraphics_[2], true);
                            else
                                tiles_[x, y] = new Tile(tileGraphics_[9], false);
                        }
                    
                    tiles_[7, 5] = new Tile(tileGraphics_[26], true);
                    // Sunset also puts texture 26 at [11, 5], closing the column 11 gap that
                    // timeZone 0 leaves open.
                    tiles_[11, 5] = new Tile(tileGraphics_[26], true);
                    tiles_[9, 12] = new Tile(tileGraphics_[9], false);
                }
                else if (timeZone == 2) // Alchemist's Workshop
                {
                    name_ = "Ye Olde Alchemy Workshop";
                    for (int y = 0; y < 15; y++)
                        for (int x = 0; x < 20; x++)
                        {
                            if (x >= 4 && x <= 12 && y >= 4 && y <= 10)
                            {
                                if ( x == 4 || x == 12 || y == 4 || y == 10)
                                    tiles_[x, y] = new Tile(tileGraphics_[13], true);
                                else
                                {
                                    // Inside the square, row 5 becomes a blocking row of texture
                                    // 28 from column 5 to 11. The other inner cells all pass the
                                    // else if and get floor.
                                    if (y == 5)
                                        tiles_[x, y] = new Tile(tileGraphics_[28], true);
                                    else if (x > 4 && x < 12 && y > 4 && y < 10)
                                        tiles_[x, y] = new Tile(tileGraphics_[1], false);
                                }
                            }

                            else
                                tiles_[x, y] = new Tile(tileGraphics_[5], false);
                            tiles_[6, 7] = new Tile(tileGraphics_[27], false);
                            tiles_[8, 10] = new Tile(tileGraphics_[1], false);
                        }
                }
                else if (timeZone == 3) // Ye olde Druids
                {
                    name_ = "Druid's Hut";
                    for (int y = 0; y < 15; y++)
                        for (int x = 0; x < 20; x++)
                        {
                            if (x >= 4 && x <= 12 && y >= 4 && y <= 10)
                            {
                                if (x == 4 || x == 12 || y == 4 || y == 10)
                                    tiles_[x, y] = new Tile(tileGraphics_[29], true);
                                
                                else if (x > 4 && x < 12 && y > 4 && y < 10)
                                        tiles_[x, y] = new Tile(tileGraphics_[1], false);
                            }

                            else
                                tiles_[x, y] = new Tile(tileGraphics_[5], false);
                            tiles_[6, 7] = new Tile(tileGraphics_[27], false);
                            // The same 15-over-14 pair as the henge pillars, but created passable
                            // here.
                            tiles_[3, 6] = new Tile(tileGraphics_[15], false);
                            tiles_[3, 7] = new Tile(tileGraphics_[14], false);
                            tiles_[8, 10] = new Tile(tileGraphics_[1], false);
                        }
                }
                else
                {
                    for (int y = 0; y < 15; y++)
                        for (int x = 0; x < 20; x++)
                            tiles_[x, y] = new Tile(tileGraphics_[5], false);
                }
                
            }
            else
            {
                // Big empty area.
                for (int y = 0; y < 15; y++)
                    for (int x = 0; x < 20; x++)
                        tiles_[x, y] = new Tile(tileGraphics_[5], false);
            }

            // Applied after the branch for any timeZone. In the house it replaces texture 9 at
            // [16, 2]; for timeZone 2 or 3 it lands in the empty area.
            if (roomNumber == 0)
            {
                tiles_[16, 2] = new Tile(tileGraphics_[0], false);
            }

            // Runs last, so rows 13 and 14 become road in every layout, replacing whatever the
            // branch put there.
            placeRoad(timeZone);

        }
        /// <summary>
        /// Rebuilds the grid into a ring of blocking texture 17 over columns 6 to 11 and rows 3 to
        /// 9, with floor inside, a doorway at [7, 9] and texture 30 at [9, 7]. The three henge
        /// pillars surround it, and the road uses timeZone 0 textures. The result does not depend
        /// on any time zone, and it needs tileGraphics_ to hold index 30.
        /// </summary>
        public void makeCultHQ()
        {
            name_ = "Children of the Stars Cult HQ";
            for (int y = 0; y < 15; y++)
                for (int x = 0; x < 20; x++)
                {
                    if (x > 5 && x < 12 && y > 2 && y < 10)
                    {
                        if (x == 6 || x == 11 || y == 3 || y == 9)
                            tiles_[x, y] = new Tile(tileGraphics_[17], true);
                        else
                            tiles_[x, y] = new Tile(tileGraphics_[1], false);
                    }
                    else
                    {
                        tiles_[x, y] = new Tile(tileGraphics_[5], false);
                    }
                    tiles_[7, 9] = new Tile(tileGraphics_[1], false);
                    tiles_[9, 7] = new Tile(tileGraphics_[30], false);
                    tiles_[5, 2] = new Tile(tileGraphics_[15], true);
                    tiles_[5, 3] = new Tile(tileGraphics_[14], true);
                    tiles_[13, 2] = new Tile(tileGraphics_[15], true);
                    tiles_[13, 3] = new Tile(tileGraphics_[14], true);
                    tiles_[9, 11] = new Tile(tileGraphics_[15], true);
                    tiles_[9, 12] = new Tile(tileGraphics_[14], true);

                }
            placeRoad(0);
        }
        
        /// <summary>
        /// Same fenced square and bottom doorway as the timeZone 1 hamster layout, but both row 9
        /// runs and the row 6 run use texture 18. The road uses timeZone 0 textures.
        /// </summary>
        public void makeJewellers()
        {
            name_ = "Jewels 'r' Us";
            for (int y = 0; y < 15; y++)
                for (int x = 0; x < 20; x++)
                {
                    if (x >= 4 && x <= 12 && y >= 4 && y <= 10)
                    {
                        if (x == 4 || x == 12 || y == 4 || y == 10)
                            tiles_[x, y] = new Tile(tileGraphics_[2], true);
                        else if (x > 4 && x < 12 && y > 4 && y < 10)
                            tiles_[x, y] = new Tile(tileGraphics_[1], false);
                    }

                    else
                        tiles_[x, y] = new Tile(tileGraphics_[5], false);
                    tiles_[5, 9] = new Tile(tileGraphics_[18], false);
                    tiles_[6, 9] = new Tile(tileGraphics_[18], false);
                    tiles_[7, 9] = new Tile(tileGraphics_[18], false);
                    tiles_[9, 9] = new Tile(tileGraphics_[18], false);
                    tiles_[10, 9] = new Tile(tileGraphics_[18], false);
                    tiles_[11, 9] = new Tile(tileGraphics_[18], false);
                    tiles_[8, 10] = new Tile(tileGraphics_[1], false);
                    tiles_[7, 6] = new Tile(tileGraphics_[18], false);
                    tiles_[8, 6] = new Tile(tileGraphics_[18], false);
                    tiles_[9, 6] = new Tile(tileGraphics_[18], false);
                }
            placeRoad(0);
        }
        /// <summary>
        /// Read-only; the value comes from the field default, drawRoom's named branches or the make
        /// methods.
        /// </summary>
        public string Name
        {
            get { return name_; }
        }
    }
}

/*
 * Moves a 40-pixel sprite across a room's tile grid one tile at a time, in 2-pixel increments, and
 * lets it swap items with the tile it stands on. step starts a move only when the position sits
 * exactly on a tile boundary: it sets the facing and checks the neighbouring tile. move then
 * carries the sprite along on each call until it lands on the next boundary. Both share the
 * position, the facing and an animation counter, which draw turns into a frame from a sprite sheet
 * whose rows are facings.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace ProfBluebird
{
    class Player
    {
        private int x_;
        private int y_;
        /// <summary>
        /// Facing codes are 0 up, 1 right, 2 down and 3 left; the same value picks the sprite sheet
        /// row in draw.
        /// </summary>
        private int facing_ = 3;
        private Texture2D graphic_;
        /// <summary>
        /// Counts 2-pixel moves; move resets it at 20, so draw cycles through four frames of five
        /// moves each.
        /// </summary>
        private int animation_;
        private Room surroundings_;
        private Item[] inventory_ = new Item[3];
        private bool[] ingredients_ = new bool[9];
        public Player(int x, int y, Texture2D graphic, Room surroundings)
        {
            x_ = x;
            y_ = y;
            graphic_ = graphic;
            surroundings_ = surroundings;
        }
        public void step(int direction)
        {
            // A new step may only begin on a tile boundary, so calls made mid-tile are ignored and
            // a move cannot change direction halfway. The first 2-pixel shift knocks the position
            // off the boundary, which is what lets move continue it.
            if (x_ % 40 == 0 && y_ % 40 == 0)
            {
                facing_ = direction;
                switch (direction)
                {
                    case 0:
                        // Each case checks the grid edge before indexing the neighbour, so the
                        // index stays in range; for example, at y 0 the tile row is 0 and moving
                        // up is refused.
                        if ((y_ / 40 > 0) && (!surroundings_.Tiles[x_ / 40, y_ / 40 - 1].isSolid))
                        {
                            y_ -= 2;
                            animation_++;
                        }
                        break;
                    case 1:
                        if ((x_ / 40 < surroundings_.Tiles.GetLength(0) - 1) && (!surroundings_.Tiles[x_ / 40 + 1, y_ / 40].isSolid))
                        {
                            x_ += 2;
                            animation_++;
                        }
                        break;
                    case 2:
                        if ((y_ / 40 < surroundings_.Tiles.GetLength(1) - 1) && (!surroundings_.Tiles[x_ / 40, y_ / 40 + 1].isSolid))
                        {
                            y_ += 2;
                            animation_++;
                        }
                        break;
                    case 3:
                        if ((x_ / 40 > 0) && (!surroundings_.Tiles[x_ / 40 - 1, y_ / 40].isSolid))
                        {
                            x_ -= 2;
                            animation_++;
                        }
                        break;
                }
            }
        }
        public void move()
        {
            // Continues along whichever axis is off a boundary, in the facing direction. Twenty
            // calls of 2 pixels cross one 40-pixel tile, after which every branch fails until step
            // is called again.
            if (x_ % 40 != 0 && facing_ == 1)
            {
                if ((x_ + 2) <= 760)
                {
                    x_ += 2;
                    animation_++;
                }
            }
            else if (x_ % 40 != 0 && facing_ == 3)
            {
                if ((x_ - 2) >= 0)
                {
                    x_ -= 2;
                    animation_++;
                }
            }
            else if (y_ % 40 != 0 && facing_ == 0)
            {
                if ((y_ - 2) >= 0)
                {
                    y_ -= 2;
                    animation_++;
                }
            }
            else if (y_ % 40 != 0 && facing_ == 2)
            {
                if ((y_ + 2) <= 560)
                {
                    y_ += 2;
                    animation_++;
                }
            }
            if (animation_ == 20) animation_ = 0;
        }
        public void draw(SpriteBatch sb)
        {
            // The source column is animation_ / 5 times 40; for example, a counter of 12 gives
            // column 2 at x 80.
            sb.Draw(graphic_, new Rectangle(x_, y_, 40, 40), new Rectangle(animation_ / 5 * 40, facing_ * 40, 40, 40), Color.White);
        }
        public void putItem()
        {

            // Rotates the three slots through the current tile: with slots A, B, C and tile
            // content D, the tile gets A and the slots become B, C, D. Empty slots rotate the same
            // way.
            if (x_ % 40 == 0 && y_ % 40 == 0)
            {
                Item item = surroundings_.Tiles[x_ / 40, y_ / 40].Content;
                surroundings_.Tiles[x_ / 40, y_ / 40].Content = inventory_[0];
                inventory_[0] = inventory_[1];
                inventory_[1] = inventory_[2];
                inventory_[2] = item;
            }
        }
        public int amountIngredients
        {
            get
            {
                // Counts the set ingredient flags, giving 0 to 9.
                int i = 0;
                for (int j = 0; j < ingredients_.Length; j++)
                {
                    if (ingredients_[j]) i++;
                }
                return i;
            }
        }
        public Item[] Inventory
        {
            get
            {
                // Returns the array itself, so callers that change its elements change this
                // inventory.
                return inventory_;
            }
            set
            {
                inventory_ = value;
            }
        }
        public int X
        {
            get
            {
                return x_;
            }
            set
            {
                x_ = value;
            }
        }
        public int Y
        {
            get
            {
                return y_;
            }
            set
            {
                y_ = value;
            }
        }
        public Room Surroundings
        {
            get
            {
                return surroundings_;
            }
            set
            {
                // Tile lookups use the current position against the new room's grid, so the
                // position has to fit inside it.
                surroundings_ = value;
            }
        }
    }
}

/*
 * Represents one map cell as a texture, a solidity flag and two optional occupants, an Item and a
 * Person. Both occupants stay null until assigned through Content or Occupier. Assigning null
 * clears them again. The draw method paints only the cell's own texture, untinted at the given
 * pixel position, and never draws the item or person held by the cell.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ProfBluebird
{
    class Tile
    {

        public Texture2D graphic;
        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public bool isSolid;
        /// <summary>
        /// Null means the cell holds no item; the same holds for person_ and occupants.
        /// </summary>
        private Item content_ = null;
        private Person person_ = null;
        
        public Tile(Texture2D graphic, bool isSolid)
        {
            this.graphic = graphic;
            this.isSolid = isSolid;
            
        }
        
        public void draw(SpriteBatch sb, int x, int y)
        {
            sb.Draw(graphic, new Vector2(x,y), Color.White); 
        }

        public Item Content
        {
            get { return content_;}
            set { content_ = value;}
        }

        /// <summary>
        /// Graphic and the public graphic field refer to the same texture, so setting either one
        /// changes what draw shows.
        /// </summary>
        public Texture2D Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        public Person Occupier
        {
            get { return person_; }
            set { person_ = value; }
        }


    }
}

/*
 * Holds a named item and its texture. The name is fixed at construction, and draw paints the
 * texture untinted, with its top-left corner at the given pixel position, into a SpriteBatch that
 * must already be begun.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ProfBluebird
{
    class Item
    {
        private string name_;
        private Texture2D graphic_;
        private bool consumable_;

        public Item(string name, Texture2D graphic)
        {
            name_ = name;
            graphic_ = graphic;
        }

        public String Name
        {
            get { return name_; }
        }

        public void draw(SpriteBatch sb, int x, int y)
        {
            sb.Draw(graphic_, new Vector2(x, y), Color.White);
        }
    }
}

/*
 * Shows a text bubble at a fixed place near the top of the screen and can link to a following
 * bubble through Next, forming a chain that the caller walks.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace ProfBluebird
{
    class SpeechBubble
    {
        private Texture2D graphic_;
        private string speech_;
        private SpeechBubble next_;
        private SpriteFont font_;
        public SpeechBubble(Texture2D graphic, string speech, SpriteFont font, SpeechBubble next = null)
        {
            graphic_ = graphic;
            speech_ = speech;
            next_ = next;
            font_ = font;
        }
        public void draw(SpriteBatch sb)
        {
            // The text is drawn 8 pixels right of and 4 pixels below the bubble graphic's corner
            // at (0, 40).
            sb.Draw(graphic_, new Vector2(0,40), Color.White);
            sb.DrawString(font_ , speech_ , new Vector2 (8, 44), Color.White);
        }
        public String Text
        {
            get
            {
                return speech_;
            }
            set
            {
                speech_ = value;
            }
        }
        public SpeechBubble Next
        {
            get
            {
                // Null by default, when no following bubble was given to the constructor.
                return next_;
            }
            set
            {
                next_ = value;
            }
        }
        
    }
}

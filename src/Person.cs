/*
 * Models a character drawn with one of two textures. The Condition value (0 healthy, 1 dead) picks
 * the texture, and when it is nonzero the Dialog getter substitutes death text in the stored
 * speech bubble.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ProfBluebird
{
    class Person
    {

        private SpeechBubble dialog_;
        private Texture2D[] graphic_ = new Texture2D[2];

        /// <summary>
        /// Used directly as an index into graphic_, so only 0 and 1 are valid; any other value
        /// makes draw throw.
        /// </summary>
        private int condition_ = 0; // healthy

        public Person(Texture2D healthyGraphic, Texture2D deadGraphic, SpeechBubble dialog)
        {
            graphic_[0] = healthyGraphic;
            graphic_[1] = deadGraphic;
            dialog_ = dialog;
        }

        public void draw(SpriteBatch sb, int x, int y)
        {
            sb.Draw(graphic_[condition_], new Vector2(x, y), Color.White);
        }

        public SpeechBubble Dialog
        {
            // Any nonzero condition writes "Dead..." into the stored bubble, and nothing here
            // restores the earlier text if Condition returns to 0.
            get { if (condition_ == 0) { return dialog_; } else { dialog_.Text = "Dead..."; return dialog_; } }
            set { dialog_ = value; }
        }

        public int Condition
        {
            get { return condition_; }
            // No range check here.
            set { condition_ = value; }
        }
    }
}

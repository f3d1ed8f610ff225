using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Linq;

namespace ProfBluebird
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Player player;//moves around the world

        /// <summary>
        /// Rooms are indexed as rooms[era, room]. Room numbers run left to right from 0 to 7 and
        /// are walked through via the screen edges.
        /// </summary>
        int currentRoom = 0;//player's current room
        //0 is Bluebird Lab
        //1 is Pigeon House
        int currentTime = 0;//gregory's current time
        //0 is present
        //1 is past
        //2 is Victorian times
        //3 is royal times
        Room[,] rooms = new Room[4,8];

        SoundEffect gunshot;

        Person GhostHarry;
        int introFrame = 0;

        Person Alien2;
        bool alienWorld = false;

        Person Cultist;

        /// <summary>
        /// The game starts in mode 6 (intro), and each mode is handled by one branch in Update and
        /// Draw.
        /// </summary>
        int gameMode = 6;
        //1 - normal gameplay
        //2 - speech
        //4 - time control
        //5 - ending
        //6 - intro
        KeyboardState previous;
        SpeechBubble currentDialog;
        Song gameMusic;
        Texture2D[] potionBarGraphics = new Texture2D[10];
        SpriteFont smallFont;
        SpriteFont bigFont;
        Texture2D speechBubble;
        Texture2D[] tileGraphics = new Texture2D[40];
        Texture2D[] itemGraphics = new Texture2D[17];
        Texture2D[] timeControls = new Texture2D[4];
        Texture2D[] alienGraphics = new Texture2D[2];
        Texture2D[] endings = new Texture2D[8];
        Texture2D[] intros = new Texture2D[6];
        string[] ingredients = new string[]{"The Blood of an Emo","A Beaker of Orphan Tears","A Blob of Ectoplasm","A Brown Hamster","A White Hamster","A Martian Rock","The Heart of the Ocean","Deadly Nightshade Extract","An Eagle's Brain","A Gold Ring"};
        int cureProgress = 0;
        int currentEnding = 0;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Only the height is set. Tile maths elsewhere assumes 40-pixel tiles on an 800-by-600
            // screen, giving 20 by 15 tiles.
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //Load in all the potion meter bar graphics
            for (int i = 0; i < potionBarGraphics.Length; i++)
            {
                potionBarGraphics[i] = Content.Load<Texture2D>("potionbar/potionbar"+i);
            }

            //Load all the tile graphics
            for (int i = 0; i < tileGraphics.Length; i++)
            {
                tileGraphics[i] = Content.Load<Texture2D>("tiles/" + i);
            }

            //Time to load all the item graphics
            for (int i=0; i < itemGraphics.Length; i++)
            {
                itemGraphics[i] = Content.Load<Texture2D>("items/" + i);
            }

            //Load time control graphics
            for (int i = 0; i < timeControls.Length; i++)
            {
                timeControls[i] = Content.Load<Texture2D>("timecontrols/" + i);
            }

            //Time to load all the ending graphics
            for (int i = 0; i < endings.Length; i++)
            {
                endings[i] = Content.Load<Texture2D>("endings/ending" + (i + 1));
            }

            //Load all aliens
            for (int i = 0; i < alienGraphics.Length; i++)
            {
                alienGraphics[i] = Content.Load<Texture2D>("people/alien/" + i);
            }

            //Time to load all the intro graphics
            for (int i = 0; i < intros.Length; i++)
            {
                intros[i] = Content.Load<Texture2D>("intros/" + i);
            }
            
            //Load speech bubble
            speechBubble = Content.Load<Texture2D>("speechbubble");

            //Loading SpriteFonts
            smallFont = Content.Load<SpriteFont>("smallfont");
            bigFont = Content.Load<SpriteFont>("bigfont");

            //loading soundfx
            gunshot = Content.Load<SoundEffect>("Blow4");

            //Loading Music
            gameMusic = Content.Load<Song>("music");
            // Repeat is set before Play so the single track loops for the whole game.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(gameMusic);
            
            //Time to make the rooms
            for (int j = 0; j < rooms.GetLength(1); j++)
            {
                for (int i = 0; i < rooms.GetLength(0); i++)
                {
                    // Each Room receives its era and room index. Loading tiles and items by index
                    // means every index from 0 to Length-1 must exist in the content folder.
                    rooms[i, j] = new Room(tileGraphics,itemGraphics,i,j,alienGraphics);
                }
            }
            
            //Time to make the people

            Person MrsBluebird1 = new Person(Content.Load<Texture2D>("people/mrsbluebirdsick/0"), Content.Load<Texture2D>("people/mrsbluebirdsick/1"), new SpeechBubble(speechBubble,"MRS. BLUEBIRD\n*cough* *cough* Please Gregory... I feel ever so weak...",bigFont));
            rooms[0, 0].Tiles[2, 2].Occupier = MrsBluebird1;
            //Put a gun and an empty beaker into the Bluebirds' house
            rooms[0, 0].Tiles[11, 2].Content = new Item("A Loaded Handgun", itemGraphics[2]);
            rooms[0, 0].Tiles[11, 3].Content = new Item("An Empty Beaker", itemGraphics[4]);

            Person MrsBluebird2 = new Person(Content.Load<Texture2D>("people/mrsbluebirdhealthy/0"), Content.Load<Texture2D>("people/mrsbluebirdhealthy/1"), new SpeechBubble(speechBubble, "MRS. BLUEBIRD\nHello Gregory! You're always tinkering in that lab of yours.\nI wonder what you could be up to...",bigFont));
            rooms[1, 0].Tiles[2, 8].Occupier = MrsBluebird2;

            Person HarryPigeonOld = new Person(Content.Load<Texture2D>("people/harrypigeonold/0"), Content.Load<Texture2D>("people/harrypigeonold/1"), new SpeechBubble(speechBubble, "HARRY PIGEON\nAh! What a lovely day it is! The sun is shining, the neighbours\nare singing! Can you believe I was such a pessimist just a \nfew years ago?",bigFont));
            rooms[0, 1].Tiles[8, 2].Occupier = HarryPigeonOld;
            //Put a bag of oranges in Harry's house
            rooms[0, 1].Tiles[4, 4].Content = new Item("A Bag of Oranges", itemGraphics[10]);

            Person HarryPigeonYoung = new Person(Content.Load<Texture2D>("people/harrypigeonyoung/0"), Content.Load<Texture2D>("people/harrypigeonyoung/1"), new SpeechBubble(speechBubble, "HARRY PIGEON\nAll the world is darkness and pain...",bigFont));
            rooms[1, 1].Tiles[8, 2].Occupier = HarryPigeonYoung;

            Person VictorianHarry = new Person(Content.Load<Texture2D>("people/victorianharry/0"), Content.Load<Texture2D>("people/victorianharry/1"), new SpeechBubble(speechBubble,"SIR HAROLD\nCan I interest you in an orphan, sir? They're\nwell trained for all sort of manual labour.",bigFont));
            rooms[2, 1].Tiles[8, 2].Occupier = VictorianHarry;

            //Get an orphan idling about in Victorian Harry's house
            Person Orphan = new Person(Content.Load<Texture2D>("people/orphan/0"), Content.Load<Texture2D>("people/orphan/1"), new SpeechBubble(speechBubble,"ORPHAN\nPlease sir, have you any food?",bigFont));
            rooms[2, 1].Tiles[4, 8].Occupier = Orphan;
            //Put a teddy bear in Victorian Harry's house
            rooms[2, 1].Tiles[5, 8].Content = new Item("A Stolen Teddybear", itemGraphics[5]);

            Person KingHarry = new Person(Content.Load<Texture2D>("people/kingharry/0"),Content.Load<Texture2D>("people/kingharry/1"),new SpeechBubble(speechBubble,"KING HAROLD\nOne is not amused!",bigFont));
            rooms[3, 1].Tiles[8, 2].Occupier = KingHarry;

            Person Alien1 = new Person(Content.Load<Texture2D>("people/alien/0"), Content.Load<Texture2D>("people/alien/1"), new SpeechBubble(speechBubble, "BLURG\nI'm feeling sick. I'll die if I don't get vitamins...", bigFont));
            // Alien2 is kept as a field because it is placed into era 2 only after the oranges are
            // given.
            Alien2 = new Person(Content.Load<Texture2D>("people/alien/0"), Content.Load<Texture2D>("people/alien/1"), new SpeechBubble(speechBubble, "BLURG\nI've finally finished my death machine! Now this\nplanet will be mine!", bigFont));
            rooms[3, 2].Tiles[10, 7].Occupier = Alien1;

            Person Druid = new Person(Content.Load<Texture2D>("people/druid/0"), Content.Load<Texture2D>("people/druid/1"), new SpeechBubble(speechBubble, "DRUID\nBehold my magical golden ring!", bigFont));
            rooms[3, 5].Tiles[6, 6].Occupier = Druid;

            Person Wizard = new Person(Content.Load<Texture2D>("people/wizard/0"), Content.Load<Texture2D>("people/wizard/1"), new SpeechBubble(speechBubble, "ALCHEMIST\nI have everything an alchemist could need.", bigFont));
            rooms[2, 5].Tiles[6, 6].Occupier = Wizard;

            Person Professor1 = new Person(Content.Load<Texture2D>("people/professor/0"), Content.Load<Texture2D>("people/professor/1"), new SpeechBubble(speechBubble,"PROFESSOR SPARROW\nYou can't get into the biology room without a \nmedicine degree.",bigFont));
            rooms[0, 5].Tiles[9, 2].Occupier = Professor1;

            Person Professor2 = new Person(Content.Load<Texture2D>("people/professor/0"), Content.Load<Texture2D>("people/professor/1"), new SpeechBubble(speechBubble,"GRADUATE SPARROW\nI just got my medicine degree! Look at it!",bigFont));
            rooms[1, 5].Tiles[9, 2].Occupier = Professor2;

            //Put a Seaworthy Ship Plan at the Jewellers
            rooms[0, 3].Tiles[8, 4].Content = new Item("Unsinkable Ship Plans",itemGraphics[6]);
            //And at the Other Guy's house
            rooms[1, 3].Tiles[8, 4].Content = new Item("Unsinkable Ship Plans", itemGraphics[6]);
            //And put a Titanic plan at VH's place
            rooms[2, 3].Tiles[8, 4].Content = new Item("Titanic Plans", itemGraphics[7]);

            //Put a Brown Hamster in the park
            rooms[1, 4].Tiles[6, 9].Content = new Item("A Brown Hamster", itemGraphics[8]);
            //Put a White Hamster in the Birthday room
            rooms[2, 4].Tiles[8, 7].Content = new Item("A White Hamster", itemGraphics[9]);

            //Put in a bit of nightshade in the Find-Some-Drugs Lane
            rooms[2, 5].Tiles[5, 7].Content = new Item("Deadly Nightshade Extract", itemGraphics[15]);

            //Put an Eagle brain in the Biology building
            rooms[0, 5].Tiles[2, 2].Content = new Item("An Eagle's Brain", itemGraphics[13]);

            //Put a syringe of cure in the Bluebird Lab
            rooms[0, 0].Tiles[11, 4].Content = new Item("Antidote Syringe", itemGraphics[16]);


            //Initialise other people
            currentDialog = new SpeechBubble(speechBubble, "Speech test!\nNew line!",bigFont);
            //Harry Cover
            GhostHarry = new Person(Content.Load<Texture2D>("people/ghostharry/0"),Content.Load<Texture2D>("people/ghostharry/1"),new SpeechBubble(speechBubble,"GHOST OF KING HAROLD\nOne is not amused!",bigFont));

            Cultist = new Person(Content.Load<Texture2D>("people/cultist/0"), Content.Load<Texture2D>("people/cultist/1"), new SpeechBubble(speechBubble, "BROTHER STEPHEN\nWe await the return of our alien masters. Would you like\nsome Kool Aid?", bigFont));

            //Then add the player
            player = new Player(120,80,Content.Load<Texture2D>("professor"),rooms[currentTime, currentRoom]);

        }

            

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //Get controller adn check for exit
            // Back on the first gamepad quits from any mode.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();
            /*
             * The building blocks of all the gameplay is computing new values of where the player is
             * due to the WASD keys, and computing what happens when Enter is pressed, this bit controls
             * the WASD keys first
             */
            if (gameMode == 1)
            {
                // Only one direction is handled per frame, in W, D, S, A priority order.
                if (Keyboard.GetState().IsKeyDown(Keys.W))
                {
                    player.step(0);
                }

                else if (Keyboard.GetState().IsKeyDown(Keys.D))
                {
                    // Crossing to the next room is allowed only from the rightmost 40-pixel column
                    // (x 760 on the 800-pixel-wide screen) and only in the bottom rows (tile row
                    // 13 or lower). The player keeps the same Y and era and appears at x 0 in the
                    // neighbouring room.
                    if (player.X == (800 - 40) && currentRoom < rooms.GetLength(1) - 1 && player.Y / 40 >= 13) {
                        player.X = 0;
                        currentRoom++;
                        player.Surroundings = rooms[currentTime, currentRoom];
                    }
                    else
                    player.step(1);
                }

                else if (Keyboard.GetState().IsKeyDown(Keys.S))
                {
                    player.step(2);
                }

                else if (Keyboard.GetState().IsKeyDown(Keys.A))
                {
                    // This mirrors the right-edge exit. From column 0 in the bottom rows, the
                    // player reappears at x 760 in the previous room.
                    if (player.X == 0 && currentRoom > 0 && player.Y / 40 >= 13)
                    {
                        player.X = 760;
                        currentRoom--;
                        player.Surroundings = rooms[currentTime, currentRoom];
                    }
                    else
                        player.step(3);
                }
                /*
                 * This next section is for computing what happens when you press Enter
                 * There are several different possibilities
                 */
                if (Keyboard.GetState().IsKeyDown(Keys.Enter) && !previous.IsKeyDown(Keys.Enter))
                {
                    //MEDDLE WITH TIME
                    if (rooms[currentTime, currentRoom].Tiles[player.X / 40, player.Y / 40].Graphic == tileGraphics[0])
                    {
                        // Mode 4 only picks an era. The player's Surroundings are not changed
                        // until Enter is pressed again in mode 4.
                        gameMode = 4;//change game state
                    }
                    //WASH HANDS
                    else if (rooms[currentTime, currentRoom].Tiles[player.X / 40, player.Y / 40].Graphic == tileGraphics[11])
                    {
                        // Only an item named in the ingredients array counts toward the cure. Any
                        // other item stays in slot 0 untouched.
                        if (player.Inventory[0] != null && ingredients.Contains(player.Inventory[0].Name))
                        {
                            // cureProgress indexes potionBarGraphics, which has 10 entries, so it
                            // is clamped at 9. A tenth ingredient is still consumed but adds
                            // nothing.
                            if (cureProgress != 9)
                            {
                                cureProgress++;
                            }
                            // Using slot 0 shifts slots 1 and 2 down and empties slot 2. This
                            // assumes the inventory has exactly three slots, and every consuming
                            // branch below repeats the same shift.
                            player.Inventory[0] = player.Inventory[1];
                            player.Inventory[1] = player.Inventory[2];
                            player.Inventory[2] = null;
                        }
                    }
                    //GUN SOMEONE
                    else if (player.Inventory[0] != null && player.Inventory[0].Name == "A Loaded Handgun" &&
                        rooms[currentTime, currentRoom].Tiles[player.X / 40, player.Y / 40].Occupier != null
                        && rooms[currentTime, currentRoom].Tiles[player.X / 40, player.Y / 40].Occupier.Condition == 0)
                    {
                        gunshot.Play();
                        // The victim is marked with Condition 1 before the specific branches run.
                        // The gun check requires Condition 0, so each occupier can be shot only
                        // once, and shooting anyone not matched below only changes their
                        // Condition.
                        rooms[currentTime, currentRoom].Tiles[player.X / 40, player.Y / 40].Occupier.Condition = 1;
                        //KILL SICK MRS BLUEBIRD
                        if (currentTime == 1 && currentRoom == 0 && player.X / 40 == 2 && player.Y / 40 == 8)
                        {
                            // The shot is fired in the past, but the effect lands on the
                            // present-day occupier at (2,2) of rooms[0,0], and the game ends at
                            // once with ending 7.
                            rooms[0, 0].Tiles[2, 2].Occupier.Condition = 1;
                            currentEnding = 7;
                            gameMode = 5;
                        }
                        //KILL YOUTHFUL HARRY PIGEON
                        else if (currentTime == 1 && currentRoom == 1 && player.X / 40 == 8 && player.Y / 40 == 2)
                        {
                            // Killing Harry in era 1 drops the ingredient beside him and removes
                            // his era-0 self and his oranges. The oranges are the only food used
                            // by the alien branch below.
                            rooms[1, 1].Tiles[7, 2].Content = new Item("The Blood of an Emo", itemGraphics[3]);
                            rooms[0, 1].Tiles[8, 2].Occupier = null;
                            rooms[0, 1].Tiles[4, 4].Content = null;
 
                        }
                        //KILL THE PRESENT DAY HARRY
                        else if (currentTime == 2 && currentRoom == 1 && player.X / 40 == 8 && player.Y / 40 == 2)
                        {
                            // Killing him in era 2 also removes his later selves in eras 1 and 0,
                            // again taking the oranges with them.
                            rooms[0, 1].Tiles[8, 2].Occupier = null;
                            rooms[1, 1].Tiles[8, 2].Occupier = null;
                            rooms[0, 1].Tiles[4, 4].Content = null;
                        }
                        //KILL THE FUTURE HARRY
                        else if (currentTime == 3 && currentRoom == 1 && player.X / 40 == 8 && player.Y / 40 == 2)
                        {
                            // Era 3 is the earliest Harry, so every later Harry is cleared. The
                            // ghost takes his place in the present, and the ectoplasm appears in
                            // the present room.
                            rooms[0, 1].Tiles[7, 2].Content = new Item("A Blob of Ectoplasm", itemGraphics[0]);
                            rooms[0, 1].Tiles[8, 2].Occupier = GhostHarry;
                            rooms[1, 1].Tiles[8, 2].Occupier = null;
                            rooms[2, 1].Tiles[8, 2].Occupier = null;
                            rooms[0, 1].Tiles[4, 4].Content = null;
                        }
                        //KILL THE ALIEN FROM THE FUTURE
                        else if (currentTime == 3 && currentRoom == 2 && player.X / 40 == 10 && player.Y / 40 == 7)
                        {
                            // This undoes the alien takeover made by the oranges branch. It
                            // removes era 2's Alien2 and the Martian Rock in era 1, and it
                            // rewrites the same eight tiles with graphic 5, not solid.
                            rooms[2, 2].Tiles[10, 7].Occupier = null;
                            rooms[1, 2].Tiles[10, 7].Content = null;
                            //turn into cult HQ
                            rooms[2, 2].Tiles[10, 6] = new Tile(tileGraphics[5],false);
                            rooms[2, 2].Tiles[11, 6] = new Tile(tileGraphics[5],false);
                            rooms[2, 2].Tiles[10, 5] = new Tile(tileGraphics[5],false);
                            rooms[2, 2].Tiles[11, 5] = new Tile(tileGraphics[5],false);
                            rooms[2, 2].Tiles[12, 5] = new Tile(tileGraphics[5],false);
                            rooms[2, 2].Tiles[11, 4] = new Tile(tileGraphics[5],false);
                            rooms[2, 2].Tiles[12, 4] = new Tile(tileGraphics[5],false);
                            rooms[2, 2].Tiles[13, 4] = new Tile(tileGraphics[5],false);
                            // With alienWorld false, Draw uses the ordinary room view for the
                            // present again, and the syringe and "cool professor" endings pick the
                            // non-alien variants.
                            alienWorld = false;
                        }
                        //KILL THE ALIEN FROM THE PRESENT
                        else if (currentTime == 2 && currentRoom == 2 && player.X / 40 == 10 && player.Y / 40 == 7)
                        {
                            // Killing the alien in era 2 also removes the rock from era 1 and
                            // turns the present-day room 2 into the cult headquarters with the
                            // Cultist placed in it.
                            rooms[1, 2].Tiles[10, 7].Content = null;
                            alienWorld = false;//change to cult view
                            rooms[0, 2].makeCultHQ();
                            rooms[0, 2].Tiles[9, 6].Occupier = Cultist;
                        }
                        //KILL THE DRUID
                        else if (currentTime == 3 && currentRoom == 5 && player.X / 40 == 6 && player.Y / 40 == 6)
                        {
                            // Killing the druid in era 3 removes the alchemist and his nightshade
                            // from era 2 and drops the gold ring beside the druid's tile.
                            rooms[2, 5].Tiles[6, 6].Occupier = null;
                            rooms[2, 5].Tiles[5, 7].Content = null;
                            rooms[3, 5].Tiles[7, 6].Content = new Item("A Gold Ring", itemGraphics[14]);
                        }
                        //KILL THE OTHER PROFESSOR
                        else if (currentTime == 1 && currentRoom == 5 && player.X / 40 == 9 && player.Y / 40 == 2)
                        {
                            // Killing the era-1 professor removes his present self (the one
                            // blocking biology) and leaves the medicine degree in era 1.
                            rooms[0, 5].Tiles[9, 2].Occupier = null;
                            rooms[1, 5].Tiles[10, 2].Content = new Item("A Degree in Medicine",itemGraphics[7]);
                        }
                        //KILL THE COOL PROFESSOR
                        else if (currentTime == 0 && currentRoom == 0 && player.X / 40 == 2 && player.Y / 40 == 2)
                        {
                            // Shooting the present-day occupier at (2,2) always ends the game. The
                            // ending index depends only on whether the alien takeover is in
                            // effect.
                            if (alienWorld)
                            {
                                currentEnding = 6;
                            }
                            else
                            {
                                currentEnding = 7;
                            }
                            gameMode = 5;
                        }
                        //CURE MRS BLUEBIRD
                        else if (currentTime == 1 && currentRoom == 0 && player.X / 40 == 2 && player.Y / 40 == 8)
                        {
                            currentEnding = 7;
                            gameMode = 5;
                        }

                    }
                    //GIVE OUT FOOD
                    else if (player.Inventory[0] != null && player.Inventory[0].Name == "A Bag of Oranges" && currentRoom == 2
                        && currentTime == 3 && player.X / 40 == 10 && player.Y / 40 == 7)
                    {
                        // Feeding the alien (era 3, room 2, tile 10,7) consumes the oranges and
                        // changes every later era. Alien2 appears in era 2, the Martian Rock
                        // appears in era 1, and eight era-2 tiles become the solid alien HQ graphics
                        // (31, 32 and 34 to 39).
                        player.Inventory[0] = player.Inventory[1];//Empty
                        player.Inventory[1] = player.Inventory[2];
                        player.Inventory[2] = null;
                        currentDialog = new SpeechBubble(speechBubble, "BLURG:\nThank you earthling! Because of you, I will survive!",bigFont);
                        // The alien's own dialog is replaced as well, so talking to him again
                        // later repeats the thanks instead of the sick line.
                        rooms[3, 2].Tiles[10, 7].Occupier.Dialog = new SpeechBubble(speechBubble, "BLURG:\nThank you earthling! Because of you, I will survive!",bigFont);
                        rooms[2, 2].Tiles[10, 7].Occupier = Alien2;
                        //Make town square into alien HQ
                        rooms[1, 2].Tiles[10, 7].Content = new Item("A Martian Rock", itemGraphics[11]);//Give him whatever he says he wants
                        rooms[2, 2].Tiles[10, 6] = new Tile(tileGraphics[31],true);
                        rooms[2, 2].Tiles[11, 6] = new Tile(tileGraphics[32],true);
                        rooms[2, 2].Tiles[10, 5] = new Tile(tileGraphics[34],true);
                        rooms[2, 2].Tiles[11, 5] = new Tile(tileGraphics[39],true);
                        rooms[2, 2].Tiles[12, 5] = new Tile(tileGraphics[35],true);
                        rooms[2, 2].Tiles[11, 4] = new Tile(tileGraphics[38],true);
                        rooms[2, 2].Tiles[12, 4] = new Tile(tileGraphics[36],true);
                        rooms[2, 2].Tiles[13, 4] = new Tile(tileGraphics[37],true);
                        alienWorld = true;
                        // Mode 2 shows the thanks bubble just assigned to currentDialog straight
                        // away.
                        gameMode = 2;
                    }
                    //PLACE SHIP PLANS TO BUILD TITANIC
                    else if (player.Inventory[0] != null && player.Inventory[0].Name == "Unsinkable Ship Plans" && currentRoom == 3
                        && currentTime == 2 && player.X / 40 == 8 && player.Y / 40 == 4)
                    {
                        // The jewellers check below relies on tile 22 at (5,9) in rooms[1,4]. The
                        // Heart of the Ocean is placed here only when that tile no longer shows
                        // graphic 22.
                        rooms[2, 3].Tiles[8, 4].Graphic = tileGraphics[21];//Change sunderlands to empty ground
                        if(rooms[1,4].Tiles[5,9].Graphic!=tileGraphics[22])
                        {
                            rooms[1, 4].Tiles[6, 9].Content = new Item("The Heart of the Ocean", itemGraphics[12]);
                        }
                        player.Inventory[0] = player.Inventory[1];
                        player.Inventory[1] = player.Inventory[2];
                        player.Inventory[2] = null;
                    }
                    //PLACE PROFESSOR'S MEDICINE DEGREE
                    else if (player.Inventory[0] != null && player.Inventory[0].Name == "A Degree in Medicine" && currentRoom == 5
                        && currentTime == 0 && player.X / 40 == 8 && player.Y / 40 == 5)
                    {
                        // Replacing the tile at (7,5) with graphic 9, not solid, is what
                        // opens the path to biology.
                        rooms[0, 5].Tiles[7, 5] = new Tile(tileGraphics[9], false);//Make the path to biology inhabitable by people other than professors with degrees
                        player.Inventory[0] = player.Inventory[1];//Empty
                        player.Inventory[1] = player.Inventory[2];
                        player.Inventory[2] = null;
                    }
                    //PLACE ANTIDOTE SYRINGE
                    else if (player.Inventory[0] != null && player.Inventory[0].Name == "Antidote Syringe" && currentRoom == 0
                        && currentTime == 0 && player.X / 40 == 2 && player.Y / 40 == 2)
                    {
                        if (alienWorld)
                        {
                            // There are three cure tiers: 9 or more is the full cure, and
                            // ingredients.Length/2 (10/2 = 5) or more is partial. The alien
                            // takeover shifts each ending index up by one (1/3/5 instead of
                            // 0/2/4).
                            if (cureProgress >= 9)
                            { currentEnding = 1; }
                            else if ( cureProgress >= (ingredients.Length/2))
                            { currentEnding = 3; }
                            else
                            { currentEnding = 5; }
                        }
                        else
                        {
                            if (cureProgress >= 9)
                            { currentEnding = 0; }
                            else if (cureProgress >= (ingredients.Length/2))
                            { currentEnding = 2; }
                            else
                            { currentEnding = 4; }
                        }
                        // The mode switch comes before the inventory shift, but neither affects
                        // the other. Mode 5 only waits for Enter and then exits.
                        gameMode = 5;//game ending
                        player.Inventory[0] = player.Inventory[1];//Empty inventory
                        player.Inventory[1] = player.Inventory[2];
                        player.Inventory[2] = null;
                    }
                    else
                    {
                        // These checks run after putItem and read the resulting inventory and room
                        // state. Slot 2 is used here to recognise the item just handled.
                        player.putItem();
                        //SWAP THE TEDDY
                        if (player.Inventory[2] != null && player.Inventory[2].Name == "A Stolen Teddybear" && rooms[2, 1].Tiles[4, 8].Content != null && rooms[2,1].Tiles[4,8].Content.Name == "An Empty Beaker")
                        {
                            // The beaker in the orphan's tile is turned into the tears ingredient
                            // only when the teddy is in slot 2 and an empty beaker already sits on
                            // tile (4,8) of rooms[2,1].
                            rooms[2, 1].Tiles[4, 8].Content = new Item("A Beaker of Orphan Tears", itemGraphics[1]);
                        }
                        //VILIFY THE HAMSTER
                        if (player.Inventory[2] != null && player.Inventory[2].Name == "A White Hamster" && rooms[1, 4].Tiles[5, 9].Graphic == tileGraphics[22])
                        {
                            // Tile 22 at (5,9) marks that the jewellers change has not happened
                            // yet. makeJewellers is expected to replace it, so this branch runs at
                            // most once. makeJewellers drops what lies on the old tiles, so the
                            // brown hamster is kept and put back beside the Heart of the Ocean's tile.
                            Item brownHamster = rooms[1, 4].Tiles[6, 9].Content;
                            rooms[1, 4].makeJewellers();
                            rooms[1, 4].Tiles[7, 9].Content = brownHamster;
                            //make the sunderlands the chef's
                            //and if the ship plans have already been placed
                            if (rooms[2, 3].Tiles[8, 4].Graphic != tileGraphics[18])
                            {
                                rooms[1, 4].Tiles[6, 9].Content = new Item("The Heart of the Ocean", itemGraphics[12]);
                            }

                        }
                        
                    }
 
                }
                //Talk to whoever is on the current tile, or read the ingredient list
                if (Keyboard.GetState().IsKeyDown(Keys.RightShift) && !previous.IsKeyDown(Keys.RightShift))
                {
                    // An occupier takes priority over the ingredient-list tile, and talking opens
                    // mode 2 with that person's current bubble.
                    if (rooms[currentTime, currentRoom].Tiles[player.X / 40, player.Y / 40].Occupier != null)
                    {
                        currentDialog = rooms[currentTime, currentRoom].Tiles[player.X / 40, player.Y / 40].Occupier.Dialog;
                        gameMode = 2;
                    }
                    else if (currentRoom == 0 && currentTime == 0 && player.X / 40 == 13 && player.Y / 40 == 2)
                    {
                        // The list spans two chained bubbles. A null Next on the second one is
                        // what returns play to mode 1.
                        currentDialog = new SpeechBubble(speechBubble, "LIST OF INGREDIENTS:\nA Blob of Ectoplasm\nAn Orphan's Tears\nEagle's Brain\n2 Hamsters: 1 Brown, 1 White", bigFont,
                            new SpeechBubble(speechBubble, "A Martian Rock\nThe Heart of the Ocean\nA Gold Ring\nThe Blood of an Emo\nDeadly Nightshade Extract", bigFont, null));
                        gameMode = 2;
                    }
                }
            }
            //In read mode, advance through the dialog
            else if (gameMode == 2)
            {
                // Both Shift and Enter advance the dialog. They act only on a fresh press, so
                // holding a key does not skip the whole chain.
                if (Keyboard.GetState().IsKeyDown(Keys.RightShift) && !previous.IsKeyDown(Keys.RightShift) || Keyboard.GetState().IsKeyDown(Keys.Enter) && !previous.IsKeyDown(Keys.Enter))
                {
                    if (currentDialog.Next != null)
                    {
                        currentDialog = currentDialog.Next;
                    }
                    else
                    {
                        gameMode = 1;
                    }
                }
            }
            else if (gameMode == 4)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.W) && !previous.IsKeyDown(Keys.W))
                {
                    // Era selection wraps around both ways, from 0 to 3 and back, matching the
                    // four rows of rooms.
                    if (currentTime > 0)
                        currentTime--;
                    else
                        currentTime = 3;
                }
                else if (Keyboard.GetState().IsKeyDown(Keys.S) && !previous.IsKeyDown(Keys.S))
                {
                    if (currentTime < 3)
                        currentTime++;
                    else
                        currentTime = 0;
                }
                if (Keyboard.GetState().IsKeyDown(Keys.Enter) && !previous.IsKeyDown(Keys.Enter))
                {
                    // The same room index is kept across eras, so the player stays at the same
                    // spot in that room's other time.
                    player.Surroundings = rooms[currentTime, currentRoom];
                    gameMode = 1;
                }
            }
            //Final screens
            else if (gameMode == 5)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.Enter) && !previous.IsKeyDown(Keys.Enter))
                {
                    this.Exit();
                }
            }
            else if (gameMode == 6)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.Enter) && !previous.IsKeyDown(Keys.Enter))
                {
                    // intros has six frames (0 to 5). Enter on the last frame starts play instead
                    // of indexing past the array.
                    if (introFrame == 5)
                    {
                        gameMode = 1;
                    }
                    else
                    {
                        introFrame++;
                    }
                }

            }
            // The state is stored only after every mode has tested its keys. The "IsKeyDown and
            // not previous" checks rely on this to detect a fresh press, so the Enter that opens a
            // mode is not reused in the next frame.
            previous = Keyboard.GetState();
            // move runs in every mode, including dialogs and time control.
            player.move();

            
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            spriteBatch.Begin();

            // Modes 4, 5 and 6 are full-screen images. Modes 1 and 2 draw the world, and mode 2
            // adds the bubble on top.
            if (gameMode == 4)
            {
                spriteBatch.Draw(timeControls[currentTime],new Vector2(0,0),Color.White);
            }
            else if (gameMode == 5)
            {
                // currentEnding 0 to 7 maps to the files ending1 to ending8.
                spriteBatch.Draw(endings[currentEnding],new Vector2(0,0),Color.White);
            }
            else if (gameMode == 6)
            {
                spriteBatch.Draw(intros[introFrame], new Vector2(0, 0), Color.White);
            }
            else
            {

                //First draw the room the player is in
                if (alienWorld && currentTime == 0)
                {
                    // The alien takeover changes only how the present era is drawn. The earlier
                    // eras still use their normal tiles.
                    rooms[currentTime, currentRoom].drawAlien(spriteBatch, currentTime, currentRoom);
                }
                else
                {
                    rooms[currentTime, currentRoom].draw(spriteBatch);
                }
                player.draw(spriteBatch);
                //The drawing the potion progress meter
                spriteBatch.Draw(potionBarGraphics[cureProgress], new Vector2(760, 40), Color.White);
                spriteBatch.DrawString(smallFont, "Cure\nProg-\nress:", new Vector2(760, 0), Color.White);

                for (int i = 0; i < player.Inventory.Length; i++)
                {
                    if (player.Inventory[i] != null)
                    {
                        // Each inventory slot takes one 12-pixel text line, starting at the top.
                        spriteBatch.DrawString(smallFont, player.Inventory[i].Name, new Vector2(320, (i * 12)), Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(smallFont, "Nothing", new Vector2(320, (i * 12)), Color.White);
                    }
                }
                spriteBatch.DrawString(bigFont, rooms[currentTime, currentRoom].Name, new Vector2(0, 0), Color.White);
                if (gameMode == 2)
                {
                    //Draw Speech Bubble
                    currentDialog.draw(spriteBatch);
                }
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}

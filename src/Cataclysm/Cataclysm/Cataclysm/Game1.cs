/*
 * Runs a timed, controller-driven arena shooter as one XNA Game whose behaviour each frame is
 * chosen by currentState: Update dispatches to a per-state input method and Draw renders the
 * matching screen. In gamePlay, Update calls a fixed sequence of methods that advance the clock,
 * spawn and move enemies, resolve bullet, pulse, explosion, pickup and contact collisions, and age
 * effects. These methods share fields, so the order of calls decides what each step sees. Passing
 * minute marks unlocks the shield, the spread shot and the pulse, and earns score multipliers that
 * summary applies after the round. The high score is stored as one text line through an
 * EasyStorage save device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;
using System.IO;
using EasyStorage;




namespace Apocalypse
{
    /// <summary>
    ///  This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Copied from the preferred back buffer size in the constructor (1280 by 720). Positions,
        /// bounds and hit radii throughout are fractions of these, often with integer division:
        /// gameWidth / 43 is 29, not 29.77.
        /// </summary>
        int gameWidth;
        int gameHeight;
        /// <summary>
        /// Shared generator for item drops, random explosion positions and explosion colours; being
        /// static, it is one instance for the class.
        /// </summary>
        public static Random rand = new Random();
        SpriteFont text;
        SpriteFont text2;
        SpriteFont text3;
        SpriteFont text4;
        SpriteFont text5;
        SpriteFont text6;
        /// <summary>
        /// Round clock: mTimer counts whole minutes left and sTimer the seconds within that minute.
        /// Starting sTimer at 6 gives a six-second lead-in at mTimer 10, during which no enemies
        /// spawn and Start cannot pause. After that each minute lasts 60 seconds, so the round ends
        /// (mTimer below 0) about 606 seconds in.
        /// </summary>
        double mTimer = 10;
        double sTimer = 6;
        /// <summary>
        /// Seconds since the player last took a contact hit after the shield upgrade. checkShield
        /// regenerates the shield while this exceeds 10, and an instaShield pickup sets it to 16 to
        /// skip the wait.
        /// </summary>
        double rTimer = 0;
        /// <summary>
        /// Time since the pulse trigger was accepted; the pulse bullet is fired once this passes
        /// 0.7 seconds.
        /// </summary>
        double pTimer = 0;
        /// <summary>
        /// Minimum gap between right-trigger shots: a shot or spread is fired only when this
        /// exceeds 0.25, and it is then reset.
        /// </summary>
        double bTimer = 0;
        /// <summary>
        /// Drives MenucheckMusic, which restarts the menu song every 41.5 seconds of accumulated
        /// time.
        /// </summary>
        double menuMusicTimer = 0;
        /// <summary>
        /// Timer for the sePlaying guard. Both upgradesAndControls and itemCollision add the frame
        /// time to it, so during gameplay it grows by twice the elapsed time each frame. The first
        /// clears sePlaying above 0.5 and the second above 3.
        /// </summary>
        double soundTimer = 0;
        /// <summary>
        /// Spacing of the random explosions on the summary screen, one per 0.15 seconds.
        /// </summary>
        double sumTimer = 0;
        /// <summary>
        /// Time since the last rush and barrage were started: a rush lasts while speedTimer is
        /// under 10, and a barrage while barrageTimer is under 1.5.
        /// </summary>
        double speedTimer = 0;
        double barrageTimer = 0;
        /// <summary>
        /// Cooldowns for rush and barrage. Each ability can start only once its cooldown exceeds 10
        /// seconds, and drawHud shows its label in black while the cooldown is under 10. Both are 0
        /// at round start, so neither ability is available in the first 10 seconds of a round.
        /// </summary>
        double rCoolDown = 0;
        double bCoolDown = 0;
        /// <summary>
        /// Pulse cooldown: a pulse is accepted only after more than 2 seconds, and drawHud shows
        /// the pulse label as ready from 2 seconds.
        /// </summary>
        double ppCool = 0;
        /// <summary>
        /// Clock text built by countDown each gameplay frame and drawn by drawHud.
        /// </summary>
        string time;
        string nextUpgrade1;
        string nextUpgrade2;
        string nextUpgrade3;
        string pMess;
        string kMess;
        string hMess;
        string sMess;
        string HiMess;
        string HiScore = "HIGHSCORE!";
        string pulseReady;
        string barrageMess;
        string rushMess;
        string survival = "You Survived! x3";
        string eScore = "50";
        string fScore = "200";
        string tScore = "500";
        string upText1 = "Reached Upgrade 1! x1.2";
        string upText2 = "Reached Upgrade 2! x1.5";
        string upText3 = "Reached Upgrade 3! x2";
        /// <summary>
        /// Holds the SharedSaveDevice created in PromptMe. loadGame and saveGame go through
        /// Global.SaveDevice instead, which the DeviceSelected handler sets.
        /// </summary>
        IAsyncSaveDevice saveDevice;
        /// <summary>
        /// Drives both Update and Draw, each of which has a branch for every GameState value.
        /// </summary>
        GameState currentState = GameState.startMenu;   
        /// <summary>
        /// Gamepad state from the previous frame of gamePlay or trial. It is used to detect the
        /// left trigger being newly pulled and Start being released.
        /// </summary>
        GamePadState pastTrig;
        /// <summary>
        /// Controller chosen in checkPlayer; every later input read uses this pad. Until then it
        /// holds the enum's default, PlayerIndex.One.
        /// </summary>
        PlayerIndex p;
      
        /// <summary>
        /// Screens and phases of the game. Update and Draw test currentState with a chain of
        /// independent if statements, so a state set in an earlier branch is handled by a later
        /// branch in the same frame.
        /// </summary>
        public enum GameState
        {
            startMenu,
            menu,
            gamePlay,
            intel,
            paused,
            controls,
            credits,
            gameOver,
            noProfileFound,
            trial
        }
        /// <summary>
        /// Set by canPurchase. In trial mode it decides whether the marketplace or the no-profile
        /// screen is shown.
        /// </summary>
        public bool gamerBuy = false;
        public int points = 0;
        public int tKills = 0;
        public int hiScore = 0;
        /// <summary>
        /// Spawn tier for the current frame. spawnTimer adds to it; spawnEnemies matches one exact
        /// value from 1 to 20, spawns at most one enemy per list under that tier's caps and sets it
        /// back to 0.
        /// </summary>
        int enemyCount = 0;
        /// <summary>
        /// Charges for the rush and barrage abilities. Each round starts with one of each, and each
        /// speed or barrage orb picked up adds one.
        /// </summary>
        public int speedCount = 1;
        public int barrageCount = 1;
        /// <summary>
        /// Becomes true once mTimer drops below 8. While it is false, contact damage goes straight
        /// to health, drawHud forces the shield to 0 and no instaShield can drop.
        /// </summary>
        public bool shieldUpgrade = false;        
        public bool marketPlaceWasShown = false;
        /// <summary>
        /// True between an accepted pulse trigger and the moment fShoot fires the pulse bullet 0.7
        /// seconds later; while true, a second pulse is refused.
        /// </summary>
        public bool pulseIsPlaying = false;
        /// <summary>
        /// Music flags read by MenucheckMusic and gamecheckMusic: setting one to false makes the
        /// matching song start on its next check. The menu flag starts true because LoadContent
        /// already plays the menu song.
        /// </summary>
        public bool mMusicIsPlaying = true;
        public bool gMusicIsPlaying;
        public bool isShooting = false;
        public bool upgradeIsPlaying = false;
        /// <summary>
        /// Shared guard that stops pickup and barrage sounds from stacking: a gated sound plays
        /// only while it is false, and soundTimer clears it again.
        /// </summary>
        public bool sePlaying = false;
        /// <summary>
        /// Set by updateHud when the clock runs out, so summary adds the survival multiplier.
        /// Ending the round by health alone leaves it false.
        /// </summary>
        public bool finishedGame = false;
        public bool usingRush = false;
        public bool usingBarrage = false;


        /* Player01 Class and Animations */
        Player robot;
        /// <summary>
        /// Idle and walking animations. Update hands one of them to the robot each gameplay frame
        /// according to robot.isWalking.
        /// </summary>
        Texture2D robot1;
        Texture2D robot2;
        public Animation playerAnimation = new Animation();
        public Animation playerAnimation2 = new Animation();

        /* Bullet Class Resources */
        Texture2D bulletPic;
        Texture2D fBullet;
        /// <summary>
        /// bulletList holds normal and spread shots and is capped at 100 by the shooting methods.
        /// fireBulletList holds the pulse bullet; fShoot adds one only when the list is empty.
        /// </summary>
        List<Bullet> bulletList;
        List<Bullet> fireBulletList;

        /* Alien Class Resources */
        public List<Enemy> enemyList;
        public List<Enemy> fEnemyList;
        public List<Enemy> tEnemyList;
        Texture2D alien;
        Texture2D fastAlien;
        Texture2D tankAlien;

        /* Explosion Class Resources */
        Texture2D blast;
        /// <summary>
        /// Live explosion animations. Each one also damages enemies within reach in blastCollision
        /// until updateExplosions removes it.
        /// </summary>
        List<Animation> blastList;
        /// <summary>
        /// Tint for the next explosion, chosen in addExplosion.
        /// </summary>
        Color sumColor;

        /*For Poof */
        Texture2D poof;
        List<Animation> poofList;

        /* Item Class Resourcs and Variables */
        Color shieldColor = new Color(255, 255, 255, 255);
        Texture2D shield;
        List<Item> healthOrb;
        List<Item> instaShield;
        List<Item> speedOrb;
        List<Item> barrageOrb;
        /// <summary>
        /// Scratch random rolls: r picks explosion colours and health or instaShield drops, and c
        /// picks speed and barrage orb drops.
        /// </summary>
        int r;
        int c;
        Texture2D health;
        Texture2D iShield;
        Texture2D rushOrb;
        Texture2D bOrb;

        /*For gr,f,t */
        List<Item> gr;
        List<Item> f;
        List<Item> t;

        /*For particle */
        List<Particle> partiList;
        Texture2D part;

        /*For sounds */
        SoundEffect pulse;
        SoundEffect laser;
        SoundEffect countdown;
        SoundEffect shotgun;
        SoundEffect pulseShot;
        SoundEffect ping;
        SoundEffect ow;
        SoundEffect upgradeAchieved;
        SoundEffect healthOrbObtained;
        SoundEffect instaShieldObtained;
        SoundEffect ding;

        /*For songs */
        Song menuMusic;
        Song gameMusic;

        /* Background resource */
        Texture2D background;
        Texture2D mainMenu;
        Texture2D gameMenu;
        Texture2D controls;
        Texture2D creditScreen;
        Texture2D pausing;
        Texture2D gameSummary;
        Texture2D upgrade;
        Texture2D intels;
        Texture2D noProfile;
        Texture2D hud;
        Texture2D trialAd;
        string Play = "Play";
        string Controls = "How To Play";
        string Credits = "Credits";
        /// <summary>
        /// Main menu cursor: 0 Play, 1 How To Play, 2 Credits. It wraps around in menuControls.
        /// </summary>
        int selected = 0;
        /// <summary>
        /// Seconds since the last menu cursor move or screen change. It holds stick moves, Play and
        /// B on the menu to half-second intervals.
        /// </summary>
        double menuTime = 0;
        double gameMusicTimer = 0;
        string resume = "Resume";
        string quit = "Quit";
        /// <summary>
        /// Pause menu cursor: 0 Resume, 1 Quit. It is clamped rather than wrapped, and pTime spaces
        /// its moves as menuTime does on the main menu.
        /// </summary>
        int pSelect = 0;
        double pTime = 0;
        /// <summary>
        /// Random position reused for end-of-clock, barrage and summary explosions.
        /// </summary>
        Vector2 sumBlast;


      /*For Success Summary */
        int sumPts = 0;
        /// <summary>
        /// up1 to up3 are set by countDown when each upgrade mark is passed and cleared by summary
        /// when it applies the multiplier. up1T to up3T and surviveT record which bonuses were
        /// applied, so Draw can highlight them.
        /// </summary>
        bool up1 = false;
        bool up2 = false;
        bool up3 = false;
        bool up1T = false;
        bool up2T = false;
        bool up3T = false;
        bool surviveT = false;
        /// <summary>
        /// Kills per enemy kind in the current round, shown on the summary screen; tKills is the
        /// total.
        /// </summary>
        int nKills = 0;
        int fKills = 0;
        int taKills = 0;
        string nMess;
        string fMess;
        string taMess;
        /// <summary>
        ///  This is the main type for your game
        ///  
        /// </summary>
        public Game1()
        {
            // Sets up the device manager, content root, gamer services and a 1280 by 720 back
            // buffer, creates every list and assigns the starting values that resetgame later
            // restores.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Gamer services back the signed-in gamer list used by canPurchase and the Guide calls
            // for sign-in, trial mode and the marketplace.
            Components.Add(new GamerServicesComponent(this));

            /*Screen size */
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // The size is copied into gameWidth and gameHeight here, before LoadContent, because
            // the robot and all layout code read these fields.
            gameWidth = graphics.PreferredBackBufferWidth;
            gameHeight = graphics.PreferredBackBufferHeight;
            
                
            /* Items that can be picked up on map */
            healthOrb = new List<Item>();
            instaShield = new List<Item>();
            speedOrb = new List<Item>();
            barrageOrb = new List<Item>();

            /* Bullets shot to destroy aliens and bullets to activate plasma pulse */
            bulletList = new List<Bullet>();
            fireBulletList = new List<Bullet>();

            /* Explosions made when plasma pulse hits the map */
            blastList = new List<Animation>();

            /* Poof after a alien is destroyed */
            poofList = new List<Animation>();

            /* Enemies visible on map which track player to chop head off */
            enemyList = new List<Enemy>();
            fEnemyList = new List<Enemy>();
            tEnemyList = new List<Enemy>();

            /* These lists are for the scrolling scores when aliens hit the floor */
            gr = new List<Item>();
            f = new List<Item>();
            t = new List<Item>();

            /* Resource for particles trailing bullets */
            partiList = new List<Particle>();

            /*Default texts and variables */
            HiScore = "HIGHSCORE!";
            survival = "You Survived! x3";
            upText1 = "Reached Upgrade 1! x1.2";
            upText2 = "Reached Upgrade 2! x1.5";
            upText3 = "Reached Upgrade 3! x2";
            Play = "Play";
            Controls = "How To Play";
            Credits = "Credits";
            selected = 0;
            menuTime = 0;
            gameMusicTimer = 0;
            resume = "Resume";
            quit = "Quit";
            pTime = 0;
            pSelect = 0;
            eScore = "50";
            fScore = "200";
            tScore = "500";


            mTimer = 10;
            sTimer = 6;
            points = 0;
            tKills = 0;
            hiScore = 0;
            sumPts = 0;
            nKills = 0;
            fKills = 0;
            taKills = 0;

            speedCount = 1;
            barrageCount = 1;
            playerAnimation = new Animation();
            playerAnimation2 = new Animation();

            sePlaying = false;
            mMusicIsPlaying = true;
            shieldColor = new Color(255, 255, 255, 255);
            gamerBuy = false;
        }

        //Prompt player to select storage device
        private void PromptMe()
        {
            /* Set the language of the storage prompts */
            EasyStorageSettings.SetSupportedLanguages(Language.English);

            /* The shared save device prompts the player for a storage device */
            SharedSaveDevice saveDevice = new SharedSaveDevice();

            /* Add it to our game's component list so it services itself */
            Components.Add(saveDevice);
            // Each call creates and registers a new shared save device. checkPlayer calls this on
            // every Start press accepted on the title screen.
            this.saveDevice = saveDevice;

            /*
             * If the player cancels the selector or the device is
             * disconnected, force the selector to show again.
             */
            saveDevice.DeviceSelectorCanceled += (s, e) => e.Response = SaveDeviceEventResponse.Force;
            saveDevice.DeviceDisconnected += (s, e) => e.Response = SaveDeviceEventResponse.Force;
            saveDevice.PromptForDevice();

            // Once a device is selected it is stored for saving and loading
            saveDevice.DeviceSelected += (s, e) => {
                // The selected device is stored globally rather than in this.saveDevice. loadGame
                // and saveGame read Global.SaveDevice, so they depend on this handler having run.
                Global.SaveDevice = (SaveDevice)s;                 
            };

        }

        //Method for loading game
       public void loadGame()
        {
            // Reads the high score from the first line of the options file, if the file exists,
            // using int.Parse. A line that is not an integer throws FormatException, and an empty
            // file yields a null line, which throws ArgumentNullException. This is called when
            // Play is chosen, so Global.SaveDevice must already be set.
            if (Global.SaveDevice.FileExists(Global.containerName,
          Global.fileName_options))
            {
                Global.SaveDevice.Load(Global.containerName,
                    Global.fileName_options, stream =>
                { using (StreamReader reader =
                   new StreamReader(stream))
                    {
                        hiScore = int.Parse(reader.ReadLine());

                    }
                });
            }
        }

       //Method for saving game
        public void saveGame()
        {
            // Writes hiScore as a single text line, the format loadGame parses. Nothing is written
            // if the device is not ready, and the write is asynchronous, so it can complete after
            // the caller has moved on.
            if (Global.SaveDevice.IsReady)
            {

                    Global.SaveDevice.SaveAsync(Global.containerName,
                        Global.fileName_options, stream =>
                    {
                        using (StreamWriter writer =
                                new StreamWriter(stream))
                        {
                            writer.WriteLine(hiScore);
                        }

                    });                
            }
        }

        // Method for determining if player can purchase content
       public void canPurchase(PlayerIndex controller)
        {
            // Sets gamerBuy from the signed-in gamer on the given controller: true if that gamer
            // may purchase content. Each non-matching gamer seen before a match sets it false; a
            // match sets it true and stops the loop. With no gamers signed in the loop does
            // nothing, and gamerBuy keeps its previous value.
            foreach (var player in Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers)
            {

                if (player.PlayerIndex == controller && player.Privileges.AllowPurchaseContent)
                {
                    gamerBuy = true;
                    break;
                }
                gamerBuy = false;
            }
        }

        // Method for checking which controller (p) is being used
        public void checkPlayer()
        {
            // Polls all four pads for Start, and a pad pressing it becomes the active controller
            // p. Every pressed pad runs its whole block, so if several press Start in one frame, p
            // ends as the highest of them and PromptMe runs once per pad.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
            { p = PlayerIndex.One; canPurchase(p); PromptMe(); currentState = GameState.menu; ping.Play(); }
            if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
            { p = PlayerIndex.Two; canPurchase(p); PromptMe(); currentState = GameState.menu; ping.Play(); }
            if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
            { p = PlayerIndex.Three; canPurchase(p); PromptMe(); currentState = GameState.menu; ping.Play(); }
            if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
            { p = PlayerIndex.Four; canPurchase(p); PromptMe(); currentState = GameState.menu; ping.Play(); }
        }

        // Method for controlling No Profile Found Screen
        public void noProfileControls()
        {
            // A returns to the title screen and opens the sign-in Guide with one pane, not limited
            // to online profiles. The player then presses Start again to be picked up by
            // checkPlayer.
            if (GamePad.GetState(p).Buttons.A == ButtonState.Pressed)
            {
                currentState = GameState.startMenu;
                Guide.ShowSignIn(1, false);

            }
        }

        #region Menu Controls/Update

        // Method which controls main menu visuals and controls
        public void menuControls(GameTime g)
        {
            // menuTime limits stick moves to one per half second. Moving past either end wraps:
            // for example, selected 2 plus one becomes 3, which resets to 0.
            menuTime += g.ElapsedGameTime.TotalSeconds;
            if (GamePad.GetState(p).ThumbSticks.Left.Y < 0 && menuTime > .5)
            {
                selected++; menuTime = 0;
            }
            else if (GamePad.GetState(p).ThumbSticks.Left.Y > 0 && menuTime > .5)
            {
                selected--; menuTime = 0;
            }
            if (selected > 2) { selected = 0; menuTime = 0; }
            if (selected < 0) { selected = 2; menuTime = 0; }

            // Play also waits for menuTime to pass 0.5, so an A press right after arriving on the
            // menu is ignored. It moves to the intel screen and loads the saved high score. How To
            // Play and Credits have no such delay.
            if (GamePad.GetState(p).Buttons.A == ButtonState.Pressed && selected == 0 && menuTime > .5) 
            { currentState = GameState.intel; ping.Play(); selected = 0;
                  loadGame();
            }
            if (GamePad.GetState(p).Buttons.A == ButtonState.Pressed && selected == 1)
            { currentState = GameState.controls; selected = 0; ping.Play(); }
            if (GamePad.GetState(p).Buttons.A == ButtonState.Pressed && selected == 2)
            { currentState = GameState.credits; selected = 0; ping.Play(); }
            // B returns to the title screen, where checkPlayer chooses the controller again on the
            // next Start.
            if (GamePad.GetState(p).Buttons.B == ButtonState.Pressed && menuTime > .5)
            { currentState = GameState.startMenu; selected = 0; ping.Play(); }

        }

        // Method which just goes back to the menu when B or Back is pressed 
        public void controlMenu()
        {
            if (GamePad.GetState(p).Buttons.B == ButtonState.Pressed)
            {
                // Resetting menuTime makes the menu ignore stick moves, Play and B for half a
                // second after coming back.
                menuTime = 0;
                currentState = GameState.menu;
                ping.Play();
            }
        }
        // Method which goes to gameplay when X button is pressed
        public void intelScreen()
        {
            // X starts the round. Clearing gMusicIsPlaying makes gamecheckMusic start the game
            // song on the first gameplay frame, and because Update tests gamePlay after intel,
            // that frame is this same one.
            if (GamePad.GetState(p).Buttons.X == ButtonState.Pressed)
            {
                menuTime = 0;
                currentState = GameState.gamePlay;
                countdown.Play();
                gMusicIsPlaying = false;

            }
        }

        // Method which backs to main menu when B or Back button pressed
        public void creditsMenu()
        {
            // Same as controlMenu: B returns to the menu with menuTime reset.
            if (GamePad.GetState(p).Buttons.B == ButtonState.Pressed)
            {
                menuTime = 0;
                currentState = GameState.menu;
                ping.Play();
            }
        }

        #endregion

        #region Pause Control

        //Method which controls pause menu and allows player to resume where they where in game or quit to main menu
        public void paused(GameTime g)
        {
            // The stick moves pSelect at most once every half second, clamped to 0..1.
            pTime += g.ElapsedGameTime.TotalSeconds;
            if (GamePad.GetState(p).ThumbSticks.Left.Y < 0 && pTime > .5)
            {
                pSelect++;
                pTime = 0;
            }
            else if (GamePad.GetState(p).ThumbSticks.Left.Y > 0 && pTime > .5)
            {
                pSelect--;
                pTime = 0;
            }
            if (pSelect > 1) { pSelect = 1; pTime = 0; }
            if (pSelect < 0) { pSelect = 0; pTime = 0; }

            // Resume returns to gamePlay and resumes the paused song. Quit calls resetgame and
            // returns to the menu without the high-score check that summary performs.
            if (GamePad.GetState(p).Buttons.A == ButtonState.Pressed && pSelect == 0)
            { currentState = GameState.gamePlay; ping.Play(); MediaPlayer.Resume(); }
            if (GamePad.GetState(p).Buttons.A == ButtonState.Pressed && pSelect == 1)
            { resetgame(); pSelect = 0; menuTime = 0; currentState = GameState.menu; ping.Play(); }

        }

        #endregion

        #region Hud

        //Method for updating the hud variables i.e score,kill count,health etc
        public void updateHud()
        {
            // Rebuilds the HUD strings from current values, then applies the round-ending rules:
            // health above 200 is clipped to 200, health at or below 0 ends the round, and a clock
            // below 0 ends it as survived. This runs after countDown in Update, so the minute
            // rollover to -1 is seen in the same frame.
            pMess = "Points: " + points;
            kMess = "Total Kills:" + tKills;
            hMess = "" + robot.playerHealth;
            sMess = "" + robot.playerShield;
            HiMess = "High Score: " + hiScore;
            pulseReady = "Plasma Pulse";
            barrageMess = "Barrages x" + barrageCount;
            rushMess = "Rushes x" + speedCount;
            nextUpgrade1 = "8:00";
            nextUpgrade2 = "6:00";
            nextUpgrade3 = "4:00";


            if (robot.playerHealth > 200) robot.playerHealth = 200;

            /* If you die then youre dead */
            if (robot.playerHealth <= 0) currentState = GameState.gameOver;


            // During the last two seconds of minute 0, a random explosion is added every frame.
            // The state is still gamePlay, so these explosions are blue, or white during a
            // barrage, and blastCollision lets them damage enemies.
            if (mTimer <= 0 && sTimer <= 2)
            {
                sumBlast = new Vector2(rand.Next(0, gameWidth), rand.Next(0, gameHeight)); 
                addExplosion(sumBlast);
            }

            // finishedGame is what marks survival for summary's x3 multiplier.
            if (mTimer < 0) { finishedGame = true; currentState = GameState.gameOver;}
        }
        //Method for drawing hud and changing text color on certain variables
        public void drawHud()

        {
            // Draws the HUD panel and its text at fractions of the screen size, for example the
            // panel at x = 1280 / 1.25 = 1024. The clock stays hidden during the lead-in except
            // for its last 0.9 seconds, and each next-upgrade time shows during the two minutes
            // before that upgrade.
            spriteBatch.Draw(hud, new Vector2((int)(gameWidth / 1.25), 0), Color.White);
            if (mTimer <= 9 || (mTimer == 10 && sTimer < .9))
            {
                spriteBatch.DrawString(text, time, new Vector2((int)(gameWidth / 1.18), gameHeight / 30), Color.Yellow);

                if (mTimer < 10 && mTimer >= 8)
                    spriteBatch.DrawString(text2, nextUpgrade1, new Vector2((int)(gameWidth / 1.16), (int)(gameHeight / 10.5)), Color.White);
                if (mTimer < 8 && mTimer >= 6)
                    spriteBatch.DrawString(text2, nextUpgrade2, new Vector2((int)(gameWidth / 1.16), (int)(gameHeight / 10.5)), Color.White);
                if (mTimer < 6 && mTimer >= 4)
                    spriteBatch.DrawString(text2, nextUpgrade3, new Vector2((int)(gameWidth / 1.16), (int)(gameHeight / 10.5)), Color.White);
            }

            spriteBatch.DrawString(text6, pMess, new Vector2(gameWidth / 15, gameHeight / 30), Color.White);
            spriteBatch.DrawString(text, hMess, new Vector2((int)(gameWidth / 1.135), (int)(gameHeight / 4.1)), Color.Red);
            spriteBatch.DrawString(text6, HiMess, new Vector2((int)(gameWidth / 2.1), gameHeight / 30), Color.White);
            // Each ability label is drawn in yellow when a charge exists, then drawn again in
            // black over the same spot when there is no charge or the cooldown is under 10
            // seconds, so the black draw covers the yellow one.
            if (speedCount >= 1)
                spriteBatch.DrawString(text4, rushMess, new Vector2((int)(gameWidth / 1.22), (int)(gameHeight / 1.4)), Color.Yellow);
            if (speedCount == 0 || rCoolDown < 10)
                spriteBatch.DrawString(text4, rushMess, new Vector2((int)(gameWidth / 1.22), (int)(gameHeight / 1.4)), Color.Black);
            if (barrageCount >= 1)
                spriteBatch.DrawString(text4, barrageMess, new Vector2((int)(gameWidth / 1.22), (int)(gameHeight / 1.3)), Color.Yellow);
            if (barrageCount == 0 || bCoolDown < 10)
                spriteBatch.DrawString(text4, barrageMess, new Vector2((int)(gameWidth / 1.22), (int)(gameHeight / 1.3)), Color.Black);
            
            // Before the shield upgrade, checkShield can still raise the value during Update. This
            // reset in the draw pass keeps it at 0 on screen and at the start of the next update.
            if (!shieldUpgrade)
                robot.playerShield = 0;


            if (robot.playerShield == 0 || shieldUpgrade == false)
            {
                spriteBatch.DrawString(text, sMess, new Vector2((int)(gameWidth / 1.135), (int)(gameHeight / 2.75)), Color.Black);
            }
            else
                spriteBatch.DrawString(text, sMess, new Vector2((int)(gameWidth / 1.135), (int)(gameHeight / 2.75)), Color.Blue);
            // The pulse label turns yellow once the pulse is unlocked (mTimer below 4), no pulse
            // bullet is in flight and ppCool has reached 2.
            if (mTimer < 4 && fireBulletList.Count == 0 && ppCool >= 2)
                spriteBatch.DrawString(text5, pulseReady, new Vector2((int)(gameWidth / 1.22), (int)(gameHeight / 1.85)), Color.Yellow);
            else
            {
                spriteBatch.DrawString(text5, pulseReady, new Vector2((int)(gameWidth / 1.22), (int)(gameHeight / 1.85)), Color.Black);
            }
        }

        #endregion

        #region CheckBounds/BulletVisible/Shoot/BulletCollision

        //Method for checking user boundaries
        public void checkBounds()
        {
            // Clamps the player inside the arena. At 1280 by 720, x stays within 85..1000 and y
            // within 72..637, which keeps the player left of the HUD panel at x 1024.
            if (robot.playerPos.X < gameWidth / 15) robot.playerPos.X = gameWidth / 15;
            if (robot.playerPos.X > (int)(gameWidth / 1.28)) robot.playerPos.X = (int)(gameWidth / 1.28);
            if (robot.playerPos.Y < gameHeight / 10) robot.playerPos.Y = gameHeight / 10;
            if (robot.playerPos.Y > (int)(gameHeight / 1.13)) robot.playerPos.Y = (int)(gameHeight / 1.13);
        }

        //Method which checks bullet position and adds particles to trail behind.
        public void bulletVisible()
        {
            // Advances each normal bullet by its velocity and leaves a particle at its new
            // position: red while mTimer is above 5 (single shots), blue once spread shots begin.
            // A bullet more than gameWidth pixels from the player is flagged, then removed in the
            // second loop, where i steps back after each RemoveAt so the next element is not
            // skipped.
            foreach (Bullet b in bulletList)
            {
                b.bulletPos = b.bulletPos + b.bulletVel;

                if (b.bulletVisible == true && mTimer > 5)
                    partiList.Add(new Particle(b.bulletPos, new Vector2(0, 0), part, new Color(255, 25, 0, 255), 7));
                else
                    partiList.Add(new Particle(b.bulletPos, new Vector2(0, 0), part, new Color(0, 0, 255, 150), 7));

                if (Vector2.Distance(b.bulletPos, robot.playerPos) > gameWidth)
                {
                    b.bulletVisible = false;
                }
            }
            for (int i = 0; i < bulletList.Count; i++)
            {
                if (bulletList[i].bulletVisible == false)
                {
                    bulletList.RemoveAt(i);
                    i--;
                }
            }
          
        }
       
           //Method which checks pulse bullet visibility.
        public void fBulletVisible()
        {
            // Same movement and distance culling for the pulse bullet, without particles. A pulse
            // that hits nothing is removed once it is over gameWidth from the player, which lets
            // fShoot add another and turns the pulse label ready again.
            foreach (Bullet f in fireBulletList)
            {
                f.bulletPos = f.bulletPos + f.bulletVel;
                if (Vector2.Distance(f.bulletPos, robot.playerPos) > gameWidth)
                {
                    f.bulletVisible = false;
                }
            }
           
            for (int i = 0; i < fireBulletList.Count; i++)
            {
                if (fireBulletList[i].bulletVisible == false)
                {
                    fireBulletList.RemoveAt(i);
                    i--;
                }
            }
       }
        // Method which creates bullets on right trigger
        public void shoot()
        {
            // Builds one shot along playerRot. The velocity (-cos, -sin) times -8 equals (8 cos, 8
            // sin), eight pixels per update, and the shot starts 3.2 velocity steps (25.6 pixels)
            // ahead of the player. The bullet is discarded if 100 are already live.
            Bullet nb = new Bullet(robot.playerRot);
            nb.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
            nb.bulletPos = robot.playerPos + nb.bulletVel * 3.2f;
            nb.bulletVisible = true;

            if (bulletList.Count() < 100)
            {
                bulletList.Add(nb);
            }
        }

        // Method which creates very limited bullets for pulse ability obviously used for isualization purposes
        public void fShoot()
        {
            // Pulse bullet: same velocity as shoot, but starting 4 steps (32 pixels) ahead, and
            // added only when no pulse bullet exists.
            Bullet nf = new Bullet(robot.playerRot);
            nf.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
            nf.bulletPos = robot.playerPos + nf.bulletVel * 4;
            nf.bulletVisible = true;
            if (fireBulletList.Count() < 1)
            {
                fireBulletList.Add(nf);
            }
        }

        // Method which creates the spread shot
        public void shoty()
        {          
            // Fires a three-bullet spread: a centre shot like shoot plus two shots whose velocity
            // is nudged by 1 on x, y or both. The sector that cos and -sin of playerRot fall in
            // picks the nudge. For playerRot = pi, cos is -1, so this first branch gives about
            // (-8, 0), (-8, -1) and (-8, 1). Each bullet checks the 100 cap separately, so near
            // the cap only part of the spread is added. A rotation that matches no sector adds
            // nothing.
            if (Math.Cos(robot.playerRot) == 1 && -Math.Sin(robot.playerRot) == 0 || Math.Cos(robot.playerRot) < -.86 && -Math.Sin(robot.playerRot) > -.5 && -Math.Sin(robot.playerRot) < .5)
            {
                Bullet nf = new Bullet(robot.playerRot); //POINTS LEFT
                nf.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
                nf.bulletPos = robot.playerPos + nf.bulletVel * 3.2f;
                nf.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf); }
                Bullet nf1 = new Bullet(robot.playerRot);//BOTTOM LEFT
                nf1.bulletVel = new Vector2(nf.bulletVel.X, nf.bulletVel.Y - 1f);
                nf1.bulletPos = robot.playerPos + nf1.bulletVel * 3.2f;
                nf1.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf1); }
                Bullet nf2 = new Bullet(robot.playerRot);//TOP LEFT
                nf2.bulletVel = new Vector2(nf.bulletVel.X, nf.bulletVel.Y + 1f);
                nf2.bulletPos = robot.playerPos + nf2.bulletVel * 3.2f;
                nf2.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf2); }
            }
            else if (Math.Cos(robot.playerRot) > -.5 && Math.Cos(robot.playerRot) < .5 && -Math.Sin(robot.playerRot) > .86 || Math.Cos(robot.playerRot) > -.5 && Math.Cos(robot.playerRot) < .5 && -Math.Sin(robot.playerRot) < -.86)
            {
                // Near-vertical aim: the side shots are offset on x instead of y. For example,
                // playerRot = pi/2 gives (0, 8), (-1, 8) and (1, 8).
                Bullet nf = new Bullet(robot.playerRot); //POINTS UP
                nf.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
                nf.bulletPos = robot.playerPos + nf.bulletVel * 3.2f;
                nf.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf); }
                Bullet nf1 = new Bullet(robot.playerRot);//BOTTOM UP
                nf1.bulletVel = new Vector2(nf.bulletVel.X - 1f, nf.bulletVel.Y);
                nf1.bulletPos = robot.playerPos + nf1.bulletVel * 3.2f;
                nf1.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf1); }
                Bullet nf2 = new Bullet(robot.playerRot);//TOP UP
                nf2.bulletVel = new Vector2(nf.bulletVel.X + 1f, nf.bulletVel.Y);
                nf2.bulletPos = robot.playerPos + nf2.bulletVel * 3.2f;
                nf2.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf2); }
            }
            else if (Math.Cos(robot.playerRot) < 0 && Math.Cos(robot.playerRot) > -1 && -Math.Sin(robot.playerRot) > 0 && -Math.Sin(robot.playerRot) < 1)
            {
                // In the four diagonal sectors, the side shots are offset by 1 on both axes in
                // opposite directions, roughly at right angles to the centre shot. Here a (-, -)
                // shot gets (+1, -1) and (-1, +1).
                Bullet nf = new Bullet(robot.playerRot); //POINTS UP DR
                nf.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
                nf.bulletPos = robot.playerPos + nf.bulletVel * 3.2f;
                nf.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf); }
                Bullet nf1 = new Bullet(robot.playerRot);// UP RIGHT
                nf1.bulletVel = new Vector2(nf.bulletVel.X + 1f, nf.bulletVel.Y - 1f);
                nf1.bulletPos = robot.playerPos + nf1.bulletVel * 3.2f;
                nf1.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf1); }
                Bullet nf2 = new Bullet(robot.playerRot);//UP LEFT
                nf2.bulletVel = new Vector2(nf.bulletVel.X - 1f, nf.bulletVel.Y + 1f);
                nf2.bulletPos = robot.playerPos + nf2.bulletVel * 3.2f;
                nf2.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf2); }
            }
            else if (Math.Cos(robot.playerRot) < 1 && Math.Cos(robot.playerRot) > 0 && -Math.Sin(robot.playerRot) > -1 && -Math.Sin(robot.playerRot) < 0)
            {
                Bullet nf = new Bullet(robot.playerRot); //POINTS DOWN LEFT
                nf.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
                nf.bulletPos = robot.playerPos + nf.bulletVel * 3.2f;
                nf.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf); }
                Bullet nf1 = new Bullet(robot.playerRot);//RIGHT
                nf1.bulletVel = new Vector2(nf.bulletVel.X + 1f, nf.bulletVel.Y - 1f);
                nf1.bulletPos = robot.playerPos + nf1.bulletVel * 3.2f;
                nf1.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf1); }
                Bullet nf2 = new Bullet(robot.playerRot);//LEFT
                nf2.bulletVel = new Vector2(nf.bulletVel.X - 1f, nf.bulletVel.Y + 1f);
                nf2.bulletPos = robot.playerPos + nf2.bulletVel * 3.2f;
                nf2.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf2); }
            }
            else if (Math.Cos(robot.playerRot) < 1 && Math.Cos(robot.playerRot) > 0 && -Math.Sin(robot.playerRot) > 0 && -Math.Sin(robot.playerRot) < 1)
            {
                Bullet nf = new Bullet(robot.playerRot); //POINTS DOWN UP
                nf.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
                nf.bulletPos = robot.playerPos + nf.bulletVel * 3.2f;
                nf.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf); }
                Bullet nf1 = new Bullet(robot.playerRot);//UP
                nf1.bulletVel = new Vector2(nf.bulletVel.X - 1f, nf.bulletVel.Y - 1f);
                nf1.bulletPos = robot.playerPos + nf1.bulletVel * 3.2f;
                nf1.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf1); }
                Bullet nf2 = new Bullet(robot.playerRot);//DOWN
                nf2.bulletVel = new Vector2(nf.bulletVel.X + 1f, nf.bulletVel.Y + 1f);
                nf2.bulletPos = robot.playerPos + nf2.bulletVel * 3.2f;
                nf2.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf2); }
            }
            else if (Math.Cos(robot.playerRot) < 0 && Math.Cos(robot.playerRot) > -1 && -Math.Sin(robot.playerRot) > -1 && -Math.Sin(robot.playerRot) < 0)
            {
                Bullet nf = new Bullet(robot.playerRot); //POINTS UP DL
                nf.bulletVel = new Vector2((float)(-Math.Cos(robot.playerRot)), (float)(-Math.Sin(robot.playerRot))) * -8f;
                nf.bulletPos = robot.playerPos + nf.bulletVel * 3.2f;
                nf.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf); }
                Bullet nf1 = new Bullet(robot.playerRot);//DOWN RIGHT
                nf1.bulletVel = new Vector2(nf.bulletVel.X - 1f, nf.bulletVel.Y - 1f);
                nf1.bulletPos = robot.playerPos + nf1.bulletVel * 3.2f;
                nf1.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf1); }
                Bullet nf2 = new Bullet(robot.playerRot);//DOWN LEFT
                nf2.bulletVel = new Vector2(nf.bulletVel.X + 1f, nf.bulletVel.Y + 1f);
                nf2.bulletPos = robot.playerPos + nf2.bulletVel * 3.2f;
                nf2.bulletVisible = true;
                if (bulletList.Count() < 100) { bulletList.Add(nf2); }
            }
           
        }
        // Method which controls bullet hit registration with enemies
        public void bulletCollision()
        {
            // Resolves normal and spread shots against each enemy kind in three passes. Both loops
            // run backwards, so RemoveAt leaves the lower indices still to visit valid. The break
            // after a hit stops using bullet i once it is removed, so a bullet damages at most one
            // enemy. Bullets used up in one pass are already gone when the next pass starts.
            for (int i = bulletList.Count - 1; i >= 0; i--)
            {
                for (int j = enemyList.Count - 1; j >= 0; j--)
                {
                    // The hit radius is gameWidth / 43 with integer division: 29 pixels at 1280
                    // wide.
                    if (Vector2.Distance(bulletList[i].bulletPos, enemyList[j].enemyPos) <= gameWidth / 43)
                    {
                        bulletList.RemoveAt(i);
                        enemyList[j].enemyHealth -= 1;                        
                        // A kill may drop an item, shows a floating 50 label and a poof, scores 50
                        // and counts the kill. The enemy is then replaced at once by a new one of
                        // the same kind, appended at the end of the list.
                        if (enemyList[j].enemyHealth <= 0)
                        {
                            dropItem(enemyList[j].enemyPos);
                            addGr(enemyList[j].enemyPos);
                            addPoof(enemyList[j].enemyPos);
                            enemyList.RemoveAt(j);
                            points = points + 50;
                            tKills++;
                            nKills++;
                            enemyList.Add(new Enemy(alien, robot.playerPos, 1,this));
                        }
                        break;
                    }
                }
            }
            // Fast enemies use the same radius and damage per hit but score 200 and show a 200
            // label.
            for (int i = bulletList.Count - 1; i >= 0; i--)
            {
                for (int j = fEnemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(bulletList[i].bulletPos, fEnemyList[j].enemyPos) <= gameWidth / 43)
                    {
                        bulletList.RemoveAt(i);
                        fEnemyList[j].enemyHealth -= 1;                       
                        if (fEnemyList[j].enemyHealth <= 0)
                        {
                            dropItem(fEnemyList[j].enemyPos);
                            addf(fEnemyList[j].enemyPos);
                            addPoof(fEnemyList[j].enemyPos);
                            fEnemyList.RemoveAt(j);
                            points = points + 200;
                            tKills++;
                            fKills++;
                            fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this));
                        }
                        break;
                    }
                }



            }
            // Tank enemies score 500 and show a 500 label.
            for (int i = bulletList.Count - 1; i >= 0; i--)
            {
                for (int j = tEnemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(bulletList[i].bulletPos, tEnemyList[j].enemyPos) <= gameWidth / 43)
                    {
                        bulletList.RemoveAt(i);
                        tEnemyList[j].enemyHealth -= 1;
                        if (tEnemyList[j].enemyHealth <= 0)
                        {
                            dropItem(tEnemyList[j].enemyPos);
                            addt(tEnemyList[j].enemyPos);
                            addPoof(tEnemyList[j].enemyPos);
                            tEnemyList.RemoveAt(j);
                            points = points + 500;
                            tKills++;
                            taKills++;
                            tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this));
                        }
                        break;
                    }
                }

                   }


        }

        #endregion

        #region Explosion Controls
        //Method for adding explosions (used by the plasma pulse, the barrage and the end of game explosions)
        public void addExplosion(Vector2 pos)
        {
            // Adds one explosion animation at pos. During gamePlay the colour is white for barrage
            // blasts and blue otherwise. On any other screen, such as the summary, r picks one of
            // ten colours with a value in 0..9.
            Animation temp;
            temp = new Animation();
            if (currentState == GameState.gamePlay)
            {
                if (usingBarrage == true)
                    sumColor = Color.White;
                else
                    sumColor = Color.Blue;
            }
            else
            {
                r = rand.Next(0, 10);
                if (r == 0)
                    sumColor = Color.Blue;
                if (r == 1)
                    sumColor = Color.Yellow;
                if (r == 2)
                    sumColor = Color.Gray;
                if (r == 3)
                    sumColor = Color.Turquoise;
                if (r == 4)
                    sumColor = Color.Red;
                if (r == 5)
                    sumColor = Color.Green;
                if (r == 6)
                    sumColor = Color.DarkOrange;
                if (r == 7)
                    sumColor = Color.Cyan;
                if (r == 8)
                    sumColor = Color.CornflowerBlue;
                if (r == 9)
                    sumColor = Color.Silver;
            }
            // Every explosion, whatever its source, goes into blastList, so while gameplay runs it
            // can damage enemies in blastCollision.
            temp.Initialize(blast, pos, 330, 330, 12, 45, sumColor, 1f, false, 0f);
            blastList.Add(temp);        
        }

        //Method for adding poof to aliens after you destroy them 
        public void addPoof(Vector2 pos)
        {
            // Green poof animation at a destroyed enemy's position; updatePoofs removes it when it
            // stops being active.
            Animation temp;
            temp = new Animation();
            temp.Initialize(poof, pos, 67, 67, 12, 25, Color.LawnGreen, 1f, false, 0f);
            poofList.Add(temp);
        }

        //Self explanatory
        public void updateExplosions(GameTime gameTime)
        {
            // Advances each explosion and removes finished ones, iterating backwards so a removal
            // does not skip the next entry.
            for (int i = blastList.Count - 1; i >= 0; i--)
            {
                blastList[i].Update(gameTime);
                if (!blastList[i].Active)
                {
                    blastList.RemoveAt(i);
                }
            }
        }

        public void updatePoofs(GameTime g)
        {
            for (int i = poofList.Count - 1; i >= 0; i--)
            {
                poofList[i].Update(g);
                if (!poofList[i].Active)
                {
                    poofList.RemoveAt(i);
                }
            }
        }

        //Method for checking collisions with explosions and aliens so we can destroy them
        public void blastCollision()
        {
            // Explosions take 2 health per frame from enemies within gameWidth / 7.5 (about 170.7
            // pixels). Because of the break, each explosion damages at most one enemy of each kind
            // per frame: the highest-indexed one in range.
            for (int i = blastList.Count - 1; i >= 0; i--)
            {
                for (int j = enemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(blastList[i].Position, enemyList[j].enemyPos) <= gameWidth / 7.5)
                    {                    
                        enemyList[j].enemyHealth -= 2;
                        
                        if (enemyList[j].enemyHealth <= 0)
                        {
                            // Only dropItem is skipped during a barrage, because the if has no
                            // braces. Barrage kills still give labels, poofs, points and kill
                            // counts.
                            if (usingBarrage == false)
                            dropItem(enemyList[j].enemyPos);
                            addGr(enemyList[j].enemyPos);
                            addPoof(enemyList[j].enemyPos);
                            enemyList.RemoveAt(j);
                            points = points + 50;
                            tKills++;
                            nKills++;
                            enemyList.Add(new Enemy(alien, robot.playerPos, 1,this));
                        }
                        break;
                    }
                }
            }
            for (int i = blastList.Count - 1; i >= 0; i--)
            {
                for (int j = fEnemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(blastList[i].Position, fEnemyList[j].enemyPos) <= gameWidth / 7.5)
                    {                        
                        fEnemyList[j].enemyHealth -= 2;                        
                        if (fEnemyList[j].enemyHealth <= 0)
                        {
                            if (usingBarrage == false)
                            dropItem(fEnemyList[j].enemyPos);
                            addf(fEnemyList[j].enemyPos);
                            addPoof(fEnemyList[j].enemyPos);
                            fEnemyList.RemoveAt(j);
                            points = points + 200;
                            tKills++;
                            fKills++;
                            fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this));
                        }
                        break;
                    }
                }



            }

            for (int i = blastList.Count - 1; i >= 0; i--)
            {
                for (int j = tEnemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(blastList[i].Position, tEnemyList[j].enemyPos) <= gameWidth / 7.5)
                    {
                        tEnemyList[j].enemyHealth -= 2;
                        if (tEnemyList[j].enemyHealth <= 0)
                        {
                            if (usingBarrage == false)
                            dropItem(tEnemyList[j].enemyPos);
                            addt(tEnemyList[j].enemyPos);
                            addPoof(tEnemyList[j].enemyPos);
                            tEnemyList.RemoveAt(j);
                            points = points + 500;
                            tKills++;
                            taKills++;
                            tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this));
                        }
                        break;
                    }
                }

            }

        }

        //Method for Checking collisions between the plasma pulse bullet and aliens
        public void fBulletCollision()
        {
            // When the pulse bullet comes within 29 pixels of any enemy, it turns into an
            // explosion at its own position and plays the blast sound. The explosion, not the
            // bullet, does the damage, through blastCollision. A removed pulse is gone for the
            // later passes, so one pulse makes one explosion.
            for (int i = fireBulletList.Count - 1; i >= 0; i--)
            {
                for (int j = enemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(fireBulletList[i].bulletPos, enemyList[j].enemyPos) <= gameWidth / 43)
                    {
                        addExplosion(fireBulletList[i].bulletPos);
                        fireBulletList.RemoveAt(i);
                        pulse.Play();
                        break;
                    }
                }
            }
            for (int i = fireBulletList.Count - 1; i >= 0; i--)
            {
                for (int j = fEnemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(fireBulletList[i].bulletPos, fEnemyList[j].enemyPos) <= gameWidth / 43)
                    {
                        addExplosion(fireBulletList[i].bulletPos);
                        fireBulletList.RemoveAt(i);
                        pulse.Play();
                        break;
                    }
                }



            }

            for (int i = fireBulletList.Count - 1; i >= 0; i--)
            {
                for (int j = tEnemyList.Count - 1; j >= 0; j--)
                {
                    if (Vector2.Distance(fireBulletList[i].bulletPos, tEnemyList[j].enemyPos) <= gameWidth / 43)
                    {
                        addExplosion(fireBulletList[i].bulletPos);
                        fireBulletList.RemoveAt(i);
                        pulse.Play();
                        break;
                    }
                }

            }


        }

    
        #endregion

        #region dropItem/addGr/addf/addt/drawItem/itemCollision/checkItem

        // Method which adds items to the map when aliens are destroyed
        public void dropItem(Vector2 ePos)
        {
            // Rolls drop chances at a kill position. r in 0..89 gives a health orb on 1 and, after
            // the shield upgrade, an instaShield on 2 (1 in 90 each). c in 0..349 gives a speed
            // orb on 0 or a barrage orb on 1 (1 in 350 each). The two rolls are independent, so
            // one kill can drop two items.
            r = rand.Next(0, 90);
            if (r == 1 )
            {
                healthOrb.Add(new Item(ePos));
            }
            if (r == 2 && shieldUpgrade == true )
            {
                instaShield.Add(new Item(ePos));
            }
            c = rand.Next(0, 350);
            if (c == 0)
            {
                speedOrb.Add(new Item(ePos));
            }
            if (c == 1)
            {
                barrageOrb.Add(new Item(ePos));
            }
        }
        /// <summary>
        /// addGr, addf and addt each queue a floating score label at a kill position for the
        /// matching enemy kind; checkItem expires them after half a second.
        /// </summary>
        public void addGr(Vector2 epos)
        {
            gr.Add(new Item(epos));
        }



        public void addf(Vector2 epos)
        {
            f.Add(new Item(epos));
        }
        public void addt(Vector2 epos)
        {
            t.Add(new Item(epos));
        }


        //Method which displays the items in the particular lists that they were place in
        public void drawItem() 
        {
            // Draws each pickup as its whole texture with the top-left corner at iPos, then the
            // score labels as text in the third font.
            foreach (Item i in healthOrb)
            {
                 spriteBatch.Draw(health, i.iPos, new Rectangle(0, 0, health.Width, health.Height), Color.White);
            }
            foreach (Item j in instaShield)
            {
                spriteBatch.Draw(iShield, j.iPos, new Rectangle(0, 0, iShield.Width, iShield.Height), Color.White);
            }
            foreach (Item h in speedOrb)
            {
                spriteBatch.Draw(rushOrb, h.iPos, new Rectangle(0, 0, rushOrb.Width, rushOrb.Height), Color.White);
            }
            foreach (Item k in barrageOrb)
            {
                spriteBatch.Draw(bOrb, k.iPos, new Rectangle(0, 0, bOrb.Width, bOrb.Height), Color.White);
            }
            foreach (Item a in gr)
            {
                spriteBatch.DrawString(text3, eScore, a.iPos, Color.White);
            }
            foreach (Item s in f)
            {
                spriteBatch.DrawString(text3, fScore, s.iPos, Color.White);
            }
             foreach (Item x in t)
            {
                spriteBatch.DrawString(text3, tScore, x.iPos, Color.White);
            }

        }


        //Method for Checking collisions between items and user 
        public void itemCollision(GameTime g)
        {
            // Picks up items within gameWidth / 40 (32 pixels) of the player. Each list is scanned
            // backwards, and the break allows at most one pickup of each kind per frame, so a
            // second overlapping item of the same kind is taken on a later frame.
            soundTimer += g.ElapsedGameTime.TotalSeconds;

            for (int i = healthOrb.Count - 1; i >= 0; i--)
            {
                if (Vector2.Distance(healthOrb[i].iPos, robot.playerPos) <= gameWidth / 40)
                {
                    healthOrb.RemoveAt(i);                  
                    // Health rises by 5; anything over 200 is clipped by updateHud on the next
                    // frame.
                    robot.playerHealth += 5;
                    if (!sePlaying) { healthOrbObtained.Play(); sePlaying = true; soundTimer = 0; }
                    break;
                }                 

            }
            for (int i = instaShield.Count - 1; i >= 0; i--)
            {
                if (Vector2.Distance(instaShield[i].iPos, robot.playerPos) <= gameWidth / 40)
                {                 
                    instaShield.RemoveAt(i);

                    if (!sePlaying) { instaShieldObtained.Play(); sePlaying = true; soundTimer = 0; }
                    // Setting rTimer past 10 starts shield regeneration in checkShield at once,
                    // instead of after ten hit-free seconds.
                    rTimer = 16;
                    break;
                }
            }
            
            for (int i = speedOrb.Count - 1; i >= 0; i--)
            {
                if (Vector2.Distance(speedOrb[i].iPos, robot.playerPos) <= gameWidth / 40)
                {
                    speedOrb.RemoveAt(i);
                    speedCount++;
                    if (!sePlaying) { ping.Play(); sePlaying = true; soundTimer = 0; }
                    break;
                }
            }
            for (int i = barrageOrb.Count - 1; i >= 0; i--)
            {
                if (Vector2.Distance(barrageOrb[i].iPos, robot.playerPos) <= gameWidth / 40)
                {
                    barrageOrb.RemoveAt(i);
                    barrageCount++;
                    if (!sePlaying) { ping.Play(); sePlaying = true; soundTimer = 0; }
                    break;
                }
            }
            if (soundTimer > 3)
                sePlaying = false;
        }


        // Method for checking items on map and the time which they can be seen on map
        public void checkItem(GameTime g)
        {
                // Keeps pickups in bounds through itemBoundaries, ages every pickup and label by
                // the frame time, and expires pickups after 15 seconds and labels after 0.5. Each
                // expiry loop removes at most one entry per frame because of its break, so several
                // entries expiring together are removed over consecutive frames.
                foreach (Item e in healthOrb)
               {
                    e.itemBoundaries(gameWidth, gameHeight);
               }
                foreach (Item i in instaShield)
               {
                    i.itemBoundaries(gameWidth, gameHeight);
               }
                foreach (Item m in speedOrb)
               {
                    m.itemBoundaries(gameWidth, gameHeight);
               }
                foreach (Item b in barrageOrb)
               {
                    b.itemBoundaries(gameWidth, gameHeight);
               }
             
                for (int i = healthOrb.Count - 1; i >= 0; i--)
                {
                    healthOrb[i].despawn += g.ElapsedGameTime.TotalSeconds;
                }
                for (int i = instaShield.Count - 1; i >= 0; i--)
                {
                    instaShield[i].despawn += g.ElapsedGameTime.TotalSeconds;
                }
                for (int i = speedOrb.Count - 1; i >= 0; i--)
                {
                    speedOrb[i].despawn += g.ElapsedGameTime.TotalSeconds;
                }

                for (int i = barrageOrb.Count - 1; i >= 0; i--)
                {
                   barrageOrb[i].despawn += g.ElapsedGameTime.TotalSeconds;
                }

                for (int i = gr.Count - 1; i >= 0; i--)
                {
                    gr[i].despawn += g.ElapsedGameTime.TotalSeconds;
                }
                for (int i = f.Count - 1; i >= 0; i--)
                {
                    f[i].despawn += g.ElapsedGameTime.TotalSeconds;
                }
                for (int i = t.Count - 1; i >= 0; i--)
                {
                    t[i].despawn += g.ElapsedGameTime.TotalSeconds;
                }


                for (int i = healthOrb.Count - 1; i >= 0; i--)
                {
                    if (healthOrb[i].despawn > 15)
                    {
                        healthOrb.RemoveAt(i);
                        break;
                    }
                }
                for (int i = instaShield.Count - 1; i >= 0; i--)
                {
                    if (instaShield[i].despawn > 15)
                    {
                        instaShield.RemoveAt(i);
                        break;
                    }
                }
                 for (int i = speedOrb.Count - 1; i >= 0; i--)
                {
                    if (speedOrb[i].despawn > 15)
                    {
                        speedOrb.RemoveAt(i);
                        break;
                    }
                }
               
                for (int i = barrageOrb.Count - 1; i >= 0; i--)
                {
                    if (barrageOrb[i].despawn > 15)
                    {
                        barrageOrb.RemoveAt(i);
                        break;
                    }
                }

                for (int i = gr.Count - 1; i >= 0; i--)
                {
                    if (gr[i].despawn > .5)
                    {
                        gr.RemoveAt(i);
                        break;
                    }
                }
                for (int i = f.Count - 1; i >= 0; i--)
                {
                    if (f[i].despawn > .5)
                    {
                        f.RemoveAt(i);
                        break;
                    }
                }
                for (int i = t.Count - 1; i >= 0; i--)
                {
                    if (t[i].despawn > .5)
                    {
                        t.RemoveAt(i);
                        break;
                    }
                }

            


                // Size caps remove one element per frame when a list is over its limit: index 3
                // for health and instaShield, index 2 for speed and barrage. For a list that has
                // just reached 4 or 3 entries, that element is the newest one.
                if (healthOrb.Count > 3) healthOrb.RemoveAt(3);
                if (instaShield.Count > 3) instaShield.RemoveAt(3);
                if (speedOrb.Count > 2) speedOrb.RemoveAt(2);
                if (barrageOrb.Count > 2) barrageOrb.RemoveAt(2);
        }

        #endregion

        #region Player/Enemy Collion/Spawn/Track/Draw

        //Method for checking collisions with player and enemies
        public void playerCollision()
        {
 
            // Contact damage: an enemy within reach of the player is removed, plays the hit sound
            // and is replaced by a new one of the same kind. Reach and damage grow with the kind.
            // At 1280 wide that is 21 pixels and 5 damage for normal enemies, 23 and 15 for fast
            // ones, and 51 and 40 for tanks.
            for (int i = enemyList.Count - 1; i >= 0; i--)
            {
                if (Vector2.Distance(enemyList[i].enemyPos, robot.playerPos) <= gameWidth / 60)
                {
                    ow.Play();
                    enemyList.RemoveAt(i);
                    // Before the shield upgrade, damage goes to health. After it, any positive
                    // shield takes the whole hit even if it goes negative, and checkShield then
                    // moves the negative remainder into health: shield 10 hit by a tank becomes
                    // -30, and health loses 30. After the upgrade, every hit restarts rTimer's
                    // ten-second regeneration delay.
                    if (!shieldUpgrade) { robot.playerHealth -= 5;}
                    if (shieldUpgrade)
                    {
                        if (robot.playerShield > 0)
                        {
                            robot.playerShield -= 5;
                            rTimer = 0;
                        }
                        else
                        {
                            robot.playerHealth -= 5;
                            rTimer = 0;
                        }
                    }                    
                    // The replacement is appended after index i, so the backward loop does not
                    // test it this frame.
                    enemyList.Add(new Enemy(alien, robot.playerPos, 1,this));

                }
            }
            for (int i = fEnemyList.Count - 1; i >= 0; i--)
            {
                if (Vector2.Distance(fEnemyList[i].enemyPos, robot.playerPos) <= gameWidth / 55)
                {
                    ow.Play();
                    fEnemyList.RemoveAt(i);
                    if (!shieldUpgrade) { robot.playerHealth -= 15;}
                    if (shieldUpgrade)
                    {
                        if (robot.playerShield > 0)
                        {
                            robot.playerShield -= 15;
                            rTimer = 0;
                        }
                        else
                        {
                            robot.playerHealth -= 15;
                            rTimer = 0;
                        }
                    }
               
                    fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this));
                }
            }
            for (int i = tEnemyList.Count - 1; i >= 0; i--)
            {
                if (Vector2.Distance(tEnemyList[i].enemyPos, robot.playerPos) <= gameWidth / 25)
                {
                    ow.Play();
                    tEnemyList.RemoveAt(i);
                    if (!shieldUpgrade) { robot.playerHealth -= 40;}
                    if (shieldUpgrade)
                    {
                        if (robot.playerShield > 0)
                        {
                            robot.playerShield -= 40;
                            rTimer = 0;
                        }
                        else
                        {
                            robot.playerHealth -= 40;
                            rTimer = 0;
                        }
                    }                   
                    tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this));
                }
            }
        }

        //Method for spawning enemies eccording to particular times
        public void spawnEnemies()
        {

            // Each tier adds at most one enemy of each kind per frame, and only while that list is
            // below the tier's cap. Caps rise with the tier: tier 6 allows 40 normal, 4 fast and 1
            // tank, while tier 20 allows 100, 30 and 30. Because enemyCount is reset to 0, each
            // frame spawns by that frame's tier alone.
            if (enemyCount == 1)
            {
                enemyCount = 0;
                if (enemyList.Count() < 5)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
            }
            if (enemyCount == 2)
            {   
                enemyCount = 0;
                if (enemyList.Count() < 20)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 1)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
            }
            if (enemyCount == 3)
            {
                enemyCount = 0;
                if (enemyList.Count() < 30)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 2)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
            }
            if (enemyCount == 4)
            {
                enemyCount = 0;
                if (enemyList.Count() < 40)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 3)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
            }
            if (enemyCount == 5)
            {
                enemyCount = 0;
                if (enemyList.Count() < 40)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 4)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
            }
            if (enemyCount == 6)
            {
                enemyCount = 0;
                if (enemyList.Count() < 40)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 4)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 1)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 7)
            {
                enemyCount = 0;
                if (enemyList.Count() < 40)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 4)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 1)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 8)
            {
                enemyCount = 0;
                if (enemyList.Count() < 40)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 5)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 2)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 9)
            {
                enemyCount = 0;
                if (enemyList.Count() < 40)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 5)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 3)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 10)
            {
                enemyCount = 0;
                if (enemyList.Count() < 45)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 5)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 3)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 11)
            {
                enemyCount = 0;
                if (enemyList.Count() < 45)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 5)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 4)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 12)
            {
                enemyCount = 0;
                if (enemyList.Count() < 50)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 5)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 4)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 13)
            {
                enemyCount = 0;
                if (enemyList.Count() < 55)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 5)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 4)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 14)
            {
                enemyCount = 0;
                if (enemyList.Count() < 55)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 6)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 5)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 15)
            {
                enemyCount = 0;
                if (enemyList.Count() < 60)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 6)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 10)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 16)
            {
                enemyCount = 0;
                if (enemyList.Count() < 65)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 10)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 10)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 17)
            {
                enemyCount = 0;
                if (enemyList.Count() < 65)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 20)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 10)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 18)
            {
                enemyCount = 0;
                if (enemyList.Count() < 70)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 20)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 15)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            if (enemyCount == 19)
            {
                enemyCount = 0;
                if (enemyList.Count() < 80)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 25)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 25)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
            // Tier 20 applies in the second half of minute 0, the last 30 seconds of the round.
            if (enemyCount == 20)
            {
                enemyCount = 0;
                if (enemyList.Count() < 100)
                { enemyList.Add(new Enemy(alien, robot.playerPos, 1,this)); }
                if (fEnemyList.Count() < 30)
                { fEnemyList.Add(new Enemy(fastAlien, robot.playerPos, 2,this)); }
                if (tEnemyList.Count() < 30)
                { tEnemyList.Add(new Enemy(tankAlien, robot.playerPos, 5,this)); }
            }
        }

        //Method for tracking player
        public void enemyTrack()
        {
            // Moves every enemy toward the player's current position. The second argument differs
            // by kind: 1.2 for normal, 2.3 for fast and 0.8 for tanks.
            foreach (Enemy e1 in enemyList)
            {
                e1.enemyTrack(robot.playerPos, 1.2);

            }
            foreach (Enemy e2 in fEnemyList)
            {
                e2.enemyTrack(robot.playerPos, 2.3);
            }

            foreach (Enemy e3 in tEnemyList)
            {
                e3.enemyTrack(robot.playerPos, .8);


            }
        }

        //Method for drawing enems onto the map
        public void drawEnemies(SpriteBatch spriteBatch)
        {

            // Draws each enemy rotated by enemyRot around an origin of (32, 32), or (64, 64) for
            // tanks. That origin point of the texture is placed at enemyPos, and the sprite turns
            // around it.
            foreach (Enemy e in enemyList)
            {

                spriteBatch.Draw(alien, e.enemyPos, new Rectangle(0, 0, alien.Width, alien.Height), Color.White,
                    e.enemyRot, new Vector2(32f, 32f), 1f, SpriteEffects.None, 0);
            }
            foreach (Enemy e in fEnemyList)
            {

                spriteBatch.Draw(fastAlien, e.enemyPos, new Rectangle(0, 0, fastAlien.Width, fastAlien.Height), Color.White, e.enemyRot, new Vector2(32f, 32f), 1f, SpriteEffects.None, 0);
            }
            foreach (Enemy e in tEnemyList)
            {
                spriteBatch.Draw(tankAlien, e.enemyPos, new Rectangle(0, 0, tankAlien.Width, tankAlien.Height), Color.White, e.enemyRot, new Vector2(64f, 64f), 1f, SpriteEffects.None, 0);
            }
        }

        #endregion
        
        //Method for controlling the time of the game and displaying it onto the map  
        public void countDown(GameTime g)
        {

            // Counts sTimer down by the frame time. When it reaches 0, one minute is taken from
            // mTimer and sTimer restarts at 60.
            sTimer -= g.ElapsedGameTime.TotalSeconds;
            if (sTimer <= 0)
            {
                mTimer--;
                sTimer = 60;
            }
            // Builds the clock text with a zero pad under 10 seconds: mTimer 7 and sTimer 5.4 give
            // 7:05.
            if (sTimer < 10)
            {
                time = (int)mTimer + ":0" + (int)sTimer;
            }
            else
            {
                time = (int)mTimer + ":" + (int)sTimer;
            }

            // The upgrade flags latch as the clock passes 8:00, 6:00 and 4:00, that is, as mTimer
            // becomes 7, 5 and 3. They stay true until summary applies the multipliers, so a
            // player who dies later keeps the bonuses already reached.
            if (mTimer < 8)
                up1 = true;
            if (mTimer < 6)
                up2 = true;
            if (mTimer < 4)
                up3 = true;
        
           

        }
        //Method for controlling when enemies spawn according to the time 
        public void spawnTimer()
        {
            // Sets this frame's spawn tier from the clock: 1 in the first half of minute 9, then
            // one step higher each half minute, up to 20 in the second half of minute 0. From
            // minute 8 down, the halves use strict > 30 and < 30 tests, so sTimer exactly 30 gives
            // no tier that frame. The lead-in at mTimer 10 never has sTimer above 30, so it gets
            // no tier.
            if (mTimer <= 10 && sTimer > 30 && mTimer >= 9)
            {
                enemyCount++;
            }
            if (mTimer == 9 && sTimer <= 30)
            {
                enemyCount = enemyCount + 2;
            }
            if (mTimer == 8 && sTimer > 30)
            {
                enemyCount = enemyCount + 3;

            }
            if (mTimer == 8 && sTimer < 30)
            {
                enemyCount = enemyCount + 4;

            }
            if (mTimer == 7 && sTimer > 30)
            {
                enemyCount = enemyCount + 5;


            }
            if (mTimer == 7 && sTimer < 30)
            {
                enemyCount = enemyCount + 6;

            }
            if (mTimer == 6 && sTimer > 30)
            {
                enemyCount = enemyCount + 7;

            }
            if (mTimer == 6 && sTimer < 30)
            {
                enemyCount = enemyCount + 8;

            }
            if (mTimer == 5 && sTimer > 30)
            {
                enemyCount = enemyCount + 9;

            }
            if (mTimer == 5 && sTimer < 30)
            {
                enemyCount = enemyCount + 10;
            }
            if (mTimer == 4 && sTimer > 30)
            {
                enemyCount = enemyCount + 11;
            }
            if (mTimer == 4 && sTimer < 30)
            {
                enemyCount = enemyCount + 12;
            }
            if (mTimer == 3 && sTimer > 30)
            {
                enemyCount = enemyCount + 13;
            }
            if (mTimer == 3 && sTimer < 30)
            {
                enemyCount = enemyCount + 14;
            }
            if (mTimer == 2 && sTimer > 30)
            {
                enemyCount = enemyCount + 15;
            }
            if (mTimer == 2 && sTimer < 30)
            {
                enemyCount = enemyCount + 16;
            }
            if (mTimer == 1 && sTimer > 30)
            {
                enemyCount = enemyCount + 17;
            }
            if (mTimer == 1 && sTimer < 30)
            {
                enemyCount = enemyCount + 18;
            }
            if (mTimer == 0 && sTimer > 30)
            {
                enemyCount = enemyCount + 19;
            }
            if (mTimer == 0 && sTimer < 30)
            {
                enemyCount = enemyCount + 20;
            }
        }

        //Method for checking the users shields if the players shield is less than 0 then their health will be deducted accordingly
        public void checkShield(GameTime g)
        {
            // Advances the hit-free timer and moves a negative shield into health. Once 10
            // hit-free seconds have passed, it regenerates 1 shield per frame, not per second. It
            // then caps the shield at 100 and sets the tint's alpha to 255 * shield / 100 in
            // integer maths, so shield 50 gives 127.
            rTimer += g.ElapsedGameTime.TotalSeconds;
            if (robot.playerShield < 0)
            {
                robot.playerHealth = robot.playerHealth + robot.playerShield;
                robot.playerShield = 0;
            }
            if (rTimer > 10)
            {
                robot.playerShield = robot.playerShield + 1;

            }
            if (robot.playerShield >= 100)
                robot.playerShield = 100;
            shieldColor = new Color(0, 0, 139, 255 * robot.playerShield / 100);

        }

        #region Update Actions

        //if certain timers hit or keys are pressed then actions happen
        public void upgradesAndControls(GameTime g)
        {
            // Advances all ability and sound timers, then handles shooting, the shield unlock, the
            // pulse, pause, rush and barrage. Update refreshes pastTrig after this call, so here
            // it still holds the previous frame's pad state.
            pTimer += g.ElapsedGameTime.TotalSeconds;
            bTimer += g.ElapsedGameTime.TotalSeconds;
            rCoolDown += g.ElapsedGameTime.TotalSeconds;
            bCoolDown += g.ElapsedGameTime.TotalSeconds;
            speedTimer += g.ElapsedGameTime.TotalSeconds;
            barrageTimer += g.ElapsedGameTime.TotalSeconds;
            soundTimer += g.ElapsedGameTime.TotalSeconds;
            ppCool += g.ElapsedGameTime.TotalSeconds;
            // With the right trigger past halfway, a shot fires every 0.25 seconds: single shots
            // while mTimer is above 5, and the spread from the 6:00 mark on. The two conditions
            // exclude each other on mTimer, so only one of them fires in a frame.
            if (GamePad.GetState(p).Triggers.Right > .5)
            {

                if (mTimer > 5)
                {
                    if (bTimer > .25)
                    {
                        shoot();
                        laser.Play(.2f, 0, 0);
                        bTimer = 0;
                    }
                }
            }
            if ((GamePad.GetState(p).Triggers.Right > .5 && mTimer <= 5) && bTimer > .25)
            {
                shoty();
                shotgun.Play(.2f, 0, 0);
                bTimer = 0;
            }
            if (mTimer < 8)
            {
                shieldUpgrade = true;
            }

            // The pulse needs a fresh left-trigger pull (above 0.5 now, below 0.5 last frame)
            // after the 4:00 mark. A pull with no pulse pending restarts pTimer even if the
            // cooldown or a pulse in flight then blocks it. When the pulse is accepted, the charge
            // sound plays and the bullet follows 0.7 seconds later.
            if ((GamePad.GetState(p).Triggers.Left > .5 && pastTrig.Triggers.Left < .5) && mTimer < 4)
            {
                if (!pulseIsPlaying)
                {
                        pTimer = 0;
                        if (fireBulletList.Count == 0 && ppCool > 2)
                        {
                            pulseShot.Play(1f, 0f, 0f);
                            pulseIsPlaying = true;
                            ppCool = 0;
                    }

                }
            }
            if (pTimer > .7 && pulseIsPlaying)
            {
                fShoot();
                pulseIsPlaying = false;
            }

            // Start pauses only after the lead-in (mTimer 9 or less), and it pauses the music
            // along with the game.
            if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed && mTimer <= 9) { currentState = GameState.paused; ping.Play(); MediaPlayer.Pause(); }
            // X spends a rush charge if more than 10 seconds have passed since the last rush or
            // round start. The player then moves at 4.7 instead of 2.8 for 10 seconds. Because
            // rCoolDown is 0 at round start, the X press that left the intel screen cannot also
            // start a rush.
            if (GamePad.GetState(p).Buttons.X == ButtonState.Pressed && rCoolDown > 10 && speedCount >= 1)
            {
                speedCount--;
                usingRush = true;
                rCoolDown = 0;
                speedTimer = 0;

            }

            if (usingRush && speedTimer < 10)
            {
                robot.playerSpeed = 4.7f;


            }
            else
            {
                usingRush = false;
                robot.playerSpeed = 2.8f;
            }
            // B spends a barrage charge under the same 10-second cooldown. For 1.5 seconds, a
            // white explosion is added at a random screen position every frame, and each one
            // damages enemies through blastCollision.
            if (GamePad.GetState(p).Buttons.B == ButtonState.Pressed && bCoolDown > 10 && barrageCount >= 1)
            {
                barrageCount--;
                usingBarrage = true;
                bCoolDown = 0;
                barrageTimer = 0;
            }
            if (usingBarrage)
            {
                if (barrageTimer < 1.5)
                {
                    sumBlast = new Vector2(rand.Next(0, gameWidth), rand.Next(0, gameHeight));
                    addExplosion(sumBlast);
                    if (!sePlaying)
                    {
                        pulse.Play();
                        sePlaying = true;
                        soundTimer = 0;
                    }

                }
                else
                {
                    usingBarrage = false;
                  
                }
              }
            
            // Clears the shared sound guard once more than half a second has built up in
            // soundTimer since the last gated sound.
            if (soundTimer > .5)
                sePlaying = false;

            // If the system Guide opens after the lead-in, the game pauses itself and the music.
            if (mTimer < 10 && Guide.IsVisible) { currentState = GameState.paused; MediaPlayer.Pause(); }

        }

        //method for resetting the the game after death and going back to main menu 
        public void resetgame()
        {
            // Empties the enemy, bullet, explosion, item, poof and label lists, and restores the
            // player and round state to their starting values, including the six-second lead-in.
            // hiScore, partiList and the music timers are left as they are.
            for (int k = enemyList.Count - 1; k >= 0; k--)
            {
                enemyList.RemoveAt(k);
            }
            for (int k = fEnemyList.Count - 1; k >= 0; k--)
            {
                fEnemyList.RemoveAt(k);
            }
            for (int k = tEnemyList.Count - 1; k >= 0; k--)
            {
                tEnemyList.RemoveAt(k);
            }
            for (int k = bulletList.Count - 1; k >= 0; k--)
            {
                bulletList.RemoveAt(k);
            }
            for (int k = fireBulletList.Count - 1; k >= 0; k--)
            {
                fireBulletList.RemoveAt(k);
            }
            for (int k = blastList.Count - 1; k >= 0; k--)
            {
                blastList.RemoveAt(k);
            }
            for (int k = healthOrb.Count - 1; k >= 0; k--)
            {
                healthOrb.RemoveAt(k);
            }
            for (int k = instaShield.Count - 1; k >= 0; k--)
            {
                instaShield.RemoveAt(k);
            }
            for (int k = speedOrb.Count - 1; k >= 0; k--)
            {
                speedOrb.RemoveAt(k);
            }
            for (int k = barrageOrb.Count - 1; k >= 0; k--)
            {
                barrageOrb.RemoveAt(k);
            }
            for (int k = poofList.Count - 1; k >= 0; k--)
            {
                poofList.RemoveAt(k);
            }
            for (int k = gr.Count - 1; k >= 0; k--)
            {
                gr.RemoveAt(k);
            }
            for (int k = f.Count - 1; k >= 0; k--)
            {
                f.RemoveAt(k);
            }
            for (int k = t.Count - 1; k >= 0; k--)
            {
                t.RemoveAt(k);
            }
            robot.playerHealth = 100;
            robot.playerSpeed = 2.8f;
            robot.playerPos = new Vector2(gameWidth / 2, gameHeight / 2);
            
            mTimer = 10;
            sTimer = 6;
            points = 0;
            tKills = 0;
            speedCount = 1;
            barrageCount = 1;
            shieldUpgrade = false;
            finishedGame = false;
            usingRush = false;
            usingBarrage = false;
            pulseIsPlaying = false;
            sePlaying = false;
            rCoolDown = 0;
            bCoolDown = 0;
            ppCool = 0;
            sumPts = 0;
            up1 = false;
            up2 = false;
            up3 = false;
            up1T = false;
            up2T = false;
            up3T = false;
            surviveT = false;
            nKills = 0;
            fKills = 0;
            taKills = 0;

        }
    

        //This method is used solely for when the game ends 
        //it show an explosion at random places and adds things to count up and gives you the amount as the counter is changing
        //typical video game stuff

        public void summary(GameTime g)
        {
            // Summary logic, run every frame in gameOver: adds random explosions, applies each
            // earned multiplier once, counts the displayed score up toward points and handles
            // Start.
            sumTimer += g.ElapsedGameTime.TotalSeconds;
            // Explosion spots are random across the full width and between y 144 and 553 on a
            // 720-high screen.
            sumBlast = new Vector2(rand.Next(0, gameWidth), rand.Next(gameHeight / 5, (int)(gameHeight / 1.3)));
            if (sumTimer >= .15)
            {
                addExplosion(sumBlast);
                sumTimer = 0;
            }
            // Each multiplier is applied once, because its flag is cleared in the same step. They
            // compound in order: 1000 points with all three upgrades and survival become 1200,
            // 1800, 3600 and finally 10800. The int casts drop fractions at each step.
            if (up1)
            {
                up1 = false;
                up1T = true;
                points = (int)(points * 1.2);
            }
            if (up2)
            {
                up2 = false;
                up2T = true;
                points = (int)(points * 1.5);
            }
            if (up3)
            {
                up3 = false;
                up3T = true;
                points = points * 2;
            }
            if (finishedGame)
            {
                surviveT = true;
                points = points * 3;
                finishedGame = false;
            }
            // Counts sumPts up by one step per frame with a click: by 10000 while the gap is at
            // least 10000, then by 1000, 100 and finally 1. For 10800, that is one step of 10000
            // and eight of 100.
            if (sumPts < points)
            {
                ding.Play(.5f, 0f, 0f);

                if ((points - sumPts) < 10000)
                {
                    if ((points - sumPts) < 1000)
                    {
                        if ((points - sumPts) < 100)
                        {
                            sumPts++;
                        }
                        else
                        {
                            sumPts += 100;
                        }

                    }
                    else
                    {
                        sumPts += 1000;
                    }

                }
                else
                {
                    sumPts += 10000;
                }
            }
            // Start returns to the menu. The high score is compared and saved before resetgame
            // zeroes points; saveGame writes nothing if the device is not ready.
            if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed)
            {
                currentState = GameState.menu; ping.Play(); if (points > hiScore) { hiScore = points; saveGame(); };
                resetgame();
            }
        }

        #endregion

        #region MusicCheck

        // I imagine I could have made one method for both music because they are the same exept the time directive
        
        // Method which checks to make sure menu music isnt being played over and over and also that it is played over and over
        public void MenucheckMusic(GameTime g)
        {
            // Each time 41.5 seconds build up, the flag is cleared. A cleared flag, whether
            // cleared here or by the intel screen, starts the menu song from its beginning.
            menuMusicTimer += g.ElapsedGameTime.TotalSeconds;
            if (menuMusicTimer > 41.5)
            {
                mMusicIsPlaying = false;
                menuMusicTimer = 0;
            }

            if (!mMusicIsPlaying)
            {
                MediaPlayer.Play(menuMusic);
                mMusicIsPlaying = true;
            }
        }

        // now this is the gameplay music timer
        public void gamecheckMusic(GameTime g)
        {
            // Same scheme for the game song, with an 84-second period; intelScreen and the
            // gameOver branch clear this flag.
            gameMusicTimer += g.ElapsedGameTime.TotalSeconds;
            if (gameMusicTimer > 84)
            {
                gMusicIsPlaying = false;
                gameMusicTimer = 0;
            }

            if (!gMusicIsPlaying)
            {
                MediaPlayer.Play(gameMusic);
                gMusicIsPlaying = true;
            }
        }

        #endregion

        #region Load Content/Initialze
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

            // The two player animations are initialised before the robot is built, because the
            // robot is handed playerAnimation and the screen size; it starts at the screen centre.
            robot1 = Content.Load<Texture2D>("robotAnimation");
            robot2 = Content.Load<Texture2D>("robotAnimation2");
            playerAnimation.Initialize(robot1, Vector2.Zero, 64, 64, 8, 80, Color.White, 1f, true, 0);
            playerAnimation2.Initialize(robot2, Vector2.Zero, 64, 64, 8, 80, Color.White, 1f, true, 0);
            robot = new Player(playerAnimation, gameWidth, gameHeight, new Vector2(gameWidth / 2, gameHeight / 2));


           
            bulletPic = Content.Load<Texture2D>("Bullet");
            fBullet = Content.Load<Texture2D>("pulseBullet");
            blast = Content.Load<Texture2D>("explosions2");
            poof = Content.Load<Texture2D>("poof");
            alien = Content.Load<Texture2D>("Alien");
            fastAlien = Content.Load<Texture2D>("fastAlien");
            tankAlien = Content.Load<Texture2D>("tankAlien");
            shield = Content.Load<Texture2D>("shield");
            health = Content.Load<Texture2D>("health");
            iShield = Content.Load<Texture2D>("instaShield");
            rushOrb = Content.Load<Texture2D>("rushOrb");
            bOrb = Content.Load<Texture2D>("barrageOrb");
            part = Content.Load<Texture2D>("particle");
            background = Content.Load<Texture2D>("marsBackGround");
            hud = Content.Load<Texture2D>("hud");
            mainMenu = Content.Load<Texture2D>("startMenu");
            gameMenu = Content.Load<Texture2D>("newMenu");
            controls = Content.Load<Texture2D>("controlsScreen");
            creditScreen = Content.Load<Texture2D>("creditsScreen");
            pausing = Content.Load<Texture2D>("pausedScreen2");
            gameSummary = Content.Load<Texture2D>("gameSummary");
            upgrade = Content.Load<Texture2D>("upgrade2");
            intels = Content.Load<Texture2D>("intel");
            noProfile = Content.Load<Texture2D>("noProfile");
            trialAd = Content.Load<Texture2D>("TrialAd");

          

            pulse = Content.Load<SoundEffect>("blast");
            laser = Content.Load<SoundEffect>("Laser");
            countdown = Content.Load<SoundEffect>("Countdown");
            shotgun = Content.Load<SoundEffect>("shotgun");
            pulseShot = Content.Load<SoundEffect>("pulseShot");
            ping = Content.Load<SoundEffect>("ping");
            ow = Content.Load<SoundEffect>("ow");
            upgradeAchieved = Content.Load<SoundEffect>("upgradeAchieved");
            healthOrbObtained = Content.Load<SoundEffect>("healthOrbObtained");
            instaShieldObtained = Content.Load<SoundEffect>("instaShieldObtained");
            ding = Content.Load<SoundEffect>("Click");

            menuMusic = Content.Load<Song>("theMenuMusic");
            // The menu song starts here, which is why mMusicIsPlaying starts true.
            MediaPlayer.Play(menuMusic);
            
            gameMusic = Content.Load<Song>("inGameMusic2");

            text = Content.Load<SpriteFont>("SpriteFont1");
            text2 = Content.Load<SpriteFont>("SpriteFont2");
            text3 = Content.Load<SpriteFont>("SpriteFont3");
            text4 = Content.Load<SpriteFont>("SpriteFont4");
            text5 = Content.Load<SpriteFont>("SpriteFont5");
            text6 = Content.Load<SpriteFont>("SpriteFont6");

        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }
        #endregion
        #region Update/Draw
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //Upon launching the game the activity is checked to determine which case are we in currently
            //by default it is startMenu so that's what shows first
            if (currentState == GameState.startMenu)
            {
                // Title screen: waits for Start on any pad and keeps the menu music going.
                checkPlayer();
                MenucheckMusic(gameTime);
            }
            // Main menu: cursor and selection handling, with the menu music kept going.
            if (currentState == GameState.menu)
            {
                menuControls(gameTime);
                MenucheckMusic(gameTime);
            }

            if (currentState == GameState.controls)
            {
                controlMenu();
            }

            if (currentState == GameState.credits)
            {
                creditsMenu();
            }
            if (currentState == GameState.paused)
            {
                paused(gameTime);
            }
            if (currentState == GameState.noProfileFound)
            {
                noProfileControls();
            }
            //This is in case the user does not pay you get access to 1 round only
            if (currentState == GameState.trial)
            {
                // Trial screen: goes back to the title screen on the frame Start is released after
                // being pressed, using pastTrig for the previous state, so checkPlayer does not
                // see that press.
                if (GamePad.GetState(p).Buttons.Start == ButtonState.Released && pastTrig.Buttons.Start == ButtonState.Pressed)
                {
                   currentState = GameState.startMenu;
                }
                // pastTrig is kept current on this screen, so the release test compares against
                // the previous frame.
                pastTrig = GamePad.GetState(p);
            }

            //The intel screen is similar to a loading screen 
            if (currentState == GameState.intel)
            {
                // While the intel screen shows, the menu song is stopped every frame and its flag
                // cleared, so the menu music starts again when the player next reaches a menu.
                intelScreen();
                MediaPlayer.Stop();
                mMusicIsPlaying = false;
            }
            // The gameplay frame runs in a fixed order: clock, HUD and end checks, spawning,
            // contact damage, bounds, bullet movement, input and abilities, shield, pastTrig, then
            // movement, tracking, all collisions, pickups and effects. Collisions run after
            // robot.move and enemyTrack, so they use this frame's positions. The HUD strings are
            // built before damage is applied, so they show values from before this frame's
            // contacts and pickups.
            if (currentState == GameState.gamePlay)
            {
                gamecheckMusic(gameTime);
                //count down timer
                countDown(gameTime);
                //shows score and kills at the top the tells most important information i.e pulse is ready along with the abilities
                updateHud();
                //raises the spawn count according to the time
                spawnTimer();
                //spawns enemies 
                spawnEnemies();
                //detects collision involving player and enemies
                playerCollision();
                //checks user boundaries
                checkBounds();
               

                //bullets etc
                fBulletVisible();
                // Bullets move and are culled before input adds this frame's shots, so a new shot
                // is first moved on the next frame but is collision-tested at its spawn point this
                // frame.
                bulletVisible();
                upgradesAndControls(gameTime);
                checkShield(gameTime);
                // Saved after upgradesAndControls has used the old value, so next frame's edge
                // tests compare against this frame.
                pastTrig = GamePad.GetState(p);
                //MOVE
                robot.move(p);
                enemyTrack();
                // Bullet and pulse collisions run before blastCollision, so a pulse explosion
                // created this frame already damages enemies in the same frame.
                bulletCollision();
                fBulletCollision();
                blastCollision();
                itemCollision(gameTime);
                checkItem(gameTime);
                updateExplosions(gameTime);
                updatePoofs(gameTime);
                robot.updatePlayer(gameTime);



                // Switches the robot to the walking or idle animation and moves that animation to
                // the player's position.
                if (robot.isWalking)
                {
                    playerAnimation2.Position = robot.playerPos;
                    robot.playerAnimation = playerAnimation2;

                }
                else
                {
                    playerAnimation.Position = robot.playerPos;
                    robot.playerAnimation = playerAnimation;
                }


                //particle trail
                foreach (Particle parti in partiList)
                {
                    // Particles are updated first; dead ones are then removed in a backward loop.
                    parti.Update();
                }
                for (int i = partiList.Count - 1; i >= 0; i--)
                {
                    if (!partiList[i].isAlive)
                    {
                        partiList.RemoveAt(i);
                    }
                }

                //in trial mode the trial ad comes on shortly after the first upgrade is reached
                if (mTimer < 8 && sTimer < 59)
                {
               // In trial mode, the round stops about a second after the 8:00 mark (mTimer below 8
               // and sTimer under 59). The game resets and shows the trial screen, and it opens
               // the marketplace when the controller's gamer may buy; otherwise it switches to the
               // no-profile screen.
               if (Guide.IsTrialMode)
               {
                    currentState = GameState.trial;
                    resetgame();
                    if (gamerBuy == true)
                    {

                       MediaPlayer.Stop();
                        currentState = GameState.trial;
                        

                        if (!Guide.IsVisible)
                        {
                            // ShowMarketplace throws GuideAlreadyVisibleException if the Guide
                            // opened in the meantime. The exception is ignored and the trial
                            // screen stays.
                            try
                            {
                                Guide.ShowMarketplace(p);
                                marketPlaceWasShown = true;
                            }

                            catch (GuideAlreadyVisibleException) { }
                        }
                    }
                    else
                    {
                        MediaPlayer.Stop();
                        currentState = GameState.noProfileFound;
                    }
                
                }
                }

               

            }

            //if game is over then this action executes and the summary screen comes on
            if (currentState == GameState.gameOver)
            {
                // Game over: runs summary, keeps the explosions animating, and stops the game
                // song, clearing its flag so it restarts with the next round.
                summary(gameTime);
                updateExplosions(gameTime);
                MediaPlayer.Stop();
                gMusicIsPlaying = false;
            }

            // Lets the registered components, including gamer services and the save device,
            // update.
            base.Update(gameTime);
        }



        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black); //clearing also makes software GL (Xvfb) draw to the whole 1280x720 window

            // One sprite batch wraps every screen, and Draw branches on currentState the same way
            // Update does.
            spriteBatch.Begin();
            //default screen

            if (currentState == GameState.startMenu)
            {
          

                spriteBatch.Draw(mainMenu, new Vector2(0, 0), Color.White);
            }
      
            // Menu entries are drawn white when selected and grey otherwise, at fixed fractions of
            // the screen.
            if (currentState == GameState.menu)
            {
                spriteBatch.Draw(gameMenu, new Vector2(0, 0), Color.White);
                if (selected == 0)
                    spriteBatch.DrawString(text, Play, new Vector2((int)(gameWidth / 2.13), (int)(gameHeight / 1.625)), Color.White);
                else
                    spriteBatch.DrawString(text, Play, new Vector2((int)(gameWidth / 2.13), (int)(gameHeight / 1.625)), Color.Gray);
                if (selected == 1)
                    spriteBatch.DrawString(text, Controls, new Vector2((int)(gameWidth / 2.639), (int)(gameHeight / 1.490)), Color.White);
                else
                    spriteBatch.DrawString(text, Controls, new Vector2((int)(gameWidth / 2.639), (int)(gameHeight / 1.490)), Color.Gray);
                if (selected == 2)
                    spriteBatch.DrawString(text, Credits, new Vector2((int)(gameWidth / 2.245), (int)(gameHeight / 1.376)), Color.White);
                else
                    spriteBatch.DrawString(text, Credits, new Vector2((int)(gameWidth / 2.245), (int)(gameHeight / 1.376)), Color.Gray);
            }
            if (currentState == GameState.controls)
            {
                spriteBatch.Draw(controls, new Vector2(0, 0), Color.White);
            }
            if (currentState == GameState.credits)
            {
                spriteBatch.Draw(creditScreen, new Vector2(0, 0), Color.White);
            }
            if (currentState == GameState.paused)
            {
                GraphicsDevice.Clear(Color.Black);

                spriteBatch.Draw(pausing, new Vector2(0, 0), Color.White);
                if (pSelect == 0)
                    spriteBatch.DrawString(text, resume, new Vector2((int)(gameWidth / 2.415), (int)(gameHeight / 2.142)), Color.White);
                else
                    spriteBatch.DrawString(text, resume, new Vector2((int)(gameWidth / 2.415), (int)(gameHeight / 2.142)), Color.Gray);
                if (pSelect == 1)
                    spriteBatch.DrawString(text, quit, new Vector2((int)(gameWidth / 2.415), (int)(gameHeight / 1.807)), Color.White);
                else
                    spriteBatch.DrawString(text, quit, new Vector2((int)(gameWidth / 2.415), (int)(gameHeight / 1.807)), Color.Gray);

            }
            if (currentState == GameState.noProfileFound)
            {
                spriteBatch.Draw(noProfile, new Vector2(0, 0), Color.White);
            }
            if (currentState == GameState.trial)
            {
                spriteBatch.Draw(trialAd, new Vector2(0, 0), Color.White);
            }
        
            if (currentState == GameState.intel)
            {
                spriteBatch.Draw(intels, new Vector2(0, 0), Color.White);
            }
            
            if (currentState == GameState.gamePlay)
            {
                spriteBatch.Draw(background, new Vector2(0, 0), Color.White);

                // The upgrade banner shows for the first three seconds of minutes 7, 5 and 3, just
                // after each upgrade. upgradeIsPlaying lets its sound play once per showing.
                if ((mTimer == 7 && sTimer > 57) || (mTimer == 5 && sTimer > 57) || (mTimer == 3 && sTimer > 57))
                {
                    spriteBatch.Draw(upgrade, new Vector2(0, 0), Color.White);
                    if (!upgradeIsPlaying)
                    {
                        upgradeAchieved.Play();
                        upgradeIsPlaying = true;
                    }
                }
                else
                    upgradeIsPlaying = false;

                // The shield sprite is drawn under the player only after the upgrade and while the
                // shield is above 0, rotated with the player and faded by shieldColor.
                if (shieldUpgrade == true && robot.playerShield > 0)
                    spriteBatch.Draw(shield, robot.playerPos, new Rectangle(0, 0, shield.Width, shield.Height), shieldColor, robot.playerRot, new Vector2(shield.Width / 2, shield.Height / 2), 1f, SpriteEffects.None, 0);

                
                // Layers follow call order: player, particles, bullets, pulse, enemies, poofs,
                // items, explosions and finally the HUD on top.
                robot.drawPlayer(spriteBatch);
                

                foreach (Particle p in partiList)
                {
                    p.Draw(spriteBatch);
                }

                foreach (Bullet b in bulletList)
                {
                    // Bullet origins come from the screen size: (2, 2) for bullets and (8, 8) for
                    // the pulse at 1280 by 720.
                    spriteBatch.Draw(bulletPic, b.bulletPos, new Rectangle(0, 0, bulletPic.Width, bulletPic.Height), Color.Yellow, 0f,
                  new Vector2(gameWidth / 600, gameHeight / 300), 1f, SpriteEffects.None, 0);
                }

                foreach (Bullet f in fireBulletList)
                {
                    spriteBatch.Draw(fBullet, f.bulletPos, new Rectangle(0, 0, fBullet.Width, fBullet.Height), Color.SteelBlue, 0f,
                        new Vector2(gameWidth / 160, gameHeight / 90), 1f, SpriteEffects.None, 0);
                }

                drawEnemies(spriteBatch);

                for (int i = 0; i < poofList.Count; i++)
                {
                    poofList[i].Draw(spriteBatch);
                }
                
                drawItem();

                for (int i = 0; i < blastList.Count; i++)
                {
                    blastList[i].Draw(spriteBatch);
                }

                drawHud();
            }
            if (currentState == GameState.gameOver)
            {
                // pMess is rebuilt from sumPts, so the score on this screen counts up. kMess keeps
                // the total kills from the last HUD update.
                pMess = "Points:" + sumPts;
                nMess = "Grunts Killed:" + nKills;
                fMess = "Assassins Killed:" + fKills;
                taMess = "Tanks Killed:" + taKills;
                spriteBatch.Draw(gameSummary, new Vector2(0, 0), Color.White);

                for (int i = 0; i < blastList.Count; i++)
                {
                    blastList[i].Draw(spriteBatch);
                }
                spriteBatch.DrawString(text, pMess, new Vector2(gameWidth / 10, (int)(gameHeight / 2.4)), Color.White);
                if (up1T)
                    spriteBatch.DrawString(text, upText1, new Vector2(gameWidth / 10, (int)(gameHeight / 7.2)), Color.White);
                else
                    spriteBatch.DrawString(text, upText1, new Vector2(gameWidth / 10, (int)(gameHeight / 7.2)), Color.Gray);
                if (up2T)
                    spriteBatch.DrawString(text, upText2, new Vector2(gameWidth / 10, (int)(gameHeight / 4.8)), Color.White);
                else
                    spriteBatch.DrawString(text, upText2, new Vector2(gameWidth / 10, (int)(gameHeight / 4.8)), Color.Gray);
                if (up3T)
                    spriteBatch.DrawString(text, upText3, new Vector2(gameWidth / 10, (int)(gameHeight / 3.6)), Color.White);
                else
                    spriteBatch.DrawString(text, upText3, new Vector2(gameWidth / 10, (int)(gameHeight / 3.6)), Color.Gray);
                if (surviveT)
                    spriteBatch.DrawString(text, survival, new Vector2(gameWidth / 10, (int)(gameHeight / 2.88)), Color.White);
                else
                    spriteBatch.DrawString(text, survival, new Vector2(gameWidth / 10, (int)(gameHeight / 2.88)), Color.Gray);
                // HIGHSCORE! appears once the count-up has reached points and points beats the
                // stored high score.
                if (points > hiScore && sumPts == points)
                {
                    spriteBatch.DrawString(text, HiScore, new Vector2(gameWidth / 10, (int)(gameHeight / 2.05)), Color.White);
                }
                spriteBatch.DrawString(text, kMess, new Vector2((int)(gameWidth / 1.969), (int)(gameHeight / 2.618)), Color.White);
                spriteBatch.DrawString(text, nMess, new Vector2((int)(gameWidth / 1.969), (int)(gameHeight / 2.215)), Color.White);
                spriteBatch.DrawString(text, fMess, new Vector2((int)(gameWidth / 1.969), (int)(gameHeight / 1.92)), Color.White);
                spriteBatch.DrawString(text, taMess, new Vector2((int)(gameWidth / 1.969), (int)(gameHeight / 1.694)), Color.White);
            

            }

            spriteBatch.End();

            base.Draw(gameTime);
         }
        #endregion
    }
}

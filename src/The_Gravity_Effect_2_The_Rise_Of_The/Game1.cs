/*
 * Runs the game: the constructor registers the instance in Gloable and asks for a 1280 x 720 back
 * buffer, and LoadContent loads the menu, leaderboard, vehicle and upgrade data and then calls
 * Start, which picks one of three modes from the command-line arguments. In Playing the physics
 * simulator and the water zones are stepped; in Editing the mouse drives the sliders and zone
 * selection; otherwise the static Menu handles taps and drawing. Playing and Editing share Water,
 * GameObjects and physicsSimulator, which LoadLevel fills, and both draw sprites first and the
 * water waves afterwards through waveEffect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    /// <summary>The running game, for code that has no reference to it.</summary>
    public static class Gloable
    {
        /// <summary>
        /// Set by the Game1 constructor; Menu and LeaderBoards reach the fonts, textures, player
        /// and graphics device through it, so they work only after a Game1 has been constructed.
        /// </summary>
        public static Game1 parent;
    }

    public class FontPack
    {
        public SpriteFont GameFont;
        public SpriteFont GameFontLarge;
    }

    /// <summary>The view of a 1280 x 720 screen onto the world: pos is its top left.</summary>
    public class Camera
    {
        public Vector2 pos;

        public Vector2 center
        {
            // 640 and 360 are half of 1280 and 720, so a camera at pos (100, 50) is centred on
            // (740, 410).
            get { return pos + new Vector2(640, 360); }
        }
    }

    public class GameMouse
    {
        /// <summary>The mouse in world coordinates.</summary>
        public Vector2 RealGamePos;
    }

    public class Game1 : Game
    {
        /// <summary>World units per unit of the wave effect's space.</summary>
        public static float scale = 10;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        BasicEffect waveEffect;
        readonly string[] startArgs;
        /// <summary>
        /// The back and left-button states of the previous frame; Update compares against them so a
        /// held key or button acts only on the frame it goes down.
        /// </summary>
        bool wasBack;
        bool wasPressed;

        public Player Player1 = new Player();
        public FontPack FontPack = new FontPack();
        public Texture2D plusTexture;
        public Texture2D dottexture;

        public List<WaterClass> Water = new List<WaterClass>();
        public GameObjectsClass[] GameObjects = new GameObjectsClass[0];
        /// <summary>
        /// Gravity pulls toward +y, matching the y-down world that LoadLevel reads, at 100 world
        /// units per second squared.
        /// </summary>
        public PhysicsSimulator physicsSimulator = new PhysicsSimulator(new Vector2(0, 100));
        public GameMouse gameMouse = new GameMouse();
        public Camera camera = new Camera();
        /// <summary>
        /// Divides mouse positions in EditorMouse and sizes the wave projection in LoadContent.
        /// </summary>
        public float LevelEditorZoom = 1;
        public bool Playing;
        public bool Editing;
        public List<Slider> Sliders = new List<Slider>();

        public Game1(string[] args)
        {
            // Kept for LoadContent, which passes them to Start only after the assets and the
            // vehicle and upgrade catalogues are loaded.
            startArgs = args;
            Gloable.parent = this;
            graphics = new GraphicsDeviceManager(this) { PreferredBackBufferWidth = 1280, PreferredBackBufferHeight = 720 };
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            FontPack.GameFont = Content.Load<SpriteFont>("Fonts\\GameFont");
            FontPack.GameFontLarge = Content.Load<SpriteFont>("Fonts\\GameFontLarge");
            plusTexture = Content.Load<Texture2D>("imgs\\Menu\\plus");
            dottexture = new Texture2D(GraphicsDevice, 1, 1);
            dottexture.SetData(new[] { Color.White });
            // Menu.LoadContent empties Menu.bikes, so the vehicle loop below refills it rather
            // than appending a second copy when content is loaded again.
            Menu.LoadContent(Content);
            LeaderBoards.Load(Path.Combine(AppContext.BaseDirectory, Content.RootDirectory, "Leaderboards.txt"));

            // The catalogue is built once for the process; each vehicle's textures are taken for
            // the menu before the next vehicle's LoadContent overwrites them.
            if (VehicleHandler.Vehicles.Count == 0)
                VehicleHandler.CreateVehicles();
            // Menu.bikes is filled in the same order as Vehicles, so a carousel index and
            // current_Vehicle name the same vehicle in both lists.
            foreach (Vehicle vehicle in VehicleHandler.Vehicles)
            {
                vehicle.LoadContent(Content);
                Menu.bikes.Add(new MenuBike(Vehicle.T_Body, Vehicle.T_Engine, Vehicle.T_Tire, Vehicle.T_Rear, Vehicle.T_OutLine));
            }
            UpgradeHandler.CreateUpgrades(Content);
            // Sized from both catalogue counts, so it has to come after CreateVehicles and
            // CreateUpgrades.
            Player1.Stats = new PlayerStats(VehicleHandler.Vehicles.Count, UpgradeHandler.Upgrades.Count);
            // The new player's speed tier is installed on the starting bike.
            VehicleHandler.Vehicles[0].InstalledUpgrades[0] = UpgradeHandler.Upgrades[0].Tiers[0];

            // The wave strips are placed around the camera's centre in units of scale, y up.
            waveEffect = new BasicEffect(GraphicsDevice) { VertexColorEnabled = true };
            // With scale 10 and zoom 1 the view spans 128 x 72 wave units, the 1280 x 720 screen
            // in world units; the projection takes the zoom as it is at this moment.
            waveEffect.Projection = Matrix.CreateOrthographic(1280 / (scale * LevelEditorZoom), 720 / (scale * LevelEditorZoom), 0, 1);

            Start(startArgs);
        }

        /// <summary>Opens what Program's arguments name.</summary>
        void Start(string[] args)
        {
            // Resets the menu state so that only the arguments decide what is open.
            Menu.TheNewMenu = MenuIdentifyer.VehicleSelect;
            Menu.PreviousMenus.Clear();
            MenuIdentifyer menu;
            if (args.Length == 2 && args[0] == "edit")
            {
                LoadLevel(args[1]);
                Editing = true;
                // Sliders[0] edits width from 40 to 1200 and Sliders[1] height from 20 to 600;
                // EditorMouse relies on this order.
                Sliders.Add(new Slider("sld:width", new Rectangle(200, 50, 400, 16), 40, 1200) { Changed = WaterClass.onSliderChange });
                Sliders.Add(new Slider("sld:height", new Rectangle(700, 50, 400, 16), 20, 600) { Changed = WaterClass.onSliderChange });
            }
            else if (args.Length == 1 && !Enum.TryParse(args[0], out menu))
            {
                // A single argument that is not a menu name is a level path; Enum.TryParse also
                // accepts numeric strings, so an argument such as 2 opens a menu instead.
                LoadLevel(args[0]);
                Playing = true;
            }
            else
            {
                // With no arguments VehicleSelect stays open; otherwise each name is opened in
                // turn, so MainMenu Leaderboards shows Leaderboards with VehicleSelect and
                // MainMenu in the history. Enum.Parse throws on a name that is not a
                // MenuIdentifyer.
                foreach (string name in args)
                    Menu.Open(Enum.Parse<MenuIdentifyer>(name));
            }
        }

        /// <summary>
        /// Reads a level file, one thing a line in world units, y down: "water X Y W H" and
        /// "box X Y W H" from their top left, "player X Y" at the frame's centre.
        /// </summary>
        void LoadLevel(string path)
        {
            List<GameObjectsClass> objects = new List<GameObjectsClass>();
            // A path that does not exist as given is looked up under the application's base
            // directory.
            foreach (string line in File.ReadAllLines(File.Exists(path) ? path : Path.Combine(AppContext.BaseDirectory, path)))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                // Every word after the first is parsed as an integer, so a line with a non-numeric
                // argument throws whatever its keyword; lines with an unknown keyword are
                // otherwise ignored.
                int[] n = words.Skip(1).Select(int.Parse).ToArray();
                // A box line gives its top left but the body is centred: box 100 200 40 20 becomes
                // a 40 x 20 body at (120, 210). Water zones are appended to Water, which is not
                // cleared here.
                if (words[0] == "water")
                    Water.Add(new WaterClass(new Rectangle(n[0], n[1], n[2], n[3])));
                else if (words[0] == "box")
                    objects.Add(new GameObjectsClass(physicsSimulator, new Vector2(n[0] + n[2] / 2f, n[1] + n[3] / 2f), n[2], n[3]));
                else if (words[0] == "player")
                    Player1.Body = new PlayerBody(physicsSimulator, new Vector2(n[0], n[1]));
            }
            // GameObjects is replaced by this level's boxes.
            GameObjects = objects.ToArray();
            foreach (WaterClass water in Water)
                water.CalculateWaterProperties();
            // Runs after the loop, so the simulator already holds every box and the player body
            // from the file.
            WaterClass.CatchDynamicBodys();
        }

        /// <summary>
        /// The editor's mouse: a drag on a slider sets it; a click elsewhere selects the zone under
        /// the mouse.
        /// </summary>
        public void EditorMouse(Point position, bool down, bool click)
        {
            // Screen to world: with zoom 2 and camera.pos (100, 0), a mouse at (200, 50) maps to
            // (200, 25).
            gameMouse.RealGamePos = position.ToVector2() / LevelEditorZoom + camera.pos;
            bool onSlider = false;
            // Using |= rather than || keeps every slider updated each frame, even after one has
            // reported the mouse.
            foreach (Slider slider in Sliders)
                onSlider |= slider.Update(position, down, click);
            // Only a fresh click that lands off the sliders changes the selection.
            if (!click || onSlider)
                return;
            foreach (WaterClass water in Water)
            {
                // Each zone's selection is recomputed, so a click on empty space deselects all of
                // them; where zones overlap, every zone under the mouse is selected and the
                // sliders show the last one's size.
                water.Selected = water.Area.Contains(gameMouse.RealGamePos);
                if (water.Selected)
                {
                    Sliders[0].Value = water.Area.Width;
                    Sliders[1].Value = water.Area.Height;
                }
            }
        }

        /// <summary>Leaves upgrade mode, else goes back one menu, else exits.</summary>
        public void Back()
        {
            if (!Menu.Back())
                Exit();
        }

        protected override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;
            bool back = Keyboard.GetState().IsKeyDown(Keys.Escape) || GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed;
            // Edge-triggered: holding Escape or Back calls Back once, not every frame.
            if (back && !wasBack)
                Back();
            wasBack = back;

            MouseState mouse = Mouse.GetState();
            bool pressed = mouse.LeftButton == ButtonState.Pressed;
            // True only on the frame the left button goes down.
            bool click = pressed && !wasPressed;
            wasPressed = pressed;

            if (Playing)
            {
                // The simulator is stepped before the water zones are updated with the same dt.
                physicsSimulator.Update(dt);
                foreach (WaterClass water in Water)
                    water.Update(dt);
            }
            else if (Editing)
            {
                EditorMouse(mouse.Position, pressed, click);
                foreach (WaterClass water in Water)
                    water.EditorUpdate(dt);
            }
            else
            {
                // A mouse click is a touch on the desktop.
                if (click)
                    Menu.Tap(mouse.Position.ToVector2());
                // Menu.Update also reads the touch panel, so on a touch device taps reach Tap that
                // way too.
                Menu.Update(dt);
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.DimGray);
            spriteBatch.Begin();
            if (Playing)
            {
                foreach (WaterClass water in Water)
                    water.GDraw(ref spriteBatch);
                foreach (GameObjectsClass box in GameObjects)
                    DrawGeom(box.Col, Color.SaddleBrown);
                // Player1.Body comes from the player line of the level file.
                DrawGeom(Player1.Body.Frame_Collision_Detector, Color.DarkRed);
                DrawGeom(Player1.Body.Wheel1_Collision_Detector, Color.Black);
                DrawGeom(Player1.Body.Wheel2_Collision_Detector, Color.Black);
            }
            else if (Editing)
            {
                foreach (WaterClass water in Water)
                    water.Draw(ref spriteBatch);
                foreach (Slider slider in Sliders)
                    slider.Draw(spriteBatch, dottexture, FontPack.GameFont);
            }
            else
            {
                Menu.Draw(ref spriteBatch);
            }
            spriteBatch.End();

            if (Playing || Editing)
            {
                // SpriteBatch leaves its own blend, depth and rasterizer states on the device, so
                // these are set for the wave geometry; the waves come after spriteBatch.End and so
                // appear over the sprites.
                GraphicsDevice.BlendState = BlendState.AlphaBlend;
                GraphicsDevice.DepthStencilState = DepthStencilState.None;
                GraphicsDevice.RasterizerState = RasterizerState.CullNone;
                waveEffect.CurrentTechnique.Passes[0].Apply();
                foreach (WaterClass water in Water)
                {
                    // The editor draws each zone's waves with EditorRenderWaves alone; play runs
                    // PreRenderWaves before RenderWaves for each zone.
                    if (Editing)
                    {
                        water.EditorRenderWaves();
                    }
                    else
                    {
                        water.PreRenderWaves();
                        water.RenderWaves();
                    }
                }
            }
            base.Draw(gameTime);
        }

        /// <summary>Draws dottexture over the geom's extent on screen.</summary>
        void DrawGeom(Geom geom, Color colour)
        {
            List<Vector2> vertices = geom.WorldVertices;
            // The rectangle is the axis-aligned bounds of the vertices in screen space, so a
            // rotated geom shows as its bounding box: vertices from x 80 to 120 with camera x 50
            // give a rectangle at x 30, 40 wide. The casts truncate toward zero.
            Vector2 min = vertices.Aggregate(Vector2.Min) - camera.pos;
            Vector2 max = vertices.Aggregate(Vector2.Max) - camera.pos;
            spriteBatch.Draw(dottexture, new Rectangle((int)min.X, (int)min.Y, (int)(max.X - min.X), (int)(max.Y - min.Y)), colour);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerGames.FarseerPhysics;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    /// <summary>The running game, for code that has no reference to it.</summary>
    public static class Gloable
    {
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
        readonly string[] startArgs;
        bool wasBack;
        bool wasPressed;

        public Player Player1 = new Player();
        public FontPack FontPack = new FontPack();
        public Texture2D plusTexture;
        public Texture2D dottexture;

        public List<WaterClass> Water = new List<WaterClass>();
        public GameObjectsClass[] GameObjects = new GameObjectsClass[0];
        public PhysicsSimulator physicsSimulator = new PhysicsSimulator(new Vector2(0, 100));
        public GameMouse gameMouse = new GameMouse();
        public Camera camera = new Camera();
        public float LevelEditorZoom = 1;

        public Game1(string[] args)
        {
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
            Menu.LoadContent(Content);
            LeaderBoards.Load(Path.Combine(AppContext.BaseDirectory, Content.RootDirectory, "Leaderboards.txt"));

            // The catalogue is built once for the process; each vehicle's textures are taken for
            // the menu before the next vehicle's LoadContent overwrites them.
            if (VehicleHandler.Vehicles.Count == 0)
                VehicleHandler.CreateVehicles();
            foreach (Vehicle vehicle in VehicleHandler.Vehicles)
            {
                vehicle.LoadContent(Content);
                Menu.bikes.Add(new MenuBike(Vehicle.T_Body, Vehicle.T_Engine, Vehicle.T_Tire, Vehicle.T_Rear, Vehicle.T_OutLine));
            }
            UpgradeHandler.CreateUpgrades(Content);
            Player1.Stats = new PlayerStats(VehicleHandler.Vehicles.Count, UpgradeHandler.Upgrades.Count);
            VehicleHandler.Vehicles[0].InstalledUpgrades[0] = UpgradeHandler.Upgrades[0].Tiers[0];

            Start(startArgs);
        }

        /// <summary>Opens what Program's arguments name.</summary>
        void Start(string[] args)
        {
            Menu.TheNewMenu = MenuIdentifyer.VehicleSelect;
            Menu.PreviousMenus.Clear();
            foreach (string name in args)
                Menu.Open(Enum.Parse<MenuIdentifyer>(name));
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
            if (back && !wasBack)
                Back();
            wasBack = back;

            // A mouse click is a touch on the desktop.
            MouseState mouse = Mouse.GetState();
            bool pressed = mouse.LeftButton == ButtonState.Pressed;
            if (pressed && !wasPressed)
                Menu.Tap(mouse.Position.ToVector2());
            wasPressed = pressed;

            Menu.Update(dt);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.DimGray);
            spriteBatch.Begin();
            Menu.Draw(ref spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}

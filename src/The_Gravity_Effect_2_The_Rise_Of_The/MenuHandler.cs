/*
 * Holds the menu's static state and logic: LoadContent loads the menu textures and empties the
 * bike list for Game1 to refill, and Open and Back keep a stack of earlier menus in PreviousMenus
 * beneath TheNewMenu. Update runs each frame: it turns new touches into Tap calls, advances the
 * animations, eases the carousel and recomputes the star ratings of current_Vehicle. Tap changes
 * state only on the vehicle select screen, and Draw picks one screen from TheNewMenu. MenuBike and
 * BikePart lay out a vehicle's textures for the carousel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    public enum MenuIdentifyer
    {
        /// <summary>
        /// The screen Game1.Start opens first; the members are also parsed by name from the command
        /// line.
        /// </summary>
        VehicleSelect,
        MainMenu,
        CurrentStage,
        Multiplayer,
        Leaderboards
    }

    public class BikePart
    {
        public Texture2D sprite;
        /// <summary>
        /// Where the part is drawn relative to the vehicle's carousel position.
        /// </summary>
        public Vector2 offset;

        public BikePart(Texture2D s, float x, float y)
        {
            sprite = s;
            offset = new Vector2(x, y);
        }
    }

    /// <summary>
    /// A vehicle as the carousel draws it, from the textures its LoadContent left in Vehicle.
    /// The parts span 240 x 134 from the vehicle's position.
    /// </summary>
    public class MenuBike
    {
        public List<BikePart> Parts = new List<BikePart>();

        public MenuBike(Texture2D body, Texture2D engine, Texture2D tire, Texture2D rear, Texture2D outline)
        {
            // Both tires share one texture, placed at x 10 and 150; the parts are added starting
            // from the rear layer.
            Parts.Add(new BikePart(rear, 0, 25));
            Parts.Add(new BikePart(tire, 10, 70));
            Parts.Add(new BikePart(tire, 150, 70));
            Parts.Add(new BikePart(body, 20, 0));
            Parts.Add(new BikePart(engine, 90, 35));
            Parts.Add(new BikePart(outline, 20, 0));
        }
    }

    public partial class Menu
    {
        public static Texture2D VehicleSelect;
        public static Texture2D BeltAnimation;
        public static Texture2D Button;
        public static Texture2D CreditIcon;
        public static Texture2D UpgradeIcon;
        public static Texture2D SutCaseTop;
        public static Texture2D SutCaseBottom;
        public static Texture2D Leaderboards;
        public static Texture2D SideBar;
        public static Texture2D MainMenu;
        public static Texture2D CurrentStage;

        /// <summary>
        /// Filled by Game1.LoadContent in the order of VehicleHandler.Vehicles, so current_Vehicle
        /// indexes both lists.
        /// </summary>
        public static List<MenuBike> bikes = new List<MenuBike>();

        /// <summary>
        /// The menu on screen; PreviousMenus is the stack that Back pops from, its last entry on
        /// top.
        /// </summary>
        public static MenuIdentifyer TheNewMenu = MenuIdentifyer.VehicleSelect;
        public static List<MenuIdentifyer> PreviousMenus = new List<MenuIdentifyer>();

        public static float BeltAnimationFrame;
        /// <summary>
        /// Goes from 0 to 1 and back over two seconds, driven by flashTime.
        /// </summary>
        public static float Flasher;
        static float flashTime;
        /// <summary>
        /// Spacing in pixels between vehicles in the carousel, wider than the 240-pixel bike, so
        /// the tap areas never overlap.
        /// </summary>
        public static int menuBikeWidth = 348;
        /// <summary>
        /// 520 puts the first 240-wide bike at x 520 to 760, centred on the 1280-pixel screen.
        /// </summary>
        public static float menuBikeOffset = CarouselOffset(0);
        public static float whiteboardanimator;

        public static int current_Vehicle;
        public static int Current_World;
        public static int Current_Stage;
        public static int Current_Level;
        public static int UpgradeSelected;
        public static bool SelectUpgrade;
        public static bool vehicleContinue;
        public static bool showUpgradeTutorial = true;

        /// <summary>
        /// Star ratings of the current vehicle without upgrades; the U fields below include
        /// installed upgrades and can go above 5.
        /// </summary>
        public static float StarRatingAcc, StarRatingTop, StarRatingHandling, StarRatingGrip, StarRatingBoost;
        public static float UStarRatingAcc, UStarRatingTop, UStarRatingHandling, UStarRatingGrip, UStarRatingBoost;

        public static readonly Color StarColorYellow = Color.Yellow;
        public static readonly Color StarColorRed = Color.Red;
        public static readonly Color StarColorBlue = Color.Blue;
        public static readonly Color StarColorOrange = Color.Orange;
        public static readonly Color StarColorGreen = Color.Green;
        public static readonly Color StarColorGold = Color.Gold;

        public static void LoadContent(ContentManager content)
        {
            VehicleSelect = content.Load<Texture2D>("imgs\\Menu\\VehicleSelect");
            BeltAnimation = content.Load<Texture2D>("imgs\\Menu\\BeltAnimation");
            Button = content.Load<Texture2D>("imgs\\Menu\\Button");
            CreditIcon = content.Load<Texture2D>("imgs\\Menu\\CreditIcon");
            UpgradeIcon = content.Load<Texture2D>("imgs\\Menu\\UpgradeIcon");
            SutCaseTop = content.Load<Texture2D>("imgs\\Menu\\SutCaseTop");
            SutCaseBottom = content.Load<Texture2D>("imgs\\Menu\\SutCaseBottom");
            Leaderboards = content.Load<Texture2D>("imgs\\Menu\\Leaderboards");
            SideBar = content.Load<Texture2D>("imgs\\Menu\\SideBar");
            MainMenu = content.Load<Texture2D>("imgs\\Menu\\MainMenu");
            CurrentStage = content.Load<Texture2D>("imgs\\Menu\\CurrentStage");
            // Emptied so that Game1.LoadContent's loop does not add the vehicles twice.
            bikes.Clear();
        }

        /// <summary>Opens a menu over the current one, which goes into the history.</summary>
        public static void Open(MenuIdentifyer menu)
        {
            // The menu being left is pushed, so Back returns to it.
            PreviousMenus.Add(TheNewMenu);
            TheNewMenu = menu;
        }

        /// <summary>
        /// Leaves upgrade mode, else goes back one menu. False when there is nothing to go back to.
        /// </summary>
        public static bool Back()
        {
            // Upgrade mode is left before any menu is popped, so one back press does only one of
            // the two.
            if (SelectUpgrade)
            {
                SelectUpgrade = false;
                return true;
            }
            // An empty history makes Game1.Back exit the game.
            if (PreviousMenus.Count == 0)
                return false;
            TheNewMenu = PreviousMenus[PreviousMenus.Count - 1];
            PreviousMenus.RemoveAt(PreviousMenus.Count - 1);
            return true;
        }

        public static void Update(float dt)
        {
            // Only touches that have just gone down count as taps; held or moving touches are
            // ignored.
            foreach (TouchLocation touch in TouchPanel.GetState())
            {
                if (touch.State == TouchLocationState.Pressed)
                    Tap(touch.Position);
            }

            UpdateLeaderboards(dt);

            // Eight frames a second, wrapping at the number of 134-pixel frames stacked in the
            // strip (integer division): a 536-pixel-high texture gives a frame value from 0 to
            // just under 4.
            BeltAnimationFrame = (BeltAnimationFrame + dt * 8) % (BeltAnimation.Height / 134);
            flashTime += dt;
            // A triangle wave: flashTime 0 gives 0, 0.5 gives 0.5, 1 gives 1, 1.5 gives 0.5 and 2
            // gives 0 again.
            Flasher = 1 - Math.Abs(flashTime % 2 - 1);

            // Upgrade mode slides the suitcases on screen; otherwise the carousel centres the
            // current vehicle.
            menuBikeOffset = ClampLerp(menuBikeOffset, SelectUpgrade ? 280 : CarouselOffset(current_Vehicle), dt * 8);

            // Recomputed every frame, so the ratings follow current_Vehicle and its installed
            // upgrades as soon as they change.
            CalculateStarRatings();
        }

        static float CarouselOffset(int vehicle)
        {
            // 640 is the screen centre and 120 is half a bike's width: vehicle 2 gives 520 - 696 =
            // -176, and Tap adds 348 * 2 back, so bike 2's tap area starts at x 520.
            return 640 - 120 - menuBikeWidth * vehicle;
        }

        /// <summary>
        /// A tap on the vehicle select screen: the first one dismisses the tutorial; a tap on an
        /// upgrade slot opens upgrade mode for it, and in the carousel a tap on a vehicle selects it.
        /// </summary>
        public static void Tap(Vector2 position)
        {
            // Taps on any other screen do nothing here.
            if (TheNewMenu != MenuIdentifyer.VehicleSelect)
                return;
            // The first tap anywhere is used up dismissing the tutorial.
            if (showUpgradeTutorial)
            {
                showUpgradeTutorial = false;
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                // Three slots stacked 66 pixels apart at x 827 and y 100, 166 and 232, each the
                // size of UpgradeIcon; a slot tap also works in upgrade mode and then just changes
                // the selected slot.
                if (new Rectangle(827, 100 + 66 * i, UpgradeIcon.Width, UpgradeIcon.Height).Contains(position))
                {
                    SelectUpgrade = true;
                    UpgradeSelected = i;
                    return;
                }
            }
            // While upgrade mode is on, the carousel ignores taps.
            if (SelectUpgrade)
                return;
            for (int ib = 0; ib < bikes.Count; ib++)
            {
                // Each bike's area moves with menuBikeOffset: with the offset at 520, a tap at
                // (900, 500) falls in bike 1's area, x 868 to 1108, and selects it.
                if (new Rectangle((int)(menuBikeOffset + menuBikeWidth * ib), 450, 240, 134).Contains(position))
                    current_Vehicle = ib;
            }
        }

        /// <summary>
        /// Rates the current vehicle against the best vehicle for each stat, five stars for the
        /// best, first as it is and then with its installed upgrades. Nothing here has boost.
        /// </summary>
        static void CalculateStarRatings()
        {
            VehicleStats stats = VehicleHandler.Vehicles[current_Vehicle].Stats;
            float acc = stats.Acceleration, top = stats.TopSpeed, handling = stats.Control, grip = stats.Grip;
            // Rate divides by the best base value in the catalogue: a top speed of 40 against a
            // best of 50 gives 4 stars.
            StarRatingAcc = Rate(acc, s => s.Acceleration);
            StarRatingTop = Rate(top, s => s.TopSpeed);
            StarRatingHandling = Rate(handling, s => s.Control);
            StarRatingGrip = Rate(grip, s => s.Grip);

            foreach (Upgrade upgrade in VehicleHandler.Vehicles[current_Vehicle].InstalledUpgrades)
            {
                if (upgrade == null)
                    continue;
                switch (upgrade.Type)
                {
                    // Value1 scales by tenths, so a Value1 of 2 multiplies the stat by 1.2;
                    // Handling adds Value2 to grip instead. Any other upgrade type leaves the
                    // stats unchanged here.
                    case UpgradeType.Speed: top *= 1 + upgrade.Value1 * 0.1f; break;
                    case UpgradeType.Acceleration: acc *= 1 + upgrade.Value1 * 0.1f; break;
                    case UpgradeType.Steering: handling *= 1 + upgrade.Value1 * 0.1f; break;
                    case UpgradeType.Handling: grip += upgrade.Value2; break;
                }
            }
            // The maximum is still taken over base stats, so upgrading the best vehicle rates it
            // above 5.
            UStarRatingAcc = Rate(acc, s => s.Acceleration);
            UStarRatingTop = Rate(top, s => s.TopSpeed);
            UStarRatingHandling = Rate(handling, s => s.Control);
            UStarRatingGrip = Rate(grip, s => s.Grip);
        }

        static float Rate(float value, Func<VehicleStats, float> stat)
        {
            return 5 * value / VehicleHandler.Vehicles.Max(v => stat(v.Stats));
        }

        /// <summary>
        /// Draws the leaderboard while it is the target or still sliding out, else the target
        /// screen.
        /// </summary>
        public static void Draw(ref SpriteBatch sb)
        {
            // While whiteboardanimator is above 0 the leaderboard stays drawn even after another
            // menu is chosen; MainMenu, Multiplayer and any other value fall through to DrawMain.
            if (TheNewMenu == MenuIdentifyer.Leaderboards || whiteboardanimator > 0)
                DrawLeaderboards(ref sb, 0);
            else if (TheNewMenu == MenuIdentifyer.VehicleSelect)
                DrawVehicleSelect(ref sb, 0);
            else if (TheNewMenu == MenuIdentifyer.CurrentStage)
                DrawCurrentStage(ref sb, 0);
            else
                DrawMain(ref sb, 0);
        }

        /// <summary>
        /// Draws the label on the first pass, then five stars filled up to the rating.
        /// </summary>
        static void DrawStars(ref SpriteBatch sb, float rating, Color colour, Vector2 position, string label, bool first)
        {
            if (first)
                sb.DrawString(Gloable.parent.FontPack.GameFont, label, position, Color.Black, 0, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
            for (int i = 0; i < 5; i++)
            {
                // Star i sits 150 + 28 * i pixels right of the label and is 22 pixels square.
                Rectangle star = new Rectangle((int)position.X + 150 + i * 28, (int)position.Y + 2, 22, 22);
                // The grey backing and the label come only on the first pass, so a later call with
                // first false lays another rating's fill over the same row.
                if (first)
                    sb.Draw(Gloable.parent.dottexture, star, Color.Black * 0.25f);
                // Each star is filled by the part of the rating it covers: 3.5 fills stars 0 to 2,
                // half of star 3 (11 pixels) and none of star 4. A rating above 5 still fills at
                // most five stars.
                star.Width = (int)(22 * MathHelper.Clamp(rating - i, 0, 1));
                sb.Draw(Gloable.parent.dottexture, star, colour);
            }
        }

        static void DrawWallet(ref SpriteBatch sb)
        {
            sb.Draw(CreditIcon, new Vector2(1080, 30), Color.White);
            // Reads the credits of the running game's player through Gloable.parent.
            sb.DrawString(Gloable.parent.FontPack.GameFont, Gloable.parent.Player1.Stats.Credits.ToString(), new Vector2(1112, 26), Color.Black);
        }

        static void DrawSideBar(ref SpriteBatch sb)
        {
            sb.Draw(SideBar, Vector2.Zero, Color.White);
        }

        static void DrawMain(ref SpriteBatch sb, float xoff)
        {
            sb.Draw(MainMenu, new Vector2(xoff, 0), Color.White);
        }

        static void DrawCurrentStage(ref SpriteBatch sb, float xoff)
        {
            sb.Draw(CurrentStage, new Vector2(xoff, 0), Color.White);
        }

        public static float ClampLerp(float a, float b, float t)
        {
            // Clamping t keeps the result between a and b: Update passes dt * 8, which at 60
            // frames a second moves about 13% of the remaining distance, and any frame longer than
            // 0.125 s snaps straight to b.
            return MathHelper.Lerp(a, b, MathHelper.Clamp(t, 0, 1));
        }
    }
}

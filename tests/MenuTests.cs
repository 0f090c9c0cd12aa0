/*
 * Checks the vehicle select menu by starting games on the shared game thread, then tapping screen
 * points or setting Menu's static fields, running frames so slides and animations settle, and
 * reading Menu's statics, the vehicle catalogue, leaderboard rows or a pixel drawn by Menu. That
 * state is static and outlives each game, so the thread resets the menu fields these tests rely on
 * before each start, and each test sets any other field it needs itself.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using The_Gravity_Effect_2_The_Rise_Of_The;
using Xunit;

[Collection("game")]
public class MenuTests
{
    /// <summary>
    /// Given by xUnit from the "game" collection, so every test here shares one thread and runs one
    /// at a time.
    /// </summary>
    readonly GameThread games;

    public MenuTests(GameThread games)
    {
        this.games = games;
    }

    [Fact]
    public void TheCatalogueHoldsNineVehiclesWithTheirStatsAndTextures()
    {
        games.Run(new string[0], game =>
        {
            Assert.Equal(9, VehicleHandler.Vehicles.Count);
            // Entries 0 and 8 are the first and last of the nine.
            VehicleStats bike = VehicleHandler.Vehicles[0].Stats, buggy = VehicleHandler.Vehicles[8].Stats;
            Assert.False(bike.Is4WheelDrive);
            Assert.Equal(51000, bike.Control);
            Assert.Equal(VehicleType.Buggie, buggy.Type);
            Assert.True(buggy.Is4WheelDrive);
            Assert.Equal(new[] { 220000f, 11.5f, 10, 110000 }, new[] { buggy.Acceleration, buggy.TopSpeed, buggy.Grip, buggy.Control });
            // Distinct sprite names, so a texture used by several parts counts once.
            Assert.Equal(25, Menu.bikes.SelectMany(b => b.Parts).Select(p => p.sprite.Name).Distinct().Count());
        });
    }

    [Fact]
    public void ATapOnAVehicleSelectsItOnceTheTutorialIsDismissed()
    {
        games.Run(new string[0], game =>
        {
            // A point 100 pixels into the second vehicle's card, found from the first card's
            // offset and width.
            Vector2 secondVehicle = new Vector2(Menu.menuBikeOffset + Menu.menuBikeWidth + 100, 500);
            Menu.Tap(secondVehicle);
            // The first tap only dismisses the tutorial; the selection stays on vehicle 0.
            Assert.False(Menu.showUpgradeTutorial);
            Assert.Equal(0, Menu.current_Vehicle);

            Menu.Tap(secondVehicle);
            GameThread.Frames(game, 60);
            Assert.Equal(1, Menu.current_Vehicle);
            // 640 - 120 - 348 = 172, checked within half a pixel after 60 frames.
            Assert.Equal(640 - 120 - 348, Menu.menuBikeOffset, 0.5f);
            // 5 × 6.1 / 11.5 ≈ 2.652: the second vehicle's top speed of 6.1 against the buggy's
            // 11.5, as five stars.
            Assert.Equal(5 * 6.1f / 11.5f, Menu.StarRatingTop, 0.001f);
        });
    }

    [Fact]
    public void ATapOnASlotOpensUpgradeModeAndBackLeavesIt()
    {
        games.Run(new string[0], game =>
        {
            Menu.showUpgradeTutorial = false;
            // y = 100 + 66 × 2 + 10 = 242, the third slot, so UpgradeSelected becomes 2.
            Menu.Tap(new Vector2(850, 100 + 66 * 2 + 10));
            GameThread.Frames(game, 60);
            Assert.True(Menu.SelectUpgrade);
            Assert.Equal(2, Menu.UpgradeSelected);
            Assert.Equal(280, Menu.menuBikeOffset, 0.5f);

            game.Back();
            Assert.False(Menu.SelectUpgrade);
            Assert.Equal(MenuIdentifyer.VehicleSelect, Menu.TheNewMenu);
        });
    }

    [Fact]
    public void UpgradeTiersUnlockAtTheVehiclesLevelPlusTheTiersOwn()
    {
        games.Run(new string[0], game =>
        {
            Menu.showUpgradeTutorial = false;
            Menu.SelectUpgrade = true;
            GameThread.Frames(game, 60);
            // The handling upgrade's first tier needs level 0 + 4; its price button is yellow.
            Point button = new Point((int)Menu.menuBikeOffset + 348 * 2 + 20, 565);
            Assert.Equal(Color.Yellow, PixelAt(game, button));
            // Level 3 is below the 4 needed; PixelAt draws afresh, so no frame has to run for the
            // change to show.
            game.Player1.Stats.lvl = 3;
            Assert.NotEqual(Color.Yellow, PixelAt(game, button));
            // RemoveLevelReq lifts the requirement, so the button turns yellow again at level 3.
            game.Player1.Stats.RemoveLevelReq = true;
            Assert.Equal(Color.Yellow, PixelAt(game, button));
        });
    }

    [Fact]
    public void StarsRateAgainstTheBestVehicleAndInstalledUpgradesAddToThem()
    {
        games.Run(new string[0], game =>
        {
            // Installs handling tier 2 (grip +2) in slot 1 for a single frame; the ratings that
            // frame computes stay in Menu's statics after the slot is cleared.
            VehicleHandler.Vehicles[0].InstalledUpgrades[1] = UpgradeHandler.Upgrades[2].Tiers[1];
            GameThread.Frames(game, 1);
            VehicleHandler.Vehicles[0].InstalledUpgrades[1] = null;

            Assert.Equal(5 * 8 / 11.5f, Menu.StarRatingTop, 0.001f);
            Assert.Equal(5 * 8 * 1.05f / 11.5f, Menu.UStarRatingTop, 0.001f);
            // Grip: 4 of the best 10 gives 2 stars; the tier's Value2 of 2 lifts the upgraded
            // rating to 6 of 10, which is 3 stars.
            Assert.Equal(5 * 4 / 10f, Menu.StarRatingGrip, 0.001f);
            Assert.Equal(5 * (4 + 2) / 10f, Menu.UStarRatingGrip, 0.001f);
            Assert.Equal(Menu.StarRatingAcc, Menu.UStarRatingAcc);
            Assert.Equal(0, Menu.UStarRatingBoost);
        });
    }

    [Fact]
    public void TheLeaderboardSlidesInWithItsRowsBestFirstAndBackSlidesItOut()
    {
        games.Run(new[] { "Leaderboards" }, game =>
        {
            // 20 frames take whiteboardanimator from the 0 the thread resets it to up to 1.
            GameThread.Frames(game, 20);
            Assert.Equal(1, Menu.whiteboardanimator);
            // Each row is rank, name and score as strings, best first.
            string[][] rows = LeaderBoards.BoardText(0);
            Assert.Equal(new[] { "1", "Dev", "60125" }, rows[0]);
            Assert.Equal(new[] { "3", "Eli Ross", "47300" }, rows[2]);
            Assert.Equal("Cleo", rows[4][1]);

            // Back slides the board out and lands on vehicle select even though only
            // "Leaderboards" was named.
            game.Back();
            GameThread.Frames(game, 20);
            Assert.Equal(0, Menu.whiteboardanimator);
            Assert.Equal(MenuIdentifyer.VehicleSelect, Menu.TheNewMenu);
        });
    }

    [Fact]
    public void TheMultiplayerLeaderboardSlidesInWithItsOwnRows()
    {
        // Multiplayer comes first, so it is the history behind the leaderboard, and multiplayer
        // mode is on.
        games.Run(new[] { "Multiplayer", "Leaderboards" }, game =>
        {
            GameThread.Frames(game, 20);
            Assert.True(Multiplayer.Active);
            Assert.Equal(1, Menu.whiteboardanimator);
            // Names of the rows on the board under Multiplayer.BoardKey, in order.
            Assert.Equal(new[] { "Lou", "Nia", "Kim", "Max" }, LeaderBoards.BoardText(Multiplayer.BoardKey).Select(r => r[1]));
        });
    }

    /// <summary>
    /// Draws only the menu into an off-screen 1280×720 target, puts the back buffer back, then
    /// reads one pixel; no frame runs, so the pixel shows the statics as they are at the call.
    /// </summary>
    static Color PixelAt(Game1 game, Point point)
    {
        using RenderTarget2D target = new RenderTarget2D(game.GraphicsDevice, 1280, 720);
        SpriteBatch sb = new SpriteBatch(game.GraphicsDevice);
        game.GraphicsDevice.SetRenderTarget(target);
        sb.Begin();
        Menu.Draw(ref sb);
        sb.End();
        game.GraphicsDevice.SetRenderTarget(null);
        Color[] pixel = new Color[1];
        target.GetData(0, new Rectangle(point, new Point(1, 1)), pixel, 0, 1);
        return pixel[0];
    }
}

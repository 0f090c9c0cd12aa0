/*
 * Checks water zones in played and edited levels: each test starts the harbour level, or a
 * temporary one-zone level, on the shared game thread, then runs frames or calls a zone's Update
 * and Splash directly, and checks box positions, body forces, spring lengths and editor selection.
 * Zone 0 is the pool these tests use, and zone 1 is a second one the editor must leave alone.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using The_Gravity_Effect_2_The_Rise_Of_The;
using Xunit;

[Collection("game")]
public class WaterTests
{
    const string Level = "Content/Levels/harbour.txt";
    readonly GameThread games;

    public WaterTests(GameThread games)
    {
        this.games = games;
    }

    [Fact]
    public void APlayedLevelsBoxesFallIntoTheWaterFloatAndMakeWaves()
    {
        games.Run(new[] { Level }, game =>
        {
            // Read before any further frame runs, so the last check can see that the player fell;
            // y grows downward.
            Vector2 playerStart = game.Player1.Body.Frame_body.Position;
            // 180 frames is three seconds at 60 frames a second.
            GameThread.Frames(game, 180);

            WaterClass pool = game.Water[0];
            Rectangle area = pool.Area;
            foreach (GameObjectsClass box in game.GameObjects.Take(3))
                Assert.InRange(box.body.Position.Y, area.Top, area.Bottom);
            Assert.True(game.GameObjects.Take(3).All(box => area.Contains(box.body.Position)));
            // A spring at rest is as long as the zone is high, so one that is off by more than a
            // pixel shows a wave.
            Assert.Contains(pool.Springs, spring => System.Math.Abs(spring.CurrentLenght - area.Height) > 1);
            Assert.True(game.Player1.Body.Frame_body.Position.Y > playerStart.Y);
        });
    }

    [Fact]
    public void AZoneNarrowerThanASpringGapStillHasTwoSpringsAndDraws()
    {
        string level = System.IO.Path.GetTempFileName();
        // The zone's third number, 30, is narrower than the 40-pixel spring gap seen in the width
        // test.
        System.IO.File.WriteAllText(level, "water 160 380 30 300\nplayer 640 200\n");
        games.Run(new[] { level }, game =>
        {
            GameThread.Frames(game, 2);
            Assert.Equal(2, game.Water[0].Springs.Length);
        });
    }

    [Fact]
    public void TheEditorSelectsTheClickedZoneAndItsSlidersResizeOnlyThat()
    {
        games.Run(new[] { "edit", Level }, game =>
        {
            WaterClass pool = game.Water[0], tank = game.Water[1];
            // Press, then release, at (300, 500), inside the pool but not the tank.
            game.EditorMouse(new Point(300, 500), true, true);
            game.EditorMouse(new Point(300, 500), false, false);
            Assert.True(pool.Selected);
            Assert.False(tank.Selected);

            Rectangle width = game.Sliders.Single(s => s.Id == "sld:width").Track;
            // Press at the track's left end, drag to its centre, then release; the slider lerps
            // halfway along its range and the value reaches the selected zone only.
            game.EditorMouse(new Point(width.X, width.Y + 5), true, true);
            game.EditorMouse(new Point(width.Center.X, width.Y + 5), true, false);
            game.EditorMouse(new Point(width.Center.X, width.Y + 5), false, false);

            Assert.Equal(620, pool.Area.Width);
            // 620 / 40 + 1 = 16: integer division gives 15 gaps, plus one more spring.
            Assert.Equal(620 / 40 + 1, pool.Springs.Length);
            Assert.Equal(200, tank.Area.Width);
            Assert.True(pool.Selected);
        });
    }

    [Fact]
    public void BuoyancyPushesAgainstGravityHarderWithDepthPastANullEntry()
    {
        games.Run(new[] { Level }, game =>
        {
            WaterClass pool = game.Water[0];
            GameObjectsClass shallow = game.GameObjects[1], deep = game.GameObjects[2];
            // A null entry that the buoyancy pass must step over.
            game.GameObjects[0] = null;
            shallow.body.Position = new Vector2(400, pool.Area.Y + 40);
            deep.body.Position = new Vector2(600, pool.Area.Y + 200);

            // One step on its own: no simulator update runs, so the forces it adds are still on
            // the bodies to read.
            pool.Update(1 / 60f);

            // Negative y is upward, against gravity.
            Assert.True(shallow.body.Force.Y < 0);
            Assert.True(deep.body.Force.Y < shallow.body.Force.Y);
        });
    }

    [Fact]
    public void ASplashKicksTheSpringUnderItEvenTheLeftmostAndSpreadsToItsNeighbours()
    {
        games.Run(new[] { Level }, game =>
        {
            WaterClass pool = game.Water[0];
            WaterClass.DynamicList.Clear();
            pool.OnChangeWidth();
            pool.Splash(pool.Area.X, 50);
            // A splash at the zone's left edge lands on spring 0 and sets its velocity to minus
            // the speed.
            Assert.Equal(-50, pool.Springs[0].Velocity);

            // x + 400 is spring 10 with the 40-pixel gap; one update passes its motion to springs
            // 9 and 11 equally.
            pool.Splash(pool.Area.X + 400, 50);
            pool.Update(1 / 60f);
            // A zero-speed splash 1000 pixels left of the zone must pass without error.
            pool.Splash(pool.Area.X - 1000, 0);
            Spring[] springs = pool.Springs;
            Assert.Equal(springs[9].CurrentLenght, springs[11].CurrentLenght, 0.001f);
            Assert.True(springs[9].CurrentLenght < pool.Area.Height);
            // Spring 15, the last, is too far from spring 10 to move in one update.
            Assert.Equal(pool.Area.Height, springs[15].CurrentLenght);
        });
    }
}

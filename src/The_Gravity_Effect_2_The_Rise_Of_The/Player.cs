using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    public class Player
    {
        public PlayerStats Stats;
        public PlayerBody Body;
    }

    /// <summary>
    /// What the player has earned. A new player is at level 5 with 12000 credits and owns the
    /// starting vehicle, with the first speed tier bought for it.
    /// </summary>
    public class PlayerStats
    {
        public List<int> VehiclesOwned = new List<int> { 0 };
        public int lvl = 5;
        public bool RemoveLevelReq;
        public int Credits = 12000;

        /// <summary>Tiers bought, 0 to 3, by vehicle and upgrade index.</summary>
        public int[,] Vehicle_Upgrade_Tiers;

        public PlayerStats(int vehicles, int upgrades)
        {
            Vehicle_Upgrade_Tiers = new int[vehicles, upgrades];
            Vehicle_Upgrade_Tiers[0, 0] = 1;
        }
    }

    /// <summary>
    /// The player's vehicle in a level: a frame and two wheels, unjoined.
    /// </summary>
    public class PlayerBody
    {
        public Body Frame_body;
        public Body Wheel1_body;
        public Body Wheel2_body;
        public Geom Frame_Collision_Detector;
        public Geom Wheel1_Collision_Detector;
        public Geom Wheel2_Collision_Detector;

        public PlayerBody(PhysicsSimulator simulator, Vector2 position)
        {
            Frame_Collision_Detector = GameObjectsClass.Box(simulator, position, 80, 30, out Frame_body);
            Wheel1_Collision_Detector = GameObjectsClass.Box(simulator, position + new Vector2(-30, 25), 30, 30, out Wheel1_body);
            Wheel2_Collision_Detector = GameObjectsClass.Box(simulator, position + new Vector2(30, 25), 30, 30, out Wheel2_body);
        }
    }

    /// <summary>
    /// A dynamic box of a level.
    /// </summary>
    public class GameObjectsClass
    {
        public Body body;
        public Geom Col;

        public GameObjectsClass(PhysicsSimulator simulator, Vector2 centre, float width, float height)
        {
            Col = Box(simulator, centre, width, height, out body);
        }

        /// <summary>A box of mass 1 centred on its body, added to the simulator.</summary>
        public static Geom Box(PhysicsSimulator simulator, Vector2 centre, float width, float height, out Body body)
        {
            body = new Body(1, (width * width + height * height) / 12) { Position = centre };
            simulator.Add(body);
            return new Geom(body, new List<Vector2> { new Vector2(-width, -height) / 2, new Vector2(width, -height) / 2, new Vector2(width, height) / 2, new Vector2(-width, height) / 2 });
        }
    }
}

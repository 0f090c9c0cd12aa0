using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    public enum UpgradeType
    {
        Speed,
        Acceleration,
        Steering,
        Handling
    }

    /// <summary>
    /// One tier of an upgrade, which is also what a vehicle has installed. Value1 adds Value1 times
    /// ten percent to speed, acceleration or steering; Value2 adds to grip. LvlRequired is added to
    /// the vehicle's own level requirement.
    /// </summary>
    public class Upgrade
    {
        public UpgradeType Type;
        public Texture2D Sprite;
        public float Value1;
        public float Value2;
        public int LvlRequired;
        public int Cost;
    }

    /// <summary>
    /// One upgrade with its three tiers, each given as value1, value2, level offset and cost.
    /// </summary>
    public class UpgradeSet
    {
        public UpgradeType type;
        public Upgrade[] Tiers = new Upgrade[3];

        public UpgradeSet(ContentManager content, UpgradeType t, params float[] tiers)
        {
            type = t;
            Texture2D sprite = content.Load<Texture2D>("imgs\\Upgrades\\" + t);
            for (int i = 0; i < Tiers.Length; i++)
            {
                Tiers[i] = new Upgrade { Type = t, Sprite = sprite, Value1 = tiers[i * 4], Value2 = tiers[i * 4 + 1], LvlRequired = (int)tiers[i * 4 + 2], Cost = (int)tiers[i * 4 + 3] };
            }
        }
    }

    public class UpgradeHandler
    {
        /// <summary>
        /// An upgrade's index in this list is its column in PlayerStats.Vehicle_Upgrade_Tiers.
        /// </summary>
        public static List<UpgradeSet> Upgrades = new List<UpgradeSet>();

        public static void CreateUpgrades(ContentManager content)
        {
            Upgrades.Clear();
            Upgrades.Add(new UpgradeSet(content, UpgradeType.Speed, 0.5f, 0, 0, 2000, 1, 0, 4, 5000, 1.5f, 0, 8, 12000));
            Upgrades.Add(new UpgradeSet(content, UpgradeType.Acceleration, 0.5f, 0, 2, 2500, 1, 0, 6, 6000, 1.5f, 0, 10, 14000));
            Upgrades.Add(new UpgradeSet(content, UpgradeType.Handling, 0, 1, 4, 3000, 0, 2, 8, 7000, 0, 3, 12, 16000));
        }
    }
}

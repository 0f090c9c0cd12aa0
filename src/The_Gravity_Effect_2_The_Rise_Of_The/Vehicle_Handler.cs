/*
 * Describes the vehicles the player can buy. Each Vehicle holds its price, level requirement,
 * three upgrade slots, content paths for its art and engine sound, and a VehicleStats built from
 * its tuning numbers. The constructor picks the paths by id and scales acceleration and control
 * into the units VehicleStats takes, using a control factor that depends on the vehicle type.
 * LoadContent reads the chosen paths into static textures, so whichever vehicle loaded last
 * supplies the textures for every instance. VehicleHandler.CreateVehicles fills a shared static
 * list with nine vehicles: three tiers, each with a bike, a quad and a buggy.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics.Dynamics;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    public class Vehicle
    {
        public static Texture2D T_Body;
        public static Texture2D T_Engine;
        public static Texture2D T_Tire;
        public static Texture2D T_Rear;
        public static Texture2D T_OutLine;

        public string P_Body;
        public string P_Engine;
        public string P_Tire;
        public string P_Rear;
        public string P_OutLine;


        public string Audio_Engine_Path;
        /// <summary>
        /// Passed to VehicleStats as the last argument. Only id 0 sets it, to 310, so every other
        /// vehicle passes the default of 0.
        /// </summary>
        public float audiospd;

        /// <summary>
        /// Relies on the constructor having already set the paths.
        /// </summary>
        public void LoadContent(Microsoft.Xna.Framework.Content.ContentManager content)
        {


            T_Body = content.Load<Texture2D>(P_Body);
            T_Engine = content.Load<Texture2D>(P_Engine);
            T_Tire = content.Load<Texture2D>(P_Tire);
            // P_Rear is the only path checked for null. The body, engine, tire and outline paths
            // are loaded as they stand, and every id the constructor handles sets all five.
            if (P_Rear != null)
                T_Rear = content.Load<Texture2D>(P_Rear);
            T_OutLine = content.Load<Texture2D>(P_OutLine);
        }


        public VehicleStats Stats;
        public Upgrade[] InstalledUpgrades;
        /// <summary>
        /// Runs parallel to InstalledUpgrades with one id per slot, where -1 marks an empty slot.
        /// </summary>
        public int[] InstalledUpgradesId;
        public bool Bought;

       public int Cost;
        public string Name;
        public string Description;

        
        public int LvlRequired;


        /// <summary>
        /// acc and controle are multiplied into force units here, while topspd and grip pass
        /// through unchanged. id picks the art and sound and is separate from type, so the two must
        /// agree by hand.
        /// </summary>
        public Vehicle(int cost, string name, string dsc, VehicleType type, int acc, float topspd, int grip, int controle, int lvlreq, int id)
        {
            LvlRequired = lvlreq;
            Cost = cost;
            Name = name;
            Description = dsc;


            InstalledUpgrades = new Upgrade[3];
            InstalledUpgradesId = new int[3];

            for (int i = 0; i < 3; ++i)
            {
                InstalledUpgradesId[i] = -1;
            }

            // is4WheelDrive is true for every type except MotorBike, so quads and buggies get the
            // other VehicleStats mode.
            bool is4WheelDrive = false;
            if (type != VehicleType.MotorBike)
                is4WheelDrive = true;


            // Ids 0 to 8 go bike, quad, buggy in turn within each tier, and the shipped list keeps
            // each row's type in step with that order. Every vehicle shares the first bike's
            // engine image, and quads and buggies also reuse the first bike's rear image. An id
            // outside 0 to 8 leaves every path null.
            switch (id)
            {
                case 0:
                    {
                        P_Body = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_no_engine";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Bikes\\bike1\\tire_01";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_rear";
                        P_OutLine = "imgs\\Vehicles\\Bikes\\bike1\\frame_01";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\bike 1";
                        audiospd = 310;
                        break;
                    }
                case 1:
                    {
                        P_Body = "imgs\\Vehicles\\Quads\\quad1\\quad_test";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Quads\\quad1\\wheel_q_test";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_rear";
                        P_OutLine = "imgs\\Vehicles\\Quads\\quad1\\quad_outline";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\quad 1";
                        break;
                    }
                case 2:
                    {
                        P_Body = "imgs\\Vehicles\\Buggy\\Buggy1\\buggy";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Buggy\\Buggy1\\tire";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_rear";
                        P_OutLine = "imgs\\Vehicles\\Buggy\\Buggy1\\buggyoutline";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\buggy 1 deep";
                        break;
                    }

                case 3:
                    {
                        P_Body = "imgs\\Vehicles\\Bikes\\bike2\\bike";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Bikes\\bike1\\tire_01";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike2\\back";
                        P_OutLine = "imgs\\Vehicles\\Bikes\\bike2\\bike02outline";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\bike 2";
                        break;
                    }
                case 4:
                    {
                        P_Body = "imgs\\Vehicles\\Quads\\quad2\\quad_02";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Quads\\quad1\\wheel_q_test";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_rear";
                        P_OutLine = "imgs\\Vehicles\\Quads\\quad2\\outline";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\quad 2";
                        break;
                    }
                case 5:
                    {
                        P_Body = "imgs\\Vehicles\\Buggy\\Buggy2\\buggy_02";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Buggy\\Buggy1\\tire";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_rear";
                        Audio_Engine_Path = "Audio\\Effects\\Engine\\buggy 2";

                        P_OutLine = "imgs\\Vehicles\\Buggy\\Buggy2\\buggy02outline";
                        break;
                    }
                case 6:
                    {
                        P_Body = "imgs\\Vehicles\\Bikes\\bike3\\bike";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Bikes\\bike1\\tire_01";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike3\\back";
                        P_OutLine = "imgs\\Vehicles\\Bikes\\bike3\\bike03_refoutline";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\bike 3";
                        break;
                    }
                case 7:
                    {
                        P_Body = "imgs\\Vehicles\\Quads\\quad3\\quad_03";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Quads\\quad1\\wheel_q_test";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_rear";
                        P_OutLine = "imgs\\Vehicles\\Quads\\quad3\\quad_03outline";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\quad 3";
                        break;
                    }
                case 8:
                    {
                        P_Body = "imgs\\Vehicles\\Buggy\\Buggy3\\buggy_03";
                        P_Engine = "imgs\\Vehicles\\Bikes\\bike1\\engine_bike_01";
                        P_Tire = "imgs\\Vehicles\\Buggy\\Buggy1\\tire";
                        P_Rear = "imgs\\Vehicles\\Bikes\\bike1\\bike_01_rear";

                        P_OutLine = "imgs\\Vehicles\\Buggy\\Buggy3\\buggy_03outline";

                        Audio_Engine_Path = "Audio\\Effects\\Engine\\buggy 3";
                        break;
                    }
            }



            // acc is always multiplied by 1000, while controle is multiplied by 300 for bikes, 500
            // for quads and 1000 for any other type. The first bike, with acc 250 and controle
            // 170, gets 250000 and 51000; the first buggy, with controle 100, gets 100000.
            if (type == VehicleType.MotorBike)
            {
                Stats = new VehicleStats(type, is4WheelDrive, acc * 1000, topspd,grip, controle * 300,audiospd);
            }
            else if (type == VehicleType.QuadBike)
            {
                Stats = new VehicleStats(type, is4WheelDrive, acc * 1000, topspd, grip, controle * 500,audiospd);
            }
            else
            {

                Stats = new VehicleStats(type, is4WheelDrive, acc * 1000, topspd, grip, controle * 1000, audiospd);
            }
        
        }

 



    }
    public class VehicleHandler
    {
        /// <summary>
        /// Static and only ever appended to, so calling CreateVehicles twice would hold each
        /// vehicle twice. Positions in the list follow the order of the Add calls.
        /// </summary>
        public static List<Vehicle> Vehicles = new List<Vehicle>();


        public static void CreateVehicles()
        {

            // The arguments run cost, name, description, type, acceleration, top speed, grip,
            // control, level required, id. Rows come in tiers that share a name. In the first tier
            // the bike costs 0 at level 0, and the quad and buggy cost 10000 and 15000 at level 3.
            // The second tier costs 50000 at level 15 and the third 100000 at level 30. Every
            // description is empty.
            Vehicles.Add(new Vehicle(0, "Arid", "",VehicleType.MotorBike,  250, 8,4,170, 0, 0));
            Vehicles.Add(new Vehicle(10000, "Arid", "",VehicleType.QuadBike,  280, 6.1f, 5,110, 3,1));
            Vehicles.Add(new Vehicle(15000, "Arid", "",VehicleType.Buggie,  200, 11, 10,100,3,2));
        
            Vehicles.Add(new Vehicle(50000, "Cahird", "",VehicleType.MotorBike,  260, 9, 4,195, 15, 3));
            Vehicles.Add(new Vehicle(50000, "Cahird", "",VehicleType.QuadBike,  320, 6.1f, 5,125, 15,4));
            Vehicles.Add(new Vehicle(50000, "Cahird", "",VehicleType.Buggie,  210, 11.25f, 10,105, 15,5));

            Vehicles.Add(new Vehicle(100000, "Hyarch", "",VehicleType.MotorBike,  300, 10.5f, 4,210, 30,6));
            Vehicles.Add(new Vehicle(100000, "Hyarch", "",VehicleType.QuadBike,  350, 7, 5,140, 30, 7));
            Vehicles.Add(new Vehicle(100000, "Hyarch", "",VehicleType.Buggie,  220, 11.5f, 10,110, 30, 8));

        }
    }
}

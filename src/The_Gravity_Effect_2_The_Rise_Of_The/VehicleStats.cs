/*
 * Holds the tuning one vehicle drives with as public fields that the constructor fills once, one
 * argument per field in declaration order; nothing here checks ranges or derives values.
 */
namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    public enum VehicleType
    {
        MotorBike,
        QuadBike,
        Buggie
    }

    /// <summary>
    /// The tuning a vehicle drives with, in the units Vehicle hands over.
    /// </summary>
    public class VehicleStats
    {
        public VehicleType Type;
        public bool Is4WheelDrive;
        public float Acceleration;
        public float TopSpeed;
        public float Grip;
        public float Control;
        public float AudioSpeed;

        /// <summary>
        /// For the buggy the menu tests check, acceleration 220000, top speed 11.5, grip 10 and
        /// control 110000 arrive here unchanged.
        /// </summary>
        public VehicleStats(VehicleType type, bool is4WheelDrive, float acceleration, float topSpeed, float grip, float control, float audioSpeed)
        {
            Type = type;
            Is4WheelDrive = is4WheelDrive;
            Acceleration = acceleration;
            TopSpeed = topSpeed;
            Grip = grip;
            Control = control;
            AudioSpeed = audioSpeed;
        }
    }
}

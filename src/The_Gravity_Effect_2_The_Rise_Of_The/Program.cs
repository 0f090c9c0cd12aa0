using System;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    public static class Program
    {
        /// <summary>
        /// No arguments opens the vehicle select screen. Menu names (MenuIdentifyer values) open
        /// the last one with the ones before it as its history. A level file plays that level, and
        /// "edit FILE" opens it in the level editor.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            using (Game1 game = new Game1(args))
                game.Run();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    /// <summary>
    /// The boards, one a key, read from Content/Leaderboards.txt: a row a line, "key name score",
    /// where the name may hold spaces. The higher score ranks first.
    /// </summary>
    public static class LeaderBoards
    {
        const int RowHeight = 40;
        static readonly Dictionary<int, List<Tuple<string, int>>> Boards = new Dictionary<int, List<Tuple<string, int>>>();
        static readonly Dictionary<int, string[][]> Text = new Dictionary<int, string[][]>();
        static readonly RasterizerState Clipped = new RasterizerState { ScissorTestEnable = true };
        static SpriteBatch batch;

        public static void Load(string path)
        {
            Boards.Clear();
            Text.Clear();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 3)
                    continue;
                int key = int.Parse(words[0]);
                if (!Boards.ContainsKey(key))
                    Boards[key] = new List<Tuple<string, int>>();
                Boards[key].Add(Tuple.Create(string.Join(" ", words[1..^1]), int.Parse(words[^1])));
            }
        }

        /// <summary>
        /// Ranks the board's rows, best first, into its lines: rank, name and score. The menu asks
        /// every frame, so a board is ranked once a Load.
        /// </summary>
        public static void UpdateBoardText(int key)
        {
            if (Text.ContainsKey(key))
                return;
            List<Tuple<string, int>> rows;
            if (!Boards.TryGetValue(key, out rows))
                rows = new List<Tuple<string, int>>();
            Text[key] = rows.OrderByDescending(r => r.Item2).Select((r, i) => new[] { (i + 1).ToString(), r.Item1, r.Item2.ToString() }).ToArray();
        }

        public static string[][] BoardText(int key)
        {
            string[][] lines;
            return Text.TryGetValue(key, out lines) ? lines : new string[0][];
        }

        /// <summary>Draws the board's lines in a batch of its own, clipped to the area.</summary>
        public static void DrawBoardText(Rectangle area, SpriteFont font, int key, Color colour)
        {
            GraphicsDevice device = Gloable.parent.GraphicsDevice;
            if (batch == null || batch.GraphicsDevice != device)
                batch = new SpriteBatch(device);
            device.ScissorRectangle = area;
            batch.Begin(SpriteSortMode.Deferred, null, null, null, Clipped);
            DrawRows(batch, area, font, key, colour);
            batch.End();
        }

        /// <summary>Draws the board's lines from the top of the area, as many as fit in it.</summary>
        public static void DrawRows(SpriteBatch sb, Rectangle area, SpriteFont font, int key, Color colour)
        {
            string[][] lines = BoardText(key);
            for (int i = 0; i < lines.Length && (i + 1) * RowHeight <= area.Height; i++)
            {
                float y = area.Y + i * RowHeight;
                sb.DrawString(font, lines[i][0], new Vector2(area.X + 15, y), colour);
                sb.DrawString(font, lines[i][1], new Vector2(area.X + 100, y), colour);
                sb.DrawString(font, lines[i][2], new Vector2(area.X + 445, y), colour);
            }
        }
    }

    /// <summary>
    /// The multiplayer ranking: the LeaderBoards board under a key below every level key.
    /// </summary>
    public static class Multiplayer
    {
        public const int BoardKey = -1;

        public static bool Active
        {
            get { return Menu.PreviousMenus.Contains(MenuIdentifyer.Multiplayer); }
        }

        public static void UpdateLeaderboard()
        {
            LeaderBoards.UpdateBoardText(BoardKey);
        }

        public static void DrawLeaderboard(Rectangle area, ref SpriteBatch sb)
        {
            LeaderBoards.DrawRows(sb, area, Gloable.parent.FontPack.GameFont, BoardKey, Color.Black);
        }
    }
}

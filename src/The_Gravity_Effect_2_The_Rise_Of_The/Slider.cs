using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    /// <summary>
    /// An editor slider: a drag along its track sets a value from Min to Max and hands it, with the
    /// slider's id, to Changed.
    /// </summary>
    public class Slider
    {
        public string Id;
        public Rectangle Track;
        public float Min;
        public float Max;
        public float Value;
        public Action<object, string> Changed;
        bool dragging;

        public Slider(string id, Rectangle track, float min, float max)
        {
            Id = id;
            Track = track;
            Min = min;
            Max = max;
            Value = min;
        }

        /// <summary>True while the slider is being dragged.</summary>
        public bool Update(Point mouse, bool down, bool click)
        {
            if (click && Track.Contains(mouse))
                dragging = true;
            if (!down)
                dragging = false;
            if (dragging)
            {
                Value = MathHelper.Lerp(Min, Max, MathHelper.Clamp((mouse.X - Track.X) / (float)Track.Width, 0, 1));
                Changed(Value, Id);
            }
            return dragging;
        }

        public void Draw(SpriteBatch sb, Texture2D dot, SpriteFont font)
        {
            sb.Draw(dot, Track, Color.Black * 0.5f);
            sb.Draw(dot, new Rectangle(Track.X + (int)((Value - Min) / (Max - Min) * Track.Width) - 5, Track.Y - 5, 10, Track.Height + 10), Color.White);
            sb.DrawString(font, Id + " " + (int)Value, new Vector2(Track.X, Track.Y - 35), Color.White);
        }
    }
}

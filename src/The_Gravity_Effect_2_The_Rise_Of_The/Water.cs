/*
 * Simulates a rectangular area of water. A row of springs along its top edge carries surface
 * waves, and each update pushes submerged points of dynamic bodies, and of the player's frame and
 * wheels, against gravity while slowing them down. CatchDynamicBodys fills a static list of body
 * indices shared by all water areas, and CalculateWaterProperties sets the push. Both need to run
 * before Update for bodies to float. Splashes set a spring's velocity and spread it to its
 * neighbours, and PreRenderWaves fills a vertex strip that RenderWaves then draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;


namespace The_Gravity_Effect_2_The_Rise_Of_The
{
    /// <summary>
    /// One surface column. CurrentLenght is the water height at that point, measured up from the
    /// area's bottom, and Velocity is its change per step. K pulls the column back to rest,
    /// Dampening removes 2% of its velocity per step, and Spread sets how much of a height
    /// difference passes to a neighbour.
    /// </summary>
    public class Spring
    {
        public const float K = 0.035f;
        public const float Dampening = 0.02f;
        public const float Spread = 0.25f;

        public float CurrentLenght;

     
        public float Velocity;

        public Spring(float lenght)
        {
            CurrentLenght = lenght;
        }

    }
    public class WaterClass
    {
        private const float TargetSpringSeperation = 40.0f;

        Vector2 LastMouse = Vector2.Zero;


        public Rectangle Area;
        public Vector2 Direction;
        public bool Selected;

 
        public Spring[] Springs;
        VertexPositionColor[] WavePoligons;
        VertexPositionColor[] WavePoligonsB;


        int numberofsprings;
        float SpringSeperation = 20;

        Color TopColour = new Color(188, 164, 79) * 0.7f;
        Color BottomColour = new Color(113, 109, 62) * 0.9f;

        Color TopColourB = new Color(188, 164, 79) * 0.7f;
        Color BottomColourB = new Color(113, 109, 62) * 0.9f;

        public WaterClass(Rectangle area)
        {
            Area = area;
            OnChangeWidth();

        }

        #region Static
        /// <summary>
        /// o is converted with Convert.ToInt32 and applied to every selected area. Both sliders
        /// call OnChangeWidth, which rebuilds the springs flat at the current height, so any waves
        /// in progress are lost.
        /// </summary>
        public static void onSliderChange(object o,string id)
        {
            if (id == "sld:width")
            {

                

                for (var i = 0; i < Gloable.parent.Water.Count; ++i)
                {
                    if (Gloable.parent.Water[i].Selected)
                    {
                        Gloable.parent.Water[i].Area.Width = Convert.ToInt32(o);
                        Gloable.parent.Water[i].OnChangeWidth();
                    }
                }
            }
            if (id == "sld:height")
            {

                for (var i = 0; i < Gloable.parent.Water.Count; ++i)
                {
                    if (Gloable.parent.Water[i].Selected)
                    {
                        Gloable.parent.Water[i].Area.Height = Convert.ToInt32(o);
                        Gloable.parent.Water[i].OnChangeWidth();
                    }
                }
            }
        }

        public static List<int> DynamicList = new List<int>();

        /// <summary>
        /// Stores indices into GameObjects rather than the objects, one for each non-null body that
        /// is not static. Update reads these indices later, so the list needs refreshing whenever
        /// GameObjects changes.
        /// </summary>
        public static void CatchDynamicBodys()
        {
            DynamicList.Clear();


            for (int i = 0; i < Gloable.parent.GameObjects.Length; ++i)
            {
                if (Gloable.parent.GameObjects[i] != null)
                    if (!Gloable.parent.GameObjects[i].body.IsStatic)
                    {

                        DynamicList.Add(i);
                  
                    }
            }
        }
        #endregion

        #region Maths
        public void CalculateWaterProperties()
        {
            Direction.X = 0;


                // Negating gravity's Y gives a push of the same size in the opposite direction.
                // Until this runs, Direction is zero and Update applies drag but no lift.
                Direction.Y = -Gloable.parent.physicsSimulator.Gravity.Y;
     
        }
        public void Update(float dt)
        {

            for (int i = 0; i < numberofsprings; i++)
            {
                // A Hooke step toward a rest length of Area.Height, taken once per call. A spring
                // at 110 with a height of 100 gains -0.35 velocity, keeps 98% of it (-0.343) and
                // ends at 109.657.
                Springs[i].Velocity += -Spring.K * (Springs[i].CurrentLenght - Area.Height);
                Springs[i].Velocity -= Spring.Dampening * Springs[i].Velocity;
                Springs[i].CurrentLenght += Springs[i].Velocity;

            }
            Point p = new Point();
            // affect dynamic bodys
            for (int i = 0; i < DynamicList.Count; ++i)
            {
                GameObjectsClass g = Gloable.parent.GameObjects[DynamicList[i]];

                // A null entry is skipped; the remaining bodies and the player still get their
                // water forces.
                if (g == null)
                    continue;

                // if water
                foreach (var v in g.Col.WorldVertices)
                {
                    p.X = (int)v.X;
                    p.Y = (int)v.Y;

                    if (Area.Contains(p))
                    {

                        // Depth grows with distance below the top edge, so a vertex 50 units down
                        // gives 1.0. Lift is split across the vertex count plus one: if all 4
                        // vertices of a body sat 50 down, together they would push with 4/5 of
                        // Mass times Direction.
                        float depth = (v.Y - Area.Y )* 0.02f;

                        g.body.ApplyForceAtWorldPoint(Direction * g.body.Mass * depth / (g.Col.WorldVertices.Count + 1), new Vector2(p.X, p.Y));
                        // Drag opposes the body's velocity at each submerged vertex, and the spin
                        // is cut by 0.1% for each submerged vertex every step.
                        g.body.ApplyForceAtWorldPoint(g.body.LinearVelocity * -g.body.Mass * 0.1f / ((g.Col.WorldVertices.Count + 1)), new Vector2(p.X, p.Y));



                        g.body.AngularVelocity *= 0.999f;
                    
                        

                        // Only vertices within 15 units of the surface disturb it, and they use
                        // the body's vertical velocity as the impact.
                        if (p.Y < Area.Y + 15)
                        {


                            Splash(p.X, g.body.LinearVelocity.Y);
                        }
                    }
                }
            }


            Geom g1 = Gloable.parent.Player1.Body.Frame_Collision_Detector;
            Body b1 = Gloable.parent.Player1.Body.Frame_body;

            // A static frame skips the frame and both wheels. The frame is tested by its centre
            // only and gets a fixed lift of 0.9 weight that does not scale with depth. The wheels
            // are tested per vertex like game objects, with a 5 unit splash band and half their
            // vertical velocity.
            if (b1.IsStatic == false)
            {
                // if water
                if (Area.Contains(new Point((int)b1.Position.X, (int)b1.Position.Y)))
                {


                    b1.ApplyForce(Direction * b1.Mass * 0.9f);
                    b1.ApplyForce(b1.LinearVelocity * -b1.Mass * 0.1f);
                }

                g1 = Gloable.parent.Player1.Body.Wheel1_Collision_Detector;
                b1 = Gloable.parent.Player1.Body.Wheel1_body;
                // if water
                foreach (var v in g1.WorldVertices)
                {
                    p.X = (int)v.X;
                    p.Y = (int)v.Y;
                    if (Area.Contains(p))
                    {


                        b1.ApplyForceAtWorldPoint(Direction * b1.Mass * 0.9f / (g1.WorldVertices.Count + 1), new Vector2(p.X, p.Y));
                        b1.ApplyForceAtWorldPoint(b1.LinearVelocity * -b1.Mass * 0.1f / ((g1.WorldVertices.Count + 1)), new Vector2(p.X, p.Y));

                        if (p.Y < Area.Y + 5)
                        {


                            Splash(p.X, b1.LinearVelocity.Y * 0.5f);
                        }
                    }
                }



                g1 = Gloable.parent.Player1.Body.Wheel2_Collision_Detector;
                b1 = Gloable.parent.Player1.Body.Wheel2_body;
                // if water
                foreach (var v in g1.WorldVertices)
                {
                    p.X = (int)v.X;
                    p.Y = (int)v.Y;
                    if (Area.Contains(p))
                    {


                        b1.ApplyForceAtWorldPoint(Direction * b1.Mass * 0.9f / (g1.WorldVertices.Count + 1), new Vector2(p.X, p.Y));
                        b1.ApplyForceAtWorldPoint(b1.LinearVelocity * -b1.Mass * 0.1f / ((g1.WorldVertices.Count + 1)), new Vector2(p.X, p.Y));

                        if (p.Y < Area.Y + 5)
                        {


                            Splash(p.X, b1.LinearVelocity.Y * 0.5f);
                        }
                    }
                }
            }
        }

        public void Splash(float pos,float impact)
        {

            if (impact > 200)
                impact = 200;
            // Negative impacts are not capped.
            int index = Convert.ToInt32((pos - Area.X )/ SpringSeperation);
            if (index >= 0 && index < Springs.Length)
            {
                // Velocity is set rather than added, and a negative velocity shortens the column,
                // so a downward hit dips the surface.
                Springs[index].Velocity = -impact;
     
            }

            float[] lDeltaHeightL=new float[Springs.Length];
            float[] lDeltaHeightR = new float[Springs.Length];

            // A single spread pass. The deltas come from heights that stay fixed during the first
            // loop; they are added to the neighbours' velocities at once and to their heights in
            // the second loop. With heights of 100 and 80, the lower spring gains 5 and the higher
            // loses 5. During play this spread runs only inside Splash.
            for (var j = 0; j < 1; j++)
            {
                for (var i = 0; i < Springs.Length; i++)
                {


                    if (i > 0)
                    {
                        lDeltaHeightL[i] = Spring.Spread * (Springs[i].CurrentLenght - Springs[i - 1].CurrentLenght);
                        Springs[i - 1].Velocity += lDeltaHeightL[i];
                    }
                    if (i < Springs.Length - 1)
                    {
                        lDeltaHeightR[i] = Spring.Spread * (Springs[i].CurrentLenght - Springs[i + 1].CurrentLenght);
                        Springs[i + 1].Velocity += lDeltaHeightR[i];
                    }
                }

                for (var i = 0; i < Springs.Length; i++)
                {
                    if (i > 0)
                        Springs[i - 1].CurrentLenght += lDeltaHeightL[i];


                    if (i < Springs.Length - 1)
                        Springs[i + 1].CurrentLenght += lDeltaHeightR[i];
                }
            }
          
        }

        /// <summary>
        /// Editor version of Update. Moving the mouse into the area splashes with ten times the
        /// vertical distance moved since the last call. Springs at zero velocity are skipped, and
        /// the spread pass runs on every call.
        /// </summary>
        public void EditorUpdate(float dt)
        {
            Point mousepos = new Point((int)Gloable.parent.gameMouse.RealGamePos.X, (int)Gloable.parent.gameMouse.RealGamePos.Y);
            if (Area.Contains(mousepos))
            {
                // LastMouse still holds the previous position here, because it is updated only
                // after this check.
                if (Area.Contains(new Point((int)LastMouse.X, (int)LastMouse.Y)) == false)
                    Splash(mousepos.X, MathHelper.Distance(Gloable.parent.gameMouse.RealGamePos.Y, LastMouse.Y) * 10);

            }

            LastMouse = Gloable.parent.gameMouse.RealGamePos;
            for (int i = 0; i < numberofsprings; i++)
            {
                if (Springs[i].Velocity != 0)
                {
                    Springs[i].Velocity += -Spring.K * (Springs[i].CurrentLenght - Area.Height);
                    Springs[i].Velocity -= Spring.Dampening * Springs[i].Velocity;
                    Springs[i].CurrentLenght += Springs[i].Velocity;
                }
            }

            float[] lDeltaHeightL = new float[Springs.Length];
            float[] lDeltaHeightR = new float[Springs.Length];

            for (var j = 0; j < 1; j++)
            {
                for (var i = 0; i < Springs.Length; i++)
                {


                    if (i > 0)
                    {
                        lDeltaHeightL[i] = Spring.Spread * (Springs[i].CurrentLenght - Springs[i - 1].CurrentLenght);
                        Springs[i - 1].Velocity += lDeltaHeightL[i];
                    }
                    if (i < Springs.Length - 1)
                    {
                        lDeltaHeightR[i] = Spring.Spread * (Springs[i].CurrentLenght - Springs[i + 1].CurrentLenght);
                        Springs[i + 1].Velocity += lDeltaHeightR[i];
                    }
                }

                for (var i = 0; i < Springs.Length; i++)
                {
                    if (i > 0)
                        Springs[i - 1].CurrentLenght += lDeltaHeightL[i];


                    if (i < Springs.Length - 1)
                        Springs[i + 1].CurrentLenght += lDeltaHeightR[i];
                }
            }
        }
        #endregion

        #region Render
        public void Draw(ref SpriteBatch sb)
        {
            // An editor overlay in screen space: the area moves opposite to the camera and is red
            // when selected, blue otherwise.
            if (Selected)
                sb.Draw(Gloable.parent.dottexture, new Rectangle(Convert.ToInt32(Area.X - Gloable.parent.camera.pos.X), Convert.ToInt32(Area.Y - Gloable.parent.camera.pos.Y), Area.Width, Area.Height), Color.Red * 0.5f);
            else
                sb.Draw(Gloable.parent.dottexture, new Rectangle(Convert.ToInt32(Area.X - Gloable.parent.camera.pos.X), Convert.ToInt32(Area.Y - Gloable.parent.camera.pos.Y), Area.Width, Area.Height), Color.Blue * 0.5f);

        }
        public void GDraw(ref SpriteBatch sb)
        {
            sb.Draw(Gloable.parent.dottexture, new Rectangle(Convert.ToInt32(Area.X - Gloable.parent.camera.pos.X), Convert.ToInt32(Area.Y - Gloable.parent.camera.pos.Y), Area.Width, Area.Height), Color.LightBlue);

        }
        #endregion

        public void OnChangeWidth()
        {

            // Springs sit at about 40 units apart, with the spacing stretched to fill the width
            // exactly. A width of 100 gives 2 gaps of 50 and 3 springs. A width under 40 still
            // gets one gap, so its 2 springs sit at the two edges.
            numberofsprings = Math.Max(1, (int)(Area.Width / TargetSpringSeperation));
            SpringSeperation = (float)Area.Width / numberofsprings;
            numberofsprings++;

            // Rebuilding resets every spring to rest at Area.Height, and each spring owns two
            // strip vertices.
            Springs = new Spring[numberofsprings];

            for (int i = 0; i < Springs.Length; ++i)
            {

                Springs[i] = new Spring(Area.Height);
            }

            WavePoligons = new VertexPositionColor[numberofsprings * 2];
            WavePoligonsB = new VertexPositionColor[numberofsprings * 2];
        }
        /// <summary>
        /// Resets the heights to the current Area.Height and keeps the existing spring array.
        /// </summary>
        public void onChangeHeight()
        {
            for (int i = 0; i < Springs.Length; ++i)
            {

                Springs[i].CurrentLenght = Area.Height;
            }
        }


        public void EditorRenderWaves()
        {


            int draw_index = 0;

            for (int i = 0; i < numberofsprings; i++)
            {

                // Each spring gets a pair of vertices: one on the bottom edge in BottomColour, and
                // one CurrentLenght above it in TopColour. Positions are shifted by offsets
                // divided by the editor zoom, then divided by Game1.scale with Y negated.
                WavePoligons[draw_index].Position.X = (Area.X + (i * SpringSeperation) - 640 / Gloable.parent.LevelEditorZoom) / Game1.scale;
                WavePoligons[draw_index].Position.Y = -(Area.Y + Area.Height - 360 / Gloable.parent.LevelEditorZoom) / Game1.scale;
                WavePoligons[draw_index].Position.Z = -0.1f;
                WavePoligons[draw_index].Color = BottomColour;
                draw_index++;


                WavePoligons[draw_index].Position.X = (Area.X + (i * SpringSeperation) - 640 / Gloable.parent.LevelEditorZoom) / Game1.scale;
                WavePoligons[draw_index].Position.Y = -(Area.Y + Area.Height - Springs[i].CurrentLenght - 360 / Gloable.parent.LevelEditorZoom) / Game1.scale;
                WavePoligons[draw_index].Position.Z = -0.1f;

                WavePoligons[draw_index].Color = TopColour;
                draw_index++;

            }
            // A triangle strip of n vertices holds n - 2 triangles, so 3 springs give 6 vertices
            // and 4 triangles.
            Gloable.parent.GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleStrip, WavePoligons, 0, Springs.Length * 2 - 2);



        }

        public void RenderWaves()
        {

            // Draws whatever PreRenderWaves last wrote, so that call has to come first for the
            // strip to follow the springs and the camera.
            Gloable.parent.GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleStrip, WavePoligons, 0, Springs.Length * 2 - 2);


        }

        public void PreRenderWaves()
        {


            int draw_index = 0;

            for (int i = 0; i < numberofsprings; i++)
            {

                // The same vertex pairs as the editor strip, but placed relative to the camera
                // centre.
                WavePoligons[draw_index].Position.X = ((Area.X+(i * SpringSeperation ))- Gloable.parent.camera.center.X) / Game1.scale;
                WavePoligons[draw_index].Position.Y = -((Area.Y + Area.Height) -  Gloable.parent.camera.center.Y)  / Game1.scale;
                WavePoligons[draw_index].Position.Z = -0.1f;
                WavePoligons[draw_index].Color = BottomColour;
                draw_index++;


                WavePoligons[draw_index].Position.X = ((Area.X + (i * SpringSeperation )) - Gloable.parent.camera.center.X) / Game1.scale;
                WavePoligons[draw_index].Position.Y = -((Area.Y + Area.Height - Springs[i].CurrentLenght) -  Gloable.parent.camera.center.Y) / Game1.scale;
                WavePoligons[draw_index].Position.Z = -0.1f;

                WavePoligons[draw_index].Color = TopColour;
                draw_index++;

            }



    
        }

    }
}

// Stand-in for the Farseer physics engine: bodies that integrate force, torque and gravity, and
// geometries that place their vertices by their body. No collisions or joints.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerGames.FarseerPhysics.Dynamics;

namespace FarseerGames.FarseerPhysics.Dynamics
{
    public class Body
    {
        public Vector2 Position;
        public float Rotation;
        public Vector2 LinearVelocity;
        public float AngularVelocity;
        public float Mass;
        public float MomentOfInertia;
        public bool IsStatic;
        public Vector2 Force;
        public float Torque;

        public Body(float mass, float momentOfInertia)
        {
            Mass = mass;
            MomentOfInertia = momentOfInertia;
        }

        public void ApplyForce(Vector2 force)
        {
            Force += force;
        }

        /// <summary>Adds the force, and the torque it makes about the body's position.</summary>
        public void ApplyForceAtWorldPoint(Vector2 force, Vector2 point)
        {
            Vector2 arm = point - Position;
            Force += force;
            Torque += arm.X * force.Y - arm.Y * force.X;
        }
    }
}

namespace FarseerGames.FarseerPhysics.Collisions
{
    public class Geom
    {
        readonly Body body;
        readonly List<Vector2> localVertices;

        public Geom(Body body, List<Vector2> localVertices)
        {
            this.body = body;
            this.localVertices = localVertices;
        }

        /// <summary>The local vertices turned by the body's rotation and moved to its position.</summary>
        public List<Vector2> WorldVertices
        {
            get
            {
                Matrix transform = Matrix.CreateRotationZ(body.Rotation) * Matrix.CreateTranslation(body.Position.X, body.Position.Y, 0);
                return localVertices.ConvertAll(v => Vector2.Transform(v, transform));
            }
        }
    }
}

namespace FarseerGames.FarseerPhysics
{
    public class PhysicsSimulator
    {
        public Vector2 Gravity;
        readonly List<Body> bodies = new List<Body>();

        public PhysicsSimulator(Vector2 gravity)
        {
            Gravity = gravity;
        }

        public void Add(Body body)
        {
            bodies.Add(body);
        }

        /// <summary>Moves every non-static body by its forces and gravity over dt seconds, then clears the forces.</summary>
        public void Update(float dt)
        {
            foreach (Body body in bodies)
            {
                if (body.IsStatic)
                    continue;
                body.LinearVelocity += (body.Force / body.Mass + Gravity) * dt;
                body.AngularVelocity += body.Torque / body.MomentOfInertia * dt;
                body.Position += body.LinearVelocity * dt;
                body.Rotation += body.AngularVelocity * dt;
                body.Force = Vector2.Zero;
                body.Torque = 0;
            }
        }
    }
}

/*
 * A shot drawn as a white circle of radius 5 that moves speed pixels per second along dir.
 */
using Raylib_cs;
using System.Numerics;

namespace GalviRia
{
    class Bullet
    {
        public Vector2 pos;
        public Vector2 dir;
        public float speed;

        public void Update()
        {
            pos += dir * Raylib.GetFrameTime() * speed;
        }

        public void Draw() 
        { 
            Raylib.DrawCircleV(pos, 5, Color.White);
        }
    }
}

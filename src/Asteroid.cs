/*
 * A grey circle that drifts at 50 pixels per second and bounces off the window edges; Program
 * creates, updates and draws a list of them.
 */
using Raylib_cs;
using System.Numerics;

namespace GalviRia
{
    class Asteroid
    {
        public Vector2 pos;
        public Vector2 dir;
        public float radius;


        public void Update()
        {
            
            // Position moves against dir, so the checks below choose the sign of dir that makes
            // this subtraction head back inside the window.
            pos -= dir * Raylib.GetFrameTime() * 50;
            if (pos.X < 0)
            {
                // Past the left edge, dir.X must end up zero or negative so that subtracting it
                // raises X again: a dir.X of 0.6 becomes -0.6.
                if (dir.X > 0) dir = dir with { X = dir.X * -1 };
                else if (dir.X <= 0) dir = dir with { X = dir.X * 1 };
            }
            else if (pos.X > Raylib.GetScreenWidth())
            {
                if (dir.X > 0) dir = dir with { X = dir.X * 1 };
                else if (dir.X <= 0) dir = dir with { X = dir.X * -1 };
            }
            if (pos.Y < 0)
            {
                if (dir.Y > 0) dir = dir with { Y = dir.Y * -1 };
                else if (dir.Y <= 0) dir = dir with { Y = dir.Y * 1 };
            }
            else if (pos.Y > Raylib.GetScreenHeight())
            {
                if (dir.Y > 0) dir = dir with { Y = dir.Y * 1 };
                else if (dir.Y <= 0) dir = dir with { Y = dir.Y * -1 };
            }
        }

        public void Draw()
        {
            Raylib.DrawCircle((int)pos.X, (int)pos.Y, radius, Color.DarkGray);
        }
    }
}

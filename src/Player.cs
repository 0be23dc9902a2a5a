/*
 * Player 1's ship, which A and D turn, W pushes along its facing, drag slows, and the window edges
 * wrap. Program reads pos and GetFacingDirection to fire bullets.
 */
using System;
using Raylib_cs;
using System.Numerics;

namespace GalviRia
{
    class Player
    {
        public Vector2 pos;
        public Vector2 size;

        public float rotation;
        public float rotationSpeed;

        public float accelerationSpeed;
        public Vector2 velocity;
        public Vector2 speed;

        public void Update()
        {
            // Each held key counts as 0 or 1, so rotation turns rotationSpeed degrees per second,
            // and holding both keys cancels out.
            rotation -= Convert.ToInt32((bool)Raylib.IsKeyDown(KeyboardKey.A)) * Raylib.GetFrameTime() * rotationSpeed;
            rotation += Convert.ToInt32((bool)Raylib.IsKeyDown(KeyboardKey.D)) * Raylib.GetFrameTime() * rotationSpeed;

            // Each frame, speed shrinks by the previous frame's velocity scaled by frame time, so
            // once thrust is released the ship slows toward a stop whatever way it faces.
            speed -= Raylib.GetFrameTime() * velocity;


            Vector2 forward = GetFacingDirection();
            speed += Convert.ToInt32((bool)Raylib.IsKeyDown(KeyboardKey.W)) * Raylib.GetFrameTime() * accelerationSpeed * forward;
            // This is saved for the next frame's drag, which at 60 FPS takes away about a sixtieth
            // of speed each frame.
            velocity = speed;

            pos += Raylib.GetFrameTime() * speed;

            if (pos.X > Raylib.GetScreenWidth()) pos.X = 0;
            else if (pos.X < 0) pos.X = Raylib.GetScreenWidth();
            if (pos.Y > Raylib.GetScreenHeight()) pos.Y = 0;
            else if (pos.Y < 0) pos.Y = Raylib.GetScreenHeight();
        }

        public Vector2 GetFacingDirection()
        {
            // Subtracting 90 degrees makes rotation 0 face up the screen, because cos and sin of
            // -90° give (0, -1); rotation 90 gives (1, 0), which faces right.
            return new Vector2(MathF.Cos((rotation - 90) * (MathF.PI / 180)), MathF.Sin((rotation - 90) * (MathF.PI / 180)));
        }

        public void Draw()
        {
            // An origin at half the size makes pos the ship's centre and the pivot for rotation,
            // which raylib takes in degrees.
            Raylib.DrawTexturePro(Assets.shipTexture, new Rectangle(0, 0, Assets.shipTexture.Width, Assets.shipTexture.Height), new Rectangle(pos.X, pos.Y, size.X, size.Y), new Vector2(size.X / 2, size.Y / 2), rotation, Color.White);
        }
    }
}

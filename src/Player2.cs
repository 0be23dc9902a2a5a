/*
 * Player 2's ship moves the same way as player 1's, but the Left and Right arrows turn it, Up
 * thrusts it, and it is drawn with the second ship texture. Program fires its bullets on Enter.
 */
using System;
using Raylib_cs;
using System.Numerics;

namespace GalviRia
{
    class Player2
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
            // Key state becomes 0 or 1, so rotation moves rotationSpeed degrees per second while
            // an arrow is held.
            rotation -= Convert.ToInt32((bool)Raylib.IsKeyDown(KeyboardKey.Left)) * Raylib.GetFrameTime() * rotationSpeed;
            rotation += Convert.ToInt32((bool)Raylib.IsKeyDown(KeyboardKey.Right)) * Raylib.GetFrameTime() * rotationSpeed;

            // Speed shrinks toward zero by the previous velocity times the frame time, in the same
            // way as for player 1.
            speed -= Raylib.GetFrameTime() * velocity;


            Vector2 forward = GetFacingDirection();
            speed += Convert.ToInt32((bool)Raylib.IsKeyDown(KeyboardKey.Up)) * Raylib.GetFrameTime() * accelerationSpeed * forward;
            // The drag subtracts from this copy of speed on the next frame.
            velocity = speed;

            pos += Raylib.GetFrameTime() * speed;

            // Crossing an edge puts the ship on the opposite edge; for example, a Y below 0
            // becomes the screen height.
            if (pos.X > Raylib.GetScreenWidth()) pos.X = 0;
            else if (pos.X < 0) pos.X = Raylib.GetScreenWidth();
            if (pos.Y > Raylib.GetScreenHeight()) pos.Y = 0;
            else if (pos.Y < 0) pos.Y = Raylib.GetScreenHeight();
        }

        public Vector2 GetFacingDirection()
        {
            // The 90 degree offset makes rotation 0 give (0, -1), which points up the screen.
            return new Vector2(MathF.Cos((rotation - 90) * (MathF.PI / 180)), MathF.Sin((rotation - 90) * (MathF.PI / 180)));
        }

        public void Draw()
        {
            Raylib.DrawTexturePro(Assets.ship2Texture, new Rectangle(0, 0, Assets.ship2Texture.Width, Assets.ship2Texture.Height), new Rectangle(pos.X, pos.Y, size.X, size.Y), new Vector2(size.X / 2, size.Y / 2), rotation, Color.White);
        }
    }
}

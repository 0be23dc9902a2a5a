/*
 * The constructor scatters eight asteroids, then Main opens a 60 FPS window, loads the textures
 * and repeats Update and then Draw until the window is asked to close. Update moves both ships,
 * every bullet and every asteroid, then spawns bullets on key presses. Draw paints the background,
 * then the asteroids, the bullets and the ships in that order.
 */
using System;
using System.Collections.Generic;
using Raylib_cs;
using System.Numerics;

namespace GalviRia
{
    partial class Program
    {

        /// <summary>
        /// These values open the window, set the area where asteroids spawn, and size the stretched
        /// background.
        /// </summary>
        public int windowWidth = 1280;
        public int windowHeight = 960;
        public string windowTitle = "Space Asteroids!";

        public List<Bullet> bullets = new List<Bullet>();
        public List<Asteroid> asteroids = new List<Asteroid>();
        /// <summary>
        /// The ships start a quarter and three quarters of the way across the 1280-wide window, at
        /// half of its 960 height.
        /// </summary>
        public Player player = new Player { pos = new Vector2(320, 480), size = new Vector2(64, 64), rotationSpeed = 180, accelerationSpeed = 300 };
        public Player2 player2 = new Player2 { pos = new Vector2(960, 480), size = new Vector2(64, 64), rotationSpeed = 180, accelerationSpeed = 300 };

        /// <summary>
        /// Starts with eight asteroids at random places in the window, each with a unit dir and a
        /// radius of 20 to 60.
        /// </summary>
        public Program()
        {
            for (int i = 0; i < 8; i++)
            {
                // The angle is spread evenly over [0, 2π), so its cosine and sine give the
                // asteroid a unit dir.
                float angle = Random.Shared.NextSingle() * MathF.PI * 2;
                Asteroid nAsteroid = new Asteroid();
                nAsteroid.pos = new Vector2(Random.Shared.Next(windowWidth), Random.Shared.Next(windowHeight));
                nAsteroid.dir = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
                nAsteroid.radius = Random.Shared.Next(20, 61);
                asteroids.Add(nAsteroid);
            }
        }

        static void Main()
        {
            // The constructor uses only Random and fields, so it can run before InitWindow.
            Program program = new Program();
            Raylib.InitWindow(program.windowWidth, program.windowHeight, program.windowTitle);
            Raylib.SetTargetFPS(60);
            Assets.LoadAssets();
            while (!Raylib.WindowShouldClose())
            {
                program.Update();
                program.Draw();
            }
            Raylib.CloseWindow();
        }

        /// <summary>
        /// Moves everything by one frame, then fires a bullet from a ship whose key was pressed
        /// this frame: Space for player 1, Enter for player 2.
        /// </summary>
        public void Update()
        {
            player.Update();
            player2.Update();
            foreach (Bullet bullet in bullets) bullet.Update();
            foreach (Asteroid asteroid in asteroids) asteroid.Update();
            // IsKeyPressed is true only on the frame the key goes down, so holding it fires once;
            // the shot starts at the ship's centre as it stands after this frame's move.
            if (Raylib.IsKeyPressed(KeyboardKey.Space)) SpawnBullet(player.pos, player.GetFacingDirection());
            if (Raylib.IsKeyPressed(KeyboardKey.Enter)) SpawnBullet(player2.pos, player2.GetFacingDirection());
        }

        public void Draw()
        {
            Raylib.BeginDrawing();
            // The background is stretched over the whole window first, so every later draw lands
            // on top of it.
            Raylib.DrawTexturePro(Assets.backTexture, new Rectangle(0, 0, Assets.backTexture.Width, Assets.backTexture.Height), new Rectangle(0, 0, windowWidth, windowHeight), Vector2.Zero, 0, Color.White);
            foreach (Asteroid asteroid in asteroids) asteroid.Draw();
            foreach (Bullet bullet in bullets) bullet.Draw();
            player.Draw();
            player2.Draw();
            Raylib.EndDrawing();
        }

        public void SpawnBullet(Vector2 pos, Vector2 dir)
        {
            Bullet nBullet = new Bullet();
            nBullet.pos = pos;
            nBullet.dir = dir;
            // At 60 FPS this moves a bullet about 16.7 pixels per frame.
            nBullet.speed = 1000.0f;
            bullets.Add(nBullet);
        }
    }
}

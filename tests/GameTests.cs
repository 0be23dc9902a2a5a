/*
 * Tests drawing, ship control, firing and asteroid motion by building a Program against a real
 * raylib window and stepping it one frame at a time. The static constructor opens that window and
 * loads the assets before any test runs. Key plays a key press or release into raylib, and Frame
 * ends a frame so that GetFrameTime gives the step the next Update moves by. Hold puts the two
 * around one update. Tests that check motion call Frame before the Update they measure, then work
 * the expected position from that frame time and the game's speeds.
 */
using System;
using System.Numerics;
using Raylib_cs;
using Xunit;

// raylib's window and its OpenGL context belong to the thread that opened them, so every test
// runs on xunit's one worker thread.
[assembly: CollectionBehavior(MaxParallelThreads = 1)]

namespace GalviRia.Tests
{
    /// <summary>
    /// The tests share one window, opened once with the assets loaded, and drive the keys the way
    /// a player does, through raylib's automation events.
    /// </summary>
    public unsafe class GameTests
    {
        /// <summary>
        /// Runs once, before the class is first used. The window must exist before textures can
        /// load, and the 60 FPS cap keeps frame times, and so the expected moves, small and steady.
        /// </summary>
        static GameTests()
        {
            Raylib.InitWindow(1280, 960, "Space Asteroids! tests");
            Raylib.SetTargetFPS(60);
            Assets.LoadAssets();
        }

        static void Key(KeyboardKey key, bool down)
        {
            // The event type is chosen by down, one value for a press and another for a release,
            // and the first parameter carries the key code.
            AutomationEvent e = new AutomationEvent { Type = down ? 2u : 1u };
            e.Params[0] = (int)key;
            Raylib.PlayAutomationEvent(e);
        }

        /// <summary>
        /// Ends a frame and returns its length, which the next Update moves by.
        /// </summary>
        static float Frame()
        {
            Raylib.BeginDrawing();
            Raylib.EndDrawing();
            return Raylib.GetFrameTime();
        }

        /// <summary>
        /// Holds key through one frame and its update, then lets it go.
        /// </summary>
        static float Hold(KeyboardKey key, Action update)
        {
            Key(key, true);
            float frameTime = Frame();
            update();
            Key(key, false);
            return frameTime;
        }

        static Color Colour(Texture2D texture)
        {
            // Reads the texture's top-left pixel, the colour the drawing test expects to find
            // where that texture is drawn.
            return Raylib.GetImageColor(Raylib.LoadImageFromTexture(texture), 0, 0);
        }

        [Fact]
        public void LoadsTheArtThenDrawsSkyAndShips()
        {
            foreach (Texture2D texture in new[] { Assets.shipTexture, Assets.ship2Texture, Assets.backTexture, Assets.bulletTexture })
                Assert.True(texture.Id != 0 && texture.Width > 0);
            Program program = new Program();
            // With the asteroids gone, none can cover the pixels sampled below.
            program.asteroids.Clear();
            program.Update();
            program.Draw();
            Image screen = Raylib.LoadImageFromScreen();
            Assert.Equal(Colour(Assets.backTexture), Raylib.GetImageColor(screen, 5, 5));
            Assert.Equal(Colour(Assets.shipTexture), Raylib.GetImageColor(screen, (int)program.player.pos.X, (int)program.player.pos.Y));
            Assert.Equal(Colour(Assets.ship2Texture), Raylib.GetImageColor(screen, (int)program.player2.pos.X, (int)program.player2.pos.Y));
        }

        /// <summary>
        /// Player and Player2 have the same fields, so one test drives either through its keys.
        /// </summary>
        [Theory]
        [InlineData(1, KeyboardKey.A, KeyboardKey.D, KeyboardKey.W)]
        [InlineData(2, KeyboardKey.Left, KeyboardKey.Right, KeyboardKey.Up)]
        public void ShipTurnsThrustsSlowsAndWraps(int number, KeyboardKey left, KeyboardKey right, KeyboardKey thrust)
        {
            Program program = new Program();
            // The two ship types differ, so dynamic lets the same member names reach whichever
            // ship was picked.
            dynamic player = number == 1 ? program.player : program.player2;
            Action update = () => player.Update();
            // The assertion expects a fresh ship to sit at rotation zero, so holding right for one
            // frame turns it by rotationSpeed times that frame's time, and holding left turns it
            // back by the same rule.
            Assert.Equal(player.rotationSpeed * Hold(right, update), player.rotation, 3);
            float rotation = player.rotation;
            Assert.Equal(rotation - player.rotationSpeed * Hold(left, update), player.rotation, 3);

            Vector2 start = player.pos;
            for (int i = 0; i < 3; i++) Hold(thrust, update);
            // After three frames of thrust, the ship's displacement must point along its facing to
            // within a cosine of 0.999.
            Assert.True(Vector2.Dot(Vector2.Normalize(player.pos - start), player.GetFacingDirection()) > 0.999f);
            float speed = player.speed.Length();
            Frame();
            update();
            // With no key held, the update must shrink the speed without stopping the ship.
            Assert.InRange(player.speed.Length(), 0.001f, speed * 0.999f);

            // The ship is placed just past the right and top edges with no motion, so it must wrap
            // to the opposite sides. In the 1280 by 960 window, (1281, -1) becomes (0, 960).
            player.pos = new Vector2(Raylib.GetScreenWidth() + 1, -1);
            player.speed = player.velocity = Vector2.Zero;
            Frame();
            update();
            Assert.Equal(new Vector2(0, Raylib.GetScreenHeight()), player.pos);
        }

        [Fact]
        public void SpaceAndEnterFireOneBulletAPress()
        {
            Program program = new Program();
            Frame();
            Key(KeyboardKey.Space, true);
            program.Update();
            // One update with Space down fires exactly one bullet from player one's position,
            // along its facing.
            Bullet bullet = Assert.Single(program.bullets);
            Assert.Equal(program.player.pos, bullet.pos);
            Assert.Equal(program.player.GetFacingDirection(), bullet.dir);

            Vector2 start = bullet.pos;
            float frameTime = Frame();
            program.Update();
            Key(KeyboardKey.Space, false);
            Assert.Single(program.bullets);
            // Space is still held through this frame, yet no second bullet appears. The first
            // bullet moved along dir at 1000 units per second, about 16.7 units in a 1/60 s frame.
            Assert.True(Vector2.Distance(start + bullet.dir * 1000 * frameTime, bullet.pos) < 0.01f);

            Key(KeyboardKey.Enter, true);
            // Enter fires player two's bullet, which is added after player one's.
            program.Update();
            Key(KeyboardKey.Enter, false);
            Assert.Equal(2, program.bullets.Count);
            Assert.Equal(program.player2.pos, program.bullets[1].pos);
            Assert.Equal(program.player2.GetFacingDirection(), program.bullets[1].dir);
        }

        [Fact]
        public void StartGivesAsteroidsInsideTheWindowThatDrift()
        {
            Program program = new Program();
            Assert.NotEmpty(program.asteroids);
            foreach (Asteroid asteroid in program.asteroids)
            {
                Assert.InRange(asteroid.pos.X, 0, program.windowWidth);
                Assert.InRange(asteroid.pos.Y, 0, program.windowHeight);
                Assert.Equal(1, asteroid.dir.Length(), 3);
                Assert.InRange(asteroid.radius, 20, 60);
            }
            Vector2[] pos = program.asteroids.ConvertAll(asteroid => asteroid.pos).ToArray();
            Vector2[] dir = program.asteroids.ConvertAll(asteroid => asteroid.dir).ToArray();
            float frameTime = Frame();
            program.Update();
            // Each asteroid must move against its dir at 50 units per second, so dir (1, 0) over a
            // 1/60 s frame moves it about 0.83 units left.
            for (int i = 0; i < pos.Length; i++)
                Assert.True(Vector2.Distance(pos[i] - dir[i] * 50 * frameTime, program.asteroids[i].pos) < 0.01f);
        }

        /// <summary>
        /// An asteroid travels against its dir, so past the top-left corner dir (1, 1) moves it
        /// further out and turns back, while (-1, -1) already moves it in and stays.
        /// </summary>
        [Theory]
        [InlineData(-5, 1, -1)]
        [InlineData(-5, -1, -1)]
        [InlineData(2000, -1, 1)]
        [InlineData(2000, 1, 1)]
        public void AsteroidPastAnEdgeTurnsBackOnlyWhenMovingOut(float pos, float dir, float turned)
        {
            // The asteroid is built outside a Program, so only its own Update acts on it. Position
            // 2000 lies past both the 1280 width and the 960 height.
            Asteroid asteroid = new Asteroid { pos = new Vector2(pos, pos), dir = new Vector2(dir, dir) };
            Frame();
            asteroid.Update();
            Assert.Equal(new Vector2(turned, turned), asteroid.dir);
        }
    }
}

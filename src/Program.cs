using Raylib_cs;
using System.Numerics;

namespace GalviRia
{
    partial class Program
    {

        /// <summary>
        /// The window size is in pixels.
        /// </summary>
        public int windowWidth = 1280;
        public int windowHeight = 960;
        public string windowTitle = "Space Asteroids!";
        /// <summary>
        /// Every bullet is created at a fixed 1000 pixels per second. Its dir should be unit
        /// length, or the bullet's speed is scaled by dir's length.
        /// </summary>
        public void SpawnBullet(Vector2 pos, Vector2 dir)
        {
            Bullet nBullet = new Bullet();
            nBullet.pos = pos;
            nBullet.dir = dir;
            nBullet.speed = 1000.0f;
            bullets.Add(nBullet);
        }
    }
}

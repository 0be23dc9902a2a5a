/*
 * Loads the game's textures from ./Assets into static fields that the ship and background drawing
 * code reads.
 */
using Raylib_cs;
using System.Numerics;

namespace GalviRia
{
    class Assets
    {
        public static Texture2D shipTexture;
        public static Texture2D ship2Texture;
        public static Texture2D backTexture;
        public static Texture2D bulletTexture;


        /// <summary>
        /// Main calls this after InitWindow, since raylib needs the window's graphics context
        /// before it can load textures.
        /// </summary>
        public static void LoadAssets()
        {
            shipTexture = Raylib.LoadTexture("./Assets/player1.png");
            ship2Texture = Raylib.LoadTexture("./Assets/player2.png");
            backTexture = Raylib.LoadTexture("./Assets/space_sky.png");
            bulletTexture = Raylib.LoadTexture("./Assets/bullet.png");
        }


    }
}

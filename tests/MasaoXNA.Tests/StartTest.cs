using MasaoXNA1;
using Xunit;

namespace MasaoXNA.Tests
{
    public class StartTest
    {
        // Game1 itself, run for some frames: LoadContent loads every piece of content, and
        // MasaoXNA.Update and Draw run each frame.
        class FewFrames : Game1
        {
            public int frames;
            protected override void Update(Microsoft.Xna.Framework.GameTime gameTime)
            {
                base.Update(gameTime);
                if (++frames >= 120) Exit();
            }
        }

        [Fact]
        public void the_window_opens_on_the_title_and_runs_frames()
        {
            // The game is not disposed: Game.Dispose shuts OpenAL down for the whole process, and
            // the other tests still play sound.
            var game = new FewFrames();
            game.Run();
            Assert.Equal(120, game.frames);
            Assert.Equal("Masao XNA Windows", game.Window.Title);
            Assert.Equal(640, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            // The mapchip image reaches the back layer's chip sheet.
            var masao = typeof(Game1).GetField("masao", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game);
            var ci = (MasaoXNALibrary.ChipImageXNA[])masao.GetType().GetField("ci", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(masao);
            Assert.Equal(512, ci[1].ai_img.Width);
        }
    }
}

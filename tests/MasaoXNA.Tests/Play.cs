using System.Reflection;
using System.Text;
using Microsoft.Xna.Framework.Audio;
using MasaoXNALibrary;

// OpenAL is set up once a process, by whichever of Game1 or AudioEngine comes first; two test
// classes setting it up at once can both fail, so the classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MasaoXNA.Tests
{
    // The game as Game1 joins it (MasaoXNA.SetAudioEngine, InitLoad, SetHTMLText), without a
    // window: keys are pressed by setting gk flags, and each frame runs MainProgram.mainLoop.
    class Play
    {
        static AudioEngine audio_engine;
        static SoundBank sound_bank;
        static WaveBank wave_bank;
        static readonly object audio_lock = new object();

        public MainProgram mp;
        public GameKey gk;

        public Play(string page)
        {
            lock (audio_lock)
            {
                if (audio_engine == null)
                {
                    audio_engine = new AudioEngine(@"Content\MasaoXACT.xgs");
                    sound_bank = new SoundBank(audio_engine, @"Content\Sound Bank.xsb");
                    wave_bank = new WaveBank(audio_engine, @"Content\Wave Bank.xwb");
                }
            }
            var masao = new MasaoXNALibrary.MasaoXNA();
            masao.SetAudioEngine(audio_engine, sound_bank, wave_bank);
            masao.InitLoad();
            masao.SetHTMLText(page);
            mp = (MainProgram)typeof(MasaoXNALibrary.MasaoXNA).GetField("mp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(masao);
            gk = mp.gk;
        }

        // A stage page: params given as name, value pairs.
        public static string Page(params string[] name_value)
        {
            var st = new StringBuilder("<html><body><applet width=\"640\" height=\"480\">\n");
            for (int i = 0; i + 1 < name_value.Length; i += 2)
                st.Append("<param name=\"" + name_value[i] + "\" value=\"" + name_value[i + 1] + "\">\n");
            return st.Append("</applet></body></html>").ToString();
        }

        // A page whose stage 1 has the given rows of map0 from row 30 - rows.Length down, the other
        // rows blank, and the other params given.
        public static string Stage(string[] rows, params string[] name_value)
        {
            var list = new System.Collections.Generic.List<string>(name_value);
            for (int r = 0; r <= 29; r++)
            {
                int k = r - (30 - rows.Length);
                list.Add("map0-" + r);
                list.Add(k >= 0 ? rows[k].PadRight(60, '.') : new string('.', 60));
                list.Add("map1-" + r);
                list.Add(new string('.', 60));
                list.Add("map2-" + r);
                list.Add(new string('.', 60));
            }
            return Page(list.ToArray());
        }

        public void frame(int n = 1)
        {
            for (int i = 0; i < n; i++) mp.mainLoop();
        }

        // A fresh jump press on the title starts a game.
        public void start()
        {
            gk.tr1_f = true;
            frame();
            gk.tr1_f = false;
            frame();
        }
    }
}

/*
 * Plays sound effects and background music from an XACT sound bank, picking cues by index into two
 * fixed name tables. Effects go through a pending id: playR queues one, moveR plays it into the
 * next of eight cue slots and clears it, and play does both at once. Music keeps one current id,
 * which playBGM switches, stopBGM clears and Update restarts whenever its cue has stopped while
 * looping is on. setAudioEngine must run before anything is played, since every cue is fetched
 * from sound_bank.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace MasaoXNALibrary {
    class GameSoundXNA {

        public bool se_switch = true;
        /// <summary>
        /// bgm_switch starts false, so music is silent until it is switched on, while effects and
        /// looping start enabled.
        /// </summary>
        public bool bgm_switch;
        public bool bgm_loop = true;
        public AudioEngine audio_engine;
        public SoundBank sound_bank;
        public WaveBank wave_bank;

        public int rs_table_id;
        public string[] se_cue_name = new string[27];
        /// <summary>
        /// Up to eight effect cues can sound at once; rs_table_id is the slot tried next.
        /// </summary>
        public Cue[] se_cue_table = new Cue[8];
        public int rs_cue_id = -1;

        public Cue bgm_cue_table;
        public string[] bgm_cue_name = new string[10];
        public int bgm_play_id = -1;

        public GameSoundXNA() {

            se_cue_name[0] = "start";
            se_cue_name[1] = "gameover";
            se_cue_name[2] = "clear";
            se_cue_name[3] = "jump";
            se_cue_name[4] = "sjump";
            se_cue_name[5] = "kiki";
            se_cue_name[6] = "coin";
            se_cue_name[7] = "get";
            se_cue_name[8] = "fumu";
            se_cue_name[9] = "tobasu";
            se_cue_name[10] = "dengeki";
            se_cue_name[11] = "happa";
            se_cue_name[12] = "dosun";
            se_cue_name[13] = "item";
            se_cue_name[14] = "hinoko";
            se_cue_name[15] = "mizudeppo";
            se_cue_name[16] = "block";
            se_cue_name[17] = "grounder";
            se_cue_name[18] = "kaiole";
            se_cue_name[19] = "bomb";
            se_cue_name[20] = "mizu";
            se_cue_name[21] = "dokan";
            se_cue_name[22] = "senkuuza";
            se_cue_name[23] = "fireball";
            se_cue_name[24] = "miss";
            se_cue_name[25] = "chizugamen";
            se_cue_name[26] = "jet";

            setBGMFilenameFromTDB();
        }

        public void setAudioEngine(AudioEngine c1,SoundBank c2,WaveBank c3) {
            this.audio_engine = c1;
            this.sound_bank = c2;
            this.wave_bank = c3;
        }

        public void play(int id) {
            rs_cue_id = id;
            moveR();
        }

        public void resetR() {
            rs_cue_id = -1;
        }
        public void playR(int id) {
            rs_cue_id = id;
        }
        public void moveR() {
            // Names that are null, empty or the text "null" count as no sound. A slot whose
            // previous cue has not stopped is not interrupted; the new effect is dropped instead.
            if (rs_cue_id >= 0 && se_cue_name[rs_cue_id] != null && se_cue_name[rs_cue_id] != "" && se_cue_name[rs_cue_id] != "null") {
                if (se_switch == true) {
                    if (se_cue_table[rs_table_id] == null || se_cue_table[rs_table_id].IsStopped) {
                        se_cue_table[rs_table_id] = sound_bank.GetCue(se_cue_name[rs_cue_id]);
                        se_cue_table[rs_table_id].Play();
                    }
                }
            }

            // The slot advances on every call, even when nothing played, cycling through 0 to 7.
            rs_table_id++;
            if (rs_table_id > 7) {
                rs_table_id = 0;
            }

            // Clearing the pending id means a later moveR with no new playR plays nothing.
            rs_cue_id = -1;
        }

        public void setBGMFilenameFromTDB() {
            bgm_cue_name[0] = "bgm_stage1";
            bgm_cue_name[1] = "bgm_stage2";
            bgm_cue_name[2] = "bgm_stage3";
            bgm_cue_name[3] = "bgm_stage4";
            bgm_cue_name[4] = "bgm_boss";
            bgm_cue_name[5] = "bgm_title";
            bgm_cue_name[6] = "bgm_ending";
            bgm_cue_name[7] = "bgm_chizu";
        }

        public void playBGM(int id) {

            if (bgm_switch == false) {
                return ;
            }

            // Asking for the track that is already current does nothing, so repeated calls do not
            // restart the music.
            if (id == bgm_play_id) {
                return;
            }

            if(bgm_play_id >=0 && bgm_cue_table != null && bgm_cue_table.IsPlaying == true){
                bgm_cue_table.Stop(AudioStopOptions.AsAuthored);
            }

            if (id >= 0 && bgm_cue_name[id] != null && bgm_cue_name[id] != "" && bgm_cue_name[id] != "null") {
                bgm_cue_table = sound_bank.GetCue(bgm_cue_name[id]);
                bgm_cue_table.Play();
            }

            // The id is recorded even when no cue was started, so a negative id or an unnamed
            // entry such as 8 or 9 works as a stop that Update will not undo.
            bgm_play_id = id;
        }

        public void stopBGM() {
            if (bgm_play_id >= 0 && bgm_cue_table != null && bgm_cue_table.IsPlaying == true) {
                bgm_cue_table.Stop(AudioStopOptions.AsAuthored);
            }
            // Resetting to -1 lets a later playBGM with the same id start the track again.
            bgm_play_id = -1;
        }

        public void Update() {
            if (bgm_switch == true && bgm_loop == true) {
                if (bgm_play_id >= 0 && bgm_cue_name[bgm_play_id] != null && bgm_cue_name[bgm_play_id] != "" && bgm_cue_name[bgm_play_id] != "null") {
                    // A fresh cue is fetched by name whenever the previous one has stopped, so the
                    // track begins again from its start.
                    if (bgm_cue_table != null && bgm_cue_table.IsStopped == true) {
                        bgm_cue_table = sound_bank.GetCue(bgm_cue_name[bgm_play_id]);
                        bgm_cue_table.Play();
                    } else if (bgm_cue_table == null) {
                        bgm_cue_table = sound_bank.GetCue(bgm_cue_name[bgm_play_id]);
                        bgm_cue_table.Play();
                    }
                }
            }
        }

    }
}

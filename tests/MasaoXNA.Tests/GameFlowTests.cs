/*
 * Plays whole games without a window: each test builds a page of params, starts it with a fresh
 * jump press and runs mainLoop frames, then reads MainProgram state such as ml_mode, stage, lives,
 * tiles and sound cues. The ml_mode values checked are 0 on the title, 100 in play, 200 after the
 * last miss and 300 after the stage_max clear. hud and listImage read the draw list in mp.sb that
 * the frames fill.
 */
using System.Linq;
using Xunit;

namespace MasaoXNA.Tests
{
    public class GameFlowTests
    {
        /// <summary>
        /// Player cell 0 on a 22-cell floor; Stage pads each row to 60 cells with dots.
        /// </summary>
        static readonly string[] ground = { "A.....................", "bbbbbbbbbbbbbbbbbbbbbb" };

        static string[] hud(Play p)
        {
            // Entries 0 to bu_p inclusive are read, so bu_p is the last used index; strings come
            // back in list order, so hud(p)[0] is the first line entered.
            return Enumerable.Range(0, p.mp.sb.bu_p + 1).Where(i => p.mp.sb.bu_con[i] == 300).Select(i => p.mp.sb.bu_string[i]).ToArray();
        }

        static bool listImage(Play p, int id)
        {
            // True when an entry with con 200 carries the image id, for example 0 on the title.
            return Enumerable.Range(0, p.mp.sb.bu_p + 1).Any(i => p.mp.sb.bu_con[i] == 200 && p.mp.sb.bu_code[i] == id);
        }

        [Fact]
        public void the_pages_map_rows_become_the_stage()
        {
            var p = new Play(Play.Stage(new[] { "A...9....O", "bbbbbbbbbb" }));
            p.start();
            // Cell (c, r) is tile (c + 1, r + 10); the rows stand at the bottom, rows 28 and 29.
            Assert.Equal(21, p.mp.fmap.map_data[3, 39, 0]);
            Assert.Equal(9, p.mp.fmap.map_data[5, 38, 0]);
            Assert.Equal(0, p.mp.fmap.map_data[5, 37, 0]);
            Assert.Equal(32, p.mp.co_my.x);
            // 'O' at cell 9 spawns an enemy within one tile of x (9 + 1) * 32 = 320.
            Assert.Contains(p.mp.co_enemy, e => e.con != 0 && System.Math.Abs(e.x - 10 * 32) < 32);
        }

        [Fact]
        public void later_stages_and_the_back_layer_read_their_suffixed_rows()
        {
            // A bare page: rows with the -s suffix belong to the second stage, the last index 1.
            var p = new Play(Play.Page("map0-29-s", "..c", "layer0-29-s", "..0a", "layer0-29", "..01", "layer_mode", "2", "stage_kaishi", "2", "map0-28-s", ".A"));
            Assert.Equal(3, p.mp.tdb.mb_map_data[2, 29, 0, 1]);
            // Layer rows take two hex characters a cell, so "..0a" puts 0x0a = 10 in cell 1.
            Assert.Equal(10, p.mp.tdb.mb_map_data[1, 29, 1, 1]);
            // A cell past the end of a row stays 0.
            Assert.Equal(0, p.mp.tdb.mb_map_data[3, 29, 0, 1]);
            Assert.True(p.mp.fmap.isLayerVisible(1));
            // Stage 2 shows its own back layer, drawn from a sheet that holds every code to ff.
            p.start();
            // Layer cell 1 of row 29 becomes tile (2, 39), the same c + 1, r + 10 shift as map0.
            Assert.Equal(10, p.mp.fmap.map_data[2, 39, 1]);
            // 256 chips cover codes 00 to ff.
            Assert.Equal(256, p.mp.fmap.chip_ci[1].chip_x_count * p.mp.fmap.chip_ci[1].chip_y_count);
            Assert.False(new Play(Play.Page()).mp.fmap.isLayerVisible(1));
        }

        [Fact]
        public void a_fresh_press_on_the_title_starts_stage_kaishi_with_its_lives()
        {
            var p = new Play(Play.Stage(ground, "stage_kaishi", "2", "stage_max", "3", "jibun_left_shoki", "5", "map0-29-s", "bbbbbbbbbb", "map0-28-s", ".A"));
            // On the title the map is not drawn and title image 0 is listed.
            p.frame(3);
            Assert.False(p.mp.fmap_draw_f);
            Assert.True(listImage(p, 0));
            // A key held since before the title does not start a game.
            p.gk.tr1_f = true;
            p.gk.tr1_c = 5;
            p.frame();
            Assert.Equal(0, p.mp.ml_mode);
            p.gk.tr1_f = false;
            // The release lets start give a fresh press.
            p.frame();
            p.start();
            Assert.Equal(100, p.mp.ml_mode);
            Assert.Equal(2, p.mp.stage);
            // my_left counts lives beyond the one in play, so jibun_left_shoki 5 gives 4.
            Assert.Equal(5, p.mp.my_left + 1);
            Assert.True(p.mp.fmap_draw_f);
        }

        [Fact]
        public void a_miss_costs_a_life_and_the_last_ends_in_game_over_then_the_title_keeping_the_high_score()
        {
            var p = new Play(Play.Stage(ground, "jibun_left_shoki", "2"));
            p.start();
            p.mp.addScore(320);
            // With my_left at 1 this miss restarts the stage after 120 frames with player con back
            // at 100.
            p.mp.setMyMiss(1);
            p.frame(120);
            Assert.Equal(0, p.mp.my_left);
            Assert.Equal(100, p.mp.co_my.con);
            Assert.Equal(100, p.mp.ml_mode);
            // A miss with no life left goes to game over: image 2 and the gameover cue as the last
            // one queued.
            p.mp.setMyMiss(2);
            p.frame(120);
            Assert.Equal(200, p.mp.ml_mode);
            Assert.True(listImage(p, 2));
            Assert.Equal("gameover", p.mp.gs.se_cue_table.Where(c => c != null).Last().Name);
            p.frame(600);
            Assert.Equal(0, p.mp.ml_mode);
            p.start();
            // The high score outlasts the return to the title while the score is reset.
            Assert.Equal(320, p.mp.highscore);
            Assert.Equal(0, p.mp.score);
        }

        [Fact]
        public void a_clear_leads_to_the_next_stage_and_after_stage_max_to_the_ending()
        {
            var p = new Play(Play.Stage(ground, "stage_max", "2", "map0-29-s", "bbbbbbbbbb", "map0-28-s", ".A"));
            p.start();
            // A nonzero stage_cc begins the clear; after 100 frames stage 2 begins with stage_cc
            // back at 0.
            p.mp.stage_cc = 1;
            // A shot in the last of the nine slots does not carry over into the next stage.
            p.mp.setMyMissile(1000, p.mp.co_my.x, p.mp.co_my.y, 8);
            p.frame(100);
            Assert.Equal(2, p.mp.stage);
            Assert.Equal(0, p.mp.stage_cc);
            Assert.Equal(0, p.mp.co_mym[8].con);
            p.mp.stage_cc = 1;
            p.frame(100);
            // Clearing stage 2, which is stage_max, leads to the ending with image 1; one press
            // returns to the title.
            Assert.Equal(300, p.mp.ml_mode);
            Assert.True(listImage(p, 1));
            p.gk.tr1_f = true;
            p.frame();
            Assert.Equal(0, p.mp.ml_mode);
        }

        [Fact]
        public void the_hud_shows_score_high_score_time_lives_jet_and_grenades_in_the_score_colour()
        {
            var p = new Play(Play.Stage(ground, "scorecolor_red", "10", "scorecolor_green", "20", "scorecolor_blue", "30"));
            p.start();
            Assert.Equal("SCORE 0  HIGHSCORE 0  TIME 300  LEFT 0", hud(p).Single());
            // The entry is found by its string to read the colour scorecolor_red, green and blue
            // set.
            Assert.Equal(new Microsoft.Xna.Framework.Color(10, 20, 30), p.mp.sb.bu_color[System.Array.IndexOf(p.mp.sb.bu_string, hud(p)[0])]);
            p.mp.jet_fuel = 50;
            p.mp.my_grenade_count = 2;
            p.frame();
            // Once jet_fuel and my_grenade_count are set, a second line follows the score line.
            Assert.Equal("JET 50  GRENADE 2", hud(p)[1]);
        }

        [Fact]
        public void sound_requests_and_music_reach_their_cues()
        {
            var p = new Play(Play.Stage(ground));
            // Music plays only with bgm_switch set.
            p.mp.gs.bgm_switch = true;
            p.frame();
            Assert.Equal("bgm_title", p.mp.gs.bgm_cue_table.Name);
            p.start();
            Assert.Contains(p.mp.gs.se_cue_table, c => c != null && c.Name == "start");
            Assert.Equal("bgm_stage1", p.mp.gs.bgm_cue_table.Name);
        }

        [Fact]
        public void time_max_running_out_is_a_miss()
        {
            var p = new Play(Play.Stage(ground, "time_max", "1"));
            p.start();
            p.frame(100);
            // con 200 and above is the miss state, reached between frames 100 and 120 of a
            // one-unit time_max.
            Assert.True(p.mp.co_my.con < 200);
            p.frame(20);
            Assert.True(p.mp.co_my.con >= 200);
        }

        [Fact]
        public void clear_type_2_shows_the_exit_once_no_coin_is_left()
        {
            var p = new Play(Play.Stage(new[] { "A..9.8", "bbbbbb" }, "clear_type", "2"));
            p.start();
            Assert.False(p.mp.fmap.dassyutu_visible);
            // Clearing the coin tile (4, 38) by hand stands for collecting it; one frame later the
            // exit '8' at tile (6, 38) shows.
            p.mp.fmap.map_data[4, 38, 0] = 0;
            p.frame();
            Assert.True(p.mp.fmap.dassyutu_visible);
            Assert.Equal(8, p.mp.fmap.map_data[6, 38, 0]);
        }

        [Fact]
        public void the_camera_locks_for_the_boss_and_its_music_plays()
        {
            var p = new Play(Play.Stage(new[] { "A.............................!", "bbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbb" }));
            p.mp.gs.bgm_switch = true;
            p.start();
            // The '!' at cell 30 arms the lock at 100; moving the player 400 past slock_x makes it
            // 110.
            Assert.Equal(100, p.mp.slock_con);
            p.mp.co_my.x = p.mp.slock_x + 400;
            p.frame();
            Assert.Equal(110, p.mp.slock_con);
            Assert.Equal(p.mp.slock_x, p.mp.fmap.view_x);
            Assert.Equal(p.mp.slock_y, p.mp.fmap.view_y);
            Assert.Equal("bgm_boss", p.mp.gs.bgm_cue_table.Name);
            // The view stays locked when the player walks back left.
            p.mp.co_my.x = p.mp.slock_x + 64;
            p.gk.left_f = true;
            p.frame(40);
            p.gk.left_f = false;
            Assert.Equal(p.mp.slock_x, p.mp.fmap.view_x);
            // The goal the beaten boss leaves is reached by a running jump from the floor.
            p.mp.co_boss.hp = 0;
            p.mp.co_boss.con = 500;
            p.mp.co_boss.c1 = 31;
            p.frame();
            // Right, release, right: the double tap that starts a run, checked by vx 80.
            p.gk.right_f = true;
            p.frame();
            p.gk.right_f = false;
            p.frame();
            p.gk.right_f = true;
            // Runs to 88 past slock_x, at most 200 frames, then a held jump of 40 frames reaches
            // the goal.
            for (int i = 0; i < 200 && p.mp.co_my.x < p.mp.slock_x + 288 - 200; i++) p.frame();
            Assert.Equal(80, p.mp.co_my.vx);
            p.gk.tr1_f = true;
            p.frame(40);
            Assert.True(p.mp.stage_cc > 0);
        }
    }
}

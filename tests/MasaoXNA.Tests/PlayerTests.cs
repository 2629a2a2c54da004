/*
 * Checks the player's moves one at a time: each test lays out rows, starts play, sets gk flags or
 * power-up fields on MainProgram, runs frames and reads position, velocity, tiles and object
 * states. until stops as soon as its condition holds, so the assertion after it checks that frame
 * and fails if the limit ran out first. press gives one fresh press that is released after one
 * frame.
 */
using System;
using Xunit;

namespace MasaoXNA.Tests
{
    // The player routine (moveMy), driven by gk flags. The given rows stand at the bottom of the
    // map: the last row is tile row 39 (y 1248), the one above it row 38 (y 1216); cell c is x
    // (c + 1) * 32.
    public class PlayerTests
    {
        static Play start(string[] rows, params string[] name_value)
        {
            // Starting takes one jump press and release, so each test begins in play with no key
            // held.
            var p = new Play(Play.Stage(rows, name_value));
            p.start();
            return p;
        }

        // Runs frames until the condition holds, at most n.
        static void until(Play p, Func<bool> f, int n = 200)
        {
            // The condition is checked before every frame, so no frame runs if it already holds.
            for (int i = 0; i < n && !f(); i++) p.frame();
        }

        // One fresh press of a key, held for one frame.
        static void press(Play p, Action<bool> key)
        {
            key(true);
            p.frame();
            key(false);
        }

        [Fact]
        public void walking_right_stops_at_a_wall()
        {
            // The wall is cell 4 (x 160); the player stops at x 128, the cell to its left, still
            // standing on row 38.
            var p = start(new[] { "A...b", "bbbbbb" });
            p.gk.right_f = true;
            p.frame(60);
            Assert.Equal(128, p.mp.co_my.x);
            p.frame(5);
            Assert.Equal(128, p.mp.co_my.x);
            Assert.Equal(1216, p.mp.co_my.y);
        }

        [Fact]
        public void a_jump_lands_on_a_block()
        {
            // Blocks from cell 4 stand on row 38, so landing on them puts the player at y 1184,
            // row 37.
            var p = start(new[] { "A...bbbbbb", "bbbbbbbbbb" });
            p.gk.right_f = true;
            until(p, () => p.mp.co_my.x >= 100);
            p.gk.tr1_f = true;
            until(p, () => p.mp.my_ground_f && p.mp.co_my.vy == 0 && p.mp.co_my.y < 1216, 60);
            Assert.Equal(1184, p.mp.co_my.y);
            Assert.True(p.mp.co_my.x > 160);
        }

        [Fact]
        public void a_head_under_a_question_block_pays_out_and_the_helmet_breaks_a_block()
        {
            // Four rows put 'm' and 'a' on row 36 and the player below 'm' at cell 0.
            var p = start(new[] { "m.a", "...", "A..", "bbbb" });
            p.mp.my_helm_f = true;
            p.gk.tr1_f = true;
            p.frame(30);
            p.gk.tr1_f = false;
            // The struck 'm' at tile (1, 36) becomes 41, and a paying object with con 5000
            // appears.
            Assert.Equal(41, p.mp.fmap.map_data[1, 36, 0]);
            Assert.Contains(p.mp.co_em, e => e.con == 5000 && e.c3 == 1000);
            p.gk.right_f = true;
            until(p, () => p.mp.co_my.x >= 84);
            p.gk.right_f = false;
            p.frame(20);
            p.gk.tr1_f = true;
            p.frame(30);
            // Under cell 2 a helmeted jump empties the 'a' tile (3, 36).
            Assert.Equal(0, p.mp.fmap.map_data[3, 36, 0]);
        }

        [Fact]
        public void a_coin_scores_and_the_exit_clears_the_stage()
        {
            var p = start(new[] { "A.9..8", "bbbbbbb" });
            p.gk.right_f = true;
            until(p, () => p.mp.stage_cc > 0);
            // One coin is worth 5 points; its tile (3, 38) is emptied on the way to the exit.
            Assert.Equal(5, p.mp.score);
            Assert.Equal(0, p.mp.fmap.map_data[3, 38, 0]);
            Assert.True(p.mp.stage_cc > 0);
        }

        [Fact]
        public void falling_into_a_pit_is_a_miss_that_costs_a_life()
        {
            // jibun_left_shoki 3 gives my_left 2; the floor covers only cell 0, so walking right
            // falls in.
            var p = start(new[] { "A..", "b.." }, "jibun_left_shoki", "3");
            Assert.Equal(2, p.mp.my_left);
            p.gk.right_f = true;
            until(p, () => p.mp.co_my.con >= 200);
            Assert.Equal(200, p.mp.co_my.con);
            p.gk.right_f = false;
            // 101 frames after the miss a life is gone and the player restarts at con 100.
            p.frame(101);
            Assert.Equal(1, p.mp.my_left);
            Assert.Equal(100, p.mp.co_my.con);
        }

        [Fact]
        public void up_climbs_a_ladder_to_stand_on_its_top()
        {
            var p = start(new[] { ".N", ".N", "AN", "bbb" });
            p.gk.right_f = true;
            until(p, () => p.mp.co_my.x >= 50);
            p.gk.right_f = false;
            p.gk.up_f = true;
            p.frame(2);
            Assert.True(p.mp.hashigo_f);
            // Pressing up at the ladder snaps x to 64, its column at cell 1.
            Assert.Equal(64, p.mp.co_my.x);
            p.frame(60);
            Assert.False(p.mp.hashigo_f);
            // The ladder's top tile is row 36, so standing on it is y 1120, row 35.
            Assert.Equal(1120, p.mp.co_my.y);
            Assert.True(p.mp.my_ground_f);
        }

        [Fact]
        public void water_splashes_and_slows_the_fall()
        {
            // Water fills rows 35 to 38 under the player's start on row 33.
            var p = start(new[] { "A..", "...", "444", "444", "444", "444", "bbb" });
            until(p, () => p.mp.water_f);
            Assert.Contains(p.mp.co_em, e => e.con == 500);
            p.frame(10);
            int y = p.mp.co_my.y;
            p.frame(10);
            // In water 10 frames fall between 1 and 20 pixels, and a jump gives an upward vy.
            Assert.InRange(p.mp.co_my.y - y, 1, 20);
            p.gk.tr1_f = true;
            p.frame();
            Assert.True(p.mp.co_my.vy < 0);
        }

        [Fact]
        public void fire_throws_a_ball_that_knocks_out_an_enemy()
        {
            var p = start(new[] { "A.....O", "bbbbbbbbb" });
            p.mp.my_fire_f = true;
            press(p, k => p.gk.tr2_f = k);
            // With my_fire_f one tr2 press makes a con 1000 shot; con 510 is the knocked-out
            // enemy, as with the tail.
            Assert.Contains(p.mp.co_mym, m => m.con == 1000);
            until(p, () => p.mp.co_enemy[0].con == 510, 60);
            Assert.Equal(510, p.mp.co_enemy[0].con);
        }

        [Fact]
        public void c_throws_one_grenade_a_press()
        {
            var p = start(new[] { "A", "bbb" });
            p.mp.my_grenade_count = 2;
            p.gk.tr3_f = true;
            p.frame(3);
            // Holding tr3 for 3 frames throws one grenade, taking the count from 2 to 1.
            Assert.Single(p.mp.co_mym, m => m.con == 1500);
            Assert.Equal(1, p.mp.my_grenade_count);
        }

        [Fact]
        public void the_tail_swings_at_an_enemy_in_front()
        {
            var p = start(new[] { "A.O", "bbbb" });
            p.mp.my_tail_f = true;
            p.frame();
            press(p, k => p.gk.tr2_f = k);
            p.frame(5);
            Assert.Equal(510, p.mp.co_enemy[0].con);
            // The enemy two cells ahead is hit while the player stays at con 100.
            Assert.Equal(100, p.mp.co_my.con);
        }

        [Fact]
        public void the_drill_digs_the_block_underfoot()
        {
            var p = start(new[] { "A..", "aaa", "bbb" });
            p.mp.my_drill_f = true;
            p.frame(3);
            press(p, k => p.gk.down_f = k);
            // The drill empties tile (1, 38) under the player and counts one hole; 20 frames later
            // the player stands in it at y 1216.
            Assert.Equal(0, p.mp.fmap.map_data[1, 38, 0]);
            Assert.Equal(1, p.mp.ana_total);
            p.frame(20);
            Assert.Equal(1216, p.mp.co_my.y);
        }

        [Fact]
        public void the_jet_lifts_while_space_is_held_in_the_air()
        {
            var p = start(new[] { "A", "bbb" });
            p.mp.jet_con = 100;
            p.mp.jet_fuel = 100;
            // The jump leaves the floor first, then 5 frames in the air before space and tr1 are
            // held.
            press(p, k => p.gk.tr1_f = k);
            p.frame(5);
            p.gk.space_f = p.gk.tr1_f = true;
            int top = p.mp.co_my.y;
            for (int i = 0; i < 40; i++)
            {
                p.frame();
                top = Math.Min(top, p.mp.co_my.y);
            }
            Assert.True(p.mp.jet_fc > 0);
            // 40 held frames take the fuel from 100 to 60, one a frame.
            Assert.Equal(60, p.mp.jet_fuel);
            Assert.True(top < 1216 - 100);
        }

        [Fact]
        public void the_barrier_turns_closes_in_and_runs_out()
        {
            var p = start(new[] { "A", "bbb" });
            p.mp.varrier_con = 100;
            p.mp.varrier_time = 480;
            p.mp.varrier_r = 210;
            p.mp.varrier_kakudo = 30;
            p.frame(10);
            // varrier_time drops one a frame; 470 more frames bring it to 0 and end the barrier.
            Assert.Equal(470, p.mp.varrier_time);
            Assert.True(p.mp.varrier_r < 210);
            Assert.NotEqual(30, p.mp.varrier_kakudo);
            p.frame(470);
            Assert.Equal(0, p.mp.varrier_con);
        }

        [Fact]
        public void a_pipe_leads_to_its_twin()
        {
            // The player stands on the pipe 'C' at cell 2; its twin is at cell 10 on the same row.
            var p = start(new[] { "..A", "..C.......C", "bbbbbbbbbbbbb" });
            p.gk.right_f = true;
            until(p, () => p.mp.co_my.con == 130, 30);
            p.gk.right_f = false;
            Assert.Equal(130, p.mp.co_my.con);
            until(p, () => p.mp.co_my.con == 100, 80);
            Assert.Equal(100, p.mp.co_my.con);
            // The trip ends at x 11 * 32 + 16 = 368 on the twin, y 1184.
            Assert.Equal(11 * 32 + 16, p.mp.co_my.x);
            Assert.Equal(1184, p.mp.co_my.y);
            // The double tap window closed during the trip: one press walks.
            p.gk.right_f = true;
            p.frame(20);
            Assert.Equal(40, p.mp.co_my.vx);
        }

        [Fact]
        public void the_repeated_jump_skill_jumps_again_once_falling()
        {
            // j_tokugi 8 is the repeated jump skill.
            var p = start(new[] { "A", "bbb" }, "j_tokugi", "8");
            p.gk.tr1_f = true;
            p.frame();
            until(p, () => p.mp.co_my.vy >= 0);
            p.gk.tr1_f = false;
            p.frame();
            // A fresh press while falling jumps again in the air, faster than vy -90.
            press(p, k => p.gk.tr1_f = k);
            Assert.False(p.mp.my_ground_f);
            Assert.True(p.mp.co_my.vy < -90);
        }

        [Fact]
        public void a_running_jump_rises_fast_and_leaves_an_afterimage()
        {
            var p = start(new[] { "A", new string('b', 60) });
            // Press, a released frame, then hold: the double tap that starts a run.
            press(p, k => p.gk.right_f = k);
            p.frame();
            p.gk.right_f = true;
            until(p, () => p.mp.co_my.vx >= 60);
            Assert.True(p.mp.my_run_right_f);
            p.gk.tr1_f = true;
            // A jump from a run sets the afterimage, which has gone 60 frames later.
            p.frame(4);
            Assert.True(p.mp.zan_f);
            Assert.True(p.mp.zan_nagasa > 0);
            p.frame(60);
            Assert.False(p.mp.zan_f);
        }
    }
}

/*
 * Advances the boss by one step through a state machine keyed on co_boss.con, then tests whether
 * the player touches it. In state 1000 the boss waits until slock_con reaches 110. The attack
 * state is then chosen by co_boss.c3: 2000/2500 for 1, 3000/3500 for 2 and 4000/4500 for 3, with
 * the pattern read from tdb on every step. A stomp lowers hp and sends the boss to 500 or 550,
 * which show a hit pose and then walk it to the left or right side, where it resumes attacking in
 * the opposite direction. co_boss.c1 is the step counter every state reads, and each shown
 * transition into an attack state clears it.
 */
using System;
using Microsoft.Xna.Framework;

namespace MasaoXNALibrary
{
    partial class MainProgram
    {
        /// <summary>
        /// Runs one step of the boss. The switch moves and animates co_boss for its current con and
        /// may change con. The contact test after it then uses the updated position and state, so a
        /// boss that has just entered 500 or 550 in this step can no longer hurt the player or be
        /// stomped.
        /// </summary>
        private void moveBoss()
        {
            // f marks, in 510 and 560, that a walk reached its stop point. After the switch it is
            // reused to mark the spinning c3 == 3 boss.
            bool f;
            // bt holds the pattern number read from tdb for the boss kind in play. Any value
            // outside the ones each state tests falls to that state's last branch.
            int bt;

            // con values handled here: 500/550 hit poses, 510/560 walks, 600 a fall, 1000 the
            // wait, and 2000 to 4500 attacks. Any other value, including the 0 set on defeat,
            // matches no case. The contact test below needs con of 1000 or more, so a boss at con
            // 0 neither moves nor touches the player.
            switch (co_boss.con)
            {
                // Hit pose facing left (chip_code_r 0). The stomp cleared c1, so c1 counts steps
                // since the hit.
                case 500:
                    co_boss.chip_code_r = 0;

                    // chip_code follows the boss kind in c3. For any other c3 the previous
                    // chip_code is kept.
                    if (co_boss.c3 == 1) { co_boss.chip_code = 2100; }
                    else if (co_boss.c3 == 2) { co_boss.chip_code = 3100; }
                    else if (co_boss.c3 == 3) { co_boss.chip_code = 4100; }

                    co_boss.c1++;
                    // A boss with hp at 0 or below holds the pose until c1 passes 31, which is 32
                    // steps after the stomp. A live boss leaves after 24 steps (c1 > 23) for the
                    // walk in 510.
                    if (co_boss.hp <= 0)
                    {
                        if (co_boss.c1 > 31)
                        {
                            // Defeat: con 0 drops the boss out of the switch and the contact test,
                            // and 100 is added to the score. A 5030 missile is then spawned at a
                            // point fixed to the view, not to the boss.
                            co_boss.con = 0;
                            addScore(100);
                            // With slock_con at 200 the spawn point is lower: 288 instead of 224
                            // px below view_y on screen size 1, and 128 instead of 96 px
                            // otherwise. The x offset from view_x depends only on screen size: 288
                            // or 224.
                            if (slock_con == 200)
                            {
                                if (system_screen_size == 1)
                                {
                                    setEnemyMissile(5030, fmap.view_x + 288, fmap.view_y + 288, 2100, 0);
                                }
                                else
                                {
                                    setEnemyMissile(5030, fmap.view_x + 224, fmap.view_y + 128, 2100, 0);
                                }
                            }
                            else
                            {
                                if (system_screen_size == 1)
                                {
                                    setEnemyMissile(5030, fmap.view_x + 288, fmap.view_y + 224, 2100, 0);
                                }
                                else
                                {
                                    setEnemyMissile(5030, fmap.view_x + 224, fmap.view_y + 96, 2100, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (co_boss.c1 > 23) { co_boss.con = 510; }
                    }
                    break;

                case 510:
                    co_boss.chip_code_r = 0;

                    if (co_boss.c3 == 1) { co_boss.chip_code = 2000; }
                    else if (co_boss.c3 == 2) { co_boss.chip_code = 3000; }
                    else if (co_boss.c3 == 3) { co_boss.chip_code = 4000; }

                    // Walks left 9 px a step. Starting from view_x + 400 on size 1, it takes 34
                    // steps to reach the stop (400 - 34 × 9 = 94, at or below 96). x is then
                    // clamped to view_x + 96 and f is set.
                    co_boss.x -= 9;
                    f = false;
                    // The stop point is 96 px in from the left of the view on screen size 1 and 64
                    // px otherwise.
                    if (system_screen_size == 1)
                    {
                        if (co_boss.x <= fmap.view_x + 96)
                        {
                            co_boss.x = fmap.view_x + 96;
                            f = true;
                        }
                    }
                    else
                    {
                        if (co_boss.x <= fmap.view_x + 64)
                        {
                            co_boss.x = fmap.view_x + 64;
                            f = true;
                        }
                    }
                    // On arrival the boss attacks facing right. c1 and c2 are cleared first so the
                    // pattern starts from its first frame. c3 of 2 goes to 3500, 3 to 4500, and
                    // anything else, including 1, to 2500.
                    if (f)
                    {
                        co_boss.c1 = 0;
                        co_boss.c2 = 0;
                        if (co_boss.c3 == 2) { co_boss.con = 3500; }
                        else if (co_boss.c3 == 3) { co_boss.con = 4500; }
                        else { co_boss.con = 2500; }
                    }
                    break;

                case 550:
                    // chip_code_r 1 makes this the right-facing pose, which 560 keeps while it
                    // walks right.
                    co_boss.chip_code_r = 1;

                    if (co_boss.c3 == 1) { co_boss.chip_code = 2100; }
                    else if (co_boss.c3 == 2) { co_boss.chip_code = 3100; }
                    else if (co_boss.c3 == 3) { co_boss.chip_code = 4100; }

                    co_boss.c1++;
                    // The live-boss path of 500 is mirrored here with a right-facing sprite. This
                    // state has no hp 0 check, because the stomp test at the end of moveBoss only
                    // sends hp 0 to 500.
                    if (co_boss.c1 > 23) { co_boss.con = 560; }
                    break;

                case 560:
                    co_boss.chip_code_r = 1;

                    if (co_boss.c3 == 1) { co_boss.chip_code = 2000; }
                    else if (co_boss.c3 == 2) { co_boss.chip_code = 3000; }
                    else if (co_boss.c3 == 3) { co_boss.chip_code = 4000; }

                    // The right limit keeps the 64 px wide boss 96 px (or 64 px) inside the right
                    // edge. For example, with the 640 px wide screen of size 1 it is view_x + 640 -
                    // 160 = view_x + 480.
                    co_boss.x += 9;
                    f = false;
                    if (system_screen_size == 1)
                    {
                        if (co_boss.x >= fmap.view_x + system_screen_width - 96 - 64)
                        {
                            co_boss.x = fmap.view_x + system_screen_width - 96 - 64;
                            f = true;
                        }
                    }
                    else
                    {
                        if (co_boss.x >= fmap.view_x + system_screen_width - 64 - 64)
                        {
                            co_boss.x = fmap.view_x + system_screen_width - 64 - 64;
                            f = true;
                        }
                    }
                    // Arrival mirrors 510: the boss now stands on the right and attacks leftward,
                    // going to 3000 for c3 2, 4000 for 3 and 2000 otherwise, with c1 and c2
                    // cleared.
                    if (f)
                    {
                        co_boss.c1 = 0;
                        co_boss.c2 = 0;
                        if (co_boss.c3 == 2) { co_boss.con = 3000; }
                        else if (co_boss.c3 == 3) { co_boss.con = 4000; }
                        else { co_boss.con = 2000; }
                    }
                    break;

                case 600:
                    // A fall under gravity, with vx and vy in tenths of a pixel. Integer division
                    // truncates toward zero, so a vx of -15 moves the boss 1 px left each step.
                    co_boss.x += co_boss.vx / 10;
                    // vy grows by 2 a step and is capped at 40, so the drop speeds up to at most 4
                    // px a step.
                    co_boss.vy += 2; if (co_boss.vy >= 40) { co_boss.vy = 40; }
                    co_boss.y += co_boss.vy / 10;
                    // Once y is 32 px below the bottom of the view, the boss is defeated exactly
                    // as in 500: con 0, 100 added to the score, and the same 5030 missile
                    // placement.
                    if (co_boss.y >= fmap.view_y + system_screen_height + 32)
                    {
                        co_boss.con = 0;
                        addScore(100);
                        if (slock_con == 200)
                        {
                            if (system_screen_size == 1)
                            {
                                setEnemyMissile(5030, fmap.view_x + 288, fmap.view_y + 288, 2100, 0);
                            }
                            else
                            {
                                setEnemyMissile(5030, fmap.view_x + 224, fmap.view_y + 128, 2100, 0);
                            }
                        }
                        else
                        {
                            if (system_screen_size == 1)
                            {
                                setEnemyMissile(5030, fmap.view_x + 288, fmap.view_y + 224, 2100, 0);
                            }
                            else
                            {
                                setEnemyMissile(5030, fmap.view_x + 224, fmap.view_y + 96, 2100, 0);
                            }
                        }
                    }
                    break;

                case 1000:
                    // Waiting pose facing left. Here any c3 other than 1 or 2 shows 4000, whereas
                    // the hit and walk states leave chip_code unchanged for such a c3.
                    co_boss.chip_code_r = 0;

                    if (co_boss.c3 == 1) { co_boss.chip_code = 2000; }
                    else if (co_boss.c3 == 2) { co_boss.chip_code = 3000; }
                    else { co_boss.chip_code = 4000; }

                    // The boss starts attacking once slock_con reaches 110. The state is chosen by
                    // c3 as in 560, and c1 and c2 are zeroed so the pattern starts at its first
                    // frame.
                    if (slock_con >= 110)
                    {
                        co_boss.c1 = 0;
                        co_boss.c2 = 0;
                        if (co_boss.c3 == 2) { co_boss.con = 3000; }
                        else if (co_boss.c3 == 3) { co_boss.con = 4000; }
                        else { co_boss.con = 2000; }
                    }
                    break;

                case 2000:
                    // Attack of the c3 == 1 boss, facing left, with its pattern taken from tdb's
                    // boss_type on every step. The boss does not move in this state; only c1
                    // advances and things are spawned.
                    co_boss.chip_code_r = 0; co_boss.chip_code = 2000;
                    bt = tdb.getValueInt("boss_type");
                    // Volleys of 1130 enemies spawned at (x + 16, y), each with vy -100 and vx
                    // stepping -20, -15, -10, -5, ten steps apart. Volleys start at c1 5, 245 and
                    // 485, and the last has only two. Past 600, c1 is pinned at 600, so nothing
                    // more is spawned until a stomp clears c1.
                    if (bt == 2)
                    {
                        co_boss.c1++;
                        if (co_boss.c1 == 5) { setEnemy(1130, co_boss.x + 16, co_boss.y, -20, -100); gs.playR(17); }
                        else if (co_boss.c1 == 15) { setEnemy(1130, co_boss.x + 16, co_boss.y, -15, -100); }
                        else if (co_boss.c1 == 25) { setEnemy(1130, co_boss.x + 16, co_boss.y, -10, -100); }
                        else if (co_boss.c1 == 35) { setEnemy(1130, co_boss.x + 16, co_boss.y, -5, -100); }

                        else if (co_boss.c1 == 245) { setEnemy(1130, co_boss.x + 16, co_boss.y, -20, -100); gs.playR(17); }
                        else if (co_boss.c1 == 255) { setEnemy(1130, co_boss.x + 16, co_boss.y, -15, -100); }
                        else if (co_boss.c1 == 265) { setEnemy(1130, co_boss.x + 16, co_boss.y, -10, -100); }
                        else if (co_boss.c1 == 275) { setEnemy(1130, co_boss.x + 16, co_boss.y, -5, -100); }

                        else if (co_boss.c1 == 485) { setEnemy(1130, co_boss.x + 16, co_boss.y, -20, -100); gs.playR(17); }
                        else if (co_boss.c1 == 495) { setEnemy(1130, co_boss.x + 16, co_boss.y, -15, -100); }

                        else if (co_boss.c1 > 600) { co_boss.c1 = 600; }
                    }
                    else if (bt == 3)
                    {
                        co_boss.c1++;
                        // c1 is raised before the tests, so the sound plays on the first step. A
                        // 2130 enemy (vx -10, vy -60) is spawned when c1 - 1 is a multiple of 70,
                        // up to 420: at c1 1, 71, 141, 211, 281 and 351, six in all. After that c1
                        // runs up to 600 and is pinned there.
                        if (co_boss.c1 == 1) { gs.playR(17); }
                        if (co_boss.c1 <= 420)
                        {
                            if ((co_boss.c1 - 1) % 70 == 0) { setEnemy(2130, co_boss.x + 16, co_boss.y, -10, -60); }
                        }
                        else if (co_boss.c1 > 600) { co_boss.c1 = 600; }
                    }
                    else if (bt == 4)
                    {
                        co_boss.c1++;
                        // Three rounds of three 1610 enemies, each with vx -30 and vy -135, -105,
                        // then -60, so each round goes from a high throw to a low one. Rounds
                        // start at c1 5, 270 and 535, 265 steps apart, and c1 is pinned at 700
                        // afterwards.
                        if (co_boss.c1 == 5) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -135); gs.playR(17); }
                        else if (co_boss.c1 == 35) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -105); }
                        else if (co_boss.c1 == 70) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -60); }

                        else if (co_boss.c1 == 270) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -135); }
                        else if (co_boss.c1 == 300) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -105); }
                        else if (co_boss.c1 == 335) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -60); }

                        else if (co_boss.c1 == 535) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -135); }
                        else if (co_boss.c1 == 565) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -105); }
                        else if (co_boss.c1 == 600) { setEnemy(1610, co_boss.x + 16, co_boss.y, -30, -60); }

                        else if (co_boss.c1 > 700) { co_boss.c1 = 700; }
                    }
                    else
                    {
                        // This sound test runs before the increment, so it plays on the step where
                        // c1 goes from 15 to 16, once per entry. The pattern has three phases
                        // keyed on c1: below 80, 80 to 599, and 600 or more.
                        if (co_boss.c1 == 15) { gs.playR(17); }
                        if (co_boss.c1 < 80)
                        {
                            // Opening phase: a 1610 and a 1660 missile are fired together every 16
                            // steps, at c1 16, 32, 48, 64 and 80. The pair at 80 is fired on the
                            // step that ends this phase.
                            co_boss.c1 += 1; if (co_boss.c1 % 16 == 0) { setEnemyMissile(1610, co_boss.x + 16, co_boss.y + 16); setEnemyMissile(1660, co_boss.x + 16, co_boss.y + 16); }
                        }
                        else if (co_boss.c1 < 600)
                        {
                            // Middle phase: one 1600 missile every 28 steps (84, 112, …, 588,
                            // nineteen shots). On reaching 599, c1 jumps to 720, which lands in
                            // the last phase without passing through 600.
                            co_boss.c1++; if (co_boss.c1 % 28 == 0) { setEnemyMissile(1600, co_boss.x + 16, co_boss.y + 16); }
                            if (co_boss.c1 == 599) { co_boss.c1 = 720; }
                        }
                        else
                        {
                            // The last phase loops: c1 climbs to 856, the 1610 and 1660 pair is
                            // fired, and c1 drops to 600. The first wait after the jump to 720 is
                            // 136 steps; each later wait, from 600, is 256 steps. c1 never falls
                            // below 600 again until it is cleared, so the earlier phases run once
                            // per entry.
                            co_boss.c1 += 1; if (co_boss.c1 >= 856) { co_boss.c1 = 600; setEnemyMissile(1610, co_boss.x + 16, co_boss.y + 16); setEnemyMissile(1660, co_boss.x + 16, co_boss.y + 16); }
                        }
                    }
                    break;

                case 2500:
                    // Mirror of 2000 for the boss standing on the left: chip_code_r is 1 and every
                    // spawned enemy gets the opposite vx, so the throws go right. Step counts and
                    // phases are the same as in 2000.
                    co_boss.chip_code_r = 1; co_boss.chip_code = 2000;
                    bt = tdb.getValueInt("boss_type");
                    if (bt == 2)
                    {
                        co_boss.c1++;
                        if (co_boss.c1 == 5) { setEnemy(1130, co_boss.x + 16, co_boss.y, 20, -100); gs.playR(17); }
                        else if (co_boss.c1 == 15) { setEnemy(1130, co_boss.x + 16, co_boss.y, 15, -100); }
                        else if (co_boss.c1 == 25) { setEnemy(1130, co_boss.x + 16, co_boss.y, 10, -100); }
                        else if (co_boss.c1 == 35) { setEnemy(1130, co_boss.x + 16, co_boss.y, 5, -100); }

                        else if (co_boss.c1 == 245) { setEnemy(1130, co_boss.x + 16, co_boss.y, 20, -100); gs.playR(17); }
                        else if (co_boss.c1 == 255) { setEnemy(1130, co_boss.x + 16, co_boss.y, 15, -100); }
                        else if (co_boss.c1 == 265) { setEnemy(1130, co_boss.x + 16, co_boss.y, 10, -100); }
                        else if (co_boss.c1 == 275) { setEnemy(1130, co_boss.x + 16, co_boss.y, 5, -100); }

                        else if (co_boss.c1 == 485) { setEnemy(1130, co_boss.x + 16, co_boss.y, 20, -100); gs.playR(17); }
                        else if (co_boss.c1 == 495) { setEnemy(1130, co_boss.x + 16, co_boss.y, 15, -100); }

                        else if (co_boss.c1 > 600) { co_boss.c1 = 600; }
                    }
                    else if (bt == 3)
                    {
                        co_boss.c1++;
                        if (co_boss.c1 == 1) { gs.playR(17); }
                        if (co_boss.c1 <= 420)
                        {
                            if ((co_boss.c1 - 1) % 70 == 0) { setEnemy(2130, co_boss.x + 16, co_boss.y, 10, -60); }
                        }
                        else if (co_boss.c1 > 600) { co_boss.c1 = 600; }
                    }
                    else if (bt == 4)
                    {
                        co_boss.c1++;
                        if (co_boss.c1 == 5) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -135); gs.playR(17); }
                        else if (co_boss.c1 == 35) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -105); }
                        else if (co_boss.c1 == 70) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -60); }

                        else if (co_boss.c1 == 270) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -135); }
                        else if (co_boss.c1 == 300) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -105); }
                        else if (co_boss.c1 == 335) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -60); }

                        else if (co_boss.c1 == 535) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -135); }
                        else if (co_boss.c1 == 565) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -105); }
                        else if (co_boss.c1 == 600) { setEnemy(1610, co_boss.x + 16, co_boss.y, 30, -60); }

                        else if (co_boss.c1 > 700) { co_boss.c1 = 700; }
                    }
                    else
                    {
                        if (co_boss.c1 == 15) { gs.playR(17); }
                        if (co_boss.c1 < 80)
                        {
                            co_boss.c1 += 1; if (co_boss.c1 % 16 == 0) { setEnemyMissile(1610, co_boss.x + 16, co_boss.y + 16); setEnemyMissile(1660, co_boss.x + 16, co_boss.y + 16); }
                        }
                        else if (co_boss.c1 < 600)
                        {
                            // In the default pattern's middle phase this state fires 1650 where
                            // 2000 fires 1600. The pairs in the other phases are the same.
                            co_boss.c1++; if (co_boss.c1 % 28 == 0) { setEnemyMissile(1650, co_boss.x + 16, co_boss.y + 16); }
                            if (co_boss.c1 == 599) { co_boss.c1 = 720; }
                        }
                        else
                        {
                            co_boss.c1 += 1; if (co_boss.c1 >= 856) { co_boss.c1 = 600; setEnemyMissile(1610, co_boss.x + 16, co_boss.y + 16); setEnemyMissile(1660, co_boss.x + 16, co_boss.y + 16); }
                        }
                    }
                    break;

                case 3000:
                    // Attack of the c3 == 2 boss, facing left, with the pattern from tdb's
                    // boss2_type. The boss stays in place and fires bullets from (x + 16, y + 16).
                    co_boss.chip_code_r = 0; co_boss.chip_code = 3000;
                    bt = tdb.getValueInt("boss2_type");
                    if (bt == 2)
                    {
                        // Three rings of eight 1510 missiles, 40 steps apart, at c1 1, 41 and 81;
                        // the group repeats at 251 and 501. c1 wraps from 1000 to 0, so the cycle
                        // restarts with a ring on the next step. Only the first ring of each group
                        // plays sound 18.
                        co_boss.c1++;
                        if ((co_boss.c1 == 1) || (co_boss.c1 == 251) || (co_boss.c1 == 501))
                        {
                            // Each missile's velocity is the angle's cosine and sine scaled by 14
                            // and truncated toward zero by the int cast. The eight angles in a
                            // ring are 0.785 rad apart. The rings are offset by about 0.26, 0.52
                            // and 0 rad, so successive rings point in different directions.
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.2616666754086812) * 14), (int)(Math.Sin(0.2616666754086812) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.0466667016347249) * 14), (int)(Math.Sin(1.0466667016347249) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.8316667278607686) * 14), (int)(Math.Sin(1.8316667278607686) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.6166667540868125) * 14), (int)(Math.Sin(2.6166667540868125) * 14));

                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.401666780312856) * 14), (int)(Math.Sin(3.401666780312856) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.186666806538899) * 14), (int)(Math.Sin(4.186666806538899) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.971666832764943) * 14), (int)(Math.Sin(4.971666832764943) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(5.756666858990987) * 14), (int)(Math.Sin(5.756666858990987) * 14));

                            gs.playR(18);
                        }
                        else if ((co_boss.c1 == 41) || (co_boss.c1 == 291) || (co_boss.c1 == 541))
                        {
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.5233333508173624) * 14), (int)(Math.Sin(0.5233333508173624) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.3083333770434062) * 14), (int)(Math.Sin(1.3083333770434062) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.0933334032694497) * 14), (int)(Math.Sin(2.0933334032694497) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.8783334294954934) * 14), (int)(Math.Sin(2.8783334294954934) * 14));

                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.663333455721537) * 14), (int)(Math.Sin(3.663333455721537) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.448333481947581) * 14), (int)(Math.Sin(4.448333481947581) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(5.233333508173625) * 14), (int)(Math.Sin(5.233333508173625) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(6.018333534399669) * 14), (int)(Math.Sin(6.018333534399669) * 14));
                        }
                        else if ((co_boss.c1 == 81) || (co_boss.c1 == 331) || (co_boss.c1 == 581))
                        {
                            // An example of the cast: angle 0 gives (14, 0), but angle 1.57 gives
                            // (0, 13), because its sine times 14 is just under 14 and truncation
                            // drops it to 13.
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.0) * 14), (int)(Math.Sin(0.0) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.7850000262260437) * 14), (int)(Math.Sin(0.7850000262260437) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.5700000524520874) * 14), (int)(Math.Sin(1.5700000524520874) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.355000078678131) * 14), (int)(Math.Sin(2.355000078678131) * 14));

                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.140000104904175) * 14), (int)(Math.Sin(3.140000104904175) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.9250001311302185) * 14), (int)(Math.Sin(3.9250001311302185) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.710000157356262) * 14), (int)(Math.Sin(4.710000157356262) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(5.495000183582306) * 14), (int)(Math.Sin(5.495000183582306) * 14));
                        }
                        if (co_boss.c1 >= 1000) { co_boss.c1 = 0; }
                    }
                    else
                    {
                        // Other boss2_type values fire single 1700 missiles. The first phase fires
                        // at c1 10, 110 and 210, then jumps c1 to 300. The loop phase climbs to
                        // 450, fires, and drops c1 to 210, so the first loop wait is 150 steps and
                        // later ones are 240 steps. The first phase runs once per entry.
                        if (co_boss.c1 < 210)
                        {
                            co_boss.c1 += 1;
                            if ((co_boss.c1 == 10) || (co_boss.c1 == 110) || (co_boss.c1 == 210))
                            {
                                setEnemyMissile(1700, co_boss.x + 16, co_boss.y + 16);
                            }
                            if (co_boss.c1 == 210) { co_boss.c1 = 300; }
                        }
                        else
                        {
                            co_boss.c1 += 1;
                            if (co_boss.c1 >= 450)
                            {
                                co_boss.c1 = 210;
                                setEnemyMissile(1700, co_boss.x + 16, co_boss.y + 16);
                            }
                        }
                    }
                    break;

                case 3500:
                    // Mirror of 3000 for the boss standing on the left, with the first two rings
                    // of each group swapped: the ring offset by 0.52 rad leads and carries sound
                    // 18. The missile velocities are not negated, since each ring already spans
                    // all eight directions.
                    co_boss.chip_code_r = 1; co_boss.chip_code = 3000;
                    bt = tdb.getValueInt("boss2_type");
                    if (bt == 2)
                    {
                        co_boss.c1++;
                        if ((co_boss.c1 == 1) || (co_boss.c1 == 251) || (co_boss.c1 == 501))
                        {
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.5233333508173624) * 14), (int)(Math.Sin(0.5233333508173624) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.3083333770434062) * 14), (int)(Math.Sin(1.3083333770434062) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.0933334032694497) * 14), (int)(Math.Sin(2.0933334032694497) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.8783334294954934) * 14), (int)(Math.Sin(2.8783334294954934) * 14));

                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.663333455721537) * 14), (int)(Math.Sin(3.663333455721537) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.448333481947581) * 14), (int)(Math.Sin(4.448333481947581) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(5.233333508173625) * 14), (int)(Math.Sin(5.233333508173625) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(6.018333534399669) * 14), (int)(Math.Sin(6.018333534399669) * 14));

                            gs.playR(18);
                        }
                        else if ((co_boss.c1 == 41) || (co_boss.c1 == 291) || (co_boss.c1 == 541))
                        {
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.2616666754086812) * 14), (int)(Math.Sin(0.2616666754086812) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.0466667016347249) * 14), (int)(Math.Sin(1.0466667016347249) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.8316667278607686) * 14), (int)(Math.Sin(1.8316667278607686) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.6166667540868125) * 14), (int)(Math.Sin(2.6166667540868125) * 14));

                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.401666780312856) * 14), (int)(Math.Sin(3.401666780312856) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.186666806538899) * 14), (int)(Math.Sin(4.186666806538899) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.971666832764943) * 14), (int)(Math.Sin(4.971666832764943) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(5.756666858990987) * 14), (int)(Math.Sin(5.756666858990987) * 14));
                        }
                        else if ((co_boss.c1 == 81) || (co_boss.c1 == 331) || (co_boss.c1 == 581))
                        {
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.0) * 14), (int)(Math.Sin(0.0) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(0.7850000262260437) * 14), (int)(Math.Sin(0.7850000262260437) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(1.5700000524520874) * 14), (int)(Math.Sin(1.5700000524520874) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(2.355000078678131) * 14), (int)(Math.Sin(2.355000078678131) * 14));

                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.140000104904175) * 14), (int)(Math.Sin(3.140000104904175) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(3.9250001311302185) * 14), (int)(Math.Sin(3.9250001311302185) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(4.710000157356262) * 14), (int)(Math.Sin(4.710000157356262) * 14));
                            setEnemyMissile(1510, co_boss.x + 16, co_boss.y + 16, (int)(Math.Cos(5.495000183582306) * 14), (int)(Math.Sin(5.495000183582306) * 14));
                        }
                        if (co_boss.c1 >= 1000) { co_boss.c1 = 0; }
                    }
                    else
                    {
                        if (co_boss.c1 < 210)
                        {
                            co_boss.c1 += 1;
                            if ((co_boss.c1 == 10) || (co_boss.c1 == 110) || (co_boss.c1 == 210))
                            {
                                setEnemyMissile(1700, co_boss.x + 16, co_boss.y + 16);
                            }
                            if (co_boss.c1 == 210) { co_boss.c1 = 300; }
                        }
                        else
                        {
                            co_boss.c1 += 1;
                            if (co_boss.c1 >= 450)
                            {
                                co_boss.c1 = 210;
                                setEnemyMissile(1700, co_boss.x + 16, co_boss.y + 16);
                            }
                        }
                    }
                    break;

                case 4000:
                    // Attack of the c3 == 3 boss, facing left, with the pattern from boss3_type.
                    // For types 2, 3 and 4 the boss moves across the view. c4 is set to 50 at the
                    // start of each step, and a value of 50 or more both advances the c5 spin and,
                    // in the contact test, blocks stomps.
                    co_boss.chip_code_r = 0; co_boss.chip_code = 4000;
                    bt = tdb.getValueInt("boss3_type");
                    if ((bt == 2) || (bt == 3) || (bt == 4))
                    {
                        co_boss.c4 = 50;
                        // Wind-up phase. From entry at c1 0, the first 10 steps hold c4 and c5 at
                        // 0. From step 11 the boss spins, sound 22 plays at 20, and at 70 c1 jumps
                        // to 100 with vy -100 to start the run. After the c1 = -90 reset at the
                        // end of a lap, this phase first gives a still pause from -89 to 10, which
                        // is 100 steps.
                        if (co_boss.c1 <= 70)
                        {
                            co_boss.c1 += 1;
                            if (co_boss.c1 <= 10)
                            {
                                co_boss.c4 = 0; co_boss.c5 = 0;
                            }
                            else
                            {
                                co_boss.c4 = 50;
                            }
                            if (co_boss.c1 >= 70)
                            {
                                co_boss.c1 = 100;
                                co_boss.vy = -100;
                            }
                            if (co_boss.c1 == 20) { gs.playR(22); }
                        }
                        else if (co_boss.c1 <= 116)
                        {
                            // Run left. c1 stays at 100 through this phase, because nothing here
                            // increments it; the phase ends only when a test below sets c1 to 200.
                            // Type 3 moves 5 px a step, type 4 moves 2 px, and the others 3 px.
                            if (bt == 3)
                            {
                                co_boss.x -= 5;
                            }
                            else if (bt == 4)
                            {
                                co_boss.x -= 2;
                            }
                            else
                            {
                                co_boss.x -= 3;
                            }
                            if (bt == 4)
                            {
                                // Type 4 hops: vy gains 4 a step up to 70 (in tenths of a pixel).
                                // On reaching the floor ky, y is snapped to it and vy is set to
                                // -112. The boss turns only when it is past the left edge and on
                                // the floor, so x is not clamped and can go beyond view_x.
                                co_boss.vy += 4; if (co_boss.vy > 70) { co_boss.vy = 70; }
                                co_boss.y += co_boss.vy / 10;
                                if (co_boss.y >= co_boss.ky)
                                {
                                    co_boss.y = co_boss.ky;
                                    co_boss.vy = -112;
                                }
                                if ((co_boss.x <= fmap.view_x) && (co_boss.y == co_boss.ky))
                                {
                                    co_boss.c1 = 200;
                                }
                            }
                            else if (co_boss.x <= fmap.view_x)
                            {
                                // Types 2 and 3 are clamped at the left edge of the view and turn
                                // there.
                                co_boss.x = fmap.view_x;
                                co_boss.c1 = 200;
                            }
                        }
                        else if (co_boss.c1 <= 200)
                        {
                            // Run right, facing right. Type 3 now moves 6 px a step, type 4 moves
                            // 3 px, and the others 4 px. The turn point is 64 px in from the right
                            // edge of the view, with the same floor condition for type 4.
                            co_boss.chip_code_r = 1;
                            if (bt == 3)
                            {
                                co_boss.x += 6;
                            }
                            else if (bt == 4)
                            {
                                co_boss.x += 3;
                            }
                            else
                            {
                                co_boss.x += 4;
                            }
                            if (bt == 4)
                            {
                                co_boss.vy += 4; if (co_boss.vy > 70) { co_boss.vy = 70; }
                                co_boss.y += co_boss.vy / 10;
                                if (co_boss.y >= co_boss.ky)
                                {
                                    co_boss.y = co_boss.ky;
                                    co_boss.vy = -112;
                                }
                                if ((co_boss.x >= fmap.view_x + system_screen_width - 64) && (co_boss.y == co_boss.ky))
                                {
                                    co_boss.c1 = 300;
                                }
                            }
                            else if (co_boss.x >= fmap.view_x + system_screen_width - 64)
                            {
                                co_boss.x = fmap.view_x + system_screen_width - 64;
                                co_boss.c1 = 300;
                            }
                        }
                        else if (co_boss.c1 <= 300)
                        {
                            // Creep back left 1 px a step with c4 at 0, so in this phase the boss
                            // does not spin and stomps are not blocked. It stops 96 px left of the
                            // right turn point, at view_x + width - 160, and c1 = -90 restarts the
                            // wind-up.
                            co_boss.c4 = 0;
                            co_boss.x -= 1;

                            if (co_boss.x <= fmap.view_x + system_screen_width - 64 - 96)
                            {
                                co_boss.x = fmap.view_x + system_screen_width - 64 - 96;
                                co_boss.c1 = -90;
                            }
                        }
                        if (co_boss.c4 >= 50)
                        {
                            // c5 advances 2 per spinning step and wraps at 360; for example, 358
                            // becomes 360 and then 0. A full turn takes 180 steps.
                            co_boss.c5 += 2; if (co_boss.c5 >= 360) { co_boss.c5 -= 360; }
                        }
                    }
                    else
                    {
                        // Other boss3_type values keep the boss in place and fire 1800 missiles
                        // with only an x speed, each with sound 22, on a 650-step cycle. In time
                        // order, the shots come at 1, 50, 70, 220, 260, 290 and 340. The ones at
                        // 70 and 290 go right at +10 and fire only when the player's x is at or
                        // right of the boss's x. The one at 260 fires only on screen size 1.
                        co_boss.c1++;
                        if (co_boss.c1 == 1) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, -10, 0); gs.playR(22); }
                        else if (co_boss.c1 == 50) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, -30, 0); gs.playR(22); }
                        else if (co_boss.c1 == 70)
                        {
                            if (co_my.x >= co_boss.x)
                            {
                                setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, 10, 0);
                                gs.playR(22);
                            }
                        }
                        else if (co_boss.c1 == 220) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, -80, 0); gs.playR(22); }
                        else if (co_boss.c1 == 260)
                        {
                            if (system_screen_size == 1) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, -100, 0); gs.playR(22); }
                        }
                        else if (co_boss.c1 == 340) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, -12, 0); gs.playR(22); }
                        else if (co_boss.c1 == 290)
                        {
                            if (co_my.x >= co_boss.x)
                            {
                                setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, 10, 0);
                                gs.playR(22);
                            }
                        }
                        else if (co_boss.c1 >= 650) { co_boss.c1 = 0; }
                    }
                    break;

                case 4500:
                    // Mirror of 4000 for the boss standing on the left. It runs right to 64 px
                    // from the right edge, back left to view_x, and then creeps right before the
                    // -90 reset, with the facing flipping to 0 on the return run. In the default
                    // pattern the vx signs flip, and the conditional shots need the player at or
                    // left of boss x + 64.
                    co_boss.chip_code_r = 1; co_boss.chip_code = 4000;
                    bt = tdb.getValueInt("boss3_type");
                    if ((bt == 2) || (bt == 3) || (bt == 4))
                    {
                        co_boss.c4 = 50;
                        if (co_boss.c1 <= 70)
                        {
                            co_boss.c1 += 1;
                            if (co_boss.c1 <= 10)
                            {
                                co_boss.c4 = 0; co_boss.c5 = 0;
                            }
                            else
                            {
                                co_boss.c4 = 50;
                            }
                            if (co_boss.c1 >= 70)
                            {
                                co_boss.c1 = 100;
                                co_boss.vy = -100;
                            }
                            if (co_boss.c1 == 20) { gs.playR(22); }
                        }
                        else if (co_boss.c1 <= 116)
                        {
                            if (bt == 3)
                            {
                                co_boss.x += 5;
                            }
                            else if (bt == 4)
                            {
                                co_boss.x += 2;
                            }
                            else
                            {
                                co_boss.x += 3;
                            }
                            if (bt == 4)
                            {
                                co_boss.vy += 4; if (co_boss.vy > 70) { co_boss.vy = 70; }
                                co_boss.y += co_boss.vy / 10;
                                if (co_boss.y >= co_boss.ky)
                                {
                                    co_boss.y = co_boss.ky;
                                    co_boss.vy = -112;
                                }
                                if ((co_boss.x >= fmap.view_x + system_screen_width - 64) && (co_boss.y == co_boss.ky))
                                {
                                    co_boss.c1 = 200;
                                }
                            }
                            else if (co_boss.x >= fmap.view_x + system_screen_width - 64)
                            {
                                co_boss.x = fmap.view_x + system_screen_width - 64;
                                co_boss.c1 = 200;
                            }
                        }
                        else if (co_boss.c1 <= 200)
                        {
                            co_boss.chip_code_r = 0;
                            if (bt == 3)
                            {
                                co_boss.x -= 6;
                            }
                            else if (bt == 4)
                            {
                                co_boss.x -= 3;
                            }
                            else
                            {
                                co_boss.x -= 4;
                            }
                            if (bt == 4)
                            {
                                co_boss.vy += 4; if (co_boss.vy > 70) { co_boss.vy = 70; }
                                co_boss.y += co_boss.vy / 10;
                                if (co_boss.y >= co_boss.ky)
                                {
                                    co_boss.y = co_boss.ky;
                                    co_boss.vy = -112;
                                }
                                if ((co_boss.x <= fmap.view_x) && (co_boss.y == co_boss.ky))
                                {
                                    co_boss.c1 = 300;
                                }
                            }
                            else if (co_boss.x <= fmap.view_x)
                            {
                                co_boss.x = fmap.view_x;
                                co_boss.c1 = 300;
                            }
                        }
                        else if (co_boss.c1 <= 300)
                        {
                            co_boss.c4 = 0;
                            co_boss.x += 1;

                            // The creep target here is view_x + 96 on every screen size, whereas
                            // 4000's target is measured from the right edge.
                            if (co_boss.x >= fmap.view_x + 96)
                            {
                                co_boss.x = fmap.view_x + 96;
                                co_boss.c1 = -90;
                            }
                        }
                        if (co_boss.c4 >= 50)
                        {
                            co_boss.c5 += 2; if (co_boss.c5 >= 360) { co_boss.c5 -= 360; }
                        }
                    }
                    else
                    {
                        co_boss.c1++;
                        if (co_boss.c1 == 1) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, 10, 0); gs.playR(22); }
                        else if (co_boss.c1 == 50) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, 30, 0); gs.playR(22); }
                        else if (co_boss.c1 == 70)
                        {
                            if (co_my.x <= co_boss.x + 64)
                            {
                                setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, -10, 0);
                                gs.playR(22);
                            }
                        }
                        else if (co_boss.c1 == 220) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, 80, 0); gs.playR(22); }
                        else if (co_boss.c1 == 260)
                        {
                            if (system_screen_size == 1) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, 100, 0); gs.playR(22); }
                        }
                        else if (co_boss.c1 == 340) { setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, 12, 0); gs.playR(22); }
                        else if (co_boss.c1 == 290)
                        {
                            if (co_my.x <= co_boss.x + 64)
                            {
                                setEnemyMissile(1800, co_boss.x + 16, co_boss.y + 16, -10, 0);
                                gs.playR(22);
                            }
                        }
                        else if (co_boss.c1 >= 650) { co_boss.c1 = 0; }
                    }
                    break;
            }

            // Contact is tested only for a boss in the wait or attack states (con 1000 or more)
            // and a player whose con is 100 to 199. The player's point at x + 15 must fall within
            // the boss's x + 4 to x + 59, and the player's y to y + 31 must overlap the boss's y +
            // 8 to y + 55. For example, with the boss at x 400, a player x from 389 to 444 counts
            // horizontally.
            if ((co_boss.con >= 1000) && (co_my.con >= 100) && (co_my.con < 200) && (co_my.x + 15 >= co_boss.x + 4) && (co_my.x + 15 < co_boss.x + 64 - 4) && (co_my.y + 31 >= co_boss.y + 8) && (co_my.y < co_boss.y + 56))
            {
                f = false;
                if ((co_boss.c3 == 3) && (co_boss.c4 >= 50)) { f = true; }

                // A stomp needs the player falling at vy 20 or more and lr_f clear. It is refused
                // for the c3 == 3 boss while it spins (c4 at 50). Any contact that fails these
                // tests goes to setMyMiss(2) instead.
                if ((co_my.vy >= 20) && (f == false) && (!lr_f))
                {
                    // Player con 110 stays inside the 100 to 199 range that the contact test
                    // accepts. The boss, however, leaves the 1000-and-up states just below, so one
                    // stomp cannot register on the next step as well.
                    co_my.con = 110; co_my.c1 = 0; co_my.y = co_boss.y + 15;
                    co_my.vx = 0; co_my.vy = -140;
                    co_my.chip_code = 109;

                    // Clearing c4 drops the c3 == 3 boss below the 50 mark that blocks stomps and
                    // stops its c5 spin. The 4000 and 4500 states set c4 back to 50 on their first
                    // frame.
                    co_boss.c4 = 0;
                    // c1 is cleared so the hit pose counts from 0. hp 2 and hp 0 send the boss to
                    // 500 and then to the left side; any other value sends it to 550 and the right
                    // side. Starting from hp 3, for example, the stomps go 2 (500, left), 1 (550,
                    // right), then 0 (500, defeat after 32 steps).
                    co_boss.hp--; co_boss.c1 = 0;
                    if ((co_boss.hp == 2) || (co_boss.hp == 0))
                    {
                        co_boss.con = 500; co_boss.chip_code_r = 0;
                    }
                    else
                    {
                        co_boss.con = 550; co_boss.chip_code_r = 1;
                    }
                    // The hit chip is set here as well as in 500 and 550 because the switch has
                    // already run for this step, so otherwise the hit pose would only show from
                    // the next call.
                    if (co_boss.c3 == 1) { co_boss.chip_code = 2100; }
                    else if (co_boss.c3 == 2) { co_boss.chip_code = 3100; }
                    else if (co_boss.c3 == 3) { co_boss.chip_code = 4100; }
                    gs.playR(8);
                }
                else
                {
                    // Any touch that is not a valid stomp, including a landing on the c3 == 3 boss
                    // while its c4 is 50 or more, costs the player a life.
                    setMyMiss(2);
                }
            }
        }
    }
}

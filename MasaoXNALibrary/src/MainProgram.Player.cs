/*
 * Runs the player character and the player's shots for each frame, and adds the spawning of
 * enemies. moveMy reads key state from gk and handles these in order: double-tap running, the miss
 * states, the barrier, pipe travel, water, ladders and jumps. It then moves the player against map
 * chips (32-pixel cells read through fmap) and against floor objects, fires weapons, collects
 * items and picks a pose. moveMySub then scrolls the view. Positions are in pixels and velocities
 * in tenths of a pixel per frame. Shots live in co_mym, with mym_total counting the live ones.
 * setMyMissile launches a shot and moveMyMissile moves it and tests it against enemies, floor
 * objects and the boss. setEnemy takes a free co_enemy slot and raises enemy_id_max.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MasaoXNALibrary
{
    partial class MainProgram
    {
        //*********************************************************
        // 主人公関連
        //*********************************************************
        // グレネードのキー(C)を押し続けているフレーム数　1なら押した直後
        int tr3_c = 0;

        // 主人公の移動　キーで動かす　1フレームに1回、moveMySub の前に呼ばれる
        // 位置はピクセル、vx, vy は 1/10 ピクセル/フレーム
        // 床と天井は中央の列 x+15 で、壁は左右の端 x, x+31 の頭 y とひざ y+10 で調べる
        void moveMy()
        {
            int i, j, oy;
            bool f;

            // tr3_c counts frames while the key is held and drops to 0 on release, so it equals 1
            // only on the first frame of a press. The grenade throw relies on that single frame.
            tr3_c = gk.tr3_f ? tr3_c + 1 : 0;
            // 左右キーの二度押しで走る　left_cdc, right_cdc は離してから二度目を受け付ける残りフレーム
            // 土管やミスの間も数える
            if (!gk.left_f)
            {
                my_run_left_f = false;
                // The window only counts down while the key is up, so it measures time since the
                // last release. Example: press, release, and press again 5 frames later; left_cdc
                // has fallen from 12 to 7, which is above 0, so the player runs.
                if (gk.left_cdc > 0) gk.left_cdc--;
            }
            else if (gk.left_c == 1)
            {
                // The run flag is decided only on the first frame of a press and then stays set
                // while the key is held. The window is refilled for the next double tap.
                my_run_left_f = gk.left_cdc > 0;
                gk.left_cdc = 12;
            }
            if (!gk.right_f)
            {
                my_run_right_f = false;
                if (gk.right_cdc > 0) gk.right_cdc--;
            }
            else if (gk.right_c == 1)
            {
                my_run_right_f = gk.right_cdc > 0;
                gk.right_cdc = 12;
            }
            // Miss states 200 and above return here, after the double-tap counters but before any
            // movement, so no other player logic runs during a miss.
            if (co_my.con >= 200)
            {
                // ミス　c1 が100になるとゲームの流れがミスを終える　220 は跳ね上がって落ちる
                co_my.c1++;
                if (co_my.con == 220)
                {
                    // State 220 starts at vy -105 (set in setMyMiss), so the player first rises 10
                    // pixels a frame. Each frame adds 10 to vy, capped at 100.
                    co_my.y += co_my.vy / 10;
                    co_my.vy = Math.Min(co_my.vy + 10, 100);
                }
                return;
            }
            // バリア　回りながら縮まり、時間が切れると消える
            if (varrier_con == 100)
            {
                // The barrier lasts varrier_time frames. It turns 6 degrees a frame, a full turn
                // in 60 frames, and its radius drops by 5 each frame while above 40.
                varrier_time--;
                varrier_kakudo = (varrier_kakudo + 6) % 360;
                if (varrier_r > 40) varrier_r -= 5;
                if (varrier_time <= 0) varrier_con = 0;
            }
            if (co_my.con == 130)
            {
                // 土管に沈む　c2 が深さ
                if (co_my.c2 == 0) gs.playR(21);
                // The pipe-sinking pose is held for the whole descent. c2 counts frames, one pixel
                // each, up to 32.
                co_my.chip_code = 1100;
                co_my.c2++;
                if (co_my.c2 >= 32)
                {
                    // 同じ種類(c3)のもう一つの土管から出る　なければ同じ土管から
                    for (i = 0; i <= yuka_id_max; i++)
                    {
                        // If no other pipe matches, the loop ends with i equal to yuka_id_max + 1.
                        // The check below then keeps dokan_cid, so the player comes back out of
                        // the same pipe.
                        if (i != dokan_cid && co_yuka[i].con == 700 && co_yuka[i].c3 == co_yuka[dokan_cid].c3) break;
                    }
                    if (i <= yuka_id_max) dokan_cid = i;
                    // The player is placed one body height (32) above the pipe, offset 16 from its
                    // x. Velocity is cleared so no earlier motion carries over.
                    co_my.x = co_yuka[dokan_cid].x + 16;
                    co_my.y = co_yuka[dokan_cid].y - 32;
                    co_my.vx = 0;
                    co_my.vy = 0;
                    // State 140 counts c2 back down from 32 to 0 over 32 frames.
                    co_my.con = 140;
                }
                return;
            }
            if (co_my.con == 140)
            {
                // 土管から出る
                co_my.c2--;
                // When c2 reaches 0 the player is back in state 100 and carries on with normal
                // movement in the same frame. Until then, state 140 returns at the state check
                // that follows.
                if (co_my.c2 <= 0) co_my.con = 100;
            }
            // 160 はリフトに乗っていて、リフトが動かす
            if (co_my.con != 100 && co_my.con != 110) return;

            // 水中　入った時に水しぶき（音20）、水中では泡
            if (isWater(co_my.x + 15, co_my.y + 15))
            {
                // water_f still holds last frame's value here, so the splash missile (500 or 550,
                // chosen by facing) is made only on the frame of entry.
                if (!water_f) setEnemyMissile(co_my.direction == 0 ? 500 : 550, co_my.x, co_my.y);
                water_f = true;
                // awa_c is not reset on leaving water. A bubble appears when it passes 60, so once
                // every 61 frames while under water.
                awa_c++;
                if (awa_c > 60)
                {
                    awa_c = 0;
                    setEnemyMissile(co_my.direction == 0 ? 510 : 560, co_my.x, co_my.y);
                }
            }
            else water_f = false;

            // はしご(10)　上キーでつかまる　はしごの上では下キーでおりる
            if (!hashigo_f && ((gk.up_f && fmap.getChipCodePixel(co_my.x + 15, co_my.y + 15, 0) == 10)
                || (gk.down_f && my_ground_f && fmap.getChipCodePixel(co_my.x + 15, co_my.y + 32, 0) == 10)))
            {
                // hashigo_cx fixes the ladder column. While climbing the player's x is snapped to
                // it every frame, and all motion is zeroed on grabbing.
                hashigo_f = true;
                hashigo_cx = (co_my.x + 15) / 32;
                co_my.vx = 0;
                co_my.vy = 0;
            }
            // 重力
            if (!hashigo_f) co_my.vy += water_f ? 2 : 6;

            // Gravity added just before this point is 2 in water instead of 6.
            if (water_f)
            {
                // 水中はジャンプキーで水をかく　頭が水の外なら跳び出す
                if (mizukaki_c > 0) mizukaki_c--;
                else if (gk.tr1_f)
                {
                    // The chip at the player's head (y) decides the stroke. If the head is still
                    // in water the stroke is a weak -50; if not, it is -115, the same as a normal
                    // jump, so the player leaps out.
                    co_my.vy = isWater(co_my.x + 15, co_my.y) ? -50 : -115;
                    // After a stroke 16 frames must pass, so holding the key strokes once every 17
                    // frames. mizukaki_ac switches between the two swim poses.
                    mizukaki_c = 16;
                    mizukaki_ac++;
                }
            }
            else if (gk.tr1_c == 1)
            {
                // 地面、はしご、連続ジャンプ（落ち始めてから）ならジャンプ
                f = my_ground_f || hashigo_f || (tokugi_djump_f && my_djump_kf);
                // A wall kick is tried only when no ordinary jump is available. The left test uses
                // the same wall rule as horizontal movement (18 or 20 and up) and the right test
                // uses 19 and up, both checked at knee height y+10.
                if (tokugi_kabe_kick_f && !f)
                {
                    // 壁キック　壁に触れていれば反対の向きへ跳ぶ
                    i = fmap.getChipCodePixel(co_my.x - 1, co_my.y + 10, 0);
                    if (i == 18 || i >= 20)
                    {
                        // The player faces away from the wall and is pushed off at 50.
                        co_my.direction = 1;
                        co_my.vx = 50;
                        f = true;
                    }
                    else if (fmap.getChipCodePixel(co_my.x + 32, co_my.y + 10, 0) >= 19)
                    {
                        co_my.direction = 0;
                        co_my.vx = -50;
                        f = true;
                    }
                }
                if (f)
                {
                    // 走っていれば高いジャンプ、体当たり中なら大ジャンプ
                    hashigo_f = false;
                    // my_djump_kf is set again only once vy is no longer negative, so a double
                    // jump must wait until the player starts to fall.
                    my_djump_kf = false;
                    // Walking tops out at 40, so reaching 60 needs running speed. The high jump is
                    // -210 with tokugi_taiatari_f, -180 with tokugi_sjump_high_f, and -150
                    // otherwise.
                    if (Math.Abs(co_my.vx) >= 60 && (tokugi_taiatari_f || !tokugi_no_sjump_f))
                    {
                        co_my.vy = tokugi_taiatari_f ? -210 : tokugi_sjump_high_f ? -180 : -150;
                        my_jump_type = 2;
                        gs.playR(4);
                    }
                    else
                    {
                        // A normal jump and its sound are used when not moving fast enough for the
                        // high jump.
                        co_my.vy = -115;
                        my_jump_type = 1;
                        gs.playR(3);
                    }
                }
            }

            // On a ladder none of the wall, ceiling or floor tests run, and my_ground_f keeps its
            // value from before the climb.
            if (hashigo_f)
            {
                // はしごをのぼりおりする　上に出たら、はしごの上に立つ
                co_my.x = hashigo_cx * 32;
                if (gk.up_f) co_my.y -= 2;
                else if (gk.down_f) co_my.y += 2;
                // The test looks at the chip at the feet. Example when climbing off the top: y=95
                // puts the feet at 126, which is no longer ladder, and (95+31)/32*32 = 96 sets the
                // feet exactly on the top of the ladder cell.
                if (fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0) != 10)
                {
                    if (gk.up_f) co_my.y = (co_my.y + 31) / 32 * 32;
                    hashigo_f = false;
                }
                else if (gk.left_f || gk.right_f) hashigo_f = false;
            }
            else
            {
                // 左右の移動　加速と摩擦（no_run_f は加速なし）
                if (gk.left_f && !gk.right_f)
                {
                    // The target speed is 40, or 80 when double-tap running and no_run_f is off.
                    // Negative values mean left.
                    co_my.direction = 0;
                    i = my_run_left_f && !no_run_f ? -80 : -40;
                }
                else if (gk.right_f && !gk.left_f)
                {
                    co_my.direction = 1;
                    i = my_run_right_f && !no_run_f ? 80 : 40;
                }
                else if (lr_kkyf) i = co_my.direction == 0 ? -40 : 40; // リフトから向きを決めて跳んだ
                else i = 0;
                // With a direction held, acceleration is 10 with tokugi_kasoku_f and 5 otherwise.
                // With none held, friction is 5 on the ground and 1 in the air. Example: a ground
                // run at 80 with keys released stops in 16 frames.
                j = i != 0 ? (tokugi_kasoku_f ? 10 : 5) : (my_ground_f ? 5 : 1);
                // With no_run_f the target speed is applied at once, with no acceleration.
                if (no_run_f) co_my.vx = i;
                else if (co_my.vx < i) co_my.vx = Math.Min(co_my.vx + j, i);
                else if (co_my.vx > i) co_my.vx = Math.Max(co_my.vx - j, i);

                // ジェット　空中でスペースキーを押すと、燃料がある間上昇する
                if (jet_con == 100 && jet_fuel > 0 && gk.space_f && !my_ground_f && (gk.space_c == 1 || jet_fc > 0))
                {
                    // Thrust can only begin on the first frame of the space press; after that
                    // jet_fc keeps it going while the key stays down. The sound repeats every 20
                    // frames, starting at the first.
                    if (jet_fc % 20 == 0) gs.playR(26);
                    jet_fc++;
                    jet_fuel--;
                    // vy is set to the larger of vy-20 and -40, so the jet never lifts faster than
                    // -40. A faster upward jump is brought to -40.
                    co_my.vy = Math.Max(co_my.vy - 20, -40);
                }
                else jet_fc = 0;
                // ヒッププレスもどき　空中で下キーを押すと真下へ落ちる
                if (tokugi_hip_press_f && !my_ground_f && gk.down_c == 1)
                {
                    // Setting vy to 100, the normal falling cap, drops the player straight down at
                    // 10 pixels a frame.
                    co_my.vx = 0;
                    co_my.vy = 100;
                }
                // キーを離すとジャンプの上昇をやめる（my_jump_type 3 はリフトなどから跳んだ）
                if (co_my.con == 100 && my_jump_type != 3 && !water_f && !gk.tr1_f && co_my.vy < -40) co_my.vy = -40;
                // 落ちる速さの上限　水中と tokugi_ochiru_osoi_f はゆっくり
                co_my.vy = Math.Min(co_my.vy, water_f ? 20 : tokugi_ochiru_osoi_f ? 30 : 100);

                // 横に動いて、壁と床で止まる　左へは18と20以上、右へは19以上が壁
                co_my.x += co_my.vx / 10;
                // The left edge is tested at head height y and knee height y+10.
                i = fmap.getChipCodePixel(co_my.x, co_my.y, 0);
                j = fmap.getChipCodePixel(co_my.x, co_my.y + 10, 0);
                if (i == 18 || i >= 20 || j == 18 || j >= 20)
                {
                    // The player is pushed to the right edge of the blocking cell. Example: x=95
                    // sits in cell 2, so x becomes 64+32=96, and leftward speed is dropped.
                    co_my.x = co_my.x / 32 * 32 + 32;
                    co_my.vx = Math.Max(co_my.vx, 0);
                }
                // The right edge x+31 is tested at the same two heights.
                i = fmap.getChipCodePixel(co_my.x + 31, co_my.y, 0);
                j = fmap.getChipCodePixel(co_my.x + 31, co_my.y + 10, 0);
                if (i >= 19 || j >= 19)
                {
                    // Example: x=70 puts the right edge at 101, in cell 3, so x becomes 96-32=64,
                    // with the right edge at 95.
                    co_my.x = (co_my.x + 31) / 32 * 32 - 32;
                    co_my.vx = Math.Min(co_my.vx, 0);
                }
                if (co_my.vx != 0)
                {
                    // The direction codes are 0 left, 1 right, 2 up and 3 down. A result of 0 or
                    // more is taken as the corrected coordinate from a floor object, and a
                    // negative result means nothing blocked.
                    i = stopMyYuka(co_my.x, co_my.y, co_my.vx < 0 ? 0 : 1);
                    if (i >= 0)
                    {
                        co_my.x = i;
                        co_my.vx = 0;
                    }
                }

                // 縦に動く　下へは切り上げて、立っていても1ピクセル沈んで着地を調べる
                oy = co_my.y;
                // Downward steps round up. Example: a standing player has vy 6 after gravity and
                // still sinks (6+9)/10 = 1 pixel, so the landing test below runs every frame.
                // Upward steps truncate toward zero, so vy -5 does not move the player.
                co_my.y += co_my.vy > 0 ? (co_my.vy + 9) / 10 : co_my.vy / 10;
                // f keeps last frame's ground state, which decides below whether the player
                // follows a slope downward.
                f = my_ground_f;
                my_ground_f = false;
                if (co_my.y < oy)
                {
                    // 天井(18以上)　下から叩いた段 shitakara_cy は着地まで一度だけ
                    // 40 はアイテムを出し、20 はヘルメットで壊れる
                    i = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                    // Only chips 18 and up act as a ceiling. One-way chips such as 15 can be
                    // passed from below.
                    if (i >= 18)
                    {
                        // shitakara_cy is the row already hit. It is reset to -1 on landing, so
                        // staying pressed against a ceiling does not trigger the block again each
                        // frame.
                        if (shitakara_cy != co_my.y / 32)
                        {
                            shitakara_cy = co_my.y / 32;
                            if (i == 40) pushHatena(co_my.x + 15, co_my.y);
                            else if (i == 20 && my_helm_f) attackBlock(co_my.x + 15, co_my.y);
                        }
                        // The player's top is set to the bottom edge of the ceiling cell and
                        // upward speed stops.
                        co_my.y = co_my.y / 32 * 32 + 32;
                        co_my.vy = 0;
                    }
                    // Floor objects can also act as a ceiling.
                    i = stopMyYuka(co_my.x, co_my.y, 2);
                    if (i >= 0)
                    {
                        co_my.y = i;
                        co_my.vy = 0;
                    }
                }
                else
                {
                    // 着地　20以上のブロック、坂(18, 19)、上からだけの15とはしごの一番上、床
                    i = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);
                    // j is the top edge of the cell holding the feet (y+31).
                    j = (co_my.y + 31) / 32 * 32;
                    // Chip 15, and a ladder cell whose chip just above the player's head is not
                    // ladder, hold the player only when the feet were above j last frame. Example:
                    // oy=60 puts the feet at 91; the new y=66 gives j=96, and since 91<96 the
                    // player lands at y=64.
                    if (i >= 20 || ((i == 15 || (i == 10 && fmap.getChipCodePixel(co_my.x + 15, co_my.y - 1, 0) != 10)) && oy + 31 < j))
                    {
                        // チップの上に立つ　その段が坂なら続けて坂に乗る
                        co_my.y = j - 32;
                        my_ground_f = true;
                        // After landing on a cell top, the feet at j-1 are in the cell above, so
                        // that chip is read again to see whether it is a slope.
                        i = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);
                    }
                    if (i == 18 || i == 19)
                    {
                        // 坂　地面にいたなら坂に沿って下りる
                        j = getSakaY(co_my.x + 15, co_my.y + 31);
                        // The player lands on the slope if its surface is at or above the current
                        // y. A player who was grounded last frame is also pulled down onto it,
                        // which lets them walk down slopes.
                        if (j <= co_my.y || f)
                        {
                            co_my.y = j;
                            my_ground_f = true;
                        }
                    }
                    else if (f && !my_ground_f && ((i = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 63, 0)) == 18 || i == 19))
                    {
                        // 地面から下の段の坂へ下りる
                        co_my.y = getSakaY(co_my.x + 15, co_my.y + 63);
                        // A player who was grounded last frame and now has a slope one cell lower
                        // (at feet + 32) is snapped down onto it instead of dropping off.
                        my_ground_f = true;
                    }
                    i = stopMyYuka(co_my.x, co_my.y, 3);
                    // A floor object can only hold the player at or below their previous y, so it
                    // never lifts the player upward to land.
                    if (i >= 0 && i >= oy)
                    {
                        co_my.y = i;
                        my_ground_f = true;
                    }
                    if (my_ground_f)
                    {
                        // Landing stops the fall, lets the next ceiling hit count again and drops
                        // the direction held after leaving a lift.
                        co_my.vy = 0;
                        shitakara_cy = -1;
                        lr_kkyf = false;
                    }
                }
            }
            // This runs every frame, so falling or standing makes the double jump ready again.
            if (co_my.vy >= 0) my_djump_kf = true;

            // ドリル　地面の上で下キーを押すと、足元のブロック(20)を掘る
            if (my_drill_f && my_ground_f && gk.down_f) setAna2(co_my.x + 15, co_my.y + 32);
            // ファイヤーボール　X キー　j_fire_mkf が2ならまっすぐ飛ぶ弾
            // 画面に出せるのは1回分、横の火力5倍なら5回分　撃ち方(tokugi_way)の数ずつ撃つ
            if (my_fire_f && gk.tr2_c == 1)
            {
                // Only slots 0–7 are counted, as live fireballs of either kind.
                j = 0;
                for (i = 0; i < 8; i++) if (co_mym[i].con == 1000 || co_mym[i].con == 1100) j++;
                // Without tokugi_fire_h_f the limit is 0, so a new volley is allowed only when no
                // fireball is live. With it, a volley is allowed while at most 4 × tokugi_way are
                // live. Example: tokugi_way 3 allows firing with up to 12 live, but only 8 slots
                // exist.
                if (j <= tokugi_way * (tokugi_fire_h_f ? 4 : 0))
                {
                    j = 0;
                    // Up to tokugi_way free slots are filled. The second shot gets an extra -30 to
                    // vy and the third +30, on top of the speed setMyMissile gave.
                    for (i = 0; i < 8 && j < tokugi_way; i++)
                    {
                        if (co_mym[i].con == 0)
                        {
                            setMyMissile(tdb.getValueInt("j_fire_mkf") == 2 ? 1100 : 1000, co_my.x, co_my.y, i);
                            co_mym[i].vy += j == 1 ? -30 : j == 2 ? 30 : 0;
                            j++;
                        }
                    }
                    // The sound plays even if no slot was free.
                    gs.playR(23);
                }
            }
            // しっぽ　ファイヤーがない時は X キーで振り、振っている間 attackTail
            if (my_tail_f && !my_fire_f && gk.tr2_c == 1 && my_tail_c == 0)
            {
                // The tail swing starts only with no fireball power, and not while a swing is
                // already running.
                my_tail_c = 1;
                my_tail_yf = true;
                my_tail_direction = co_my.direction;
            }
            if (my_tail_c > 0)
            {
                // attackTail runs on each frame of the 12-frame swing, but my_tail_yf lets it
                // strike only one enemy per swing.
                attackTail(co_my.x, co_my.y);
                my_tail_c++;
                if (my_tail_c > 12)
                {
                    my_tail_c = 0;
                    my_tail_yf = false;
                }
            }
            // グレネード　C キーで投げて1つ使う
            if (my_grenade_count > 0 && tr3_c == 1)
            {
                // The grenade takes the first free slot among 0–7. If none is free the press is
                // lost and the count is kept.
                for (i = 0; i < 8; i++) if (co_mym[i].con == 0) break;
                if (i < 8)
                {
                    setMyMissile(1500, co_my.x, co_my.y, i);
                    my_grenade_count--;
                }
            }

            // コイン(9)、脱出口(8)、画面の下への落下
            i = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 15, 0);
            if (i == 9)
            {
                // The coin cell is set to 0 so it is taken once, worth 5 points.
                fmap.setChipCodePixel(0, co_my.x + 15, co_my.y + 15, 0);
                addScore(5);
                gs.playR(6);
            }
            else if (i == 8 && (config_clear_type == 1 || (config_clear_type == 2 && dassyutu_visible)))
            {
                // stage_cc set to 1 marks the stage as cleared. The exit counts only under clear
                // type 1, or under type 2 once dassyutu_visible is set.
                stage_cc = 1;
                gs.playR(2);
            }
            // Falling below miss_y causes a miss of type 0.
            if (co_my.y >= miss_y) setMyMiss(0);

            // ザンゾウ　速く上昇している間、記録される分だけ伸ばす（moveZan が縮める）
            if (co_my.vy <= -130)
            {
                // zan_kc equals 1 on alternate frames while moveZan runs, so the trail grows by at
                // most one step every two frames, to a maximum of 8.
                zan_f = true;
                if (zan_kc == 1 && zan_nagasa < 8) zan_nagasa++;
            }

            // ポーズ　立つ、歩く、ジャンプ、はしご、水中（110 は踏んだポーズのまま、落ち始めると100）
            if (co_my.con == 110 && co_my.vy >= 0) co_my.con = 100;
            // Poses: 104/105 swap every 8 pixels climbed, 106/107 swap with each stroke, 103 is in
            // the air, 101+gc_2 is walking and 100 is standing.
            if (co_my.con == 100)
            {
                if (hashigo_f) co_my.chip_code = 104 + co_my.y / 8 % 2;
                else if (water_f && !my_ground_f) co_my.chip_code = 106 + mizukaki_ac % 2;
                else if (!my_ground_f) co_my.chip_code = 103;
                else if (co_my.vx != 0) co_my.chip_code = 101 + gc_2;
                else co_my.chip_code = 100;
            }
            // The drawing mirror follows the facing: 0 is left and 1 is right.
            co_my.chip_code_r = co_my.direction;
        }

        // 主人公の画面位置補正
        void moveMySub()
        {
            // The player's screen position is computed from the view before this frame's scroll.
            co_my.view_x = co_my.x - fmap.view_x;
            co_my.view_y = co_my.y - fmap.view_y;
            // The view is dragged so the player stays between the min and max screen margins.
            // Example: with x=500, view_x=100 and a max of 320, the screen x is 400, so view_x
            // becomes 180.
            if (co_my.view_x < fmap.view_my_x_mini) fmap.view_x = co_my.x - fmap.view_my_x_mini;
            else if (co_my.view_x > fmap.view_my_x_max) fmap.view_x = co_my.x - fmap.view_my_x_max;
            if (co_my.view_y < fmap.view_my_y_mini) fmap.view_y = co_my.y - fmap.view_my_y_mini;
            else if (co_my.view_y > fmap.view_my_y_max) fmap.view_y = co_my.y - fmap.view_my_y_max;
            // The view is then clamped to the map's scroll limits, which win over the margins at
            // the map edges.
            if (fmap.view_x < fmap.view_x_mini) fmap.view_x = fmap.view_x_mini;
            else if (fmap.view_x > fmap.view_x_max) fmap.view_x = fmap.view_x_max;
            if (fmap.view_y < fmap.view_y_mini) fmap.view_y = fmap.view_y_mini;
            else if (fmap.view_y > fmap.view_y_max) fmap.view_y = fmap.view_y_max;
        }

        // 主人公の穴落ち 画面下へ穴、強制落下
        public void setMyMiss(int type)
        {
            // A second miss during a miss is ignored. The trail, barrier and jet are cancelled so
            // none of them survives into the miss.
            if (co_my.con >= 200) return; // 主人公がミスした直後は呼ばれない
            co_my.con = 200;
            co_my.c1 = 0;
            zan_f = false;
            varrier_con = 0;
            jet_fc = 0;
            gs.playR(24);

            // Type 0 moves the player 1024 pixels below the view, off screen, and stays in state
            // 200. Any type other than 0–4 also stays in state 200 without moving the player.
            if (type == 0)
            {
                co_my.x = fmap.view_x + 150;
                co_my.y = fmap.view_y + 1024;
            }
            else if (type == 1)
            {
                // Types 1, 3 and 4 only set a state and a pose. Type 2 adds the hop that moveMy
                // plays in state 220.
                co_my.con = 210;
                co_my.chip_code = 110;
            }
            else if (type == 2)
            {
                co_my.con = 220;
                co_my.vy = -105;
                co_my.chip_code = 110;
            }
            else if (type == 3)
            {
                co_my.con = 230;
                co_my.chip_code = 114;
            }
            else if (type == 4)
            {
                co_my.con = 240;
                co_my.chip_code = 115;
            }
        }

        /// <summary>
        /// Records the trail behind a fast-rising player in a ring of 16 entries (zan_x, zan_y,
        /// zan_chip_code, zan_chip_code_r), once every second frame. Once the rise slows past -100
        /// it shortens zan_nagasa, and it turns the trail off when the length reaches 0.
        /// </summary>
        public void moveZan()
        {
            if (!zan_f) return;
            zan_kc++;
            // zan_kc moves 0→1 and returns, then 1→2 and is reset, so one position is stored every
            // second frame.
            if (zan_kc < 2) return;
            zan_kc = 0;
            // The slot is written before it is advanced, so zan_p is the next slot to write, as
            // the drawing in makeGameScreen reads it.
            zan_x[zan_p] = co_my.x;
            zan_y[zan_p] = co_my.y;
            zan_chip_code[zan_p] = co_my.chip_code;
            zan_chip_code_r[zan_p] = co_my.chip_code_r;
            zan_p++;
            // The write index wraps after 16 entries.
            if (zan_p > 15) zan_p = 0;

            // The trail shrinks only once the upward speed falls below 10 pixels a frame. moveMy
            // grows it again while vy is -130 or less.
            if (co_my.vy > -100)
            {
                zan_nagasa--;
                if (zan_nagasa < 1) zan_f = false;
            }
        }

        // 主人公の尻尾攻撃
        // 尻尾が、しめっち等を叩く
        public void attackTail(int my_x, int my_y)
        {
            // my_tail_yf is cleared on the first hit, so this does nothing for the rest of the
            // swing.
            if (!my_tail_yf) return;

            int i;
            CharacterObject co;
            for (i = 0; i <= enemy_id_max; i++)
            {
                // Only enemies with con 1000 or more can be hit. Enemies already knocked into
                // state 510 are below that.
                if (co_enemy[i].con >= 1000)
                {
                    co = co_enemy[i];
                    if (Math.Abs(my_y - co.y) < 24)
                    {
                        bool yf = false;
                        if (my_tail_direction == 0)
                        {
                            // Facing left, the enemy's right edge must lie from 64 pixels left of
                            // the player to 16 pixels into the player. Facing right, the enemy's
                            // left edge must lie from 16 to 63 pixels right of x. The enemy must
                            // also be within 24 pixels vertically.
                            if (co.x + 31 >= my_x - 64 && co.x + 31 <= my_x + 16)
                            {
                                yf = true;
                            }
                        }
                        else
                        {
                            if (co.x < my_x + 64 && co.x >= my_x + 16)
                            {
                                yf = true;
                            }
                        }
                        if (yf)
                        {
                            my_tail_yf = false;  // 一度発動したらもう噛み付かない
                            // c3 is set to 1 for enemies in the 5000–6999 range and 0 otherwise,
                            // the same rule the missiles use for enemies they knock out.
                            if (co.con >= 5000 && co.con < 7000)
                            {
                                co.c3 = 1;
                            }
                            else
                            {
                                co.c3 = 0;
                            }
                            // State 510 knocks the enemy up at -120 and sideways at 20 in the
                            // tail's direction, with the sprite flipped to match.
                            co.con = 510;
                            co.vy = -120;
                            if (my_tail_direction == 1)
                            {
                                co.vx = 20;
                                co.chip_code_r = 0;
                            }
                            else
                            {
                                co.vx = -20;
                                co.chip_code_r = 1;
                            }
                            gs.playR(9);
                            // Only the first matching enemy in slot order is struck.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Breaks a block of chip 20 at the given pixel. If any of the cells above, left or right
        /// holds water, the gap becomes water (4); otherwise it becomes empty. Fragment effects 520
        /// and 570 are spawned at the cell's corner, and every enemy standing on the block is
        /// knocked out toward the side it stood on.
        /// </summary>
        public void attackBlock(int x, int y)
        {
            if (fmap.getChipCodePixel(x, y, 0) != 20) return;

            if (isWater(x, y - 32) || isWater(x - 32, y) || isWater(x + 32, y))
            {
                 fmap.setChipCodePixel(4, x, y, 0);
            }
            else
            {
                fmap.setChipCodePixel(0, x, y, 0);
            }
            gs.playR(16);

            int x2 = (x / 32) * 32;
            int y2 = (y / 32) * 32;
            setEnemyMissile(520, x2, y2);
            setEnemyMissile(570, x2, y2);

            for (int i = 0; i <= enemy_id_max; i++)
            {
                if (co_enemy[i].con >= 1000)
                {
                    CharacterObject cobj = co_enemy[i];
                    // "Standing on" means the enemy's y is exactly one cell above the block and
                    // its body overlaps the block's width with 4 pixels of slack on each side.
                    if (cobj.x + 31 >= x2 - 4 && cobj.x <= x2 + 31 + 4 && cobj.y == y2 - 32)
                    {
                        cobj.con = 510;
                        cobj.vy = -120;
                        // Enemies whose x is at or right of the block's left edge fly right, and
                        // the others fly left.
                        if (cobj.x >= x2)
                        {
                            cobj.vx = 20;
                            cobj.chip_code_r = 0;
                        }
                        else
                        {
                            cobj.vx = -20;
                            cobj.chip_code_r = 1;
                        }
                    }
                }
            }
        }

        // 坂道の y座標を返す　足の座標から求める
        int getSakaY(int ashimoto_x, int ashimoto_y)
        {
            // Returns the y that a 32-pixel-tall body should take so its feet rest on the surface
            // of the cell holding the foot point. It reads map_data directly, cell column w and
            // row n.
            int f, n, w;

            w = ashimoto_x / 32;
            n = ashimoto_y / 32;
            f = fmap.map_data[w, n, 0];

            if (f == 18)
            {
                int x = ashimoto_x - w * 32;
                // Chip 18 rises to the right. Example: in row n=5, offset 0 gives 32+128=160 (feet
                // at the cell bottom) and offset 31 gives 1+128=129 (feet at the cell top).
                return 32 - x + (n - 1) * 32;
            }
            else if (f == 19)
            {
                int x = ashimoto_x - w * 32;
                // Chip 19 falls to the right. In row 5, offset 0 gives 129 and offset 31 gives
                // 160.
                return x + 1 + (n * 32 - 32);
            }
            else if (f >= 20) return n * 32 - 32;
            else return n * 32;
        }

        /// <summary>
        /// Tells whether the cell at a pixel counts as water. Chip 4 is water. Chips 7–9 count as
        /// water when the cell to the left is water, chip 5 when the cell above is water, and chip
        /// 6 when the cell below is water. Chips 10–19 count when the cell to the left or the right
        /// is water. Anything else is dry.
        /// </summary>
        public bool isWater(int x, int y)
        {
            int w_x = x / 32;
            int w_y = y / 32;
            int f = fmap.map_data[w_x, w_y, 0];
            if (f == 4)
            {
                return true;
            }
            else if (f >= 7 && f <= 9)
            {
                if (fmap.map_data[w_x - 1, w_y, 0] == 4)
                {
                    return true;
                }
            }
            else if (f == 5)
            {
                if (fmap.map_data[w_x, w_y - 1, 0] == 4)
                {
                    return true;
                }
            }
            else if (f == 6)
            {
                if (fmap.map_data[w_x, w_y + 1, 0] == 4)
                {
                    return true;
                }
            }
            else if (f >= 10 && f <= 19)
            {
                if (fmap.map_data[w_x - 1, w_y, 0] == 4 ||
                    fmap.map_data[w_x + 1, w_y, 0] == 4)
                {
                    return true;
                }
            }
            return false;
        }

        //**********************************
        // 主人公のミサイル
        //**********************************
        public void setMyMissile(int con, int x, int y, int id)
        {
            // A busy slot is left untouched and mym_total is not increased.
            CharacterObject cobj = co_mym[id];
            if (cobj.con > 0) return;
            cobj.con = con;
            cobj.x = x;
            cobj.y = y;

            switch (con)
            {
                // A fireball arcs up at -85 and adds 40 to the player's speed in the facing
                // direction. Its speed is at least 20 either way. Example: facing right while
                // moving at -30 gives 10, which becomes 20; facing left while moving at 30 gives
                // -10, which becomes -20.
                case 1000:
                    cobj.vy = -85;
                    if (co_my.direction == 0) cobj.vx = co_my.vx - 40;
                    else cobj.vx = co_my.vx + 40;
                    if (Math.Abs(cobj.vx) < 20)
                    {
                        if (cobj.vx >= 0) cobj.vx = 20;
                        else cobj.vx = -20;
                    }
                    break;
                // A straight shot has no vertical speed and adds 50 in the facing direction. If
                // the result is under 30 either way it is set to ±40.
                case 1100:
                    cobj.vy = 0;
                    if (co_my.direction == 0) cobj.vx = co_my.vx - 50;
                    else cobj.vx = co_my.vx + 50;
                    if (Math.Abs(cobj.vx) < 30)
                    {
                        if (cobj.vx >= 0) cobj.vx = 40;
                        else cobj.vx = -40;
                    }
                    break;
                case 1500:
                    cobj.vy = 0;
                    // kx is where the throw started. moveMyMissile makes the grenade burst 256
                    // pixels from it.
                    cobj.kx = x; // 射程位置保持用
                    if (co_my.direction == 0) cobj.vx = co_my.vx - 90;
                    else cobj.vx = co_my.vx + 90;
                    // Grenade speed is the player's speed plus 90 toward the facing, kept between
                    // 100 and 160 either way.
                    if (Math.Abs(cobj.vx) < 100)
                    {
                        if (cobj.vx >= 0) cobj.vx = 100;
                        else cobj.vx = -100;
                    }
                    if (cobj.vx < -160) cobj.vx = -160;
                    else if (cobj.vx > 160) cobj.vx = 160;
                    break;
            }
            mym_total++;
        }

        void moveMyMissile()
        {
            // The loop covers slots 0–8. Any shot removed during the pass lowers mym_total.
            if (mym_total < 1) return;

            int i, vy;
            int f1;
            int yuka_f1;
            int m;

            CharacterObject cobj_mym;
            CharacterObject cobj1;

            for (i = 0; i < 9; i++)
            {
                cobj_mym = co_mym[i];
                if (cobj_mym.con == 0)
                {
                    continue;
                }

                switch (cobj_mym.con)
                {
                    case 1000:
                        cobj_mym.chip_code = 130 + gc_4;
                        // Leftward fireball. Before moving, if the center would cross into the
                        // next column to the left and the chip under it is 19 (high on the left),
                        // the fireball is lifted to sit on that cell and bounces, so it climbs the
                        // slope edge instead of entering it.
                        if (cobj_mym.vx <= 0)
                        {
                            cobj_mym.chip_code_r = 0;
                            if (((cobj_mym.x + 15) / 32) > ((cobj_mym.x + cobj_mym.vx / 10 + 15) / 32))
                            {
                                if (fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0) == 19)
                                {
                                    // The fireball is 24 pixels tall (bottom at y+23). Cell top
                                    // minus 24 puts its bottom one pixel above the cell.
                                    cobj_mym.y = ((cobj_mym.y + 23) / 32) * 32 - 24;
                                    cobj_mym.vy = -95;
                                }
                            }
                            cobj_mym.x = cobj_mym.x + cobj_mym.vx / 10;
                            f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0);
                            if (f1 == 18 || f1 == 19)
                            {
                                // getSakaY gives the top for a 32-tall body, so adding 8 fits the
                                // 24-tall fireball onto the slope surface.
                                cobj_mym.y = getSakaY(cobj_mym.x + 15, cobj_mym.y + 23) + 8;
                            }
                            // Gravity is 5 a frame and the fall is capped at 100. The upward step
                            // is limited to 6 pixels even though vy starts at -85 or -95.
                            cobj_mym.vy = cobj_mym.vy + 5;  // 重力値
                            if (cobj_mym.vy > 100) cobj_mym.vy = 100;
                            vy = cobj_mym.vy / 10;
                            if (vy < -6) vy = -6;
                            cobj_mym.y = cobj_mym.y + vy;

                            // 上にブロックがあったら消滅
                            if (cobj_mym.vy <= 0)
                            {
                                f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 8, 0);
                                yuka_f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0);
                                if (f1 >= 20 ||
                                    (yuka_f1 >= 20 && yuka_f1 != 15))
                                {
                                    cobj_mym.con = 0;
                                }
                            }
                            // 下がブロックだったら、着地
                            else
                            {
                                // While falling, blocks, ladders (10) and one-way chips (15) all
                                // bounce the fireball back up at -95. A slope bounces it only when
                                // its surface lies above the fireball's current y.
                                f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0);
                                if (f1 >= 20 ||
                                    f1 == 10 || f1 == 15)
                                {
                                    cobj_mym.y = ((cobj_mym.y + 23) / 32) * 32 - 24;
                                    cobj_mym.vy = -95;
                                }
                                else if (f1 == 18 || f1 == 19)
                                {
                                    vy = getSakaY(cobj_mym.x + 15, cobj_mym.y + 23) + 8;
                                    if (vy < cobj_mym.y)
                                    {
                                        cobj_mym.y = vy;
                                        cobj_mym.vy = -95;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The rightward branch mirrors the left one, but climbs chip 18, which
                            // is high on the right.
                            cobj_mym.chip_code_r = 1;
                            if (((cobj_mym.x + 15) / 32) < ((cobj_mym.x + cobj_mym.vx / 10 + 15) / 32))
                            {
                                if (fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0) == 18)
                                {
                                    cobj_mym.y = ((cobj_mym.y + 23) / 32) * 32 - 24;
                                    cobj_mym.vy = -95;
                                }
                            }
                            cobj_mym.x = cobj_mym.x + cobj_mym.vx / 10;
                            f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0);
                            if (f1 == 18 || f1 == 19)
                            {
                                cobj_mym.y = getSakaY(cobj_mym.x + 15, cobj_mym.y + 23) + 8;
                            }
                            cobj_mym.vy = cobj_mym.vy + 5;  // 重力値
                            if (cobj_mym.vy > 100) cobj_mym.vy = 100;
                            vy = cobj_mym.vy / 10;
                            if (vy < -6) vy = -6;
                            cobj_mym.y = cobj_mym.y + vy;

                            // 上にブロックがあったら消滅
                            if (cobj_mym.vy <= 0)
                            {
                                f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 8, 0);
                                yuka_f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0);
                                if (f1 >= 20 ||
                                    (yuka_f1 >= 20 && yuka_f1 != 15))
                                {
                                    cobj_mym.con = 0;
                                }
                            }
                            // 下がブロックだったら、着地
                            else
                            {
                                f1 = fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 23, 0);
                                if (f1 >= 20 || f1 == 10 || f1 == 15)
                                {
                                    cobj_mym.y = ((cobj_mym.y + 23) / 32) * 32 - 24;
                                    cobj_mym.vy = -95;
                                }
                                else if (f1 == 18 || f1 == 19)
                                {
                                    vy = getSakaY(cobj_mym.x + 15, cobj_mym.y + 23) + 8;
                                    if (vy < cobj_mym.y)
                                    {
                                        cobj_mym.y = vy;
                                        cobj_mym.vy = -95;
                                    }
                                }
                            }
                        }

                        // 水中判定
                        if (tdb.getValueInt("j_fire_mkf") != 2)
                        {
                            if (isWater(cobj_mym.x + 15, cobj_mym.y + 23))
                            {
                                cobj_mym.con = 0;
                            }
                        }
                        // Arcing fireballs are removed only when off screen horizontally, so they
                        // can fall below the view.
                        if (cobj_mym.x + 31 < fmap.view_x ||
                            cobj_mym.x >= fmap.view_x + system_screen_width)
                        {
                            cobj_mym.con = 0;
                        }
                        break;

                    case 1100:
                        cobj_mym.chip_code = 130 + gc_4;
                        if (cobj_mym.vx <= 0)
                        {
                            cobj_mym.chip_code_r = 0;
                        }
                        else
                        {
                            cobj_mym.chip_code_r = 1;
                        }
                        // The straight shot moves in a line, with no gravity or slopes.
                        cobj_mym.x = cobj_mym.x + cobj_mym.vx / 10;
                        cobj_mym.y = cobj_mym.y + cobj_mym.vy / 10;

                        // ブロックに当たったら消滅
                        if (fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 15, 0) >= 20)
                        {
                            cobj_mym.con = 0;
                        }
                        // 水中判定
                        else if (tdb.getValueInt("j_fire_mkf") != 2)
                        {
                            if (isWater(cobj_mym.x + 15, cobj_mym.y + 23))
                            {
                                cobj_mym.con = 0;
                            }
                        }
                        // The straight shot is removed when off screen in any direction.
                        if (cobj_mym.x + 31 < fmap.view_x ||
                            cobj_mym.x >= fmap.view_x + system_screen_width ||
                            cobj_mym.y + 31 < fmap.view_y ||
                            cobj_mym.y >= fmap.view_y + system_screen_height)
                        {
                            cobj_mym.con = 0;
                        }
                        break;

                    // The grenade flies level. It turns into an explosion (2000, starting radius
                    // c4=30) after 256 pixels of travel, at the view edge (clamped there), or on
                    // any chip of 18 or more (pulled back beside that cell).
                    case 1500:
                        cobj_mym.chip_code = 137 + gc_2;
                        cobj_mym.x = cobj_mym.x + cobj_mym.vx / 10;
                        if (cobj_mym.vx < 0)
                        {
                            cobj_mym.chip_code_r = 0;
                            if (cobj_mym.x <= cobj_mym.kx - 256)
                            {
                                cobj_mym.con = 2000;
                                cobj_mym.c4 = 30;
                            }
                            if (cobj_mym.x <= fmap.view_x)
                            {
                                cobj_mym.x = fmap.view_x;
                                cobj_mym.con = 2000;
                                cobj_mym.c4 = 30;
                            }
                            if (fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 15, 0) >= 18)
                            {
                                // Example, moving left: x+15 = 100 lies in cell 3, so x = 96+32-15
                                // = 113, and the center lands just right of the cell.
                                cobj_mym.x = ((cobj_mym.x + 15) / 32) * 32 + 32 - 15;
                                cobj_mym.con = 2000;
                                cobj_mym.c4 = 30;
                            }
                        }
                        else
                        {
                            cobj_mym.chip_code_r = 1;
                            if (cobj_mym.x >= cobj_mym.kx + 256)
                            {
                                cobj_mym.con = 2000;
                                cobj_mym.c4 = 30;
                                cobj_mym.c1 = 0;
                            }
                            if (cobj_mym.x >= fmap.view_x + system_screen_width - 32)
                            {
                                cobj_mym.x = fmap.view_x + system_screen_width - 32;
                                cobj_mym.con = 2000;
                                cobj_mym.c4 = 30;
                            }
                            if (fmap.getChipCodePixel(cobj_mym.x + 15, cobj_mym.y + 15, 0) >= 18)
                            {
                                cobj_mym.x = ((cobj_mym.x + 15) / 32) * 32 - 16;
                                cobj_mym.con = 2000;
                                cobj_mym.c4 = 30;
                            }
                        }
                        break;

                    case 2000:
                        // The explosion's c1 flips every frame. c4, the blast radius used for hits
                        // below, grows by 5 a frame until 90 and then more slowly (4, 3, 2, 1).
                        // From 170 it grows only on every other frame, and the explosion ends when
                        // c4 reaches 180.
                        cobj_mym.chip_code = 2000;
                        if (cobj_mym.c1 == 0) cobj_mym.c1 = 1;
                        else cobj_mym.c1 = 0;
                        if (cobj_mym.c4 < 90) cobj_mym.c4 += 5;
                        else if (cobj_mym.c4 < 100) cobj_mym.c4 += 4;
                        else if (cobj_mym.c4 < 120) cobj_mym.c4 += 3;
                        else if (cobj_mym.c4 < 145) cobj_mym.c4 += 2;
                        else if (cobj_mym.c4 < 170) cobj_mym.c4 += 1;
                        else if (cobj_mym.c4 < 180)
                        {
                            if (cobj_mym.c1 == 1) cobj_mym.c4++;
                        }
                        else
                        {
                            cobj_mym.con = 0;
                        }
                        // c3 stays 200 until the radius reaches 130, then equals (180-c4)*4.
                        // Example: 200 at 130, 100 at 155, 0 at 180.
                        cobj_mym.c3 = 200;
                        if (cobj_mym.c4 >= 130)
                        {
                            cobj_mym.c3 = (180 - cobj_mym.c4) * 4;
                        }
                        break;
                }// switch end

                // A shot removed inside the switch is uncounted here and skips all hit tests.
                if (cobj_mym.con == 0)
                {
                    mym_total--;
                    continue;
                }

                int distance;

                // ミサイルが敵に当たる
                if (cobj_mym.con >= 1000 && cobj_mym.con < 2000)
                {
                    for (m = 0; m <= enemy_id_max; m++)
                    {
                        if (co_enemy[m].con >= 1000)
                        {
                            cobj1 = co_enemy[m];
                            // The hit box is under 24 pixels apart horizontally and under 20
                            // vertically. The first enemy found in slot order takes the hit.
                            if (Math.Abs(cobj1.x - cobj_mym.x) < 24 &&
                                Math.Abs(cobj1.y - cobj_mym.y) < 20)
                            {
                                // 敵に当たった
                                if (cobj_mym.con == 1500)
                                {
                                    // A grenade bursts where it hits. Other shots vanish, and
                                    // removing them here means the floor and boss tests below skip
                                    // them.
                                    cobj_mym.con = 2000;
                                    cobj_mym.c4 = 30;
                                }
                                else
                                {
                                    cobj_mym.con = 0;
                                    mym_total--;
                                }
                                if (cobj1.con >= 3000 && cobj1.con < 4000)
                                {
                                    break; // 平成ピー まわりに影響なし
                                }
                                else
                                {
                                    if (cobj1.con >= 5000 && cobj1.con < 7000)
                                    {
                                        cobj1.c3 = 1;
                                    }
                                    else
                                    {
                                        cobj1.c3 = 0;
                                    }
                                    // As with the tail, the enemy is knocked into state 510 and
                                    // flies in the shot's direction of travel.
                                    cobj1.con = 510;
                                    cobj1.vy = -120;
                                    if (cobj_mym.vx >= 0)
                                    {
                                        cobj1.vx = 20;
                                        cobj1.chip_code_r = 0;
                                    }
                                    else
                                    {
                                        cobj1.vx = -20;
                                        cobj1.chip_code_r = 1;
                                    }
                                    gs.playR(9);
                                    break;
                                }
                            }
                        }
                    }// 敵と重なるかどうかの検査終了

                }// if 重なるかどうかの検査グレネードバージョン開始

                else if (cobj_mym.con == 2000)
                {
                    // The explosion checks every enemy every frame with no break, so all enemies
                    // inside radius c4 are hit. Once knocked into 510 they fall below 1000 and are
                    // not hit again.
                    for (m = 0; m <= enemy_id_max; m++)
                    {
                        if (co_enemy[m].con >= 1000)
                        {
                            cobj1 = co_enemy[m];
                            distance = (int)(Math.Sqrt(Math.Pow((cobj1.x - cobj_mym.x), 2.0) +
                                                       Math.Pow((cobj1.y - cobj_mym.y), 2.0)));
                            if (distance <= cobj_mym.c4)
                            {
                                if (cobj1.con >= 5000 && cobj1.con < 7000)
                                {
                                    cobj1.c3 = 1;
                                }
                                else
                                {
                                    cobj1.c3 = 0;
                                }
                                cobj1.con = 510;
                                cobj1.vy = -120;
                                // Enemies right of the blast center are pushed right at 30, and
                                // those left of it are pushed left at 20.
                                if (cobj_mym.x <= cobj1.x)
                                {
                                    cobj1.vx = 30;
                                    cobj1.chip_code_r = 0;
                                }
                                else
                                {
                                    cobj1.vx = -20;
                                    cobj1.chip_code_r = 1;
                                }
                                gs.playR(9);
                            }
                        }
                    }
                    // 敵ミサイルと重なった場合
                    if (em_total >= 1)
                    {
                        // Enemy missiles in states 1000–1999 within c4-4 of the blast center are
                        // erased from the 80 co_em slots, and em_total is kept in step.
                        for (m = 0; m < 80; m++)
                        {
                            if (co_em[m].con >= 1000 && co_em[m].con < 2000)
                            {
                                cobj1 = co_em[m];
                                distance = (int)(Math.Sqrt(Math.Pow((cobj1.x - cobj_mym.x), 2.0) +
                                                           Math.Pow((cobj1.y - cobj_mym.y), 2.0)));
                                if (distance <= cobj_mym.c4 - 4)
                                {
                                    cobj1.con = 0;
                                    em_total--;
                                }
                            }
                        }
                    }
                }

                // ミサイルが床のブロック(消えるブロックではない)に当たる
                if (cobj_mym.con >= 1000 && cobj_mym.con < 2000)
                {
                    for (m = 0; m <= yuka_id_max; m++)
                    {
                        CharacterObject cobj_yuka = co_yuka[m];
                        // Floor objects in states 1000 through 2000 are considered, and only while
                        // view_x lies between the object's start_x and c4.
                        if (cobj_yuka.con >= 1000 && cobj_yuka.con <= 2000)
                        {
                            if (fmap.view_x >= (cobj_yuka.start_x) &&
                                fmap.view_x <= (cobj_yuka.c4))
                            {
                                // The shot's box is taken as x+4..x+23 and y+4..y+23 against the
                                // object's full width and height.
                                if ((cobj_mym.x + 23) >= cobj_yuka.x &&
                                    (cobj_mym.x + 4) < (cobj_yuka.x + cobj_yuka.width) &&
                                    (cobj_mym.y + 23) >= cobj_yuka.y &&
                                    (cobj_mym.y + 4) < (cobj_yuka.y + cobj_yuka.height))
                                {
                                    if (cobj_mym.con == 1500)
                                    {
                                        cobj_mym.con = 2000;
                                        cobj_mym.c4 = 30;
                                        break;
                                    }
                                    else
                                    {
                                        cobj_mym.con = 0;
                                        mym_total--;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // ミサイルが、ボスに当たった
                if (cobj_mym.con >= 1000 && cobj_mym.con < 2000)
                {
                    // The boss can be hit in state 500 and up, except state 600, which is the
                    // state a hit sets, and only while hp is above 0.
                    if (co_boss.con >= 500 &&
                        co_boss.con != 600 &&
                        co_boss.hp > 0)
                    {
                        // The boss's 64-pixel box is shrunk by 8 on each side before being
                        // compared with the shot's 32-pixel box.
                        if (cobj_mym.x <= co_boss.x + 64 - 8 &&
                            (cobj_mym.x + 31) >= (co_boss.x + 8) &&
                            cobj_mym.y <= co_boss.y + 64 - 8 &&
                            (cobj_mym.y + 31) >= (co_boss.y + 8))
                        {
                            if (cobj_mym.con == 1500)
                            {
                                cobj_mym.con = 2000;
                                cobj_mym.c4 = 30;
                                switch (tdb.getValueInt("grenade_type"))
                                {
                                    case 2:
                                    case 4:
                                    // For grenade types 2, 4 and 6, continue moves straight to the
                                    // next shot, so the grenade bursts but the boss is not knocked
                                    // back.
                                    case 6: continue;
                                }
                                // A grenade hit puts the boss in state 600 with a small knockback
                                // in the grenade's direction and c1 reset. A fireball that hits
                                // the boss just disappears here.
                                co_boss.con = 600;
                                if (cobj_mym.vx >= 0) co_boss.vx = 10;
                                else co_boss.vx = -10;
                                co_boss.vy = -60;
                                co_boss.c1 = 0;
                                gs.playR(9);
                            }
                            else
                            {
                                cobj_mym.con = 0;
                                mym_total--;
                            }
                        }
                    }
                }
            }// for( i=0 ; i < 9 ; i++ ) end
        }

        //********************************************
        // 敵キャラクター
        //********************************************
        // 引数 con = 敵キャラの種類を表す番号 x = 発生位置 左下が原点
        // 引数 con が大きいものは、動作が複雑だったり特殊な効果など
        public void setEnemy(int con, int x, int y)
        {
            // Takes the first free slot (con 0) below enemy_count. When every slot is busy the
            // spawn is silently dropped.
            int i = 0;
            for (i = 0; i < enemy_count; i++)
            {
                if (co_enemy[i].con == 0)
                {
                    break;
                }
            }
            // 発生に失敗した場合
            if (i >= enemy_count)
            {
                return;
            }
            // 今まで使われていなかった枠を初めて使用する場合
            if (i > enemy_id_max)
            {
                // enemy_id_max is the highest slot ever used, so the enemy loops only need to run
                // up to it.
                enemy_id_max = i;
            }

            CharacterObject cobj1 = co_enemy[i];
            cobj1.init();
            // Every new enemy starts in state 10. The kind is kept in start_con, and start_x is
            // one screen width plus 32 to the left of the spawn x, used for restarting.
            cobj1.con = 10;
            cobj1.start_con = con;   // 再スタートする場合
            cobj1.start_x = x - system_screen_width - 32; // 再スタートする場合
            cobj1.x = x;
            cobj1.y = y;

            switch (con)
            {
                case 1100: // タートル(飛行なし)
                    // The cases set different start kinds or offsets. For example, 1101 and 1102
                    // shift the spawn 80 and 160 pixels right and restart as 1140.
                    cobj1.start_con = 1140;
                    break;
                case 1101: // タートル(飛行なし)
                    cobj1.start_con = 1140;
                    cobj1.x = x + 80;
                    break;
                case 1102: // タートル(飛行なし)
                    cobj1.start_con = 1140;
                    cobj1.x = x + 160;
                    break;
                case 1200:  // プクー
                    cobj1.x = x - 10;
                    cobj1.ky = cobj1.y;
                    cobj1.vy = -20;
                    break;
                case 1301: // まわり影響しない平成ピー向き(左)
                    cobj1.start_con = 1300;
                    cobj1.x = x + 64 + 4;
                    cobj1.y = y - 32;
                    break;
                case 1302: // まわり影響しない平成ピー向き(下)
                    cobj1.start_con = 1300;
                    cobj1.x = x + 128;
                    cobj1.y = y + 32 - 4;
                    break;
                case 1400: // 飛行キャタにゃん
                    cobj1.start_con = 1410;
                    cobj1.c1 = 100; // ステージ開始直後はランダム
                    break;
                case 1600: // パタやん
                    cobj1.vx = -30;
                    cobj1.c2 = 20; // 浮かび上がるまでの時間
                    break;
                case 1700:
                    cobj1.start_con = 1740;
                    break;
                case 1900: // おいかけん
                    cobj1.kx = cobj1.x; //発生位置を保持
                    break;
                case 2000: // ファイゴン
                    cobj1.c2 = 80; // ピストン制御
                    break;
                case 3000: // 鬼火
                    cobj1.kx = cobj1.x; //発生位置を保持
                    cobj1.vx = -10;
                    cobj1.y -= (32 / 2); // 鬼火と出現位置を合わせる
                    break;
                case 5000: // しめっち 赤
                    // This kind starts in state 5300 instead of state 10.
                    cobj1.con = 5300; // おりーぶJゲットするまで　休眠中(アニメなし)
                    break;
            }
            // An enemy whose final x lies in the map's last column or beyond is freed at once.
            if (cobj1.x >= (fmap.map_width - 1) * 32)
            {
                cobj1.con = 0;
            }
        }

        // キャラクターが消えて再度発生する場合
        // その時、所定の移動方向に移動するように初期速度を指定する必要がある
        public void setEnemy(int con, int x, int y, int vx, int vy)
        {
            // Uses the same slot search and common setup as the three-argument overload. Only
            // kinds 1130, 1610 and 2130 use vx and vy; any other kind ignores them.
            int i = 0;
            for (i = 0; i < enemy_count; i++)
            {
                if (co_enemy[i].con == 0)
                {
                    break;
                }
            }
            // 発生に失敗した場合
            if (i >= enemy_count)
            {
                return;
            }
            // 今まで使われていなかった枠を初めて使用する場合
            if (i > enemy_id_max)
            {
                enemy_id_max = i;
            }

            CharacterObject cobj1 = co_enemy[i];
            cobj1.init();
            cobj1.con = 10;
            cobj1.start_con = con;   // 再スタートする場合
            cobj1.start_x = x - system_screen_width - 32; // 再スタートする場合
            cobj1.x = x;
            cobj1.y = y;

            switch (con)
            {
                case 1130: // タートル(飛行あり)
                    cobj1.start_con = 1130;
                    // kx holds the spawn x in tenths of a pixel, the same unit as the velocities.
                    cobj1.kx = x * 10; // Yはkyを使わないので kyと同じ用途
                    cobj1.vx = vx;
                    cobj1.vy = vy;
                    break;
                case 1610: // 特殊パタやん
                    cobj1.start_con = 1610;
                    cobj1.kx = x * 10; // Yはkyを使わないので kyと同じ用途
                    cobj1.vx = vx;
                    cobj1.vy = vy;
                    break;
                case 2130: // 特殊ノコゴン
                    cobj1.start_con = 2130;
                    cobj1.kx = x * 10; // Yはkyを使わないので kyと同じ用途
                    cobj1.vx = vx;
                    cobj1.vy = vy;
                    break;
            }
            // The same last-column rule as the other overload frees the slot.
            if (cobj1.x >= (fmap.map_width - 1) * 32)
            {
                cobj1.con = 0;
            }
        }
    }
}

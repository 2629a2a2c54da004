/*
 * Each call to moveYuka updates every active floor object in co_yuka and settles how it touches
 * the player object co_my; the file also holds helpers for the hatena slots and for placing the
 * boss. moveYuka walks indices 0 to yuka_id_max. For each floor it first checks whether the player
 * stands on it, then picks a case by con that moves the floor and sets chip_code. Rideable cases
 * then either carry the rider along or call pushMyYuka to move the player out of the floor's box.
 * stopMyYuka runs the same box test for a probe position and only reports a coordinate, setHatena
 * fills slots that pushHatena later uses up, and setBoss places co_boss and sets the slock fields.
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
        //床の動き設定
        void moveYuka()
        {
            // For floor i, the standing check runs just before its case, so a yuka_ride_id == i
            // test inside the case sees this call's positions. If a later floor also matches, it
            // overwrites yuka_ride_id, so the last matching index in the array wins.
            int i;
            int c;
            int cx, cy, px, py, dx, dy;
            CharacterObject co;
   

            
            // -1 means the player stands on no floor. Every case compares yuka_ride_id with its
            // own index, so it has to be cleared before the loop starts rebuilding it.
            yuka_ride_id = -1;
            
            //すべての床をチェック
            for (i = 0; i <= yuka_id_max; i++)
            {
                // A floor is updated only when con is nonzero and either config_scroll_area is 2
                // to 5 or fmap.view_x lies between co.start_x and co.c4. Any other floor keeps its
                // state unchanged until the view comes back into that range.
                co = co_yuka[i];

                //床が使用中なら
                if (co.con != 0)
                {
                    //画面の表示の壁のタイプならすべてスクロール
                    //そうでないなら画面上に表示されている場合のみ
                    if( ( (config_scroll_area >= 2 && config_scroll_area <= 5)) || (fmap.view_x >= co.start_x && fmap.view_x <= co.c4) )
                    {

                        //床にまさお君が乗っているかどうかのチェック
                        if (co.con >= 1000)
                        {
                            // Only floors with con of 1000 or more can be stood on. The player is
                            // on top when its bottom (y + 32) equals the floor's top exactly and
                            // its centre column x + 15 lies in [x, x + width). For example, a
                            // floor at x 320 with width 96 accepts centres 320 to 415.
                            if (co_my.y + 32 == co.y)
                            {
                                if (co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                {
                                    yuka_ride_id = i;
                                }
                            }
                        }

                        // The cases below 1000 never take part in the standing check above. Each
                        // rideable case applies its rider and push code only while co_my.con is
                        // between 100 and 199.
                        switch (co.con)
                        {

                            // 1510 has no code, so the floor keeps the position and chip_code it
                            // had when the 1500 case switched to it. Because con is still 1000 or
                            // more, it can still be stood on.
                            case 1510:
                                break;

                            case 500:
                                // The object never moves; only its image index changes, as an
                                // offset from 2000 by gc_2s.
                                co.chip_code = 2000 + gc_2s;
                                break;

                            //ヒント床
                            case 600:
                                // c3 sets both the image offset from 36 and the hitokoto_id
                                // recorded below.
                                co.chip_code = 36 + co.c3;

                                // chip_code_r becomes 0 while the player's x is left of the
                                // floor's x + 16, otherwise 1.
                                if (co_my.x < co.x + 16)
                                {
                                    co.chip_code_r = 0;
                                }
                                else
                                {
                                    co.chip_code_r = 1;
                                }
                                // The range is player x from co.x - 80 to co.x + 64 with a
                                // vertical gap under 32 pixels. For example, an object at x 640
                                // triggers for player x 560 to 704.
                                if (co.x - 80 <= co_my.x && co.x + 64 >= co_my.x && Math.Abs(co_my.y - co.y) < 32)
                                {
                                    // hitokoto_y is picked only when system_screen_size is 1 and
                                    // hitokoto_c is already 0, so it stays fixed while the counter
                                    // is being refreshed. It is 1 when the player is less than 216
                                    // pixels below view_y, otherwise 0.
                                    if( system_screen_size == 1 && hitokoto_c == 0 )
                                    {
                                        if (co_my.y - fmap.view_y < 216 )
                                        {
                                            hitokoto_y = 1;
                                        }
                                        else
                                        {
                                            hitokoto_y = 0;
                                        }
                                    }
                                    // Refreshed every frame while the player stays in range. The
                                    // message stays up for 12 frames after leaving, as mainLoop
                                    // counts hitokoto_c down once a frame.
                                    hitokoto_c = 12;
                                    hitokoto_id = co.c3;
                                }
                                break;

                            //土管
                            case 700:
                                // Every frame, this writes the object's own map cell (x / 32, y /
                                // 32) and the cell to its right, using a pair of chip codes chosen
                                // by c3. A c3 outside 0 to 3 leaves the map unchanged. For
                                // example, x 640 and y 320 write cells [20,10] and [21,10].
                                co.chip_code = 2100;

                                switch (co.c3)
                                {

                                    case 0:
                                        fmap.map_data[co.x / 32, co.y / 32, 0] = 60;
                                        fmap.map_data[co.x / 32 + 1, co.y / 32, 0] = 61;
                                        break;
                                    case 1:
                                        fmap.map_data[co.x / 32, co.y / 32, 0] = 62;
                                        fmap.map_data[co.x / 32 + 1, co.y / 32, 0] = 63;
                                        break;
                                    case 2:
                                        fmap.map_data[co.x / 32, co.y / 32, 0] = 64;
                                        fmap.map_data[co.x / 32 + 1, co.y / 32, 0] = 65;
                                        break;
                                    case 3:
                                        fmap.map_data[co.x / 32, co.y / 32, 0] = 66;
                                        fmap.map_data[co.x / 32 + 1, co.y / 32, 0] = 67;
                                        break;
                                }
                                // Capture needs four things: the player stands exactly on the top
                                // (y equals co.y - 32), its x is within 3 pixels of co.x + 16,
                                // dokan_cid is not already i, and the player's state is 100 to 199
                                // but not 130 or 140. The player is then snapped to x + 16, put
                                // into state 130 with c1 and c2 cleared, and dokan_cid records
                                // this object.
                                if (co_my.y == co.y - 32 && Math.Abs(co_my.x - (co.x + 16)) <= 3 && dokan_cid != i)
                                {
                                    if (co_my.con >= 100 && co_my.con < 200 && co_my.con != 130 && co_my.con != 140)
                                    {
                                        co_my.x = co.x + 16;
                                        co_my.con = 130;
                                        co_my.c1 = 0;
                                        co_my.c2 = 0;
                                        dokan_cid = i;
                                    }
                                }
                                // Once the player is back in an ordinary 100 to 199 state,
                                // dokan_cid is released only when the player is off the top row or
                                // 8 or more pixels from the centre. This release window is wider
                                // than the 3-pixel capture window, so the player has to move
                                // clearly away before this object can capture it again.
                                if (dokan_cid == i && co_my.con >= 100 && co_my.con < 200 && co_my.con != 130 && co_my.con != 140)
                                {
                                    if (!(co_my.y == co.y - 32 && Math.Abs(co_my.x - (co.x + 16)) < 8))
                                    {
                                        dokan_cid = -1;
                                    }
                                }

                                break;

                            //飛び石(回転)
                            case 800:
                                co.chip_code = 2200;
                                // c3 is an angle in degrees that moves by vx each frame and is
                                // wrapped into 0 to 359. For example, 350 + 15 = 365 wraps to 5. A
                                // single wrap is enough only while |vx| is under 360.
                                co.c3 = co.c3 + co.vx;
                                if (co.c3 >= 360)
                                {
                                    co.c3 = co.c3 - 360;
                                }
                                else if (co.c3 < 0)
                                {
                                    co.c3 = co.c3 + 360;
                                }
                                // cx,cy and px,py are points 28 and 136 pixels out from the centre
                                // (x + 15, y + 15) along angle c3; multiplying by 3.14 / 180 turns
                                // degrees into radians. With co at (100, 200) and c3 = 0, they are
                                // (143, 215) and (251, 215), so the segment between them is the
                                // hazard.
                                cx = co.x + 15 + (int)(Math.Cos(co.c3 * 3.14f / 180) * 28);
                                cy = co.y + 15 + (int)(Math.Sin(co.c3 * 3.14f / 180) * 28);
                                px = co.x + 15 + (int)(Math.Cos(co.c3 * 3.14f / 180) * 136);
                                py = co.y + 15 + (int)(Math.Sin(co.c3 * 3.14f / 180) * 136);

                                // When the segment is wider than it is tall, it is treated as a
                                // function of x; otherwise as a function of y. This way the
                                // divisor below is always the larger of the two spans.
                                if (Math.Abs(px - cx) >= Math.Abs(py - cy))
                                {
                                    // Swapping the endpoints so that cx < px turns the range test
                                    // into a simple open interval. The y values move with their x
                                    // values so each pair still describes the same point.
                                    if (cx > px)
                                    {
                                        c = cx;
                                        cx = px;
                                        px = c;
                                        c = cy;
                                        cy = py;
                                        py = c;
                                    }
                                    if (co_my.x + 15 > cx && co_my.x + 15 < px)
                                    {
                                        // This interpolates the segment's y at the player's centre
                                        // x. For example, with endpoints (143, 215) and (251, 269)
                                        // and a centre x of 197: dx is 54, and c = 54 * 54 / 108 +
                                        // 215 = 242.
                                        c = px - cx;
                                        dx = co_my.x + 15 - cx;
                                        c = dx * (py - cy) / c + cy;
                                        // A player centre within 24 pixels of that line calls
                                        // setMyMiss(1). The interval is open, so a centre exactly
                                        // at either end is not tested.
                                        if (Math.Abs(co_my.y + 15 - c) < 24)
                                        {
                                            setMyMiss(1);
                                        }
                                    }
                                }
                                else
                                {
                                    // This is the steep-segment version: the roles of x and y are
                                    // swapped, and the endpoints are ordered so that cy < py.
                                    if (cy > py)
                                    {
                                        c = cy;
                                        cy = py;
                                        py = c;
                                        c = cx;
                                        cx = px;
                                        px = c;
                                    }
                                    if (co_my.y + 15 > cy && co_my.y + 15 < py)
                                    {
                                        // This interpolates the segment's x at the player's centre
                                        // y, mirroring the calculation for the flat branch.
                                        c = py - cy;
                                        dy = co_my.y + 15 - cy;
                                        c = dy * (px - cx) / c + cx;
                                        if (Math.Abs(co_my.x + 15 - c) < 24)
                                        {
                                            setMyMiss(1);
                                        }
                                    }
                                }

                                break;
                            

                            //通常床、メタル床
                            case 1000:
                                // c2 drives the cycle. At 0 or below it waits for the player. From
                                // 1 to 100 it pauses while c1 counts. From 101 to 200 it drops 8
                                // pixels per frame to ky + 128. From 201 to 300 it climbs 1 pixel
                                // per frame back to ky, then returns to 0. vy is reset here so the
                                // waiting phases give the rider code no motion.
                                co.chip_code = 1000;
                                co.vy = 0;

                                if (co.c2 <= 0)
                                {
                                    // The trigger uses a fixed 96-pixel span that does not depend
                                    // on co.width. The player's x + 16 must be within 50 pixels of
                                    // x..x + 96, and the player's y must be no greater than ky +
                                    // 256. For example, with ky 320 the player's y must be 576 or
                                    // less.
                                    if (co_my.x + 16 >= co.x - 50 && co_my.x + 16 <= co.x + 96 + 50 && co_my.y <= co.ky + 128 + 128)
                                    {
                                        co.c2 = 100;
                                        co.c1 = 0;
                                    }
                                }
                                else if (co.c2 <= 100)
                                {
                                    co.c1++;
                                    // c1 counts from 1 to 19, so the floor holds still for 19
                                    // frames before the drop starts.
                                    if (co.c1 > 18)
                                    {
                                        co.c2 = 200;
                                    }
                                }
                                else if (co.c2 <= 200)
                                {
                                    co.vy = 8;
                                    // c keeps the old y so that vy can be reset to the step
                                    // actually taken once the position is clamped. For example,
                                    // with ky 320 and y 444: y moves to 452, is clamped to 448,
                                    // and vy becomes 4, which is the distance the rider then
                                    // moves.
                                    c = co.y;
                                    co.y = co.y + co.vy;
                                    if (co.y >= co.ky + 128)
                                    {
                                        co.y = co.ky + 128;
                                        co.c2 = 300;
                                        co.vy = co.y - c;
                                        // This runs once per cycle, on the frame the floor reaches
                                        // ky + 128, because c2 moves to 300 at the same time.
                                        gs.playR(12);
                                    }
                                }
                                else if (co.c2 <= 300)
                                {
                                    co.vy = -1;
                                    c = co.y;
                                    co.y = co.y + co.vy;
                                    // Reaching ky again clamps y and returns c2 to 0, so the floor
                                    // can be triggered again on a later frame.
                                    if (co.y <= co.ky)
                                    {
                                        co.y = co.ky;
                                        co.c2 = 0;
                                        co.vy = co.y - c;
                                    }
                                }

                                //床に乗っている場合
                                if (co_my.con >= 100 && co_my.con < 200)
                                {

                                    // The rider moves by the same vy as the floor. The head tile
                                    // is checked only while the floor rises. For a miss, y / 32 *
                                    // 32 + 16 puts the player 16 below the top of its tile: y 301
                                    // becomes 304.
                                    if (yuka_ride_id == i)
                                    {
                                        //床と一体化
                                        co_my.y = co_my.y + co.vy;

                                        if (co.vy < 0)
                                        {
                                            c = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);

                                            //上壁にぶつかったらミス　足場からの落下は落とさない
                                            if (c >= 18)
                                            {
                                                setMyMiss(3);
                                                co_my.y = (co_my.y / 32) * 32 + 16;
                                            }

                                        }
                                    }
                                    else
                                    {

                                        // A player who is not riding is pushed only while the
                                        // floor moves. When rising, it is pushed onto the top
                                        // (side 2) and the standing check is repeated, so a player
                                        // lifted this frame counts as riding. When falling, it is
                                        // pushed below (side 3) with vy passed along.
                                        if (co.vy <= -1)
                                        {
                                            pushMyYuka(i, 2, 0);

                                            if (co_my.y + 32 == co.y)
                                            {
                                                if (co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                                {
                                                    yuka_ride_id = i;
                                                }
                                            }
                                        }
                                        else if (co.vy >= 1)
                                        {
                                            pushMyYuka(i, 3, co.vy);
                                        }
                                    }

                                }

                                break;
                            
                            //くずれる床
                            case 1100:
                                co.chip_code = 1100;
                                // vy is kept in tenths of a pixel, capped at ±20. While the floor
                                // is lower than ky - 4 it is pulled upward, and while it is higher
                                // than ky - 208 it is pulled downward. Between those bounds vy
                                // keeps its value, so the floor coasts past each bound before it
                                // turns around.
                                if (co.y > co.ky - 4)
                                {
                                    co.vy--;
                                    if (co.vy < -20)
                                    {
                                        co.vy = -20;
                                    }
                                }
                                else if (co.y < co.ky - 192 - 16)
                                {
                                    co.vy++;
                                    if (co.vy > 20)
                                    {
                                        co.vy = 20;
                                    }
                                }

                                // Integer division rounds toward zero, so a |vy| below 10 does not
                                // move the floor, and vy -15 moves it 1 pixel up. The rider code
                                // uses the same vy / 10 so the player and the floor stay in step.
                                co.y = co.y + co.vy / 10;
                                //床に乗っている場合
                                if (co_my.con >= 100 && co_my.con < 200)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        //床と一体化
                                        co_my.y = co_my.y + co.vy / 10;

                                        // A vy of -10 or lower is exactly the case where vy / 10
                                        // moved the floor up by at least one pixel, so the head
                                        // check runs only on frames with real upward motion.
                                        if (co.vy <= -10)
                                        {
                                            c = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);

                                            //上壁にぶつかったらミス　足場からの落下は落とさない
                                            if (c >= 18)
                                            {
                                                setMyMiss(3);
                                                co_my.y = (co_my.y / 32) * 32 + 16;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (co.vy <= -10)
                                        {
                                            pushMyYuka(i, 2, 0);
                                            if (co_my.y + 32 == co.y)
                                            {
                                                if (co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                                {
                                                    yuka_ride_id = i;
                                                }
                                            }
                                        }
                                        else if (co.vy >= 10)
                                        {
                                            // The pixel step vy / 10 is passed in, and pushMyYuka
                                            // multiplies it by 10 again for co_my.vy.
                                            pushMyYuka(i, 3, co.vy / 10);
                                        }
                                    }
                                }
                                break;


                            //左右に動く床 > に長方形
                            case 1200:
                                // The floor moves sideways between kx - 4 and a right bound of kx
                                // + 212, or kx + 196 when lr_f is set. vx is in tenths and capped
                                // at ±10, so its top speed is 1 pixel per frame, and between the
                                // bounds vx coasts.
                                co.chip_code = 1100;
                                if (!lr_f)
                                {
                                    if (co.x > co.kx + 208 + 4)
                                    {
                                        co.vx--;
                                        if (co.vx < -10)
                                        {
                                            co.vx = -10;
                                        }
                                    }
                                }
                                else
                                {
                                    if (co.x > co.kx + 208 + 4 - 16)
                                    {
                                        co.vx--;
                                        if (co.vx < -10)
                                        {
                                            co.vx = -10;
                                        }
                                    }
                                }

                                if (co.x < co.kx - 4)
                                {
                                    co.vx++;
                                    if (co.vx > 10)
                                    {
                                        co.vx = 10;
                                    }
                                }

                                // As in the 1100 case, a |vx| below 10 leaves x unchanged, so the
                                // floor stays still while it speeds up from rest.
                                co.x = co.x + co.vx / 10;
                                //床に乗っている場合
                                if (co_my.con >= 100 && co_my.con < 200)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        //床と一体化
                                        co_my.x = co_my.x + co.vx / 10;

                                        // The walls are read at the head and foot of the player's
                                        // centre column, and code 18 or codes 20 and above stop
                                        // the player. Moving left, the player is snapped to the
                                        // right edge of its tile: x 100 gives 115 / 32 * 32 + 32 -
                                        // 15 = 113.
                                        if (co.vx <= -10)
                                        {
                                            cx = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                                            cy = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);

                                            //左壁にぶつかったらマップの変更ができない壁でない限りはそこで停止
                                            if (cx >= 20 || cx == 18 || cy >= 20 || cy == 18)
                                            {
                                                co_my.x = (co_my.x + 15) / 32 * 32 + 32 - 15;
                                            }

                                        }
                                        else if (co.vx >= 10)
                                        {
                                            // Moving right, the player is snapped left of its
                                            // tile's start: x 100 gives 115 / 32 * 32 - 16 = 80,
                                            // putting the centre at 95, inside the previous tile.
                                            cx = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                                            cy = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);

                                            //右壁にぶつかったらマップの変更ができない壁でない限りはそこで停止
                                            if (cx >= 20 || cx == 18 || cy >= 20 || cy == 18)
                                            {
                                                co_my.x = (co_my.x + 15) / 32 * 32 - 16;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A player who is not riding is pushed left (side 0) or
                                        // right (side 1) only on frames where the floor moves a
                                        // full pixel. After each push the standing check is
                                        // repeated.
                                        if (co.vx <= -10)
                                        {
                                            pushMyYuka(i, 0, 0);
                                            if (co_my.y + 32 == co.y)
                                            {
                                                if (co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                                {
                                                    yuka_ride_id = i;
                                                }
                                            }
                                        }
                                        else if (co.vx >= 10)
                                        {
                                            pushMyYuka(i, 1, 0);
                                            if (co_my.y + 32 == co.y)
                                            {
                                                if (co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                                {
                                                    yuka_ride_id = i;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;

                            //落ちる床
                            case 1300:
                                co.chip_code = 1300;
                                // c1 is 0 while waiting until the floor is ridden; it then counts
                                // up to 16 before the fall starts. From then on vy grows by 2
                                // tenths per frame up to 30, so the floor first moves on the fifth
                                // frame and tops out at 3 pixels per frame.
                                if (co.c1 <= 0)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        co.c1 = 1;
                                    }
                                }
                                else if (co.c1 < 16)
                                {
                                    co.c1++;
                                }
                                else
                                {
                                    co.vy = co.vy + 2;
                                    if (co.vy > 30)
                                    {
                                        co.vy = 30;
                                    }
                                }
                                // The floor and the rider both move by vy / 10. A player below the
                                // floor is pushed down once the step reaches a full pixel.
                                co.y = co.y + co.vy / 10;
                                if (co_my.con >= 100 && co_my.con < 200)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        //床と一体化
                                        co_my.y = co_my.y + co.vy / 10;
                                    }
                                    else
                                    {
                                        if (co.vy >= 10)
                                        {
                                            pushMyYuka(i, 3, co.vy / 10);
                                        }
                                    }
                                }

                                // After moving, the floor reads the map 13 pixels below its y at x
                                // + 15, x + 47 and x + 79. Chip code 15 or above, or 5 or 6, at
                                // any of those points ends the fall.
                                bool make_brockf = false;
                                c = fmap.getChipCodePixel(co.x + 15, co.y + 13, 0);
                                if (c >= 15 || c == 5 || c == 6)
                                {
                                    make_brockf = true;
                                }
                                c = fmap.getChipCodePixel(co.x + 15 + 32, co.y + 13, 0);
                                if (c >= 15 || c == 5 || c == 6)
                                {
                                    make_brockf = true;
                                }
                                c = fmap.getChipCodePixel(co.x + 15 + 64, co.y + 13, 0);
                                if (c >= 15 || c == 5 || c == 6)
                                {
                                    make_brockf = true;
                                }
                                if (make_brockf == true)
                                {
                                    // The floor is snapped so that y + 14 sits on the tile
                                    // boundary: y 300 gives (313 / 32) * 32 - 14 = 274. con 1350
                                    // then holds it there, and a rider is put onto its new top.
                                    co.y = (co.y + 13) / 32 * 32 - 14;
                                    co.con = 1350;
                                    if (yuka_ride_id == i)
                                    {
                                        co_my.y = co.y - 32;
                                    }
                                }

                                // A floor that falls past miss_y + 32 gets con 0, so later loops
                                // and stopMyYuka skip it.
                                if (co.y >= miss_y + 32)
                                {
                                    co.con = 0;
                                }

                                break;

                            //一回乗ると落ちる床
                            case 1310:
                                // This falls the same way as 1300, but the trigger needs riding on
                                // 37 frames in a row. c2 counts up while the floor is ridden and
                                // drops back to 0 as soon as the player is off.
                                co.chip_code = 1300;
                                if (co.c1 <= 0)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        co.c2++;
                                        if (co.c2 > 36)
                                        {
                                            co.c1 = 1;
                                        }
                                    }
                                    else
                                    {
                                        co.c2 = 0;
                                    }
                                }
                                else
                                {
                                    co.vy = co.vy + 2;
                                    if (co.vy > 30)
                                    {
                                        co.vy = 30;
                                    }
                                }
                                co.y = co.y + co.vy / 10;

                                if (co_my.con >= 100 && co_my.con < 200)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        //床と一体化
                                        co_my.y = co_my.y + co.vy / 10;
                                    }
                                    else
                                    {
                                        if (co.vy >= 10)
                                        {
                                            pushMyYuka(i, 3, co.vy / 10);
                                        }
                                    }
                                }
                                // make_brockf is declared in the 1300 section and assigned here
                                // before use; C# allows this because all sections of a switch
                                // share one scope.
                                make_brockf = false;
                                c = fmap.getChipCodePixel(co.x + 15, co.y + 13, 0);
                                if (c >= 15 || c == 5 || c == 6)
                                {
                                    make_brockf = true;
                                }
                                c = fmap.getChipCodePixel(co.x + 15 + 32, co.y + 13, 0);
                                if (c >= 15 || c == 5 || c == 6)
                                {
                                    make_brockf = true;
                                }
                                c = fmap.getChipCodePixel(co.x + 15 + 64, co.y + 13, 0);
                                if (c >= 15 || c == 5 || c == 6)
                                {
                                    make_brockf = true;
                                }
                                if (make_brockf == true)
                                {
                                    co.y = (co.y + 13) / 32 * 32 - 14;
                                    co.con = 1350;
                                    if (yuka_ride_id == i)
                                    {
                                        co_my.y = co.y - 32;
                                    }
                                }

                                // This is the same removal rule as for 1300: below miss_y + 32,
                                // the slot is freed.
                                if (co.y >= miss_y + 32)
                                {
                                    co.con = 0;
                                }
                                break;

                            //一回のぼってくる床
                            case 1350:
                                // 1350 has no motion code, so the floor stays where the landing
                                // snap in 1300 or 1310 left it.
                                co.chip_code = 1300;
                                break;

                            //円運動
                            case 1400:
                                co.chip_code = 1100;

                                // cx and cy keep the previous position, so vx and vy become the
                                // step actually taken this frame.
                                cx = co.x;
                                cy = co.y;

                                // c2 is an angle in tenths of a degree (0 to 3599), moved by c3
                                // each frame; multiplying by 3.14 / 1800 turns it into radians.
                                // The centre is (kx - 24, ky + 9) and the radius is 128. For
                                // example, c2 0 gives x = kx + 104 and y = ky + 9.
                                co.c2 = co.c2 + co.c3;
                                if (co.c2 < 0)
                                {
                                    co.c2 = co.c2 + 3600;
                                }
                                else if (co.c2 >= 3600)
                                {
                                    co.c2 = co.c2 - 3600;
                                }

                                // x is updated and the rider handled before y is worked out, so
                                // the horizontal pushes and wall checks use the previous y.
                                co.x = co.kx - 32 + 8 + (int)(Math.Cos(co.c2 * 3.14f / 1800) * 128);
                                co.vx = co.x - cx;

                                if (co_my.con >= 100 && co_my.con < 200)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        co_my.x = co_my.x + co.vx;

                                        // For the rider, the wall snap runs only on steps of 10
                                        // pixels or more, while for a player who is not riding, a
                                        // 1-pixel step is enough to push.
                                        if (co.vx <= -10)
                                        {
                                            cx = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                                            cy = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);
                                            if (cx >= 20 || cx == 18 || cy >= 20 || cy == 18)
                                            {
                                                co_my.x = (co_my.x + 15) / 32 * 32 + 32 - 15;
                                            }
                                        }
                                        else if (co.vx >= 10)
                                        {
                                            cx = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                                            cy = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);
                                            if (cx >= 20 || cx == 18 || cy >= 20 || cy == 18)
                                            {
                                                co_my.x = (co_my.x + 15) / 32 * 32 - 16;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (co.vx <= -1)
                                        {
                                            pushMyYuka(i, 0, 0);
                                            if (co_my.y + 32 == co.y && co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                            {
                                                yuka_ride_id = i;
                                            }
                                        }
                                        else if (co.vx >= 1)
                                        {
                                            pushMyYuka(i, 1, 0);
                                            if (co_my.y + 32 == co.y && co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                            {
                                                yuka_ride_id = i;
                                            }
                                        }
                                    }
                                }

                                // y follows the sine of the same angle. vy is this frame's
                                // vertical step, and it drives the same rider and push logic as
                                // the 1000 case.
                                co.y = co.ky + 9 + (int)(Math.Sin(co.c2 * 3.14f / 1800) * 128);
                                co.vy = co.y - cy;

                                if (co_my.con >= 100 && co_my.con < 200)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        co_my.y = co_my.y + co.vy;
                                        if (co.vy <= -1)
                                        {
                                            c = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                                            if (c >= 18)
                                            {
                                                setMyMiss(3);
                                                co_my.y = (co_my.y / 32) * 32 + 16;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (co.vy <= -1)
                                        {
                                            pushMyYuka(i, 2, 0);
                                            if (co_my.y + 32 == co.y)
                                            {
                                                if (co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                                {
                                                    yuka_ride_id = i;
                                                }
                                            }
                                        }
                                        else if (co.vy >= 1)
                                        {
                                            pushMyYuka(i, 3, co.vy);
                                        }
                                    }

                                }

                                break;

                            //回転床
                            case 1500:
                                co.chip_code = 1500;
                                co.chip_code_r = 1;

                                
                                
                                //一瞬止まる
                                if (co.c1 <= 0)
                                {
                                    // While c1 is 0 or below, the floor waits with vx 0 until it
                                    // is ridden. c1 = 10 then keeps vx at 1 on every later frame,
                                    // since this case never lowers c1.
                                    co.vx = 0;
                                    if (co_my.x < co.x - 128)
                                    {
                                        co.chip_code_r = 0;
                                    }
                                    if (yuka_ride_id == i)
                                    {
                                        co.c1 = 10;
                                    }
                                }
                                else
                                {
                                    co.vx = 1;
                                }

                                c = co.x;
                                // c keeps the old x so that vx can be set to the step actually
                                // taken when the floor stops.
                                co.x = co.x + co.vx;

                                if (co.vx >= 1 )
                                {
                                    // The floor reads the tile at x + 79, at both its top and
                                    // bottom rows. Code 10 or above there moves it to con 1510. x
                                    // is not pulled back, so vx stays 1 and the rider still moves
                                    // this frame.
                                    if (fmap.getChipCodePixel(co.x + 79, co.y , 0) >= 10
                                        || fmap.getChipCodePixel(co.x + 79, co.y + 31 , 0) >= 10)
                                    {
                                        co.con = 1510;
                                        co.vx = co.x - c;
                                    }
                                }

                                //床に乗っている場合
                                if (co_my.con >= 100 && co_my.con < 200)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        //床と一体化
                                        co_my.x = co_my.x + co.vx;

                                        // Unlike the 1200 case, this wall check fires at a 1-pixel
                                        // step; only rightward movement is possible here.
                                        if (co.vx >= 1)
                                        {
                                            cx = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                                            cy = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);

                                            //右壁にぶつかったらマップの変更ができない壁でない限りはそこで停止
                                            if (cx >= 20 || cx == 18 || cy >= 20 || cy == 18)
                                            {
                                                co_my.x = (co_my.x + 15) / 32 * 32 - 16;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (co.vx >= 1)
                                        {
                                            pushMyYuka(i, 1, 0);
                                            if (co_my.y + 32 == co.y)
                                            {
                                                if (co_my.x + 15 >= co.x && co_my.x + 15 < co.x + co.width)
                                                {
                                                    yuka_ride_id = i;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;


                            //エレベーター床
                            case 1600:
                                // c2 is 0 while idle, until the floor is ridden. It then counts
                                // from 101 to 132: 32 frames of images 32, 33, 34, 33, eight
                                // frames each, holding the player 0, 10, 16 and 10 pixels lower
                                // than standing. At 133 it resets and launches the player.
                                co.chip_code = 32;
                                co.chip_code_r = 0;

                                if (co.c2 == 0)
                                {
                                    if (yuka_ride_id == i)
                                    {
                                        co.c2 = 100;
                                        // State 160 marks the player as held by this floor, and
                                        // the player's x is aligned to the floor's x.
                                        co_my.con = 160;
                                        co_my.x = co.x;
                                    }
                                }
                                else if (co.c2 <= 200)
                                {
                                    co.c2++;
                                    if (co.c2 <= 108)
                                    {
                                        co.chip_code = 32;
                                        // The hold applies while the player is in state 160 or
                                        // still rides this floor, so a player who lands during the
                                        // animation is also held.
                                        if (co_my.con == 160 || yuka_ride_id == i)
                                        {
                                            co_my.y = co.y - 32;
                                            co_my.con = 160;
                                        }
                                    }
                                    else if (co.c2 <= 116)
                                    {
                                        co.chip_code = 33;
                                        if (co_my.con == 160 || yuka_ride_id == i)
                                        {
                                            co_my.y = co.y - 32 + 10;
                                            co_my.con = 160;
                                        }
                                    }
                                    else if (co.c2 <= 124)
                                    {
                                        co.chip_code = 34;
                                        if (co_my.con == 160 || yuka_ride_id == i)
                                        {
                                            co_my.y = co.y - 32 + 16;
                                            co_my.con = 160;
                                        }
                                    }
                                    else if (co.c2 <= 132)
                                    {
                                        co.chip_code = 33;
                                        if (co_my.con == 160 || yuka_ride_id == i)
                                        {
                                            co_my.y = co.y - 32 + 10;
                                            co_my.con = 160;
                                        }
                                    }
                                    else
                                    {
                                        // At c2 133 the floor resets. A player still held is
                                        // released into state 100 with vy -115, or -150 when lr_f
                                        // is set. In that case, a set gk.right_f or gk.left_f also
                                        // sets direction and lr_kkyf.
                                        co.chip_code = 32;
                                        co.c2 = 0;
                                        if (co_my.con == 160)
                                        {
                                            co_my.y = co.y - 32;
                                            yuka_ride_id = -1;
                                            co_my.con = 100;
                                            if (lr_f)
                                            {
                                                co_my.vy = -150;
                                                if (gk.right_f == true)
                                                {
                                                    lr_kkyf = true;
                                                    co_my.direction = 1;
                                                }
                                                else if (gk.left_f == true)
                                                {
                                                    lr_kkyf = true;
                                                    co_my.direction = 0;
                                                }
                                            }
                                            else
                                            {
                                                co_my.vy = -115;
                                            }

                                            my_jump_type = 3;
                                        }
                                    }


                                    // When lr_f is not set, gk.tr1_c == 1 during the hold releases
                                    // the player early: vy -210 with playR(4) once c2 has reached
                                    // 120, otherwise vy -115 with playR(3). On the reset frame the
                                    // player is already out of state 160, so this does not run
                                    // twice.
                                    if (co_my.con == 160)
                                    {
                                        if (gk.tr1_c == 1)
                                        {
                                            if (!lr_f)
                                            {
                                                co_my.y = co.y - 32;
                                                yuka_ride_id = -1;
                                                co_my.con = 100;
                                                if (co.c2 >= 120)
                                                {
                                                    co_my.vy = -210;
                                                    gs.playR(4);
                                                }
                                                else
                                                {
                                                    co_my.vy = -115;
                                                    gs.playR(3);
                                                }
                                                my_jump_type = 3;
                                            }
                                        }
                                    }

                                }

                                break;
                        }
                    }
                }
            }
            
	        return;
        }

        //床の当たり判定
        public void pushMyYuka(int id, int d, int v)
        {
            // Moves the player out of floor id to side d: 0 to the left, 1 to the right, 2 on top,
            // 3 below with vy = v * 10. Overlap is tested with the player's centre column x + 15
            // and its 32-pixel height, and with no overlap the call returns without changes. If
            // the new spot is in a wall, setMyMiss is called and the player is moved to a position
            // aligned to the tiles.
            int a = 0;
	        CharacterObject co = co_yuka[id];
	
	        //当たり判定
	        if (co_my.x + 15 < co.x || co_my.x + 15 >= co.x + co.width)
	        {
		        return;
	        }
	        // The player's rows y to y + 31 must intersect the floor's rows y to y + height - 1.
	        if (co_my.y + 31 < co.y || co_my.y >= co.y + co.height)
	        {
		        return;
	        }
	
	        if (d == 0)
	        {
		        // x = co.x - 16 puts the centre one pixel left of the floor. On a wall hit the
		        // player is snapped into the next tile: with co.x 208, x becomes 192 and the
		        // centre 207, and 207 / 32 * 32 + 32 - 11 = 213.
		        co_my.x = co.x - 16;
		        co_my.vx = 0;
		        a = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                int b = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);
		        //壁にぶつかったらマップの変更ができない壁でない限りはミス
		        if (a >= 20 || a == 18 || b >= 20 || b == 18)
		        {
			        setMyMiss(4);
			        co_my.x = (co_my.x + 15) / 32 * 32 + 32 - 11;
			        return;
		        }
	        }
	        else if (d == 1)
	        {
		        // The centre lands on the first pixel past the floor's right edge. Here the wall
		        // test is codes 19 and above. For example, a floor at x 208 with width 96 gives x
		        // 289 and centre 304, and the snap is 304 / 32 * 32 - 32 + 11 = 267.
		        co_my.x = co.x + co.width - 15;
		        co_my.vx = 0;
		        a = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
                int b = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);
		        //壁にぶつかったらマップの変更ができない壁でない限りはミス
		        if (a >= 19 || b >= 19)
		        {
			        setMyMiss(4);
			        co_my.x = (co_my.x + 15) / 32 * 32 - 32 + 11;
			        return;
		        }
	        }
	        else if (d == 2)
	        {
		        // y = co.y - 32 makes y + 32 equal the floor's top, which is the same equality the
		        // standing checks in moveYuka test for.
		        co_my.y = co.y - 32;
		        co_my.vy = 0;
		        int b = fmap.getChipCodePixel(co_my.x + 15, co_my.y, 0);
		        //上壁にぶつかったらミス　足場からの落下は落とさない
		        if (b >= 18)
		        {
			        setMyMiss(3);
			        co_my.y = (co_my.y / 32) * 32 + 16;
			        return;
		        }
	        }
	        else if (d == 3)
	        {
		        // The player's top is put at the floor's bottom edge, and vy = v * 10 reverses the
		        // co.vy / 10 the callers passed in (v 2 gives 20). A code of 20 or above under the
		        // feet calls setMyMiss(3), and the feet are lifted to the tile above: y 300 gives
		        // 331 / 32 * 32 - 32 = 288.
		        co_my.y = co.y + co.height;
		        co_my.vy = v * 10;
		        int b = fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0);
		        //下壁にぶつかったらミス
		        if (b >= 20)
		        {
			        setMyMiss(3);
			        co_my.y = (co_my.y + 31) / 32 * 32 - 32;
		        }
	        }
	        return;
        }

        //床に対しての判定(ゲームのやり直しチェック用)
        public int stopMyYuka(int my_x, int my_y, int d)
        {
            // Reports, without moving anything, the position floors would push a probe at (my_x,
            // my_y) to. It looks only at floors with con 1000 or more whose span overlaps view_x
            // to view_x + system_screen_width. d 0 gives the largest right-side x, 1 the smallest
            // left-side x, 2 the largest y below a floor, and 3 the smallest y on top; the result
            // is -1 when nothing overlaps.
            int i;
            CharacterObject co;
            int ret_x = -1;

            for (i = 0; i <= yuka_id_max; i++)
            {
                co = co_yuka[i];
                if (co.con >= 1000)
                {
                    if (fmap.view_x <= co.x + co.width && fmap.view_x + system_screen_width >= co.x)
                    {
                        // This is the same box test as in pushMyYuka, but for the probe position
                        // rather than co_my.
                        if (my_x + 15 >= co.x && my_x + 15 < co.x + co.width && my_y + 31 >= co.y && my_y < co.y + co.height)
                        {
                            int tt;
                            if (d == 0)
                            {
                                // d 0 yields the right-side value, which is the position
                                // pushMyYuka uses for its d 1. When floors overlap, the farthest
                                // right wins.
                                tt = co.x + co.width - 15;
                                if (ret_x < 0 || tt > ret_x)
                                {
                                    ret_x = tt;
                                }
                            }
                            else if (d == 1)
                            {
                                // For the left side the smallest candidate wins, so the probe ends
                                // up clear of every floor it overlaps.
                                tt = co.x - 16;
                                if (ret_x < 0 || tt < ret_x)
                                {
                                    ret_x = tt;
                                }
                            }
                            else if (d == 2)
                            {
                                // Below a floor, the lowest bottom edge wins; on top (d 3), the
                                // highest y - 32 wins.
                                tt = co.y + co.height;
                                if (ret_x < 0 || tt > ret_x)
                                {
                                    ret_x = tt;
                                }
                            }
                            else if (d == 3)
                            {
                                tt = co.y - 32;
                                if (ret_x < 0 || tt < ret_x)
                                {
                                    ret_x = tt;
                                }
                            }
                        }
                    }
                }
            }
            return ret_x;
        }

        //はてなブロック設定
        public void setHatena(int con, int x, int y)
        {
            // Stores (con, x, y) in the first of 50 slots whose hatena_con is 0; when all 50 are
            // taken, the call is dropped. pushHatena compares x and y with pixel coordinates
            // divided by 32, so they are tile indices. A con of 0 would leave the slot looking
            // free.
            int i;
            for (i = 0; i < 50; i++)
            {
                if (hatena_con[i] == 0)
                {
                    break;
                }
            }

            if (i >= 50)
            {
                return;
            }

            hatena_con[i] = con;
            hatena_x[i] = x;
            hatena_y[i] = y;
            return;
        }

        /// <summary>
        /// Turns a pixel point into tile indices and triggers the first active slot on that tile.
        /// setEnemyMissile is called one tile above it, with 5000, 5010 and 5020 when the slot's
        /// con is 1900, otherwise once with 5000, passing the con along. The map cell then becomes
        /// chip 41 and the slot is freed, so each slot triggers at most once.
        /// </summary>
        private void pushHatena(int x, int y)
        {
            int i;
            // For example, the point (650, 330) becomes tile (20, 10), and the calls use pixel
            // (640, 288).
            int xx = x / 32;
            int yy = y / 32;
            for (i = 0; i < 50; i++)
            {
                if (hatena_con[i] != 0)
                {
                    if (xx == hatena_x[i] && yy == hatena_y[i])
                    {

                        if (hatena_con[i] == 1900)
                        {
                            setEnemyMissile(5000, xx * 32, yy * 32 - 32, hatena_con[i], 0);
                            setEnemyMissile(5010, xx * 32, yy * 32 - 32, hatena_con[i], 0);
                            setEnemyMissile(5020, xx * 32, yy * 32 - 32, hatena_con[i], 0);
                        }
                        else
                        {
                            setEnemyMissile(5000, xx * 32, yy * 32 - 32, hatena_con[i], 0);
                        }
                        fmap.setChipCode(41, xx, yy, 0);
                        hatena_con[i] = 0;
                        break;
                    }
                }
            }
	        return;
        }

        //ボスキャラクタ設定
        public void setBoss( int t, int x ,int y)
        {
	        // Only types 1 to 3 are accepted; for any other type, co_boss and the slock fields are
	        // left unchanged.
	        if(t < 1 || t > 3 )
	        {
		        return;
	        }
            // con 1000, the position and hp 3 are the same for every type. slock_con is set to 100
            // together with slock_x and slock_y.
            co_boss.con = 1000;
            co_boss.x = x;
            co_boss.y = y;
            co_boss.hp = 3;

            //カメラモード設定
            slock_con = 100;

            // slock_x puts the boss near the right of the view. With screen size 1 it is boss x +
            // 160 - system_screen_width: for example, x 4000 with a width of 640 gives 3520.
            // Otherwise it is boss x + 128 - 512. slock_y is a fixed 800 or 960.
            if( system_screen_size == 1 )
            {
                slock_x = co_boss.x + 64 + 96 - system_screen_width;
                slock_y = 800;
            }
            else
            {
                slock_x = co_boss.x + 64 + 64 - 512;
                slock_y = 960;
            }

            // The lower limit of 32 keeps slock_x at or above 32 when the boss sits near the left
            // edge of the map.
            if( slock_x < 32 )
            {
                slock_x = 32;
            }

	        // c3 records the type that moveBoss branches on.
	        if( t == 1 )
	        {
		        co_boss.c3 = 1;
	        } else if( t == 2 )
	        {
		        co_boss.c3 = 2;
	        } else if( t == 3 )
	        {
		        // Type 3 also resets counters c4 and c5 and records its start height in ky,
		        // the ground line its type 4 hops land on in moveBoss.
		        co_boss.c3 = 3;
		        co_boss.c4 = 0;
		        co_boss.c5 = 0;
		        co_boss.ky = co_boss.y;
	        }
	        return;
        }
    }
}

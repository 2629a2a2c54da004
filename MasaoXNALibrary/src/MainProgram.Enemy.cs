/*
 * Advances every slot of co_enemy by one step, as a state machine on co.con, and handles contact
 * with co_my. Each pass works on the local copies wk_x and wk_y: tile codes from
 * fmap.getChipCodePixel and heights from getSakaY adjust them, and they are stored back into co.x
 * and co.y at the end. After the per-state step, states 1000 to 2199 can be caught by an active
 * ana entry, and any state from 1000 up can touch co_my. That contact knocks the enemy away,
 * bounces co_my, or calls setMyMiss(2). Slots are handled in index order, so entries below i have
 * already moved this call and entries above i have not. The 5000 to 6200 walkers read and
 * sometimes rewrite one another's state and position.
 */
using System;

namespace MasaoXNALibrary{
	partial class MainProgram {

		/// <summary>
		/// One call moves each slot once. Slot i sees the updated positions of lower slots and the
		/// old positions of higher slots, which the overlap checks rely on when they compare j with
		/// i.
		/// </summary>
		private void moveEnemy(){
			int i;
			// The bound is inclusive, so enemy_id_max is the last valid index, not a count.
			for(i = 0; i <= enemy_id_max ; ++i) {
				CharacterObject co = co_enemy[i];
				// All movement is done on wk_x and wk_y and copied back only at the very end. Any
				// continue below skips that copy, so a skipped enemy keeps its stored position
				// unchanged.
				int wk_x = co.x, wk_y = co.y;
				int wk, wk2;
				// State 0 marks an empty or removed slot; it is never moved or tested for contact.
				if(co.con == 0){ //ñ≥å¯
					continue;
				}
				//èoåª
				if(co.con == 10){
					// State 10 waits until view_x reaches start_x, or appears at once when
					// config_scroll_area is 2 to 5. It then takes start_con and falls through to
					// the switch in the same call, so it already moves on its first visible call.
					// A 1600 enemy starting on code 18 or 19 first has wk_y placed with getSakaY.
					if(fmap.view_x >= co.start_x || config_scroll_area >= 2 && config_scroll_area <= 5) {
						co.con = co.start_con;
						if(co.con == 1600){
							int sc = fmap.getChipCodePixel(co.x + 15, co.y + 32, 0);
							if(sc == 18 || sc == 19){
								wk_y = getSakaY(co.x + 15, co.y + 32);
							}
						}
					}else{
						// Not yet visible: skip without moving or contact checks.
						continue;
					}
				}
				// Outside scroll areas 2 to 5, enemies more than 2048 px (64 tiles of 32) left of
				// the view are frozen. Example: view_x 3000 freezes any enemy whose x is below
				// 952.
				if ((config_scroll_area < 2 || config_scroll_area > 5) && wk_x < fmap.view_x - 64 * 32){ //îÕàÕäOÇÕó«ÇÑÇ‹Ç»Ç¢
					continue;
				}
				switch(co.con){
				// State 200 counts c1 up to 120, then looks for a place to drop the enemy back in
				// and enters 600 with direction 0.
				case 200: //TIME OVER
					co.c1 ++;
					if(co.c1 >= 120){
						co.con = 600;
						co.c1 = 0;
						co.direction = 0; 
						// wk_x 32 is only a default; the search loop below always overwrites it.
						wk_x = 32; 
						wk_y = 10 * 32;
						// The start row depends on config_scroll_area and, for areas 2 and 3, on
						// system_screen_size. ky is set one tile below the start row and is the
						// target that state 600 descends to.
						if(config_scroll_area == 2 || config_scroll_area == 3){
							if (system_screen_size == 1)	wk_y = 24 * 32;
							else							wk_y = 29 * 32;
							co.ky = wk_y + 32;
						}
						else if(config_scroll_area == 4 || config_scroll_area == 5){
							wk_y = 19 * 32;
							co.ky = wk_y + 32;
						}else{
							wk_y = 9 * 32;
							co.ky = wk_y + 32;
						}
						int n;
						// Up to 20 random columns are tried. A column is accepted when the code
						// under its centre foot is 15 or less.
						for(n = 0; n < 20; ++n){
							if(config_scroll_area == 2 || config_scroll_area == 4){
								// The ranInt result is multiplied by 32, so wk_x always lands on a
								// tile edge, starting one tile in from zero.
								if (system_screen_size == 1)	wk_x = 32 + ranInt(20) * 32;
								else							wk_x = 32 + ranInt(16) * 32;
							}else if(config_scroll_area == 3 || config_scroll_area == 5){
								wk_x = 32 + ranInt(32) * 32;
							}else{
								// In other scroll areas the column is picked within ten tiles of
								// co_my's column and clamped to 32..5760. Example: co_my.x 100
								// gives column 3; if ranInt(21) returns 0 the column is -7, so
								// wk_x becomes -224 and is clamped to 32.
								wk = (co_my.x + 15) / 32;
								wk_x = (wk + ranInt(21) - 10) * 32;
								if(wk_x < 32) {
									wk_x = 32;
								}
								if(wk_x > 180 * 32) {
									wk_x = 180 * 32;
								}
							}
							if(fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0) <= 15) {
								break;
							}
						}
						// If all 20 tries fail, the enemy stays in 200 with c1 at 100, so the
						// search runs again 20 calls later.
						if(n >= 20){
							co.con = 200;
							co.c1 = 100;
						}
					}
					break;
				// State 500 holds for 32 calls. With c3 set to 1 the enemy goes back to 200 to be
				// placed again; otherwise the slot is freed and co.score is added.
				case 500://ä¿î≈îªíË
					co.c1 ++;
					if(co.c1 >= 32){
						if(co.c3 == 1){
							co.con = 200;
							co.c1 = 0;
						}else{
							co.con = 0;
							addScore(co.score);
						}
					}
					break;
				// State 510 flies with horizontal speed vx/10 px and gravity 6 per call, capped at
				// 100 (10 px per call). It ends with the same c3 choice as 500 once the 64 px box
				// is fully outside the view plus a 32 px margin.
				case 510: //ä¿é¿íPÉWÉÉÉìÉvÇµÇƒystart_yç¿ïWÇÃîªíË
					wk_x += co.vx / 10;
					co.vy += 6;
					if(co.vy > 100){
						co.vy = 100;
					}
					wk_y += co.vy / 10;
					if(wk_x + 63 < fmap.view_x || wk_x >= fmap.view_x + system_screen_width + 32 || wk_y + 63 < fmap.view_y || wk_y >= fmap.view_y + system_screen_height + 32) {
						if(co.c3 == 1){
							co.con = 200;
							co.c1 = 0;
						}else{
							co.con = 0;
							addScore(co.score);
						}
					}
					break;
				// Same as 510 with gravity 4. Contact below starts it with vy -116. The first call
				// adds 4, giving -112, which moves 11 px up because integer division truncates;
				// the rise ends after 29 calls.
				case 520: //ä¿é¿íPÉWÉÉÉìÉv
					wk_x += co.vx / 10;
					co.vy += 4;
					if(co.vy > 100){
						co.vy = 100;
					}
					wk_y += co.vy / 10;
					if(wk_x + 63 < fmap.view_x || wk_x >= fmap.view_x + system_screen_width + 32 || wk_y + 63 < fmap.view_y || wk_y >= fmap.view_y + system_screen_height + 32) {
						if(co.c3 == 1){
							co.con = 200;
							co.c1 = 0;
						}else{
							co.con = 0;
							addScore(co.score);
						}
					}
					break;
				// State 600 sinks 1 px every sixth call, because c1 wraps from 6 to 0. The 32 px
				// down to ky therefore takes about 192 calls, after which the enemy enters 5300.
				case 600:
					co.chip_code = 140;
					co.chip_code_r = co.direction;
					co.c1 ++;
					if(co.c1 > 5){
						co.c1 = 0; 
					}
					if(co.c1 == 0) {
						wk_y ++;
						if(wk_y >= co.ky){
							co.con = 5300;
						}
					}
					break;
				// State 1000 walks left 1 px per call. With nothing of code 10 or above under the
				// centre foot, and no 18 or 19 at the foot row, it enters 1040 and remembers
				// direction 0.
				case 1000:
					co.chip_code = 140 + gc_2s;
					co.chip_code_r = 0;
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
					wk2 = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk <= 9 && wk2 != 18 && wk2 != 19){
						co.con = 1040;
						co.direction = 0;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						// (wk_x+15)/32 > (wk_x+14)/32 holds only when wk_x+15 is a multiple of 32,
						// the one step where the centre crosses into the tile on the left.
						// Example: wk_x 17 gives 1 > 0. Code 19 then snaps wk_y to the tile top
						// minus 32.
						if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
							if((wk_x + 15) / 32 > (wk_x + 15 - 1) / 32){
								wk_y = (wk_y + 31) / 32 * 32 - 32;
							}
							wk_x --;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 18){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
								if(wk == 18 || wk == 19){
									wk_y = getSakaY(wk_x + 15, wk_y + 31);
								}
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
								if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 19){
									// When the new position has no support, x is snapped into the
									// column at offset 17 and the enemy turns to walk right
									// (1050).
									wk_x = (wk_x) / 32 * 32 + 17;
									wk_y = getSakaY(wk_x + 15, wk_y + 32);
									co.con = 1050;
								}
								// A code of 20 or more, or 18, at the left edge 10 px below the
								// top acts as a wall. x is set to the right edge of that tile and
								// the enemy turns around.
								wk = fmap.getChipCodePixel(wk_x , wk_y + 10, 0);
								if(wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 1050;
								}
							}
						}else if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
							if((wk_x + 15) / 32 > (wk_x + 15 - 1) / 32){
								// For code 18 the snap goes to the top of the tile containing the
								// foot row, not one tile above as for 19.
								wk_y = (wk_y + 31) / 32 * 32 ;
							}
							wk_x --;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15 - 1, wk_y + 32, 0) != 18){
								wk_x = wk_x / 32 * 32 + 17;
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
								co.con = 1050;
							}
							wk = fmap.getChipCodePixel(wk_x, wk_y + 10, 0);
							if(wk >= 20 || wk == 18){
								wk_x = (wk_x) / 32 * 32 + 32;
								co.con = 1050;
							}
						}else{
							// On flat ground the enemy steps, then follows code 18 under its foot
							// with getSakaY. Otherwise it turns at a drop (9 or less under its
							// left edge) or a wall. Example: wk_x 95 after the step snaps to
							// 95/32*32+32 = 96.
							wk_x --;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 18){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x, wk_y + 31, 0);
								if(fmap.getChipCodePixel(wk_x, wk_y + 32, 0) <= 9 || wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 1050;
								}
							}
						}
					}
					break;
				// State 1040 falls 1 px per call and is removed once wk_y reaches miss_y+32. On 18
				// or 19 it lands only when getSakaY is at or above wk_y; on 10, 15 or 20 and above
				// it snaps to the tile top. It then resumes walking in the stored direction.
				case 1040: //è„å¸Ç´Év
					co.chip_code = 140;
					co.chip_code_r = co.direction;
					wk_y ++;
					if(wk_y >= miss_y + 32){
						co.con = 0;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							int sc = getSakaY(wk_x + 15, wk_y + 31);
							if(sc <= wk_y){
								wk_y = sc;
								if(co.direction == 0){
									co.con = 1000;
								}else{
									co.con = 1050;
								}
							}
						}else if(wk >= 20 || wk == 10 || wk == 15){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
							if(co.direction == 0){
								co.con = 1000;
							}else{
								co.con = 1050;
							}
						}
					}
					break;
				// State 1050 mirrors 1000 to the right. The crossing test (wk_x+15)/32 <
				// (wk_x+16)/32 holds when wk_x+16 is a multiple of 32, for example wk_x 16.
				case 1050:
					co.chip_code = 140 + gc_2s;
					co.chip_code_r = 1;
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
					wk2 = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk <= 9 && wk2 != 18 && wk2 != 19){
						co.con = 1040;
						co.direction = 1;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
							if((wk_x + 15) / 32 < (wk_x + 15 + 1) / 32){
								wk_y = (wk_y + 31) / 32 * 32 - 32;
							}
							wk_x ++;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 18){
								// Snapping with (wk_x+31)/32*32-32+15 puts the centre at the right
								// end of a tile. It is the mirror of the +17 snap used when
								// walking left.
								wk_x = (wk_x + 31) / 32 * 32 - 32 + 15;
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
								co.con = 1000;
							}
							// The right-hand wall probe sits at wk_x+31, and here any code of 19
							// or more blocks. On the left side the test is 20 and above or 18.
							wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
							if(wk >= 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32;
								co.con = 1000;
							}
						}else if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
							if((wk_x + 15) / 32 < (wk_x + 15 + 1) / 32){
								wk_y = (wk_y + 31) / 32 * 32;
							}
							wk_x ++;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15 + 1, wk_y + 32, 0) != 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32 + 15;
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
								co.con = 1000;
							}
							wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
							if(wk >= 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32;
								co.con = 1000;
							}
						}else{
							wk_x ++;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 31, 0);
								// A drop under the right edge or a wall ahead turns the enemy
								// left, aligning its right edge to the tile boundary. Example:
								// wk_x 70 becomes 101/32*32-32 = 64.
								if(fmap.getChipCodePixel(wk_x + 31, wk_y + 32, 0) <= 9 || wk >= 19){
									wk_x = (wk_x + 31) / 32 * 32 - 32;
									co.con = 1000;
								}
							}
						}
					}
					break;
				// State 1100 walks left like 1000 but does not fall back into 1040. It is freed
				// when slock_con is 110 or more and it is a tile left of the view, and also once x
				// reaches 0. At a drop it falls through 1140 instead of turning.
				case 1100:
					co.chip_code = 140 + gc_2s;
					co.chip_code_r = 0; //âEï˚å¸
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 > (wk_x + 15 - 1) / 32){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
						}
						wk_x --;
						if(slock_con >= 110 && wk_x <= fmap.view_x - 32) {
							co.con = 0;
						}
						// Within the first tile column only slope height is followed. Wall and
						// drop probes are skipped, so the enemy can walk out to x 0 and be freed.
						if(wk_x < 32){
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							if(wk_x <= 0){
								co.con = 0;
							}
						}else{
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 18){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
								if(wk == 18 || wk == 19){
									wk_y = getSakaY(wk_x + 15, wk_y + 31);
								}
								wk = fmap.getChipCodePixel(wk_x , wk_y + 10, 0);
								if(wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 1150;
								}
							}
						}
					}else if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 > (wk_x + 15 - 1) / 32){
							wk_y = (wk_y + 31) / 32 * 32;
						}
						wk_x --;
						if(slock_con >= 110 && wk_x <= fmap.view_x - 32) {
							co.con = 0;
						}
						if(wk_x < 32){
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							if(wk_x <= 0){
								co.con = 0;
							}
						}else{
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x , wk_y + 10, 0);
							if(wk >= 20 || wk == 18){
								wk_x = (wk_x) / 32 * 32 + 32;
								co.con = 1150;
							}
						}
					}else{
						wk_x --;
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
						if(wk == 18){
							wk_y = getSakaY(wk_x + 15, wk_y + 32);
						}else{
							if(slock_con >= 110 && wk_x <= fmap.view_x - 32) {
								co.con = 0;
							}
							if(wk_x < 32){
								if(wk_x <= 0){
									co.con = 0;
								}
							}else{
								// Wall probing and the drop test both run in the same call, so a
								// drop test can overrule a turn to 1150 just made.
								wk = fmap.getChipCodePixel(wk_x , wk_y + 31, 0);
								if(wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 1150;
								}
								wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 32, 0);
								wk2 = fmap.getChipCodePixel(wk_x + 31, wk_y + 31, 0);
								// With no support under the right edge, x is snapped to the start
								// of the tile under that edge and the enemy falls via 1140 with
								// direction 0. Example: wk_x 65 gives (65+31)/32*32 = 96.
								if(wk <= 9 && wk2 != 18){
									wk_x = (wk_x + 31) / 32 * 32;
									co.con = 1140;
									co.direction = 0;
								}
							}
						}
					}
					break;
				// State 1130 is airborne with a sub-pixel x: kx holds x times 10, vx is added to
				// it each call, and wk_x is kx/10. Gravity is 2, capped at 60. Landing is tested
				// only while vy is positive, and the sign of vx picks 1100 or 1150.
				case 1130: //è„å¸Ç´Év
					co.chip_code = 140;
					if(co.vx <= 0){
						co.chip_code_r = 0; //âEï˚å¸
					}else{
						co.chip_code_r = 1; //âEï˚å¸
					}
					co.kx += co.vx;
					wk_x = co.kx / 10;
					co.vy += 2;
					if(co.vy > 60){
						co.vy = 60;
					}
					wk_y += co.vy / 10;
					if(co.vy > 0){
						if(wk_y >= miss_y + 32){
							co.con = 0;
						}else{
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								int sc = getSakaY(wk_x + 15, wk_y + 31);
								if(sc <= wk_y){
									wk_y = sc;
									if(co.vx <= 0){ //EÅ™ç∂
										co.con = 1100;
									}else{
										co.con = 1150;
									}
								}
							}else if(wk >= 20 || wk == 10 || wk == 15){
								wk_y = (wk_y + 31) / 32 * 32 - 32;
								if(co.vx <= 0){ //EÅ™ç∂
									co.con = 1100;
								}else{
									co.con = 1150;
								}
							}
						}
					}
					break;
				// State 1140 falls like 1040 but returns to 1100 or 1150.
				case 1140://É}ÉXÉ^å¸Ç´Év
					co.chip_code = 140;
					co.chip_code_r = co.direction;
					wk_y ++;
					if(wk_y >= miss_y + 32){
						co.con = 0;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							int sc = getSakaY(wk_x + 15, wk_y + 31);
							if(sc <= wk_y){
								wk_y = sc;
								if(co.direction == 0){ //é©ï™å¸Ç´
									co.con = 1100;
								}else{
									co.con = 1150;
								}
							}
						}else if(wk >= 20 || wk == 10 || wk == 15){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
							if(co.direction == 0){ //é©ï™å¸Ç´
								co.con = 1100;
							}else{
								co.con = 1150;
							}
						}
					}
					break;
				
				// State 1150 mirrors 1100 to the right. It is freed with scroll lock past the
				// right edge of the screen. A drop under its left edge snaps x down to that tile's
				// start and falls with direction 1.
				case 1150:
					co.chip_code = 140 + gc_2s;
					co.chip_code_r = 1; //âEï˚å¸
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 < (wk_x + 15 + 1) / 32){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
						}
						wk_x ++;
						if(slock_con >= 110 && wk_x >= fmap.view_x + system_screen_width) {
							co.con = 0;
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
						if(wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 32);
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 31);
						}
						wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
						if(wk >= 19){
							wk_x = (wk_x + 31) / 32 * 32 - 32;
							co.con = 1100;
						}
					}else if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 < (wk_x + 15 + 1) / 32){
							wk_y = (wk_y + 31) / 32 * 32;
						}
						wk_x ++;
						if(slock_con >= 110 && wk_x >= fmap.view_x + system_screen_width) {
							co.con = 0;
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 31);
						}
						wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
						if(wk >= 19){
							wk_x = (wk_x + 31) / 32 * 32 - 32;
							co.con = 1100;
						}
					}else{
						wk_x ++;
						if(slock_con >= 110 && wk_x >= fmap.view_x + system_screen_width) {
							co.con = 0;
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
						if(wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 32);
						}else{
							wk = fmap.getChipCodePixel(wk_x + 31 , wk_y + 31, 0);
							if(wk >= 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32;
								co.con = 1100;
							}
							wk = fmap.getChipCodePixel(wk_x , wk_y + 32, 0);
							wk2 = fmap.getChipCodePixel(wk_x , wk_y + 31, 0);
							if(wk <= 9 && wk2 != 19){
								wk_x = (wk_x) / 32 * 32;
								co.con = 1140;
								co.direction = 1;
							}
						}
					}
					break;
				// State 1200 hovers in place and faces co_my. vy grows by 2 above the upper bound
				// ky-54 and shrinks by 2 below the lower bound ky-10; between them vy is
				// unchanged. Once past 10 it jumps to 20. Example: from 0 at the top, vy runs 2, 4
				// up to 10, then 12 becomes 20, moving 2 px per call.
				case 1200: //é¸ä˙â€®
					co.chip_code = 147 + gc_2s;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					if(wk_y <= co.ky - 32 * 2 + 10){
						co.vy += 2;
						if(co.vy > 10){
							co.vy = 20;
						}
					}
					else if(wk_y >= co.ky - 10){
						co.vy -= 2;
						if(co.vy < -10){
							co.vy = -20;
						}
					}
					wk_y += co.vy / 10;
					break;
				// State 1300 walks left 1 px, probing 16 px beyond its left edge. A code of 10 or
				// more there turns it to 1350, with x placed 48 px right of that tile's start.
				case 1300: //ï øm
					co.chip_code = 147 + gc_2s;
					co.chip_code_r = 0; //âEï˚å¸
					wk_x --;
					if(wk_x < 48){
						if(wk_x <= 0){
							co.con = 0;
						}
					}else if(fmap.getChipCodePixel(wk_x - 16, wk_y + 15, 0) >= 10){
						wk_x = (wk_x - 16) / 32 * 32 + 32 + 16;
						co.con = 1350;
					}
					break;
				// State 1350 probes 48 px to the right. On a hit, x is set so that point sits at
				// the blocking tile's start, and the enemy turns back to 1300.
				case 1350: //ï øm
					co.chip_code = 147 + gc_2s;
					co.chip_code_r = 1; //âEï˚å¸
					wk_x ++;
					if(fmap.getChipCodePixel(wk_x + 48, wk_y + 15, 0) >= 10){
						wk_x = (wk_x + 48) / 32 * 32 - 48;
						co.con = 1300;
					}
					break;
				// State 1400 is a jump: gravity 4 capped at 80, chip 144 while rising and 145 once
				// vy is 0 or more. Only one missile is fired per jump, because c2 is set by 1410
				// and cleared on the first falling call.
				case 1400: //é[êŸí«îˆ
					co.chip_code = 144;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					co.vy += 4;
					if(co.vy > 80){
						co.vy = 80;
					}
					wk_y += co.vy / 10;
					if(co.vy >= 0){
						co.chip_code = 145;
					}
					if(wk_y >= miss_y + 32){
						co.con = 0;
					}else{
						if(co.c2 > 0 && co.vy >= 0){
							co.c2 = 0;
							// The missile is skipped when co_my is within 32 px horizontally and
							// above. The on-screen test uses co.y, which is still last call's y.
							if(Math.Abs(co_my.x - wk_x) > 32 || co_my.y >= wk_y){
								if(co.y >= fmap.view_y - 16 && co.y <= fmap.view_y + system_screen_height - 16){//âÊñ ì‡Ç…Ç‡Ç¡Ç∆íxÇÍÇƒèoåª
									setEnemyMissile(1000, wk_x, wk_y);
								}
							}
						}
						if(co.vy < 0){
							// While rising, code 18 or above at the head stops the jump: y is
							// placed under that tile and vy is set to 0. Solid ground below then
							// shows chip 143.
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y, 0);
							if(wk >= 18){
								wk_y = wk_y / 32 * 32 + 32;
								co.vy = 0;
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
								if(wk >= 20 || wk == 10 || wk == 15){//è¨êÏÅAêÙãΩÅA
									co.chip_code = 143;
								}
							}
						}else{
							// The slope landing leaves the switch at once with break; the flat
							// landing below falls through to the same end. Both enter 1410 with c1
							// reset.
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								int sc = getSakaY(wk_x + 15, wk_y + 31);
								if(sc <= wk_y){
									wk_y = sc;
									co.con = 1410;
									co.c1 = 0;
									co.chip_code = 143;
									break;
								}
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk >= 20 || wk == 10 || wk == 15){//è¨êÏÅAêÙãΩÅA
								wk_y = (wk_y + 32) / 32 * 32 - 32;
								co.con = 1410;
								co.c1 = 0;
								co.chip_code = 143;
							}
						}
					}
					break;
				// State 1410 sits for 130 calls, then jumps with vy -90 once co_my is within 260
				// px horizontally. At gravity 4, vy first reaches 0 or more on the 23rd call.
				case 1410:
					co.chip_code = 143;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					if(co.c1 < 130){
						co.c1 ++;
					}else{
						if(Math.Abs(co_my.x - wk_x) <= 260) {
							co.con = 1400;
							co.vy = -90;
							co.c2 = 1;
						}
					}
					break;
				// State 1500 starts a burst the first time co_my comes within 260 px, setting c2
				// to 1 and calling gs.playR(11). It fires at c2 1, 11, 21 and 31, four shots 10
				// calls apart. c2 resets after 224, so it waits for co_my again.
				case 1500: //ó∞åxï∫
					co.chip_code = 150;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					if(co.c2 > 0){
						co.c2 ++;
					}
					if(co.c2 <= 0 && Math.Abs(co_my.x - wk_x) <= 260) {
						co.c2 = 1;
						gs.playR(11);
					}
					if(co.c2 == 1 || co.c2 == 1 + 10 || co.c2 == 1 + 20 || co.c2 == 1 + 30 ) {
						setEnemyMissile(1100, wk_x, wk_y);
					}else if(co.c2 > 32 * 7){
						co.c2 = 0;
					}
					break;
				// State 1600 stands until c2 counts from 0 to 80 (32*2+16), then jumps as 1610
				// with vy -100.
				case 1600: //TAMAKO
					co.chip_code = 154;
					if(co.vx <= 0){
						co.chip_code_r = 0; //âEï˚å¸
					}else{
						co.chip_code_r = 1; //âEï˚å¸
					}
					if(co.c2 < 32 * 2 + 16) {//ÉéÉÉÅ[Ç‹Ç≈ó‚Ç»∞ºﬁÇ…
						co.c2 ++;
					}else{
						co.con = 1610;
						co.vy = -100;
					}
					break;
				// State 1610 moves vx/10 px sideways while falling with gravity 5, capped at 60. A
				// left wall probe (code 20 and above or 18) at x+6 sets vx to 30, and a right
				// probe (19 and above) at x+25 sets vx to -30. Inside the first column all tile
				// tests are skipped.
				case 1610://ÉÇÅ[ÉhÇO
					co.chip_code = 155;
					if(co.vx <= 0){
						co.chip_code_r = 0; //âEï˚å¸
					}else{
						co.chip_code_r = 1; //âEï˚å¸
					}
					wk_x += co.vx / 10;
					if(co.vx < 0){
						if(wk_x < 32){
							co.vy += 5;
							if(co.vy > 60){
								co.vy = 60;
							}
							wk_y += co.vy / 10;
							if(co.vy >= 0){
								co.chip_code = 156;
							}
							if(wk_x <= 0){
								co.con = 0; //É~ÉXó‚Ç∑
							}
							break;
						}else{
							wk = fmap.getChipCodePixel(wk_x + 6, wk_y, 0);//íÜâõè„
							if(wk >= 20 || wk == 18){//è„Ç÷ì™£éZÇ∑ÇÈ
								wk_x = (wk_x + 6) / 32 * 32 + 32 + 6;
								co.vx = 30;
							}
						}
					}else if(co.vx > 0){
						wk = fmap.getChipCodePixel(wk_x + 31 - 6, wk_y, 0);//íÜâõè„
						if(wk >= 19){//è„Ç÷ì™£éZÇ∑ÇÈ
							wk_x = (wk_x + 31 - 6) / 32 * 32 - 32 - 6;
							co.vx = -30;
						}
					}
					co.vy += 5;
					if(co.vy > 60){
						co.vy = 60;
					}
					wk_y += co.vy / 10;
					if(co.vy >= 0){
						co.chip_code = 156;
					}
					if(wk_y >= miss_y + 32){
						co.con = 0;
					}else{
						// The head check uses both probe points, so a ceiling over either side
						// stops the rise.
						if(co.vy < 0){
							wk = fmap.getChipCodePixel(wk_x + 6, wk_y, 0);
							wk2 = fmap.getChipCodePixel(wk_x + 31 - 6, wk_y, 0);
							if(wk >= 18 || wk2 >= 18){
								wk_y = wk_y / 32 * 32 + 32;
								co.vy = 0;
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
								if(wk >= 20 || wk == 10 || wk == 15){//è¨êÏÅAêÙãΩÅA
									co.chip_code = 154;
								}
							}
						}else{
							// Landing returns to 1600 with c2 cleared, so each landing waits
							// another 80 calls before jumping.
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								int sc = getSakaY(wk_x + 15, wk_y + 31);
								if(sc <= wk_y){
									wk_y = sc;
									co.con = 1600;
									co.c2 = 0;
									co.chip_code = 154;
									break;
								}
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk >= 20 || wk == 10 || wk == 15){//è¨êÏÅAêÙãΩÅA
								wk_y = (wk_y + 32) / 32 * 32 - 32;
								co.con = 1600;
								co.c2 = 0;
								co.chip_code = 154;
								break;
							}
						}
						// Under scroll lock a 1610 enemy is freed once a tile beyond the left edge
						// of the view or past the right edge.
						if(slock_con >= 110) {
							if(wk_x <= fmap.view_x - 32 || wk_x >= fmap.view_x + system_screen_width) {
								co.con = 0;
							}
						}
					}
					break;
				// States 1700, 1740 and 1750 repeat 1000, 1040 and 1050 with chip 152 and 2 px
				// steps.
				case 1700:
					co.chip_code = 152 + gc_2s;
					co.chip_code_r = 0; //âEï˚å¸
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
					wk2 = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk <= 9 && wk2 != 18 && wk2 != 19){
						co.con = 1740;
						co.direction = 0;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
							// With 2 px steps the crossing test holds when wk_x+15 is 0 or 1 past
							// a multiple of 32. Example: wk_x 17 or 18.
							if((wk_x + 15) / 32 > (wk_x + 15 - 2) / 32){
								wk_y = (wk_y + 31) / 32 * 32 - 32;
							}
							wk_x -= 2;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 18){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
								if(wk == 18 || wk == 19){
									wk_y = getSakaY(wk_x + 15, wk_y + 31);
								}
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
								if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 19){
									wk_x = (wk_x) / 32 * 32 + 17;
									wk_y = getSakaY(wk_x + 15, wk_y + 32);
									co.con = 1750;
								}
								wk = fmap.getChipCodePixel(wk_x , wk_y + 10, 0);
								if(wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 1750;
								}
							}
						}else if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
							if((wk_x + 15) / 32 > (wk_x + 15 - 2) / 32){
								wk_y = (wk_y + 31) / 32 * 32 ;
							}
							wk_x -= 2;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15 - 1, wk_y + 32, 0) != 18){
								wk_x = wk_x / 32 * 32 + 17;
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
								co.con = 1750;
							}
							wk = fmap.getChipCodePixel(wk_x, wk_y + 10, 0);
							if(wk >= 20 || wk == 18){
								wk_x = (wk_x) / 32 * 32 + 32;
								co.con = 1750;
							}
						}else{
							wk_x -= 2;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 18){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x, wk_y + 31, 0);
								if(fmap.getChipCodePixel(wk_x, wk_y + 32, 0) <= 9 || wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 1750;
								}
							}
						}
					}
					break;
				// State 1740 is the falling step for 1700 and 1750, the same as 1040.
				case 1740: //è„Ç©ÇÁó‚Ç∆Ç∑
					co.chip_code = 152;
					co.chip_code_r = co.direction;
					wk_y ++;
					if(wk_y >= miss_y + 32){
						co.con = 0;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							int sc = getSakaY(wk_x + 15, wk_y + 31);
							if(sc <= wk_y){
								wk_y = sc;
								if(co.direction == 0){
									co.con = 1700;
								}else{
									co.con = 1750;
								}
							}
						}else if(wk >= 20 || wk == 10 || wk == 15){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
							if(co.direction == 0){
								co.con = 1700;
							}else{
								co.con = 1750;
							}
						}
					}
					break;
				// State 1750 mirrors 1700 to the right at 2 px per call.
				case 1750:
					co.chip_code = 152 + gc_2s;
					co.chip_code_r = 1; //âEï˚å¸
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
					wk2 = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk <= 9 && wk2 != 18 && wk2 != 19){
						co.con = 1740;
						co.direction = 1;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
							// The 2 px crossing test holds when wk_x+17 is a multiple of 32 or one
							// past it.
							if((wk_x + 15) / 32 < (wk_x + 15 + 2) / 32){
								wk_y = (wk_y + 31) / 32 * 32 - 32;
							}
							wk_x += 2;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 18){
								wk_x = (wk_x + 31) / 32 * 32 - 32 + 15;
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
								co.con = 1700;
							}
							wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
							if(wk >= 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32;
								co.con = 1700;
							}
						}else if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
							if((wk_x + 15) / 32 < (wk_x + 15 + 2) / 32){
								wk_y = (wk_y + 31) / 32 * 32;
							}
							wk_x += 2;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk <= 9 && fmap.getChipCodePixel(wk_x + 15 + 1, wk_y + 32, 0) != 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32 + 15;
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
								co.con = 1700;
							}
							wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
							if(wk >= 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32;
								co.con = 1700;
							}
						}else{
							wk_x += 2;
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x + 31 , wk_y + 31, 0);
								if(fmap.getChipCodePixel(wk_x + 31, wk_y + 32, 0) <= 9 || wk >= 19){
									wk_x = (wk_x + 31) / 32 * 32 - 32;
									co.con = 1700;
								}
							}
						}
					}
					break;
				// State 1800 fires when co_my is between 256 px left and 192 px right of it, at
				// least 96 px away, and the enemy is on screen. Missile 1200 is used when co_my is
				// on the left and 1250 otherwise, and gs.playR(14) is called. c2 then cools down
				// for 140 calls.
				case 1800: //ÉVÉhÉçÅ[
					co.chip_code = 158;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					if(co.c2 <= 0){
						if(co_my.x >= wk_x - 32 * 8 && co_my.x <= wk_x + 32 * 6  && 
								Math.Abs(co_my.x - wk_x) >= 32 * 3 && //çÇãÆ
								co.y >= fmap.view_y && co.y <= fmap.view_y + system_screen_height - 32) {
							if(co_my.x <= wk_x) {//ç∂ë§
								setEnemyMissile(1200, wk_x, wk_y);
							}else{//âEë§
								setEnemyMissile(1250, wk_x, wk_y);
							}
							co.c2 = 1;
							gs.playR(14);
						}
					}else{//íeî≠éÀíÜ
						co.c2 ++;
						if(co.c2 > 140){//é©ìÆÇ≈ì¸ÇÈÅIÅI
							co.c2 = 0;
						}
					}
					break;
				// State 1810 only turns to face co_my; it never moves or fires.
				case 1810: //çUåÇñhîq
					co.chip_code = 158;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					break;
				// State 1900 fires toward co_my once co_my is within 230 px, calls gs.playR(15),
				// and starts the 1910 sequence with c2 at 0.
				case 1900: //éÀåÇAìÆÇ©Ç»Ç¢
					co.chip_code = 160;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					if(co_my.x >= wk_x - 230 && co_my.x <= wk_x + 230){
						if(wk_x + 32 <= co_my.x) {//âEë§
							setEnemyMissile(1350, wk_x, wk_y);
						}else{
							setEnemyMissile(1300, wk_x, wk_y);
						}
						co.con = 1910;
						co.c2 = 0;
						gs.playR(15);
					}
					break;
				// State 1910 is a timed sequence on c2, with kx as the home x. It waits to 30,
				// walks right 1 px per call to kx+96, and fires again at 40. It then walks back to
				// kx and waits until c2 exceeds 100 before returning to 1900. At 30 and 90, c2
				// stays put until the walk finishes.
				case 1910://èoÇ∑ÇË
					co.chip_code = 160;
					if(wk_x + 32 <= co_my.x){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					if(co.c2 < 30){
						co.c2 ++;
					}
					else if(co.c2 == 30){
						co.chip_code = 161 + gc_2s;
						co.chip_code_r = 1; //âEï˚å¸
						wk_x ++;
						if(wk_x >= co.kx + 32 * 3){
							wk_x = co.kx + 32 * 3;
							co.c2 = 31;
						}
					}
					else if(co.c2 < 90){
						if(co.c2 == 40){
							if(wk_x + 32 <= co_my.x){//âEë§
								setEnemyMissile(1350, wk_x, wk_y);
							}else{
								setEnemyMissile(1300, wk_x, wk_y);
							}
						}
						co.c2 ++;
						// gs.playR(15) is called on every call of the 31 to 89 phase, not only on
						// the call that fires.
						gs.playR(15);
					}
					else if(co.c2 == 90){
						co.chip_code = 161  + gc_2s;
						co.chip_code_r = 0; //âEï˚å¸
						wk_x --;
						if(wk_x <= co.kx){
							wk_x = co.kx;
							co.c2 = 91;
						}
					}
					else{
						co.c2 ++;
						if(co.c2 > 32 * 3 + 4){
							co.con = 1900;
						}
					}
					break;
				// State 2000 walks left 1 px. When tdb's airms_kf value is 2 it turns at a wall to
				// 2050; otherwise it stops as 2010, and the break skips the shot. c2 counts up to
				// 95, so a 1400 missile leaves 18 px below the top every 96 calls.
				case 2000: //íeî≠éÀÅiç∂ï˚å¸Åj
					co.chip_code = 164;
					co.chip_code_r = 0; //âEï˚å¸
					wk_x --;
					if(wk_x < 48){
						if(wk_x <= 0){
							co.con = 0;
						}
					}else{
						if(tdb.getValueInt("airms_kf") == 2){
							if(fmap.getChipCodePixel(wk_x - 16, wk_y + 15, 0) >= 10){
								wk_x = (wk_x - 16) / 32 * 32 + 32 + 16;
								co.con = 2050;
							}
						}else{
							if(fmap.getChipCodePixel(wk_x - 1, wk_y + 15, 0) >= 10){
								wk_x = (wk_x - 1) / 32 * 32 + 32;
								co.con = 2010;
								break;
							}
						}
						if(co.c2 < 32 * 3 - 1){
							co.c2 ++;
						}else{
							co.c2 = 0;
							setEnemyMissile(1400, wk_x, wk_y + 18);
						}
					}
					break;
				// State 2010 stays put and is freed once it is 256 px left of the view.
				case 2010: //êßé~
					co.chip_code = 164;
					co.chip_code_r = 0; //çºï˚å¸
					if(wk_x < fmap.view_x - 32 * 8){
						co.con = 0;
					}
					break;
				// State 2050 walks right, probing 47 px ahead, and turns to 2000 with x placed so
				// that point sits at the wall's start. c2 counts to 90, so it fires missile 1450
				// every 91 calls.
				case 2050: //íeî≠éÀÅiâEï˚å¸Åj
					co.chip_code = 164;
					co.chip_code_r = 1; //âEï˚å¸
					wk_x ++;
					if(fmap.getChipCodePixel(wk_x + 47, wk_y + 15, 0) >= 10){
						wk_x = (wk_x + 47) / 32 * 32 - 47;
						co.con = 2000;
					}else{
						if(co.c2 < 90){
							co.c2 ++;
						}else{
							co.c2 = 0;
							setEnemyMissile(1450, wk_x, wk_y + 18);
						}
					}
					break;
				// States 2100 to 2150 repeat 1100 to 1150 with chip 152 and 2 px steps, including
				// the scroll-lock removal and the fall without turning.
				case 2100:
					co.chip_code = 152 + gc_2s;
					co.chip_code_r = 0; //âEï˚å¸
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 > (wk_x + 15 - 2) / 32){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
						}
						wk_x -= 2;
						if(slock_con >= 110 && wk_x <= fmap.view_x - 32) {
							co.con = 0;
						}
						if(wk_x < 32){
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							if(wk_x <= 0){
								co.con = 0;
							}
						}else{
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 18){
								wk_y = getSakaY(wk_x + 15, wk_y + 32);
							}else{
								wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
								if(wk == 18 || wk == 19){
									wk_y = getSakaY(wk_x + 15, wk_y + 31);
								}
								wk = fmap.getChipCodePixel(wk_x , wk_y + 10, 0);
								if(wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 2150;
								}
							}
						}
					}else if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 > (wk_x + 15 - 2) / 32){
							wk_y = (wk_y + 31) / 32 * 32;
						}
						wk_x -= 2;
						if(slock_con >= 110 && wk_x <= fmap.view_x - 32) {
							co.con = 0;
						}
						if(wk_x < 32){
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							if(wk_x <= 0){
								co.con = 0;
							}
						}else{
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								wk_y = getSakaY(wk_x + 15, wk_y + 31);
							}
							wk = fmap.getChipCodePixel(wk_x , wk_y + 10, 0);
							if(wk >= 20 || wk == 18){
								wk_x = (wk_x) / 32 * 32 + 32;
								co.con = 2150;
							}
						}
					}else{
						wk_x -= 2;
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
						if(wk == 18){
							wk_y = getSakaY(wk_x + 15, wk_y + 32);
						}else{
							if(slock_con >= 110 && wk_x <= fmap.view_x - 32) {
								co.con = 0;
							}
							if(wk_x < 32){
								if(wk_x <= 0){
									co.con = 0;
								}
							}else{
								wk = fmap.getChipCodePixel(wk_x , wk_y + 31, 0);
								if(wk >= 20 || wk == 18){
									wk_x = (wk_x) / 32 * 32 + 32;
									co.con = 2150;
								}
								wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 32, 0);
								wk2 = fmap.getChipCodePixel(wk_x + 31, wk_y + 31, 0);
								if(wk <= 9 && wk2 != 18){
									wk_x = (wk_x + 31) / 32 * 32;
									co.con = 2140;
									co.direction = 0;
								}
							}
						}
					}
					break;
				// State 2130 is the airborne step for 2100 and 2150, the same as 1130 with the
				// sub-pixel kx.
				case 2130: //è„å¸Ç´Év
					co.chip_code = 152;
					if(co.vx <= 0){
						co.chip_code_r = 0; //âEï˚å¸
					}else{
						co.chip_code_r = 1; //âEï˚å¸
					}
					co.kx += co.vx;
					wk_x = co.kx / 10;
					co.vy += 2;
					if(co.vy > 60){
						co.vy = 60;
					}
					wk_y += co.vy / 10;
					if(co.vy > 0){
						if(wk_y >= miss_y + 32){
							co.con = 0;
						}else{
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
							if(wk == 18 || wk == 19){
								int sc = getSakaY(wk_x + 15, wk_y + 31);
								if(sc <= wk_y){
									wk_y = sc;
									if(co.vx <= 0){ //âEÅ™ç∂
										co.con = 2100;
									}else{
										co.con = 2150;
									}
								}
							}else if(wk >= 20 || wk == 10 || wk == 15){
								wk_y = (wk_y + 31) / 32 * 32 - 32;
								if(co.vx <= 0){ //âEÅ™ç∂
									co.con = 2100;
								}else{
									co.con = 2150;
								}
							}
						}
					}
					break;
				// State 2140 is the falling step for 2100 and 2150.
				case 2140://É}ÉXÉ^å¸Ç´Év
					co.chip_code = 152;
					co.chip_code_r = co.direction;
					wk_y ++;
					if(wk_y >= miss_y + 32){
						co.con = 0;
					}else{
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							int sc = getSakaY(wk_x + 15, wk_y + 31);
							if(sc <= wk_y){
								wk_y = sc;
								if(co.direction == 0){ //é©ï™å¸Ç´
									co.con = 2100;
								}else{
									co.con = 2150;
								}
							}
						}else if(wk >= 20 || wk == 10 || wk == 15){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
							if(co.direction == 0){ //é©ï™å¸Ç´
								co.con = 2100;
							}else{
								co.con = 2150;
							}
						}
					}
					break;
				
				// State 2150 mirrors 2100 to the right at 2 px per call.
				case 2150:
					co.chip_code = 152 + gc_2s;
					co.chip_code_r = 1; //âEï˚å¸
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk == 18){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 < (wk_x + 15 + 2) / 32){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
						}
						wk_x += 2;
						if(slock_con >= 110 && wk_x >= fmap.view_x + system_screen_width) {
							co.con = 0;
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
						if(wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 32);
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 31);
						}
						wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
						if(wk >= 19){
							wk_x = (wk_x + 31) / 32 * 32 - 32;
							co.con = 2100;
						}
					}else if(wk == 19){ //è„Ç…è„Ç™ÇÈîªíË
						if((wk_x + 15) / 32 < (wk_x + 15 + 2) / 32){
							wk_y = (wk_y + 31) / 32 * 32;
						}
						wk_x += 2;
						if(slock_con >= 110 && wk_x >= fmap.view_x + system_screen_width) {
							co.con = 0;
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18 || wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 31);
						}
						wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
						if(wk >= 19){
							wk_x = (wk_x + 31) / 32 * 32 - 32;
							co.con = 2100;
						}
					}else{
						wk_x += 2;
						if(slock_con >= 110 && wk_x >= fmap.view_x + system_screen_width) {
							co.con = 0;
						}
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
						if(wk == 19){
							wk_y = getSakaY(wk_x + 15, wk_y + 32);
						}else{
							wk = fmap.getChipCodePixel(wk_x + 31 , wk_y + 31, 0);
							if(wk >= 19){
								wk_x = (wk_x + 31) / 32 * 32 - 32;
								co.con = 2100;
							}
							wk = fmap.getChipCodePixel(wk_x , wk_y + 32, 0);
							wk2 = fmap.getChipCodePixel(wk_x , wk_y + 31, 0);
							if(wk <= 9 && wk2 != 19){
								wk_x = (wk_x) / 32 * 32;
								co.con = 2140;
								co.direction = 1;
							}
						}
					}
					break;
				// State 2200 is entered when a 1000 to 2199 enemy stands on an active ana tile. It
				// sinks 2 px per call to ky, one tile down, and then enters 2210, which does
				// nothing.
				case 2200:
					wk_y += 2;
					if(wk_y >= co.ky) {
						wk_y = co.ky;
						co.con = 2210;
						co.c1 = 0;
					}
					break;
				// State 3000 paces between kx-240 and kx+16 at vx/10 px per call; with vx at ±10
				// that is 1 px. Going left it also turns at code 18 or above probed 16 px ahead at
				// its top and bottom rows.
				case 3000: //Ç±Ç§Ç‚Ç†ÇÍ
					co.chip_code = 166;
					if(co.vx > 0){
						co.chip_code_r = 1; //âEï˚å¸
					}else{
						co.chip_code_r = 0; //çºï˚å¸
					}
					wk_x += co.vx / 10;
					if(co.vx < 0){
						if(wk_x <= co.kx - 240){
							wk_x = co.kx - 240;
							co.vx = 10;
						}
						wk = fmap.getChipCodePixel(wk_x - 16, wk_y, 0);
						wk2 = fmap.getChipCodePixel(wk_x - 16, wk_y + 31, 0);
						if(wk >= 18 || wk2 >= 18){
							// Snapping to 48 px past the blocking tile's start keeps the 16 px
							// probe just outside that tile.
							wk_x = (wk_x - 16) / 32 * 32 + 32 + 16; //ïÑÇ≠ÇÈåÖÇ…Ç»ÇÈÇÊÇ§Ç…í≤êÆ
							co.vx = 10;
						}
					}else if(wk_x >= co.kx + 16){
						wk_x = co.kx + 16;
						co.vx = -10;
					}
					break;
				case 3100:
					co.chip_code = 167;
					co.chip_code_r = 0;
					if(co.c2 <= 0){
						// State 3100 fires when co_my is within 144 px on both axes and the enemy
						// is on screen, then cools down for 290 calls.
						if(Math.Abs(co_my.x - wk_x) <= 144 && Math.Abs(co_my.y - wk_y) <= 144 && //çÇãÆ
								co.y >= fmap.view_y - 16 && co.y <= fmap.view_y + system_screen_height - 16) {//âÊñ ì‡Ç…Ç‡Ç¡Ç∆íxÇÍÇƒèoåª
							// Eight directions k*3.14/4 are scaled by 10 and truncated toward
							// zero. They give (10,0), (7,7), (0,9), (-7,7), (-9,0), (-7,-7),
							// (0,-9) and (7,-7). Since 3.14 is below pi, sin and cos fall just
							// under 1, and the cast turns 9.99 into 9.
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(0/4.0 * 3.14f) * 10), (int)(Math.Sin(0/4.0 * 3.14f) * 10)  );
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(1/4.0 * 3.14f) * 10), (int)(Math.Sin(1/4.0 * 3.14f) * 10)  );
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(2/4.0 * 3.14f) * 10), (int)(Math.Sin(2/4.0 * 3.14f) * 10)  );
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(3/4.0 * 3.14f) * 10), (int)(Math.Sin(3/4.0 * 3.14f) * 10)  );
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(4/4.0 * 3.14f) * 10), (int)(Math.Sin(4/4.0 * 3.14f) * 10)  );
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(5/4.0 * 3.14f) * 10), (int)(Math.Sin(5/4.0 * 3.14f) * 10)  );
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(6/4.0 * 3.14f) * 10), (int)(Math.Sin(6/4.0 * 3.14f) * 10)  );
							setEnemyMissile(1500, wk_x, wk_y, (int)(Math.Cos(7/4.0 * 3.14f) * 10), (int)(Math.Sin(7/4.0 * 3.14f) * 10)  );
							co.c2 = 1;
						}
					}else{//íeî≠éÀíÜ
						co.c2 ++;
						if(co.c2 > 290){//é©ìÆÇ≈ì¸ÇÈÅIÅI
							co.c2 = 0;
						}
					}
					break;
				// State 5000 walks left 2 px per call. It follows code 18 or 19 when crossing
				// tiles, and turns to 5100 at a wall of code 20 and above or 18. On the same row
				// as co_my it walks toward co_my. Rows are compared as (y+15)/32.
				case 5000://è„Ç…è„Ç™ÇÈîªíË
					co.chip_code = 140 + gc_2s;
					co.direction = 0;
					co.chip_code_r = 0;
					if((wk_x + 15) / 32 > (wk_x + 15 - 2) / 32){
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 19){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
						}
						if(wk == 18){
							wk_y = (wk_y + 31) / 32 * 32;
						}
						wk = fmap.getChipCodePixel(wk_x + 15 - 2, wk_y + 32, 0);
						if(wk == 18){
							wk_y = getSakaY(wk_x + 15 - 2, wk_y + 32);
						}
					}
					wk_x -= 2;
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk == 18 || wk == 19){
						wk_y = getSakaY(wk_x + 15, wk_y + 31);
					}
					wk = fmap.getChipCodePixel(wk_x, wk_y + 10, 0);
					if(wk >= 20 || wk == 18){
						wk_x = (wk_x ) / 32 * 32 + 32;
						co.con = 5100;
					}
					if((co_my.y + 15) / 32 == (wk_y + 15) / 32){
						if(co_my.x > wk_x){//âEï˚å¸ÇÃÇ∆Ç´ÇÕâEå¸Ç´
							co.con = 5100;
						}else{
							co.con = 5000;
						}
					}
					// Overlap with any other 5000 to 5999 enemy within 32 px on both axes. For
					// another walker within 30 px, a higher index j makes this enemy keep its
					// move, because j has not moved yet. A lower j reverts this move.
					for(int j = 0 ; j <= enemy_id_max ; ++ j) {
						if(co_enemy[j].con >= 5000 && co_enemy[j].con < 6000 &&//É¿ÉäÇ∆é©ï™àÍñ⁄
								j != i && Math.Abs(co_enemy[j].x - wk_x) < 32 && Math.Abs(co_enemy[j].y - wk_y) < 32){
							if(co_enemy[j].con == 5000 ||//ìØÇ∂å¸Ç´ÇÃÉ¿ÉäÇ»ÇÁÅAîªíËÇ™ç∂ÇÃï˚ÇÕì¡Ç…Åó
									co_enemy[j].con == 5100){
								if(Math.Abs(co_enemy[j].x - wk_x) < 30){
									if(j > i){
										break;
									}else{
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
									}
								}
								// Going left with j to its right, j is behind and ignored.
								// Otherwise the move is undone, and a lower-indexed j walking
								// right makes this one turn right as well.
								if(co.con == 5000 ){
									if(co.x < co_enemy[j].x){
										continue;
									}
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
									if(co_enemy[j].con == 5100 && j < i){
										co.con = 5100;
									}
								}else{
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
								}
								break;
							}else{
								// Against a climbing or descending neighbour, the move is undone
								// unless this enemy is on code 18 or 19 or is walking away from
								// it.
								if(fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 18 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 19){
									if(co.con == 5000 ){
										if(co.x <= co_enemy[j].x){
											continue;
										}
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
										break;
									}else{
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
										break;
									}
								}
							}
						}
					}
					// Route decisions are made only when x is on a tile boundary. From an even x,
					// 2 px steps always reach one.
					if(wk_x % 32 == 0){
						bool ana_occupied_f = false;
						for(int j = 0 ; j <= enemy_id_max ; ++ j) {
							if(j != i){
								// ana_occupied_f means another enemy is already in a hole (6000 sinking or
								// 6100 held) at this column just below. This enemy then neither
								// falls into the hole nor drops.
								if(co_enemy[j].con == 6000 && co_enemy[j].x == wk_x && co_enemy[j].y >= wk_y && co_enemy[j].y <= wk_y + 32){
									ana_occupied_f = true;
									break;
								}
								if(co_enemy[j].con == 6100 && co_enemy[j].x == wk_x && co_enemy[j].y == wk_y + 32){
									ana_occupied_f = true;
									break;
								}
							}
						}
						if(!ana_occupied_f){
							// An ana entry with con 100 in this column, one row below, drops the
							// enemy into 6000 with ky one tile down. The break after the loop
							// leaves the switch, skipping the remaining decisions this call.
							for(int j = 0 ; j < 20; ++ j){//é¸ó†âÆÇÃîÕàÕÇ»ÇÁÅAÉgÉâÉbÉvâ∫é~Ç‹ÇË
								if(ana_con[j] == 100 && ana_x[j] == wk_x / 32 && ana_y[j] - 1 == wk_y / 32){
									co.con = 6000;
									co.ky = wk_y / 32 * 32 + 32;
									break;
								}
							}
							if(co.con == 6000) {
								break;
							}
						}
						// co_my at least a tile above: climb as 5200 if the enemy stands on code
						// 10 and the tile above its head is 15 or below.
						if(co_my.y <= wk_y - 32){//é©ï™ÇÊÇËè„Ç…ÉâÉ_Ç¢ÇÈÇ»ÇÁÅAç¨éqíÜÇÕìoÇÈÅIÅI
							if(fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) == 10 && fmap.getChipCodePixel(wk_x + 15, wk_y - 1, 0) <= 15 ){//ç¨éqÇÃè„Ç…åƒÇ‘
								co.con = 5200;
							}
						}
						else if(co_my.y >= wk_y + 32){
							// co_my at least a tile below: descend as 5300 if the tile underneath
							// is 18 or below and no other enemy fills the hole there.
							if(fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0) <= 18 && !ana_occupied_f){
								co.con = 5300;
							}
						}
						// With 9 or less underfoot and not standing on code 10, the enemy drops as
						// 5300 whatever co_my's position.
						if(fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0) <= 9 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10 && !ana_occupied_f){ //Ç†Ç‹Ç¶
							co.con = 5300;
						}
						if(co.con == 5000){//ç∂å¸Ç´Ç·ÇÒ
							// A wall on the left while still going left makes it turn. On co_my's
							// row the turn points toward co_my; otherwise other walkers may be
							// redirected.
							wk = fmap.getChipCodePixel(wk_x - 1, wk_y + 10, 0);
							if(wk >= 20 || wk == 18){//ï«
								co.con = 5100;
								if((co_my.y + 15) / 32 == (wk_y + 15) / 32){
									if(co_my.x > wk_x){//âEï˚å¸ÇÃÇ∆Ç´ÇÕâEå¸Ç´
										co.con = 5100;
									}else{
										co.con = 5000;
									}
								}else{//ëÂëÃÅA2åèè„Ç…çsÇ≠ÇÊÇ§Ç…
									// If a walker stands one tile to the right, within 2 px, every
									// left walker k on that row with another walker within 34 px
									// is flipped to 5100. The whole group turns, not only this
									// enemy.
									for(int j = 0 ; j <= enemy_id_max ; ++ j) {
										if(co_enemy[j].con >= 5000 && co_enemy[j].con <= 5100 && //çáàÛå¸Ç´îªíË
												j != i && Math.Abs(co_enemy[j].x - (wk_x + 32)) <= 2 && Math.Abs(co_enemy[j].y - wk_y) < 32){
											for(int k = 0; k <= enemy_id_max ; ++ k){
												if(co_enemy[k].con == 5000 && Math.Abs(co_enemy[k].y - wk_y) < 32){//éžóéåìxÇÃèÍè„Ç…Ç†ÇÈÇ»ÇÁÅAç∂Ç…Ç‡çsÇ≠ÅI
													bool neighbour_f = false;
													for(int m = 0; m <= enemy_id_max ; ++ m){//ï«Ç“Ç¡Çƒåãç\Ç†ÇÈÇ»ÇÁÅAîªíË
														if(m != k){
															if(co_enemy[m].con == 5000 || co_enemy[m].con == 5100){
																if(Math.Abs(co_enemy[m].y - co_enemy[k].y) < 32 && Math.Abs(co_enemy[m].x - co_enemy[k].x) <= 34){
																	neighbour_f = true;
																	break;
																}
															}
														}
													}
													if(neighbour_f){
														co_enemy[k].con = 5100;
													}
												}
											}
										}
									}
								}
							}
						}
					}
					if(co.con == 5100){//âEå¸Ç´Ç…ïœçX
						co.chip_code_r = 1; //âEï˚å¸
					}
					// Blocked this call (x unchanged) off co_my's row with a walker directly on
					// its left: face right even while in 5000.
					if((co_my.y + 15) / 32 != (wk_y + 15) / 32 && wk_x == co.x){
						for(int j = 0; j <= enemy_id_max ; ++ j){
							if(co_enemy[j].con >= 5000 && co_enemy[j].con <= 5100 &&
									j != i && co_enemy[j].x == wk_x - 32   && Math.Abs(co_enemy[j].y - wk_y) < 32){
								co.chip_code_r = 1; //âEï˚å¸
							}
						}
					}
					if(co.con == 5200){//ÉâÉ_Éb
						if(co_my.x <= wk_x){
							co.chip_code_r = 0; //çºï˚å¸
						}else{
							co.chip_code_r = 1; //âEï˚å¸
						}
					}else{
						//íÜé~îªíË ... Ç±ÇÃçsÇâ∫Ç…ÇÊÇ°ÇƒçsÇ≠ÇÀ~ ( êè~  )
						if(fmap.getChipCodePixel(wk_x - 1, wk_y + 10, 0) >= 20 && fmap.getChipCodePixel(wk_x + 32, wk_y + 10, 0) >= 20){
							if((co_my.y + 15) / 32 != (wk_y + 15) / 32){
								co.chip_code_r = 1; //âEï˚å¸
							}else if(co_my.x <= wk_x){
								co.chip_code_r = 0; //çºï˚å¸
							}else{
								co.chip_code_r = 1; //âEï˚å¸
							}
						}
					}
					break;
				// State 5100 mirrors 5000 to the right, probing the wall at x+31 where code 19 and
				// above blocks. co_my's row is compared with < and > on (y+15)/32.
				case 5100:
					co.chip_code = 140 + gc_2s;
					co.direction = 1;
					co.chip_code_r = 1;
					if((wk_x + 15) / 32 < (wk_x + 15 + 2) / 32){
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
						if(wk == 18){
							wk_y = (wk_y + 31) / 32 * 32 - 32;
						}
						if(wk == 19){
							wk_y = (wk_y + 31) / 32 * 32 ;
						}
						wk = fmap.getChipCodePixel(wk_x + 15 + 2, wk_y + 32, 0);
						if(wk == 19){
							wk_y = getSakaY(wk_x + 15 + 2, wk_y + 32);
						}
					}
					wk_x += 2;
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk == 18 || wk == 19){
						wk_y = getSakaY(wk_x + 15, wk_y + 31);
					}
					wk = fmap.getChipCodePixel(wk_x + 31, wk_y + 10, 0);
					// At a right wall it turns to 5000, but stays 5100 if a walker stands one tile
					// to its left, within 2 px. The same-row rule below can still override this.
					if(wk >= 19){
						wk_x = (wk_x + 31) / 32 * 32 - 32;
						co.con = 5000;
						for(int j = 0 ; j <= enemy_id_max ; ++ j) {
							if(co_enemy[j].con >= 5000 && co_enemy[j].con <= 5100 && //çáàÛå¸Ç´îªíË
									j != i && Math.Abs(co_enemy[j].x - (wk_x - 32)) <= 2 && Math.Abs(co_enemy[j].y - wk_y) < 32){
								co.con = 5100;
							}
						}
					}
					if((co_my.y + 15) / 32 == (wk_y + 15) / 32){
						if(co_my.x > wk_x){//âEï˚å¸ÇÃÇ∆Ç´ÇÕâEå¸Ç´
							co.con = 5100;
						}else{
							co.con = 5000;
						}
					}
					for(int j = 0 ; j <= enemy_id_max ; ++ j) {
						if(co_enemy[j].con >= 5000 && co_enemy[j].con < 6000 &&//É¿ÉäÇ∆é©ï™àÍñ⁄
								j != i && Math.Abs(co_enemy[j].x - wk_x) < 32 && Math.Abs(co_enemy[j].y - wk_y) < 32){
							if(co_enemy[j].con == 5000 ||//ìØÇ∂å¸Ç´ÇÃÉ¿ÉäÇ»ÇÁÅAîªíËÇ™ç∂ÇÃï˚ÇÕì¡Ç…Åó
									co_enemy[j].con == 5100){
								if(Math.Abs(co_enemy[j].x - wk_x) < 30){
									if(j > i){
										break;
									}else{
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
									}
								}
								// Going right with j to its left, j is behind and ignored.
								// Otherwise the move is undone. If j walks left, a lower-indexed j
								// turns this one left, and left walkers k on this row with a
								// neighbour within 34 px are flipped to 5100.
								if(co.con == 5100){
									if(co.x > co_enemy[j].x){
										continue;
									}
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
									if(co_enemy[j].con == 5000){
										if(j < i){
											co.con = 5000;
										}
										for(int k = 0; k <= enemy_id_max ; ++ k){
											if(co_enemy[k].con == 5000 && Math.Abs(co_enemy[k].y - wk_y) < 32){//íÜâõåìxÇÃèÍè„Ç…Ç†ÇÈÇ»ÇÁÅA
												bool neighbour_f = false;
												for(int m = 0; m <= enemy_id_max ; ++ m){//ï«Ç“Ç¡Çƒåãç\Ç†ÇÈÇ»ÇÁÅAîªíË
													if(m != k){
														if(co_enemy[m].con == 5000 || co_enemy[m].con == 5100){
															if(Math.Abs(co_enemy[m].y - co_enemy[k].y) < 32 && Math.Abs(co_enemy[m].x - co_enemy[k].x) <= 34){
																neighbour_f = true;
																break;
															}
														}
													}
												}
												if(neighbour_f){
													co_enemy[k].con = 5100;
												}
											}
										}
									}
									break;
								}else{
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
								}
								break;
							}else{
								if(fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 18 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 19){
									if(co.con == 5100){
										if(co.x >= co_enemy[j].x){
											continue;
										}
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
										break;
									}else{
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
										break;
									}
								}
							}
						}
					}
					if(wk_x % 32 == 0){
						bool ana_occupied_f = false;
						for(int j = 0 ; j <= enemy_id_max ; ++ j) {
							if(j != i){
								if(co_enemy[j].con == 6000 && co_enemy[j].x == wk_x && co_enemy[j].y >= wk_y && co_enemy[j].y <= wk_y + 32){
									ana_occupied_f = true;
									break;
								}
								if(co_enemy[j].con == 6100 && co_enemy[j].x == wk_x && co_enemy[j].y == wk_y + 32){
									ana_occupied_f = true;
									break;
								}
							}
						}
						if(!ana_occupied_f){
							for(int j = 0 ; j < 20; ++ j){//é¸ó†âÆÇÃîÕàÕÇ»ÇÁÅAÉgÉâÉbÉvâ∫é~Ç‹ÇË
								if(ana_con[j] == 100 && ana_x[j] == wk_x / 32 && ana_y[j] - 1 == wk_y / 32){
									co.con = 6000;
									co.ky = wk_y / 32 * 32 + 32;
									break;
								}
							}
							if(co.con == 6000) {
								break;
							}
						}
						// Climb, descend and drop use the same tile tests as 5000. Here co_my's
						// relative row is measured on (y+15)/32 on both sides.
						if((co_my.y + 15) / 32 < (wk_y + 15) / 32){
							if(fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) == 10 && fmap.getChipCodePixel(wk_x + 15, wk_y - 1, 0) <= 15 ){//ç¨éqÇÃè„Ç…åƒÇ‘
								co.con = 5200;
							}
						}
						else if((co_my.y + 15) / 32 > (wk_y + 15) / 32){//é©ï™ÇÊÇËè„Ç…, åÎâΩÇÁÇÌÇPÇﬂÇáÉ^Ç§Ç©ÇÁë±çsÇÃÇ‹Ç‹
							if(fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0) <= 18 && !ana_occupied_f){
								co.con = 5300;
							}
						}
						if(fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0) <= 9 && fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10 && !ana_occupied_f){ //Ç†Ç‹Ç¶
							co.con = 5300;
						}
						if(co.con == 5100){//âEå¸Ç´Ç·ÇÒ
							// At a right wall off co_my's row, right walkers k beside a walker are
							// flipped back to 5000 when a walker stands one tile to the left.
							wk = fmap.getChipCodePixel(wk_x + 32, wk_y + 10, 0);
							if(wk >= 19){//ï«
								co.con = 5000;
								if((co_my.y + 15) / 32 == (wk_y + 15) / 32){
									if(co_my.x > wk_x){//âEï˚å¸ÇÃÇ∆Ç´ÇÕâEå¸Ç´
										co.con = 5100;
									}else{
										co.con = 5000;
									}
								}else{//ëÂëÃÅA2åèè„Ç…çsÇ≠ÇÊÇ§Ç…
									for(int j = 0 ; j <= enemy_id_max ; ++ j) {
										if(co_enemy[j].con >= 5000 && co_enemy[j].con <= 5100 && //çáàÛå¸Ç´îªíË
												j != i && Math.Abs(co_enemy[j].x - (wk_x - 32)) <= 2 && Math.Abs(co_enemy[j].y - wk_y) < 32){
											for(int k = 0; k <= enemy_id_max ; ++ k){
												if(co_enemy[k].con == 5100 && Math.Abs(co_enemy[k].y - wk_y) < 32){//äÆâìxÇÃèÍè„Ç…Ç†ÇÈÇ»ÇÁÅA
													bool neighbour_f = false;
													for(int m = 0; m <= enemy_id_max ; ++ m){//ï«Ç“Ç¡Çƒåãç\Ç†ÇÈÇ»ÇÁÅAîªíË
														if(m != k){
															if(co_enemy[m].con == 5000 || co_enemy[m].con == 5100){
																if(Math.Abs(co_enemy[m].y - co_enemy[k].y) < 32 && Math.Abs(co_enemy[m].x - co_enemy[k].x) <= 34){
																	neighbour_f = true;
																	break;
																}
															}
														}
													}
													if(neighbour_f){
														co_enemy[k].con = 5000;
														// These repositioning checks adjust another enemy k
														// directly by snapping its x to the next tile.
														if(co_enemy[k].y < co_my.y && co_enemy[k].x % 32 >= 30 && fmap.getChipCodePixel(co_enemy[k].x + 15, co_enemy[k].y + 32, 0) <= 15){//Å»î»èÿÇ©Ç»
															co_enemy[k].x = (co_enemy[k].x / 32) * 32 + 32;
															co_enemy[k].con = 5300;
														}
														if(co_enemy[k].y < co_my.y && co_enemy[k].x % 32 >= 30 && fmap.getChipCodePixel(co_enemy[k].x + 15, co_enemy[k].y + 31, 0) == 10){//Å»î»èÿÇ©Ç»
															co_enemy[k].x = (co_enemy[k].x / 32) * 32 + 32;
															co_enemy[k].con = 5200;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					if(fmap.getChipCodePixel(wk_x - 1, wk_y + 10, 0) >= 20 && fmap.getChipCodePixel(wk_x + 32, wk_y + 10, 0) >= 20){
						//Å´ã∞ÇÍÇÈÇ©ï⁄ìÆÇÕå‚îªíË ... Ç±ÇÃçsÇâ∫Ç…ÇÊÇ°ÇƒçsÇ≠ÇÀ~ ( êè~  )
						if((co_my.y + 15) / 32 != (wk_y + 15) / 32){
							co.chip_code_r = 1; //âEï˚å¸
						}else if(co_my.x <= wk_x){
							co.chip_code_r = 0; //çºï˚å¸
						}else{
							co.chip_code_r = 1; //âEï˚å¸
						}
					}
					break;
				// State 5200 climbs 2 px per call until it is tile-aligned on co_my's row,
				// measured as (co_my.y+15)/32*32. Code 18 and above at its head pushes it back
				// under that tile.
				case 5200://ÉâÉ_Éb
					co.chip_code = 140 + gc_2s;
					//ñ⁄ïW x ç¿ïW
					if(co_my.x < co.x + 16){//âEï˚å¸Ç…åÎç∑
						co.direction = 0;
					}else{
						co.direction = 1;
					}
					co.chip_code_r = co.direction;
					if(wk_y / 32 * 32 != (co_my.y + 15) / 32 * 32 || wk_y % 32 != 0){
						wk_y -= 2;
					}
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y, 0);
					if(wk >= 18){
						wk_y = (wk_y) / 32 * 32 + 32;
					}
					// Against another 5000 to 5999 enemy, a near-full overlap (under 30 px both
					// ways) is left as it is. Otherwise a climbing or descending neighbour on the
					// same level reverts the move when j is lower-indexed. A climber below this
					// enemy is ignored, and a 5300 neighbour makes this one descend too.
					for(int j = 0 ; j <= enemy_id_max ; ++ j) {
						if(co_enemy[j].con >= 5000 && co_enemy[j].con < 6000 &&//É¿ÉäÇ∆é©ï™àÍñ⁄
								j != i && Math.Abs(co_enemy[j].x - wk_x) < 32 && Math.Abs(co_enemy[j].y - wk_y) < 32){
							if(Math.Abs(co_enemy[j].x - wk_x) < 30 && Math.Abs(co_enemy[j].y - wk_y) < 30){
								break;
							}
							if(co_enemy[j].con == 5200 ||//ÉâÉ_Éb
									co_enemy[j].con == 5300){
								if(Math.Abs(co_enemy[j].y - wk_y) < 30){
									if(j > i){
										break;
									}else{
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
									}
								}
								if(co.con == 5200 ){
									if(co.y < co_enemy[j].y){
										continue;
									}
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
									if(co_enemy[j].con == 5300 ){
										co.con = 5300;
									}
								}else{
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
								}
								break;
							}else if(co.con == 5300 ){
								if(co.y < co_enemy[j].y){
									continue;
								}
								wk_x = co_enemy[i].x;
								wk_y = co_enemy[i].y;
								break;
							}else{
								wk_x = co_enemy[i].x;
								wk_y = co_enemy[i].y;
								break;
							}
						}
					}
					// On a tile row, a ceiling of 18 and above or leaving code 10 ends the climb.
					// checkHCourse returning 0 picks 5000, anything else 5100.
					if(wk_y % 32 == 0){
						wk = fmap.getChipCodePixel(wk_x + 15, wk_y - 1, 0);
						if(wk >= 18 || fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10){
							wk = checkHCourse(wk_x, wk_y); //çºÇéøÇ∑
							if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
								co.con = 5000;
							}else{
								co.con = 5100;
							}
						}
						// At or above co_my's row it leaves the ladder along checkHCourse's side.
						// It stays only while co_my is within one column, it stands on code 10,
						// and the side tile below is 9 or less but not 10.
						if((co_my.y + 15) / 32 >= wk_y / 32){
							wk = checkHCourse(wk_x, wk_y); //çºÇéøÇ∑
							if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
								if(Math.Abs((co_my.x + 15) / 32 - (wk_x + 15) / 32) > 1 ||//Å†éÂÇÕ»ÇÈÇ◊Ç≠ï¡Ç…íÈâ∫ÇËÇãÔÇ§
										fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10 ||
										fmap.getChipCodePixel(wk_x - 1, wk_y + 32, 0) > 9 ||
										fmap.getChipCodePixel(wk_x - 1, wk_y + 31, 0) == 10
										){
									co.con = 5000;
								}
							}else{
								if(Math.Abs((co_my.x + 15) / 32 - (wk_x + 15) / 32) > 1 ||//Å†éÂÇÕ»ÇÈÇ◊Ç≠ï¡Ç…íÈâ∫ÇËÇãÔÇ§
										fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10 ||
										fmap.getChipCodePixel(wk_x + 32, wk_y + 32, 0) > 9 ||
										fmap.getChipCodePixel(wk_x + 32, wk_y + 31, 0) == 10
										){
									co.con = 5100;
								}
							}
						}
					}
					if(co.con == 5000 || co.con == 5100){
						if(fmap.getChipCodePixel(wk_x - 1, wk_y + 10, 0) >= 20 && fmap.getChipCodePixel(wk_x + 32, wk_y + 10, 0) >= 20){
							//Å´ã∞ÇÍÇÈÇ©ï⁄ìÆÇÕå‚îªíË ... Ç±ÇÃçsÇâ∫Ç…ÇÊÇ°ÇƒçsÇ≠ÇÀ~ ( êè~  )
							if((co_my.y + 15) / 32 != (wk_y + 15) / 32){
								co.chip_code_r = 1; //âEï˚å¸
							}else if(co_my.x <= wk_x){
								co.chip_code_r = 0; //çºï˚å¸
							}else{
								co.chip_code_r = 1; //âEï˚å¸
							}
						}
					}
					break;
				// State 5300 descends 2 px per call. It shows the moving chip and faces co_my
				// while on code 10, otherwise the still chip with its stored direction.
				case 5300://É^É^É~
					if(fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) == 10){
						co.chip_code = 140 + gc_2s;
						if(co_my.x < co.x + 16){//âEï˚å¸Ç…åÎç∑
							co.direction = 0;
						}else{
							co.direction = 1;
						}
						co.chip_code_r = co.direction;
					}else{
						co.chip_code = 140;
						co.chip_code_r = co.direction;
					}
					//ñ⁄ïW x ç¿ïW
					bool kobanare;
					// kobanare is true when co_my stands exactly one tile above, overlapping by
					// more than 4 px on each side. Later in this call co_my is carried down with
					// the enemy.
					if(co_my.y == wk_y - 32 && co_my.x + 31 >= wk_x + 4 && co_my.x <= wk_x + 31 - 4){
						kobanare = true;
					}else{
						kobanare = false;
					}
					// It stops only when tile-aligned on co_my's row and standing on code 10; in
					// every other case it keeps sinking.
					if(wk_y / 32 * 32 != (co_my.y + 15) / 32 * 32 || fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10 || wk_y % 32 != 0){
						wk_y += 2;
					}
					// Code 20 and above at the foot row lands it on that tile's top.
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk >= 20){
						wk_y = (wk_y + 31) / 32 * 32 - 32;
					}
					for(int j = 0 ; j <= enemy_id_max ; ++ j) {
						if(co_enemy[j].con >= 5000 && co_enemy[j].con < 6000 &&//É¿ÉäÇ∆é©ï™àÍñ⁄
								j != i && Math.Abs(co_enemy[j].x - wk_x) < 32 && Math.Abs(co_enemy[j].y - wk_y) < 32){
							// Near-full overlap (under 30 px on both axes) ends the scan with no
							// change.
							if(Math.Abs(co_enemy[j].x - wk_x) < 30 && Math.Abs(co_enemy[j].y - wk_y) < 30){
								break;
							}
							if(co_enemy[j].con == 5200 ||//ÉâÉ_Éb
									co_enemy[j].con == 5300){
								if(Math.Abs(co_enemy[j].y - wk_y) < 30 && j <= i){
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
								}
								if(co.con == 5300){
									if(co.y < co_enemy[j].y){
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
									}
								}else{
									wk_x = co_enemy[i].x;
									wk_y = co_enemy[i].y;
								}
							}else if(co.con == 5300 ){
								if(co.y < co_enemy[j].y){
									if(Math.Abs(wk_x - co_enemy[j].x) >= 28){
										// A walker j below this tile-aligned enemy blocks it when
										// the enemy stands on code 10 and above. Otherwise
										// same-row walkers with a neighbour within 34 px are
										// snapped to their nearest column. Example: x 50 becomes
										// (65/32)*32 = 64.
										if(co.y % 32 == 0 && (co_enemy[j].con == 5000 || co_enemy[j].con == 5100)){//ÉgÉâÉbÉvÇÃè„Ç©ÇÁó‚Ç∆Éwï˜ÇÃÇ∆Ç´ÇÕìÆÇ©Ç≥Ç»Ç¢
											if(fmap.getChipCodePixel(co.x + 15, co.y + 32, 0) >= 10){
												wk_x = co_enemy[i].x;
												wk_y = co_enemy[i].y;
											}else{
												for(int k = 0; k <= enemy_id_max ; ++ k){
													if(co_enemy[k].con == 5000 || co_enemy[k].con == 5100){
														if(Math.Abs(co_enemy[k].y - co_enemy[j].y) < 32){//ìØÇ∂çÇÇ≥Ç…É^É}å¸Ç´Ç‚É¿Ç™Ç¢ÇÈÇ»ÇÁëŒè€äOÇ«Ç¡Ç»ÇËÇ≥Çπ
															bool neighbour_f = false;
															for(int m = 0; m <= enemy_id_max ; ++ m){//ï«Ç“Ç¡Çƒåãç\Ç†ÇÈÇ»ÇÁÅAîªíË
																if(m != k){
																	if(co_enemy[m].con == 5000 || co_enemy[m].con == 5100){
																		if(Math.Abs(co_enemy[k].y - co_enemy[m].y) < 32 && Math.Abs(co_enemy[m].x - co_enemy[k].x) <= 34){
																			neighbour_f = true;
																			break;
																		}
																	}
																}
															}
															if(neighbour_f){
																co_enemy[k].x = ((co_enemy[k].x + 15) / 32 ) * 32;
															}
														}
													}
												}
											}
										}
									}
									else{
										wk_x = co_enemy[i].x;
										wk_y = co_enemy[i].y;
									}
								}
							}else{
								//çáàÛå¸Ç´îªíË
								wk_x = co_enemy[i].x;
								wk_y = co_enemy[i].y;
							}
							// When j is column-aligned, three tests on the tiles around j can each
							// force a checkHCourse choice: j on code 20 and above with a wall
							// within two tiles on either side, a wall right at j's left, or a wall
							// right at j's right. Later tests overwrite earlier ones.
							if(co_enemy[j].x % 32 == 0 && wk_y % 32 == 0){
								int cw  = fmap.getChipCodePixel(co_enemy[j].x + 15, co_enemy[j].y + 32, 0);
								if(cw >= 20){
									if(fmap.getChipCodePixel(co_enemy[j].x - 1, co_enemy[j].y + 10, 0) >= 20 || fmap.getChipCodePixel(co_enemy[j].x - 1 - 32, co_enemy[j].y + 10, 0) >= 20
											 || fmap.getChipCodePixel(co_enemy[j].x + 32, co_enemy[j].y + 10, 0) >= 20 || fmap.getChipCodePixel(co_enemy[j].x + 32 + 32, co_enemy[j].y + 10, 0) >= 20){
										wk = checkHCourse(wk_x, wk_y); //çºÇéøÇ∑
										if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
											co.con = 5000;
										}else{
											co.con = 5100;
										}
									}
								}
								cw  = fmap.getChipCodePixel(co_enemy[j].x - 1, co_enemy[j].y + 10, 0);
								if(cw >= 20 || cw == 18){
									wk = checkHCourse(wk_x, wk_y); //çºÇéøÇ∑
									if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
										co.con = 5000;
									}else{
										co.con = 5100;
									}
								}
								cw  = fmap.getChipCodePixel(co_enemy[j].x + 32, co_enemy[j].y + 10, 0);
								if(cw >= 19){
									wk = checkHCourse(wk_x, wk_y); //çºÇéøÇ∑
									if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
										co.con = 5000;
									}else{
										co.con = 5100;
									}
								}
							}
						}
					}
					// Reaching code 18 or 19 lands it at the getSakaY height, and checkHCourse is
					// asked on the row holding its feet. The break leaves the switch.
					wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0);
					if(wk == 18 || wk == 19){
						int sc = getSakaY(wk_x + 15, wk_y + 31); //x, ê≥ñ @
						if(sc <= wk_y){
							wk_y = sc;
							sc = checkHCourse(wk_x, (wk_y + 31) / 32 * 32);//åªç›ìoÇËÇÃenemyÅIÅIÅ@ç∂âEîªíËÇ∑ÇÈ
							if(sc == 0){//éÂÇ…ç∂Ç…êiÇﬁ
								co.con = 5000;
							}else{
								co.con = 5100;
							}
							break;
						}
					}
					// On a tile row it first checks ana holes exactly as the walkers do.
					if(wk_y % 32 == 0){
						bool ana_occupied_f = false;
						for(int j = 0 ; j <= enemy_id_max ; ++ j) {
							if(j != i){
								if(co_enemy[j].con == 6000 && co_enemy[j].x == wk_x && co_enemy[j].y >= wk_y && co_enemy[j].y <= wk_y + 32){
									ana_occupied_f = true;
									break;
								}
								if(co_enemy[j].con == 6100 && co_enemy[j].x == wk_x && co_enemy[j].y == wk_y + 32){
									ana_occupied_f = true;
									break;
								}
							}
						}
						if(!ana_occupied_f){
							for(int j = 0 ; j < 20; ++ j){//é¸ó†âÆÇÃîÕàÕÇ»ÇÁÅAÉgÉâÉbÉvâ∫é~Ç‹ÇË
								if(ana_con[j] == 100 && ana_x[j] == wk_x / 32 && ana_y[j] - 1 == wk_y / 32){
									co.con = 6000;
									co.ky = wk_y / 32 * 32 + 32;
									break;
								}
							}
							if(co.con == 6000) {
								break;
							}
						}
						// At or below co_my's row and standing on 10, 15, 20 and above or code 10,
						// it picks a side with checkHCourse. It keeps descending only while co_my
						// is within one column and the side tile qualifies.
						if(wk_y / 32 * 32 >= (co_my.y + 15) / 32 * 32){
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk == 10 || wk == 15 || wk >= 20 || fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) == 10){
								//à⁄ìÆå¸Ç´åàì_
								wk = checkHCourse(wk_x, wk_y); //çºÇéøÇ∑
								if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
									if(Math.Abs((co_my.x + 15) / 32 - (wk_x + 15) / 32) > 1 ||//Å†éÂÇÕ»ÇÈÇ◊Ç≠ï¡Ç…íÈâ∫ÇËÇãÔÇ§
											fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10 ||
											fmap.getChipCodePixel(wk_x - 1, wk_y + 32, 0) > 9 ||
											fmap.getChipCodePixel(wk_x - 1, wk_y + 31, 0) == 10
											){
										co.con = 5000;
									}
								}else{
									if(Math.Abs((co_my.x + 15) / 32 - (wk_x + 15) / 32) > 1 ||//Å†éÂÇÕ»ÇÈÇ◊Ç≠ï¡Ç…íÈâ∫ÇËÇãÔÇ§
											fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) != 10 ||
											fmap.getChipCodePixel(wk_x + 32, wk_y + 32, 0) > 9 ||
											fmap.getChipCodePixel(wk_x + 32, wk_y + 31, 0) == 10
											){
										co.con = 5100;
									}
								}
							}
							// If co_my is a row above, standing on code 10 turns the descent into
							// a climb.
							if((co_my.y + 15) / 32 < wk_y / 32){//é©ï™ÇÊÇËè„Ç…, åÎâΩÇÁÇÌÇPÇﬂÇáÉ^Ç§Ç©ÇÁë±çsÇÃÇ‹Ç‹
								if(fmap.getChipCodePixel(wk_x + 15, wk_y + 31, 0) == 10){//ç¨éqÇÃè„Ç…åƒÇ‘
									co.con = 5200;
								}
							}
						}
						// Still descending onto code 20 and above, or onto a hole another enemy
						// fills: pick a side to walk.
						if(co.con == 5300){
							wk = fmap.getChipCodePixel(wk_x + 15, wk_y + 32, 0);
							if(wk >= 20 || ana_occupied_f ){
								//à⁄ìÆå¸Ç´åàì_
								wk = checkHCourse(wk_x, wk_y); //çºÇéøÇ∑
								if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
									co.con = 5000;
								}else{
									co.con = 5100;
								}
							}
						}
					}
					// co_my is carried unless it stands on code 15 or code 10, or the carried spot
					// is 18 or above. When tile-aligned and gk.left_f or gk.right_f is set beside
					// code 10, co_my.x is snapped and vx set to ±20. Example: x 70 moving left
					// becomes 2*32+31-15 = 80.
					if(kobanare){
						if(co_my.y % 32 == 0 && fmap.getChipCodePixel(co_my.x + 15, co_my.y + 32, 0) == 15){
						}else if(co_my.y % 32 == 0 && fmap.getChipCodePixel(co_my.x + 15, co_my.y + 31, 0) == 10	){
						}else{
							if((fmap.getChipCodePixel(co_my.x + 15, wk_y - 32 + 31, 0) < 18)){
								co_my.y = wk_y  - 32;
								if(co_my.y % 32 == 0) {
									if(gk.left_f){
										if(fmap.getChipCodePixel(co_my.x - 1 , co_my.y, 0) == 10){
											co_my.x = ((co_my.x - 1) / 32 ) * 32 + 31 - 15;
											co_my.vx = -20;
										}
									}else if(gk.right_f){
										if(fmap.getChipCodePixel(co_my.x + 32 , co_my.y, 0) == 10){
											co_my.x = ((co_my.x + 32 ) / 32 ) * 32 - 15;
											co_my.vx = 20;
										}
									}
								}
							}
						}
					}
					// Reaching miss_y sends the enemy to 200 to be placed again, instead of
					// freeing the slot.
					if(wk_y >= miss_y){
						co.con = 200;
						co.c1 = 0;
					}
					if(co.con == 5000 || co.con == 5100){
						if(fmap.getChipCodePixel(wk_x - 1, wk_y + 10, 0) >= 20 && fmap.getChipCodePixel(wk_x + 32, wk_y + 10, 0) >= 20){
							//Å´ã∞ÇÍÇÈÇ©ï⁄ìÆÇÕå‚îªíË ... Ç±ÇÃçsÇâ∫Ç…ÇÊÇ°ÇƒçsÇ≠ÇÀ~ ( êè~  )
							if((co_my.y + 15) / 32 != (wk_y + 15) / 32){
								co.chip_code_r = 1; //âEï˚å¸
							}else if(co_my.x <= wk_x){
								co.chip_code_r = 0; //çºï˚å¸
							}else{
								co.chip_code_r = 1; //âEï˚å¸
							}
						}
					}
					break;
				// State 6000 sinks 2 px per call into the hole until ky, then is held as 6100.
				case 6000://е■ÇﬂÅ@è„
					co.chip_code = 140;
					wk_y += 2;
					if(wk_y >= co.ky) {
						wk_y = co.ky;
						co.con = 6100;
						co.c1 = 0; 
					}
					break;
				// State 6100 holds in the hole until c1 passes 175, that is 176 calls, then climbs
				// out as 6200.
				case 6100://е■ÇﬂÑÔÇ‡ÇÃÅI
					co.chip_code = 140;
					co.c1 ++;
					if(co.c1 > 175){
						co.con = 6200; 
					}
					break;
				// State 6200 rises 2 px per call back to one tile above ky, then walks off along
				// checkHCourse's side.
				case 6200://е■ÇﬂÅ@â∫
					co.chip_code = 140 + gc_2s;
					wk_y -= 2;
					if(wk_y <= co.ky - 32) {
						wk_y = co.ky - 32;
						wk = checkHCourse(wk_x, wk_y);
						if(wk == 0){//éÂÇ…ç∂Ç…êiÇﬁ
							co.con = 5000; 
						}else{
							co.con = 5100; 
						}
					}
					break;
				case 2210://îÚÇÒÇ≈Ç¢Ç∑èÛë‘Å®îÚÇÒÇ≈ÇÈ
					break;
				}
				// Only live states from 500 up get these checks; 200 and 600 skip both the hole
				// test and contact.
				if(co.con >= 500){//ä¿Ç°Ç¡ÇƒÇ¢ÇÈèÛë‘
					if(ana_total > 0 &&
							co.con >= 1000 && co.con < 2200 //ÉgÉâÉbÉvÇÃè„Ç…è„Ç™ÇÍÇÈîªíË
							){
						for(int j = 0 ; j < 20; ++ j){//é¸ó†âÆÇÃîÕàÕÇ»ÇÁÅAÉgÉâÉbÉvâ∫é~Ç‹ÇË
							// A 1000 to 2199 enemy is caught when it overlaps an active ana tile
							// horizontally and stands exactly one row above it. x is snapped to
							// that column and ky set one tile down for 2200. States 2200 and up
							// are excluded so a caught enemy is not caught again.
							if(ana_con[j] == 100 && wk_x + 31 >= ana_x[j] * 32 && wk_x <= ana_x[j] * 32 + 31 && wk_y == ana_y[j] * 32 - 32){
								co.con = 2200;
								wk_x = ana_x[j] * 32;
								co.ky = wk_y / 32 * 32 + 32;
								break;
							}
						}
					}
	
					// Contact is tested only when co_my.con is 100 to 199. lr_f uses a 28 by 32
					// box and cannot stomp; the other mode uses 28 by 24.
					if(co.con >= 1000 && co_my.con >= 100 && co_my.con < 200 ){
						if(lr_f){//Ç§Ç…ÇÁÉÇÅ[Éh
							if(Math.Abs(co_my.x - wk_x) < 28 && Math.Abs(co_my.y - wk_y) < 32){
								// With varrier_con 100, or tokugi_taiatari_f and |co_my.vx| of 60
								// or more, the enemy is knocked away as 520 in co_my's direction.
								// c3 records whether it was a 5000 to 6999 walker, which makes
								// 500, 510 and 520 end in 200 instead of freeing.
								if(varrier_con == 100 || (tokugi_taiatari_f && Math.Abs(co_my.vx) >= 60 )){
									if(co.con >= 5000 && co.con < 7000){
										co.c3 = 1;
									}else{
										co.c3 = 0;
									}
									co.con = 520;
									co.vy = -116;
									if(co_my.vx >= 0){
										co.vx = 20;
										co.chip_code_r = 0; //çºï˚å¸
									}else{
										co.vx = -20;
										co.chip_code_r = 1; //âEï˚å¸
									}
									gs.playR(9);
								}else{
									setMyMiss(2);
								}
							}
						}else{//Ç§Ç‚Ç±ÉÇÅ[Éh
							if(Math.Abs(co_my.x - wk_x) < 28 && Math.Abs(co_my.y - wk_y) < 24){
								if(varrier_con == 100 || (tokugi_taiatari_f && Math.Abs(co_my.vx) >= 60 )){
									if(co.con >= 5000 && co.con < 7000){
										co.c3 = 1;
									}else{
										co.c3 = 0;
									}
									co.con = 520;
									co.vy = -116;
									if(co_my.vx >= 0){
										co.vx = 20;
										co.chip_code_r = 0; //çºï˚å¸
									}else{
										co.vx = -20;
										co.chip_code_r = 1; //âEï˚å¸
									}
									gs.playR(9);
								}else if((co.con >= 1700 && co.con < 1800) || 
										(co.con >= 2100 && co.con < 2200) || 
										(co.con >= 3000 && co.con < 4000) ){
									// Enemies in 1700 to 1799, 2100 to 2199 and 3000 to 3999
									// cannot be stomped: touching them calls setMyMiss(2).
									setMyMiss(2);
								}else if(co_my.vy >= 20 || co_my.con == 110){
									// A stomp needs co_my.vy of 20 or more, or co_my.con already
									// 110. co_my goes 16 px above the enemy's top with vy -80, or
									// -125 for 1200 to 1399 and 2000 to 2099. The enemy shows a
									// state-specific chip.
									if(co.con >= 5000 && co.con < 7000){
										co.c3 = 1;
									}else{
										co.c3 = 0;
									}
									co_my.con = 110;
									co_my.c1 = 0;
									co_my.y = wk_y - 16;
									co_my.vx = 0;
									co_my.vy = -80;
									co_my.chip_code = 109;
									gs.playR(8);
									if(co.con >= 1200 && co.con < 1400){
										co.chip_code = 149;
										co_my.vy = -125;
									}else if(co.con >= 1400 && co.con < 1500){
										co.chip_code = 146;
									}else if(co.con >= 1500 && co.con < 1600){
										co.chip_code = 151;
									}else if(co.con >= 1600 && co.con < 1700){
										co.chip_code = 157;
									}else if(co.con >= 1800 && co.con < 1900){
										co.chip_code = 159;
									}else if(co.con >= 1900 && co.con < 2000){
										co.chip_code = 163;
									}else if(co.con >= 2000 && co.con < 2100){
										co.chip_code = 165;
										co_my.vy = -125;
									}else{
										co.chip_code = 142;
									}
									// The stomped enemy enters 500, which waits 32 calls before
									// freeing or respawning.
									co.con = 500;
									co.c1 = 0;
								}else{
									setMyMiss(2);
								}
							}
						}
					}
				}
				// Storing wk_x and wk_y here commits the move. States changed above still take
				// effect even when the position was reverted to the stored one.
				co.x = wk_x;
				co.y = wk_y;
			}
		}
	}
}

/*
 * Manages up to 20 slots held in the parallel ana_ arrays, with ana_con 0 marking a free slot.
 * setAna and setAna2 take a layer-0 chip 20, record it in a free slot, and replace it with 4 or 0.
 * They differ only in the value stored in ana_a_cf. Each moveAna call advances every active slot.
 * At 382 it puts chip 20 back and tests co_my and every co_enemy against that cell. getCoinTotal
 * counts chip 9 in a fixed area, and showDassyutu sets both dassyutu_visible flags.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace MasaoXNALibrary
{
	partial class MainProgram
	{
		public bool setAna( int x , int y )
		{
			// Converts pixels to chip coordinates.
			int ax = x / 32;
			int ay = y / 32;

			// Only chip 20 is accepted. Otherwise the method returns false and changes nothing.
			if( fmap.getChipCode( ax , ay , 0 ) != 20 ) return false;

			int i;
			// Takes the first slot whose ana_con is 0. If all 20 are in use, it returns false.
			for( i = 0; i <= 19; i++ ) if( ana_con[i] == 0 ) break;
			if( i > 19 ) return false;
			ana_con[i] = 100;
			ana_x[i] = ax;
			ana_y[i] = ay;
			ana_c1[i] = 0;
			ana_a_cf[i] = false;
			ana_total++;

			// The cell becomes 4 if isWater holds for the pixel above, left or right of it, and 0
			// otherwise.
			if( isWater( x , y - 32 ) || isWater( x - 32 , y ) || isWater( x + 32 , y ) )
			{
				fmap.setChipCode( 4 , ax , ay , 0 );
			}
			else
			{
				fmap.setChipCode( 0 , ax , ay , 0 );
			}
			gs.playR( 16 );

			return true;
		}

		public bool setAna2( int x , int y )
		{
			int ax = x / 32;
			int ay = y / 32;

			if( fmap.getChipCode( ax , ay , 0 ) != 20 ) return false;

			int i;
			for( i = 0; i <= 19; i++ ) if( ana_con[i] == 0 ) break;
			if( i > 19 ) return false;
			ana_con[i] = 100;
			ana_x[i] = ax;
			ana_y[i] = ay;
			ana_c1[i] = 0;
			ana_a_cf[i] = true;
			ana_total++;

			if( isWater( x , y - 32 ) || isWater( x - 32 , y ) || isWater( x + 32 , y ) ) fmap.setChipCode( 4 , ax , ay , 0 );
			else fmap.setChipCode( 0 , ax , ay , 0 );
			gs.playR( 16 );
			return true;
		}

		void moveAna()
		{
			for( int i = 0; i <= 19; i++ )
			{
				if( ana_con[i] == 100 )
				{
					ana_c1[i]++;
					// ana_c1 starts at 0, so the slot closes on its 382nd moveAna call.
					if( ana_c1[i] >= 382 )
					{
						ana_con[i] = 0;
						fmap.setChipCode( 20 , ana_x[i] , ana_y[i] , 0 );
						ana_total--;

						// co_my is tested by its centre column x+15 against the cell's 32-pixel
						// span, plus vertical overlap, and only while its con is between 100 and
						// 199.
						if( co_my.con >= 100 && co_my.con < 200 &&
							co_my.x + 15 >= ana_x[i] * 32 &&
							co_my.x + 15 <= ana_x[i] * 32 + 31 &&
							co_my.y <= ana_y[i] * 32 + 31 &&
							co_my.y + 31 >= ana_y[i] * 32
						) setMyMiss( 1 );

						for( int j = 0; j <= enemy_id_max; j++ )
						{
							// Enemies are tested with full 32 by 32 box overlap, and only when con
							// is at least 1000.
							if( co_enemy[j].con >= 1000 &&
								co_enemy[j].x + 31 >= ana_x[i] * 32 &&
								co_enemy[j].x <= ana_x[i] * 32 + 31 &&
								co_enemy[j].y <= ana_y[i] * 32 + 31 &&
								co_enemy[j].y + 31 >= ana_y[i] * 32
							)
							{
								// An enemy with con from 5000 to 6999 goes to con 200 with c1
								// restarted. Any other enemy gets con 0 and adds its score.
								if( co_enemy[j].con >= 5000 && co_enemy[j].con < 7000 )
								{
									co_enemy[j].con = 200;
									co_enemy[j].c1 = 0;
								}
								else
								{
									co_enemy[j].con = 0;
									addScore( co_enemy[j].score );
								}
								gs.playR( 19 );
							}
						}
					}
				}
			}
		}

		public int getCoinTotal()
		{
			int c = 0;

			int stage_width;
			// Counts 32 columns when config_scroll_area is 2 to 5, and 180 otherwise, over rows 10
			// to 39 of layer 0. It reads map_data directly, without fmap's bounds checks.
			if( config_scroll_area >= 2 && config_scroll_area <= 5 ) stage_width = 32; else stage_width = 180;

			for( int y = 10; y <= 39; y++ )
			{
				for( int x = 1; x <= stage_width; x++ )
				{
					if( fmap.map_data[x, y, 0] == 9 ) c++;
				}
			}

			return c;
		}

		public void showDassyutu()
		{
			// The exit chips 8 stay as they are; fmap draws them once its own copy is set.
			dassyutu_visible = true;
			fmap.dassyutu_visible = true;
		}
	}
} /* namespace */

/*
 * Stores a tile map as chip codes in a three-dimensional int array indexed [x, y, layer], and
 * draws the part under the current view through one ChipImageXNA per layer. The constructor
 * records the sizes, sets the bit count, sets a 512 by 320 view at (0, 0), then allocates the
 * arrays and clears them. Tile reads and writes check bounds: an out-of-range read returns 0 and
 * an out-of-range write does nothing. drawMap draws every visible layer, and layer 0 is drawn
 * last. drawMapMasao draws only layers 1 and 0. Before drawing layer 0, it swaps some chip codes
 * based on gc_4, config_clear_type, the stage settings, dassyutu_visible and whether layer 1 is
 * visible.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace MasaoXNALibrary
{
	class FixedMapXNA
	{
		public int map_width = 100;
		public int map_height = 100;
		public int chip_width = 32;
		public int chip_height = 32;
		public int layer_count = 1;
		/// <summary>
		/// Chip code 0 means empty, and neither draw method draws it.
		/// </summary>
		public int[,,] map_data;
		/// <summary>
		/// setBitCount keeps this at either 8 or 16.
		/// </summary>
		public int bit_count = 16;

		public ChipImageXNA[] chip_ci = null;
		public bool[] layer_visible = null;

		public int view_x;
		public int view_y;
		public int view_x_max = 256*10;
		public int view_y_max = 256*10+160;
		public int view_x_mini;
		public int view_y_mini;
		public int view_my_x_mini = 30;
		public int view_my_y_mini = 30;
		public int view_my_x_max = 60;
		public int view_my_y_max = 60;

		public int view_width = 640;
		public int view_height = 480;
		public int view_chip_width = 21;
		public int view_chip_height = 16;

		/// <summary>
		/// drawMapMasao checks for the values 2 and 3, which change which chips are hidden or
		/// replaced.
		/// </summary>
		public int config_clear_type = 1;

		public int config_stage_max = 1;

		public int stage = 1;

		public SpriteBatch sprite_batch = null;

		public FixedMapXNA( int w , int h , int lc , int cw , int ch , int bc )
		{
			map_width = w;
			map_height = h;
			layer_count = lc;
			// At least one layer is kept.
			if( layer_count < 1 ) layer_count = 1;
			chip_width = cw;
			chip_height = ch;
			setBitCount( bc );
			// This must come after chip_width and chip_height are set, because setViewSize divides
			// by them. With 32-pixel chips the result is 512/32+1 = 17 columns and 320/32+1 = 11
			// rows.
			setViewSize( 512 , 320 ) ;
			setViewPosition( 0 , 0 );

			// Allocated after layer_count is clamped, so the array always has at least one layer.
			map_data = new int[map_width , map_height , layer_count];

			layer_visible = new bool[layer_count];
			for( int i = 0; i < layer_count; i++ ) layer_visible[i] = true ;

			chip_ci = new ChipImageXNA[layer_count];
			for( int i = 0; i < layer_count; i++ ) chip_ci[i] = null ;

			initMapdata();
		}

		public void initMapdata()
		{
			int i, j, k;
			
			for( k = 0; k < layer_count; k++ )
			{
				for( j = 0; j < map_height; j++ )
				{
					for( i = 0; i < map_width; i++ ) map_data[i, j, k] = 0 ;
				}
			}
		}

		/// <summary>
		/// Any value other than 8, including 0 or 32, becomes 16.
		/// </summary>
		public void setBitCount( int bc )
		{
			if( bc == 8 )
			{
				bit_count = 8 ;
				return;
			}
			bit_count = 16 ;
		}

		public void setViewSize( int w , int h )
		{
			view_width = w;
			view_height = h;
			// The extra row and column cover the partly shown chip at each edge when the view sits
			// in the middle of a chip.
			view_chip_width = view_width / chip_width + 1;
			view_chip_height = view_height / chip_height + 1;
		}

		public void setViewPosition( int x , int y )
		{
			view_x = x;
			view_y = y;
		}

		public void setLayerVisible( bool v , int l )
		{
			layer_visible[l] = v;
		}

		public bool isLayerVisible( int l )
		{
			return layer_visible[l];
		}

		public int getLayerCount()
		{
			return layer_count;
		}

		public void setChipImage( ChipImageXNA ci , int l )
		{
			chip_ci[l] = ci;
		}

		public void setSpriteBatch( SpriteBatch c1 )
		{
			sprite_batch = c1;
		}

		public void setChipCode( int c , int x , int y , int l )
		{
			// Out-of-range coordinates or layers are dropped without any signal to the caller.
			if( x < 0 || x >= map_width || y < 0 || y >= map_height || l < 0 || l >= layer_count ) return ;

			map_data[x, y, l] = c;
		}

		public void setChipCodePixel( int c , int x , int y , int l )
		{
			// Converts pixels to chips with a fixed divisor of 32, whatever chip_width is. Integer
			// division truncates toward zero, so x from -31 to -1 gives column 0.
			int cx = x / 32;
			int cy = y / 32;

			if( cx < 0 || cx >= map_width || cy < 0 || cy >= map_height || l < 0 || l >= layer_count ) return ;

			map_data[cx, cy, l] = c;
		}

		public int getChipCode( int x , int y , int l )
		{
			// An out-of-range read returns 0, the same value as an empty chip.
			if( x < 0 || x >= map_width || y < 0 || y >= map_height || l < 0 || l >= layer_count ) return 0;

			return map_data[x, y, l];
		}

		public int getChipCodePixel( int x , int y , int l )
		{
			int cx = x / 32;
			int cy = y / 32;

			if( cx < 0 || cx >= map_width || cy < 0 || cy >= map_height || l < 0 || l >= layer_count ) return 0;

			return map_data[cx, cy, l];
		}

		/// <summary>
		/// zh_x and zh_y are added to every drawn position, which shifts the whole map on screen.
		/// </summary>
		public void drawMap( int zh_x , int zh_y )
		{
			int x, y, c, line_chip_max;
			
			// Splits the view position into a whole chip and a pixel remainder. With view_x 70 and
			// chip_width 32: ox = 2 and mx = -6, so column 0 on screen shows map column 2, drawn
			// at x = -6.
			int ox = view_x / chip_width;
			int oy = view_y / chip_height;
			int mx = ( view_x % chip_width ) * -1;
			int my = ( view_y % chip_height ) * -1;

			// Layers are drawn from the highest index down, so layer 0 is drawn last.
			for( int k = layer_count - 1; k >= 0; k-- )
			{
				if( layer_visible[k] && chip_ci[k] != null )
				{
					// Codes at or above the number of cells in the chip image are skipped.
					line_chip_max = chip_ci[k].chip_x_count * chip_ci[k].chip_y_count;

					for( y = 0; y < view_chip_height; y++ )
					{
						for( x = 0; x < view_chip_width; x++ )
						{
							// Only the upper map edge is checked, so columns past the map's right
							// or bottom edge are skipped.
							if( x + ox < map_width && y + oy < map_height )
							{
								c = map_data[x + ox, y + oy, k];
								if( c != 0 && c < line_chip_max )
								{
									chip_ci[k].drawChipImage(
										c ,	x * chip_width + mx + zh_x , y * chip_height + my + zh_y );
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Set through setGameCounter. drawMapMasao uses it to choose between alternate codes.
		/// </summary>
		public int gc_4 = 0;

		public bool dassyutu_visible = false;

		public void setGameCounter( int h1 )
		{
			gc_4 = h1;
		}

		/// <summary>
		/// Reads layer_visible[1] and chip_ci[1], so the map must have at least two layers.
		/// </summary>
		public void drawMapMasao( int zh_x , int zh_y )
		{
			int ox, oy, mx, my, x, y, c, line_chip_max;
			bool painted;

			painted = false;

			ox = view_x / chip_width;
			oy = view_y / chip_height;
			mx = ( view_x % chip_width ) * -1;
			my = ( view_y % chip_height ) * -1;

			// This loop runs once, with k = 1.
			for( int k = 1; k >= 1; k-- )
			{
				if( layer_visible[k] && chip_ci[k] != null )
				{
					line_chip_max = chip_ci[k].chip_x_count * chip_ci[k].chip_y_count;

					for( y = 0; y < view_chip_height; y++ )
					{
						for( x = 0; x < view_chip_width; x++ )
						{
							if( x + ox < map_width && y + oy < map_height )
							{
								c = map_data[x + ox, y + oy, k];
								if( c != 0 && c < line_chip_max )
								{
									chip_ci[k].drawChipImage(
										c , x * chip_width + mx + zh_x , y * chip_height + my + zh_y );
								}
							}
						}
					}
				}
			}

			// This loop runs once, with k = 0. Layer 0 is drawn even when layer_visible[0] is
			// false.
			for( int k = 0; k >= 0; k-- )
			{
				if( chip_ci[k] != null )
				{
					line_chip_max = chip_ci[k].chip_x_count * chip_ci[k].chip_y_count;

					for( y = 0; y < view_chip_height; y++ )
					{
						for( x = 0; x < view_chip_width; x++ )
						{
							if( x + ox < map_width && y + oy < map_height )
							{
								c = map_data[x + ox, y + oy, k];
								if( c != 0 && c < line_chip_max )
								{
									if( k == 0 )
									{
										switch( c )
										{
											// Code 29 is hidden while layer 1 is visible. A code-4
											// neighbour on the left or right requests a chip 4
											// under it.
											case 29:
												if( layer_visible[1] ) c = 0;
												if( map_data[x + ox - 1, y + oy, k] == 4 || map_data[x + ox + 1, y + oy, k] == 4 ) painted = true;
												break;

											// Code 4 is hidden while layer 1 is visible, unless
											// config_clear_type is 3.
											case 4:
												if( !layer_visible[1] || config_clear_type == 3 ) break;

												c = 0;
												break;

											case 5:
												if( map_data[x + ox, y + oy - 1, k] != 4 ) break;
												painted = true;
												break;

											case 6:
												if( map_data[x + ox, y + oy + 1, k] != 4 ) break;
												painted = true;
												break;

											case 7:
												// Code 7 is drawn as 97 when gc_4 is above 1, and as
												// 96 otherwise.
												if( gc_4 > 1 )
													c = 97;
												else
													c = 96;
												if( map_data[x + ox - 1, y + oy, k] != 4 ) break;
												painted = true;
												break;

											case 8:
												// Code 8 is hidden when clear type is 2 and
												// dassyutu_visible is false, or when clear type is
												// 3. Otherwise it becomes 98 or 99 on the last stage
												// of a multi-stage setup, and 94 or 95 elsewhere,
												// chosen by gc_4.
												if( config_clear_type == 2 && !dassyutu_visible )
												{
													c = 0;
													if( map_data[x + ox - 1, y + oy, k] != 4 ) break;
													painted = true;
													break;
												}
			
												if( config_clear_type == 3 )
												{
													c = 0;
													if( map_data[x + ox - 1, y + oy, k] != 4 ) break;
													painted = true;
													break;
												}

												if( config_stage_max >= 2 && stage >= config_stage_max )
												{
													if( gc_4 > 1 )
														c = 99;
													else
														c = 98;
												}
												else
												{
													if( gc_4 > 1 )
														c = 95;
													else
														c = 94;
												}
												if( map_data[x + ox - 1, y + oy, k] != 4 ) break;
												painted = true;
												break;

											case 9:
												// For example, gc_4 = 2 gives code 92.
												c = 90 + gc_4;
												if( map_data[x + ox - 1, y + oy, k] != 4 ) break;
												painted = true;
												break;

											case 10:
											case 15:
											case 18:
											case 19:
												// These codes are hidden while layer 1 is visible,
												// unless clear type is 3. A code-4 neighbour on
												// either side still requests a chip 4 under them.
												if( layer_visible[1] && config_clear_type != 3 ) c = 0;
												if( map_data[x + ox - 1, y + oy, k] != 4 && map_data[x + ox + 1, y + oy, k] != 4 ) break;
												painted = true;
												break;

										}
									}
									// Chip 4 is drawn under the current chip only under the same
									// condition that lets case 4 itself show. The flag is cleared
									// so it does not carry over to the next chip.
									if( painted == true )
									{
										painted = false;
										if( !layer_visible[1] || config_clear_type == 3 )
										{
											chip_ci[k].drawChipImage(
												4, x * chip_width + mx + zh_x, y * chip_height + my + zh_y );
										}
									}
									// After substitution c may be 0, and then nothing more is
									// drawn for this cell. The range check above tested the code
									// as stored, not the replacement.
									if( c != 0 )
									{
										chip_ci[k].drawChipImage(
											c, x * chip_width + mx + zh_x, y * chip_height + my + zh_y );
									}
								}
							}
						}
					}
				}
			}
		}
	}
} /* namespace */

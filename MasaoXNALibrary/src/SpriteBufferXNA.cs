/*
 * Records draw commands in parallel arrays instead of drawing them. Each call advances bu_p,
 * stores a command code in bu_con, and fills only the arrays that command uses, so other arrays
 * keep stale values at that index. When the buffer is full, new commands are dropped without
 * notice. resetPointer empties the buffer by moving bu_p back, so it must be called before each
 * new batch. list_img maps ids 0 to 19 to textures.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace MasaoXNALibrary
{
	class SpriteBufferXNA
	{
		public int[] bu_con = null;
		public int[] bu_x = null;
		public int[] bu_y = null;
		public int[] bu_x2 = null;
		public int[] bu_y2 = null;
		public int[] bu_x3 = null;
		public int[] bu_y3 = null;
		public int[] bu_x4 = null;
		public int[] bu_y4 = null;
		public int[] bu_code = null;
		public int[] bu_r = null;
		public string[] bu_string = null;
		public int[] bu_width = null;
		public int[] bu_height = null;
		public Color[] bu_color = null;

		public int bu_count = 0;
		/// <summary>
		/// Index of the last stored command, with -1 meaning empty. The number of stored commands
		/// is bu_p + 1.
		/// </summary>
		public int bu_p = 0;

		public Texture2D shape_circle = null;
		public Texture2D shape_barrier = null;
		public Texture2D shape_firebar = null;
		public Texture2D shape_rectangle = null;

		/// <summary>
		/// addListImage writes list_img[id] directly, so id must be from 0 to 19.
		/// </summary>
		public Texture2D[] list_img = new Texture2D[20];
		public Color backcolor = Color.Cyan;

		public SpriteBufferXNA( int count )
		{
			bu_count = count;

			bu_con = new int[bu_count];
			bu_x = new int[bu_count];
			bu_y = new int[bu_count];
			bu_x2 = new int[bu_count];
			bu_y2 = new int[bu_count];
			bu_x3 = new int[bu_count];
			bu_y3 = new int[bu_count];
			bu_x4 = new int[bu_count];
			bu_y4 = new int[bu_count];
			bu_code = new int[bu_count];
			bu_r = new int[bu_count];
			bu_string = new string[bu_count];
			bu_width = new int[bu_count];
			bu_height = new int[bu_count];
			bu_color = new Color[bu_count];

			// Starting at -1 lets the first command go to index 0.
			bu_p = -1;

			for( int i = 0; i < 20; i++ ){
				list_img[i] = null;
			}
		}

		public void resetPointer()
		{
			bu_p = -1;
		}

		public void addListImage( int id , Texture2D img1 )
		{
			list_img[id] = img1;
		}

		public void drawListImage( int id , int x , int y )
		{
			// Keeps bu_p at most bu_count - 1. With bu_count 100, the 101st command is dropped.
			// With bu_count 0, every command is dropped.
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			// 200 marks this command, and drawListImageBack stores 210 with the same fields.
			bu_con[bu_p] = 200;
			bu_code[bu_p] = id;
			bu_x[bu_p] = x;
			bu_y[bu_p] = y;
		}

		public void drawListImageBack( int id , int x , int y )
		{
			if( bu_p >= bu_count - 1 ) return;
			
			bu_p++;
			bu_con[bu_p] = 210;
			bu_code[bu_p] = id;
			bu_x[bu_p] = x;
			bu_y[bu_p] = y;
		}

		public void spriteDrawListImage( int id , int x , int y )
		{
			Texture2D img = list_img[id];
		}

		public void drawString( string st1 , int x , int y , int font_size , Color color )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			bu_con[bu_p] = 300;
			bu_string[bu_p] = st1;
			bu_x[bu_p] = x;
			bu_y[bu_p] = y;
			// The font size is kept in bu_height, because this command has no other use for that
			// array.
			bu_height[bu_p] = font_size;
			bu_color[bu_p] = color;
		}

		public void drawStringMessage( string st1 , int x , int y , int font_size , Color color )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			bu_con[bu_p] = 310;
			bu_string[bu_p] = st1;
			bu_x[bu_p] = x;
			bu_y[bu_p] = y;
			bu_height[bu_p] = font_size;
			bu_color[bu_p] = color;
		}

		public void drawChipImage( int code , int x , int y , int r )
		{
			if( bu_p >= bu_count - 1 ) return;
			
			bu_p++;
			bu_con[bu_p] = 100 ;
			bu_code[bu_p] = code;
			bu_x[bu_p] = x ;
			bu_y[bu_p] = y ;
			// drawChipImage stores code 100 with the chip code, position and r.
			bu_r[bu_p] = r;
		}

		public void drawCutChipImage( int x , int y , int cut )
		{
			if( bu_p >= bu_count - 1 ) return;
			
			bu_p++;
			bu_con[bu_p] = 400 ;
			bu_x[bu_p] = x ;
			bu_y[bu_p] = y ;
			// The cut value is kept in bu_height. bu_code is not written for this command.
			bu_height[bu_p] = cut;
		}

		public void drawPolygon( Color color , int x1 , int y1 , int x2 , int y2 , int x3 , int y3 )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			// Code 2000 uses three points, and the four-point overload stores 2100 and also fills
			// bu_x4 and bu_y4.
			bu_con[bu_p] = 2000;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			bu_x2[bu_p] = x2;
			bu_y2[bu_p] = y2;
			bu_x3[bu_p] = x3;
			bu_y3[bu_p] = y3;
		}

		public void drawPolygon( Color color , int x1 , int y1 , int x2 , int y2 , int x3 , int y3 , int x4 , int y4 )
		{
			if( bu_p >= bu_count - 1 ) return;
			
			bu_p++;
			bu_con[bu_p] = 2100;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			bu_x2[bu_p] = x2;
			bu_y2[bu_p] = y2;
			bu_x3[bu_p] = x3;
			bu_y3[bu_p] = y3;
			bu_x4[bu_p] = x4;
			bu_y4[bu_p] = y4;
		}

		public void drawCircle( Color color , int x1 , int y1 , int r )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			// Circle commands keep the radius in bu_r. The shape variants use codes 3000, 3100 and
			// 3200 with the same fields.
			bu_con[bu_p] = 2200;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			bu_r[bu_p] = r;
		}

		public void fillRect( Color color , int x1 , int y1 , int w , int h )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			bu_con[bu_p] = 2300;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			// Rectangle size goes into bu_width and bu_height. drawShapeRect stores the same
			// fields under code 3300.
			bu_width[bu_p] = w;
			bu_height[bu_p] = h;
		}

		public void drawShapeCircle( Color color , int x1 , int y1 , int r )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			bu_con[bu_p] = 3000;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			bu_r[bu_p] = r;
		}

		public void drawShapeBarrier( Color color , int x1 , int y1 , int r )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			bu_con[bu_p] = 3100;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			bu_r[bu_p] = r;
		}

		public void drawShapeFirebar( Color color , int x1 , int y1 , int r )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			bu_con[bu_p] = 3200;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			bu_r[bu_p] = r;
		}

		public void drawShapeRect( Color color , int x1 , int y1 , int w , int h )
		{
			if( bu_p >= bu_count - 1 ) return;

			bu_p++;
			bu_con[bu_p] = 3300;
			bu_color[bu_p] = color;
			bu_x[bu_p] = x1;
			bu_y[bu_p] = y1;
			bu_width[bu_p] = w;
			bu_height[bu_p] = h;
		}
	}
} /* namespace */

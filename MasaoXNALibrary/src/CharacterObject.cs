/*
 * Holds the mutable state of one character as public int fields. The constructor calls init, which
 * sets every field back to the same values the field initializers give, so one object can be reset
 * and reused instead of being created again.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace MasaoXNALibrary
{
	class CharacterObject
	{
		public int con = 0;
		public int x = 0;
		public int y = 0;
		public int view_x = 0;
		public int view_y = 0;
		public int vx = 0;
		public int vy = 0;
		public int direction = 0;
		public int width = 32;
		public int height = 32;

		public int c1 = 0;
		public int c2 = 0;
		public int c3 = 0;
		public int c4 = 0;
		public int c5 = 0;
		public int ac = 0;
		public int kx = 0;
		public int ky = 0;
		public int chip_code = 0;
		public int chip_code_r = 0;

		public int hp = 1;
		public int start_con = 0;
		public int start_x = 0;
		public int score = 10;

		public CharacterObject()
		{
			init();
		}

		/// <summary>
		/// Restores the starting values: width and height 32, hp 1, score 10, and 0 for all other
		/// fields.
		/// </summary>
		public void init()
		{
			con = 0;
			x = 0;
			y = 0;
			view_x = 0;
			view_y = 0;
			vx = 0;
			vy = 0;
			direction = 0;
			width = 32;
			height = 32;
			c1 = 0;
			c2 = 0;
			c3 = 0;
			c4 = 0;
			c5 = 0;
			ac = 0;
			kx = 0;
			ky = 0;
			chip_code = 0;
			chip_code_r = 0;
			hp = 1;
			start_con = 0;
			start_x = 0;
			score = 10;
		}
	}
} /* namespace */

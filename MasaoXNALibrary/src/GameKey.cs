/*
 * Holds input flags, counters and stick values as public fields. The constructor calls init, which
 * sets each field to false or 0, except hat_f, which starts and resets to true. resetKeyCode
 * clears only keycode and marks that with keycode_rmf.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MasaoXNALibrary
{
	class GameKey
	{
		public bool up_f = false;
		public bool down_f = false;
		public bool left_f = false;
		public bool right_f = false;
		public bool tr1_f = false;
		public bool tr2_f = false;
		public bool tr3_f = false;
		public bool space_f = false;
		public int keycode = 0;

		public bool z_f = false;
		public bool x_f = false;
		public bool t_f = false;
		public bool s_f = false;

		public bool stick_a_f = false;
		public bool stick_b_f = false;

		public int tr1_c = 0;
		public int tr2_c = 0;
		public int space_c = 0;
		public int left_c = 0;
		public int right_c = 0;
		public int down_c = 0;
		public int left_cdc = 0;
		public int right_cdc = 0;

		public bool mouse_button_f = false;
		public bool keycode_rmf = false;

		public int stick_h_value = 0;
		public int stick_v_value = 0;
		/// <summary>
		/// Unlike the other flags, this one defaults to true, and init restores it to true.
		/// </summary>
		public bool hat_f = true;

		public bool vibration_f = false;

		public GameKey()
		{
			init();
		}

		public void init()
		{
			up_f = false;
			down_f = false;
			left_f = false;
			right_f = false;
			tr1_f = false;
			tr2_f = false;
			tr3_f = false;
			space_f = false;
			keycode = 0;
			z_f = false;
			x_f = false;
			t_f = false;
			s_f = false;
			stick_a_f = false;
			stick_b_f = false;
			tr1_c = 0;
			tr2_c = 0;
			space_c = 0;
			left_c = 0;
			right_c = 0;
			down_c = 0;
			left_cdc = 0;
			right_cdc = 0;
			mouse_button_f = false;
			keycode_rmf = false;
			stick_h_value = 0;
			stick_v_value = 0;
			hat_f = true;
			vibration_f = false;
		}

		/// <summary>
		/// Unlike init, this sets keycode_rmf to true and leaves all other fields as they are.
		/// </summary>
		public void resetKeyCode()
		{
			keycode = 0;
			keycode_rmf = true;
		}
	}
} /* namespace */

/*
 * Cuts a sprite sheet into a grid of equal chips and draws them by code number through a shared
 * SpriteBatch. The constructor precomputes one source rectangle per code, row by row.
 * makeCutChipImage separately prepares 32 ever shorter rectangles of one chip for
 * drawCutChipImage, so it must run before any cut draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MasaoXNALibrary {
    class ChipImageXNA {

        public int chip_width;
        public int chip_height;
        public int chip_x_count;
        public int chip_y_count;
        public Texture2D ai_img;
        public SpriteBatch sprite_batch;
        public Rectangle[] ai_code_rectangle;
        public Rectangle[] ai_cut_code_rectangle;

        /// <summary>
        /// Reused as the draw position on every call instead of building a new vector; the other
        /// two are the fixed origin and scale.
        /// </summary>
        Vector2 fa_vecter2 = new Vector2(0, 0);
        Vector2 fa_vecter2_00 = new Vector2(0, 0);
        Vector2 fa_vecter2_11 = new Vector2(1, 1);

        public ChipImageXNA(int cw, int ch, int x_count, int y_count, Texture2D img1, SpriteBatch c1) {

            chip_width = cw;
            chip_height = ch;
            chip_x_count = x_count;
            chip_y_count = y_count;
            ai_img = img1;
            sprite_batch = c1;
            ai_code_rectangle = new Rectangle[x_count * y_count];

            for (int a = 0; a < x_count * y_count; a++) {
                // img_y is the pixel Y of the row and img_x is the pixel X of the column. For
                // example, with 10 columns of 32 pixels, code 23 is row 2 and column 3, at
                // (96,64).
                int img_y = (a / chip_x_count) * chip_height;
                int img_x = (a % chip_x_count) * chip_width;
                ai_code_rectangle[a] = new Rectangle(img_x, img_y, chip_width, chip_height);
            }

        }
        
        public void makeCutChipImage(int h_code) {
            ai_cut_code_rectangle = new Rectangle[32];
            int img_y = (h_code / chip_x_count) * chip_height;
            int img_x = (h_code % chip_x_count) * chip_width;
            // Entry a keeps the chip's lower part and drops its top a rows. With 32-pixel chips in
            // 10 columns, code 20 sits at (0,64), so entry 5 is (0,69,32,27).
            for (int a = 0; a <= 31; a++) {
                ai_cut_code_rectangle[a] = new Rectangle(img_x, img_y + a, chip_width, chip_height - a);
            }
        }

        public void drawChipImage(int code, int x, int y,int h) {
            fa_vecter2.X = x;
            fa_vecter2.Y = y;
            // An h of 1 mirrors the chip horizontally and any other value draws it unflipped.
            // Origin (0,0) and scale 1 put the chip's top-left on (x, y) at full size.
            if (h == 1) {
                sprite_batch.Draw(ai_img, fa_vecter2, ai_code_rectangle[code], Color.White, 0f, fa_vecter2_00, fa_vecter2_11, SpriteEffects.FlipHorizontally, 1f);
            } else {
                sprite_batch.Draw(ai_img, fa_vecter2, ai_code_rectangle[code], Color.White, 0f, fa_vecter2_00, fa_vecter2_11, SpriteEffects.None, 1f);
            }
        }
        public void drawChipImage(int code, int x, int y) {
            fa_vecter2.X = x;
            fa_vecter2.Y = y;
            sprite_batch.Draw(ai_img, fa_vecter2, ai_code_rectangle[code], Color.White, 0f, fa_vecter2_00, fa_vecter2_11, SpriteEffects.None, 1f);
        }

        public void drawCutChipImage(int code, int x, int y) {
            fa_vecter2.X = x;
            // Here code is the number of rows cut, 0 to 31, not a chip code. Moving down by the
            // same amount keeps the bottom edge fixed, so a cut of 5 on a 32-pixel chip draws rows
            // 5 to 31 starting at y+5.
            fa_vecter2.Y = y + code;
            sprite_batch.Draw(ai_img, fa_vecter2, ai_cut_code_rectangle[code], Color.White, 0f, fa_vecter2_00, fa_vecter2_11, SpriteEffects.None, 1f);
        }

    }
}

/*
 * Runs the game for a host XNA Game. The host passes in the Game, SpriteBatch, fonts, images and
 * audio through the Set methods, then calls Run, which builds the chip sheets, the map and mp from
 * them. Each frame, Update folds keyboard and first-gamepad state into flags on gk and calls
 * mp.mainLoop, and Draw renders the entries of sb in layered passes chosen by bu_con. SetGame must
 * precede SetSystemImage, which loads through game.Content, and SetSpriteBatch and SetSystemImage
 * must precede Run, since InitLoad reads their fields. SetHTMLText, GetHighScore and SetMyRunType
 * use mp, so they need Run first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MasaoXNALibrary {
    public class MasaoXNA {

        Game game;

        SpriteBatch sprite_batch;
        SpriteFont sprite_font_score;
        SpriteFont sprite_font_message;
        ChipImageXNA[] ci = new ChipImageXNA[2];
        Texture2D pattern_img;
        Texture2D mapchip_img;

        /// キーボードの状態保存用変数
        KeyboardState keybord_state;
        GamePadState game_pad_state;
        Vector2 fa_vector2_s;

        MainProgram mp;
        GameKey gk;
        SpriteBufferXNA sb;
        FixedMapXNA fmap;
        TagDataBase tdb;
        GameSoundXNA gs;

        public MasaoXNA() {
            // Only objects that need nothing from the host are built here; anything needing
            // textures or the SpriteBatch waits for InitLoad.
            sb = new SpriteBufferXNA(200);
            gs = new GameSoundXNA();
            tdb = new TagDataBase();
            gk = new GameKey();
        }

        // Mainメソッド
        public void Run() {
            InitLoad();
        }

        // 初期化メソッド
        public void InitLoad() {

            // The pattern sheet is 10 chips across and 25 down, 320 by 800 pixels, giving codes 0
            // to 249.
            ci[0] = new ChipImageXNA(32, 32, 10, 25, pattern_img, sprite_batch);
            // The back layer's codes are two hex digits, 00 to ff, so its sheet is 16 x 16 chips.
            ci[1] = new ChipImageXNA(32, 32, 16, 16, mapchip_img, sprite_batch);

            fmap = new FixedMapXNA(182, 50, 2, 32, 32, 8);
            fmap.setViewSize(640, 480);
            fmap.setViewPosition(0, 0);
            fmap.view_x_mini = 32;
            fmap.view_y_mini = 320;
            fmap.view_x_max = 5152;
            fmap.view_y_max = 800;
            fmap.setSpriteBatch(sprite_batch);
            // Codes 10 and 15 are made to draw the same pictures as 30 and 35; Rectangle is a
            // struct, so the entries get copies, not links.
            ci[0].ai_code_rectangle[10] = ci[0].ai_code_rectangle[30];
            ci[0].ai_code_rectangle[15] = ci[0].ai_code_rectangle[35];
            // Only chip 20 gets the cut rectangles that the bu_con 400 draws use.
            ci[0].makeCutChipImage(20);

            fmap.setChipImage(ci[0], 0);
            fmap.setChipImage(ci[1], 1);

            mp = new MainProgram(gk,sb,fmap,tdb,gs);
        }

        // 更新メソッド
        public void Update() {

            // The keyboard is read first and sets each direction flag outright; the later gamepad
            // checks mostly only add presses, though the thumbstick can also clear them.
            keybord_state = Keyboard.GetState();

            if (keybord_state.IsKeyDown(Keys.Up)) {
                gk.up_f = true;
            } else {
                gk.up_f = false;
            }
            if (keybord_state.IsKeyDown(Keys.Down)) {
                gk.down_f = true;
            } else {
                gk.down_f = false;
            }
            if (keybord_state.IsKeyDown(Keys.Left)) {
                gk.left_f = true;
            } else {
                gk.left_f = false;
            }
            if (keybord_state.IsKeyDown(Keys.Right)) {
                gk.right_f = true;
            } else {
                gk.right_f = false;
            }

            // tr1_f is cleared once and then set by either Space or Z, so both keys feed the same
            // flag.
            gk.tr1_f = false;
            if (keybord_state.IsKeyDown(Keys.Space)) {
                gk.space_f = true;
                gk.tr1_f = true;
            } else {
                gk.space_f = false;
            }
            if (keybord_state.IsKeyDown(Keys.Z)) {
                gk.z_f = true;
                gk.tr1_f = true;
            } else {
                gk.z_f = false;
            }

            if (keybord_state.IsKeyDown(Keys.X)) {
                gk.x_f = true;
                // tr2_f is cleared here when X is up, but gamepad B or X below can set it again in
                // the same frame.
                gk.tr2_f = true;
            } else {
                gk.x_f = false;
                gk.tr2_f = false;
            }
            if (keybord_state.IsKeyDown(Keys.S)) {
                gk.s_f = true;
            } else {
                gk.s_f = false;
            }
            if (keybord_state.IsKeyDown(Keys.C)) {
                gk.tr3_f = true;
            } else {
                gk.tr3_f = false;
            }
            if (keybord_state.IsKeyDown(Keys.T)) {
                gk.t_f = true;
            } else {
                gk.t_f = false;
            }

            game_pad_state = GamePad.GetState(PlayerIndex.One);

            if (game_pad_state.DPad.Left == ButtonState.Pressed) {
                gk.left_f = true;
            }
            if (game_pad_state.DPad.Right == ButtonState.Pressed) {
                gk.right_f = true;
            }

            if (game_pad_state.DPad.Up == ButtonState.Pressed) {
                gk.up_f = true;
            }
            if (game_pad_state.DPad.Down == ButtonState.Pressed) {
                gk.down_f = true;
            }

            fa_vector2_s = game_pad_state.ThumbSticks.Left;

            // The stick counts only past 0.4 either way and then overrides the keys: at X = -0.6
            // left is set and right cleared even while the Right key is held. Inside that range
            // the keyboard and D-pad values stand.
            if (fa_vector2_s.X < -0.4f) {
                gk.left_f = true;
                gk.right_f = false;
            } else if (fa_vector2_s.X > 0.4f) {
                gk.left_f = false;
                gk.right_f = true;
            }
            // XNA reports stick Y as positive when pushed up, so a negative Y means down.
            if (fa_vector2_s.Y < -0.4f) {
                gk.up_f = false;
                gk.down_f = true;
            } else if (fa_vector2_s.Y > 0.4f) {
                gk.up_f = true;
                gk.down_f = false;
            }

            // エクスボックスコントローラは左スティック右左同時に倒すとX,Yとも倒したにならない緩衝地帯がある

            if (game_pad_state.Buttons.A == ButtonState.Pressed) {
                gk.tr1_f = true;
                gk.stick_a_f = true;
            } else {
                gk.stick_a_f = false;
            }
            if (game_pad_state.Buttons.B == ButtonState.Pressed) {
                gk.tr2_f = true;
                gk.stick_b_f = true;
            } else {
                gk.stick_b_f = false;
            }
            // Pad X sets both tr2_f and tr3_f, the pair the keyboard gets from X and C.
            if (game_pad_state.Buttons.X == ButtonState.Pressed) {
                gk.tr2_f = true;
                gk.tr3_f = true;
            }
            if (game_pad_state.Buttons.Start == ButtonState.Pressed) {
                gk.s_f = true;
            }

            // mp.mainLoop runs once per Update, after every flag for this frame has been set.
            mp.mainLoop();
        }

        // 描画メソッド
        public void Draw() {

            // After clearing to sb.backcolor, entries 0 to sb.bu_p inclusive are walked in several
            // passes, each drawing only the bu_con codes it handles. Default Begin uses deferred
            // mode, so later draws cover earlier ones and the pass order sets the layering.
            game.GraphicsDevice.Clear(sb.backcolor);

            sprite_batch.Begin();

            if (sb.bu_p >= 0) {
                for (int a = 0; a <= sb.bu_p; a++) {
                    // Code 210 images are drawn before the map so the map covers them.
                    if (sb.bu_con[a] == 210) {
                        sprite_batch.Draw(
                            sb.list_img[sb.bu_code[a]],
                            new Vector2(sb.bu_x[a], sb.bu_y[a]),
                            Color.White
                        );
                    }
                }
            }

            if (mp.fmap_draw_f) {
                fmap.drawMapMasao(0, 0);
            }

            if (sb.bu_p >= 0) {
                for (int a = 0; a <= sb.bu_p; a++) {
                    if (sb.bu_con[a] == 100) {
                        // For code 100, bu_r is passed as the flip flag, so a value of 1 mirrors
                        // the chip.
                        ci[0].drawChipImage(sb.bu_code[a], sb.bu_x[a], sb.bu_y[a], sb.bu_r[a]);
                    } else if (sb.bu_con[a] == 200) {
                        sprite_batch.Draw(
                            sb.list_img[sb.bu_code[a]],
                            new Vector2(sb.bu_x[a], sb.bu_y[a]),
                            Color.White
                        );
                    } else if (sb.bu_con[a] == 400) {
                        // Code 400 passes bu_height as the number of rows cut from chip 20.
                        ci[0].drawCutChipImage(sb.bu_height[a], sb.bu_x[a], sb.bu_y[a]);
                    }
                }
            }

            sprite_batch.End();

            // The shape pass uses NonPremultiplied blending and comes after all chips and images
            // but before the text.
            sprite_batch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            if (sb.bu_p >= 0) {
                for (int a = 0; a <= sb.bu_p; a++) {
                    if (sb.bu_con[a] == 3000) {
                        // bu_r means different things per code. For 3000 it is a radius: the
                        // circle texture is stretched to a square of side 2r centred on (x, y), so
                        // r = 10 at (100,50) fills (90,40,20,20). For 3100 and 3200 it is a
                        // rotation in degrees about an origin 39 or 15 pixels down the texture's
                        // left edge.
                        sprite_batch.Draw(sb.shape_circle,
                            new Rectangle(sb.bu_x[a] - sb.bu_r[a], sb.bu_y[a] - sb.bu_r[a], sb.bu_r[a] * 2, sb.bu_r[a] * 2),
                            null, sb.bu_color[a], 0f, new Vector2(0, 0), SpriteEffects.None, 1f);

                    } else if (sb.bu_con[a] == 3100) {
                        sprite_batch.Draw(sb.shape_barrier,
                            new Vector2(sb.bu_x[a], sb.bu_y[a]),
                            null, sb.bu_color[a],
                            MathHelper.ToRadians(sb.bu_r[a]), new Vector2(0, 39), new Vector2(1, 1), SpriteEffects.None, 1f);

                    } else if (sb.bu_con[a] == 3200) {
                        sprite_batch.Draw(sb.shape_firebar,
                            new Vector2(sb.bu_x[a], sb.bu_y[a]),
                            null, sb.bu_color[a],
                            MathHelper.ToRadians(sb.bu_r[a]), new Vector2(0, 15), new Vector2(1, 1), SpriteEffects.None, 1f);

                    } else if (sb.bu_con[a] == 3300) {
                        sprite_batch.Draw(sb.shape_rectangle,
                            new Rectangle(sb.bu_x[a], sb.bu_y[a], sb.bu_width[a], sb.bu_height[a]),
                            null, sb.bu_color[a], 0f, new Vector2(0, 0), SpriteEffects.None, 1f);

                    }
                }
            }

            sprite_batch.End();

            sprite_batch.Begin();

            if (sb.bu_p >= 0) {
                for (int a = 0; a <= sb.bu_p; a++) {
                    // Text is drawn last so it stays above everything; 300 uses the score font and
                    // 310 the message font.
                    if (sb.bu_con[a] == 300) {
                        sprite_batch.DrawString(
                                sprite_font_score,
                                sb.bu_string[a],
                                new Vector2(sb.bu_x[a], sb.bu_y[a]),
                                sb.bu_color[a]
                        );
                    } else if (sb.bu_con[a] == 310) {
                        sprite_batch.DrawString(
                                sprite_font_message,
                                sb.bu_string[a],
                                new Vector2(sb.bu_x[a], sb.bu_y[a]),
                                sb.bu_color[a]
                        );
                    }
                }
            }

            sprite_batch.End();

        }

        /// ゲームオブジェクトの設定
        public void SetGame(Game c1) {
            this.game = c1;
        }
        // スプライトバッチの設定
        public void SetSpriteBatch(SpriteBatch c1) {
            this.sprite_batch = c1;
        }
        // スプライトフォントの設定
        public void SetSpriteFont(SpriteFont score,SpriteFont message) {
            this.sprite_font_score = score;
            this.sprite_font_message = message;
        }

        // パターンチップ、マップチップ、タイトル、エンディング、ゲームオーバー、背景1、背景2、背景3、背景4の設定 
        public void SetSystemImage(Texture2D pattern, Texture2D mapchip, Texture2D title, Texture2D ending, Texture2D gameover, Texture2D haikei,
            Texture2D haikei2, Texture2D haikei3, Texture2D haikei4) {

            pattern_img = pattern;
            mapchip_img = mapchip;

            // List image slots 0 to 2 and 4 to 7 are filled here; slot 3 is not set by this
            // method.
            sb.addListImage(0, title);
            sb.addListImage(1, ending);
            sb.addListImage(2, gameover);
            sb.addListImage(4, haikei);
            sb.addListImage(5, haikei2);
            sb.addListImage(6, haikei3);
            sb.addListImage(7, haikei4);

            // These four textures are loaded by asset name, so those assets must exist under the
            // ContentManager's root directory.
            sb.shape_circle = game.Content.Load<Texture2D>("shape_circle");
            sb.shape_barrier = game.Content.Load<Texture2D>("shape_barrier");
            sb.shape_firebar = game.Content.Load<Texture2D>("shape_firebar");
            sb.shape_rectangle = game.Content.Load<Texture2D>("shape_rectangle");
        }

        // オーディオエンジンの設定
        public void SetAudioEngine(AudioEngine c1, SoundBank c2, WaveBank c3) {
            gs.setAudioEngine(c1, c2, c3);
        }

        public void SetHTMLText(string html_text) {
            mp.setHTMLText(html_text);
        }
        public int GetHighScore() {
            return mp.highscore ;
        }

        public void SetBGMSwitch(bool bgm_switch) {
            // Turning the switch off blocks later playBGM calls and Update restarts but does not
            // stop music already playing.
            gs.bgm_switch = bgm_switch; 
        }
        public void SetBGMLoop(bool bgm_loop) {
            gs.bgm_loop = bgm_loop; 
        }

        public void SetMyRunType(int run_type) {
            // Only 1 and 2 change config_run_type; any other value leaves it as it was.
            if (run_type == 1) {
                mp.config_run_type = 1;
            }
            if (run_type == 2) {
                mp.config_run_type = 2;
            }
        }

    }
}

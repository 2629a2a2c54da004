/*
 * Runs the per-frame game logic and screen building for a scrolling platform game on XNA, and
 * keeps all game state in public fields shared with the rest of the partial class. The constructor
 * stores the input, sprite buffer, map, parameter and sound objects and fills every character pool
 * with fresh objects. setHTMLText must run before play: it layers parameters from HTML text over
 * the built-in stage values in tdb and decodes map and layer rows for four stages into
 * tdb.mb_map_data. mainLoop is called once per frame. It updates key hold counters and steps the
 * mode machine between title (0), play (100), game over (200) and ending (300); during play it
 * runs the movement methods in a fixed order and then has makeGameScreen fill sb. initGameStart
 * resets score, lives and the stage range for a new game, and initStageStart then resets every
 * per-stage field and builds the map through makeStage.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MasaoXNALibrary
{
    partial class MainProgram
    {
        // 描画、入力、マップ、パラメータ、サウンドの各オブジェクト
        public GameKey gk;
        /// <summary>
        /// Drawing target for every screen; both makeGameScreen and the non-play screens call
        /// resetPointer on it before issuing any draw call for the frame.
        /// </summary>
        public SpriteBufferXNA sb;
        /// <summary>
        /// Map object whose view_x and view_y give the scroll offset subtracted from every world
        /// coordinate when drawing; the boss screen lock in mainLoop overwrites them after the
        /// movement methods run.
        /// </summary>
        public FixedMapXNA fmap;
        /// <summary>
        /// Parameter store read by string key through getValue and getValueInt; it also owns
        /// mb_map_data and map_chip_moji, which setHTMLText fills and reads.
        /// </summary>
        public TagDataBase tdb;
        public GameSoundXNA gs;
        /// <summary>
        /// Single shared generator behind ranInt, so all random draws come from one sequence.
        /// </summary>
        public Random random = new Random();

        // 画面
        public bool fmap_draw_f = false;
        /// <summary>
        /// Right edge used by the horizontal culling tests in makeGameScreen; each test adds its
        /// own margin to this width.
        /// </summary>
        public int system_screen_width = 640;
        public int system_screen_height = 480;
        /// <summary>
        /// Value 1 picks one placement for the message box and row 21 for scroll area types 2 and
        /// 4; any other value picks the alternative placement and row 17.
        /// </summary>
        public int system_screen_size = 1;
        public int system_font_size_message = 14;
        public int miss_y;

        // ゲームの状態 0:タイトル 100:ゲーム中 200:ゲームオーバー 300:エンディング
        public int ml_mode = 0;
        /// <summary>
        /// Frames since the last mode change; mainLoop increments it before any branch, and it is
        /// reset to 0 on entering game over or ending, where a value above 600 returns to the
        /// title. It is not reset when play starts.
        /// </summary>
        public int ml_mode_c = 0;

        // スコア
        public int highscore = 0;
        /// <summary>
        /// Current game score; initGameStart moves it into highscore if larger before clearing it.
        /// </summary>
        public int score = 0;
        /// <summary>
        /// Current stage number, kept in 1..4 at game start; mainLoop uses stage - 1 as the BGM
        /// index and makeGameScreen uses 3 + stage as the background image.
        /// </summary>
        public int stage = 1;
        /// <summary>
        /// Nonzero means a stage clear is in progress; mainLoop then only counts it up and, once it
        /// exceeds 90, moves to the next stage or the ending. initStageStart sets it back to 0.
        /// </summary>
        public int stage_cc = 0;
        public int my_left = 0;
        /// <summary>
        /// Remaining time in frames, or -1 for no limit; the HUD shows it divided by 60, and
        /// reaching 0 while counting down causes a miss.
        /// </summary>
        public int my_time = 0;
        public int my_grenade_count = 0;
        /// <summary>
        /// Set to true at every game start by initGameStart.
        /// </summary>
        public bool kinoko_1up_skf = true;
        /// <summary>
        /// True only when score_1up_1 is a positive threshold; initGameStart sets it, and
        /// score_1up_2_f follows the same rule with score_1up_2.
        /// </summary>
        public bool score_1up_1_f = false;
        public bool score_1up_2_f = false;
        public bool dassyutu_visible = false;
        public bool draw_cancle_reset_f = false;

        // ゲームカウンタ
        public int gc_2, gc_2s, gc_4, gc_32;

        // パラメータから取得する設定
        public int config_run_type = 1;
        /// <summary>
        /// Clear condition, kept in 1..3 by initStageStart; with value 2 mainLoop shows the exit
        /// once getCoinTotal reaches 0.
        /// </summary>
        public int config_clear_type = 1;
        /// <summary>
        /// Starting lives, forced to at least 1; my_left starts one lower because the life in play
        /// is not counted.
        /// </summary>
        public int config_left_shoki = 3;
        /// <summary>
        /// Special ability number, kept in 1..15 by initStageStart; each value switches on at most
        /// one tokugi flag or firing pattern.
        /// </summary>
        public int config_my_tokugi = 1;
        public int config_score_1up_1 = 0;
        public int config_score_1up_2 = 0;
        /// <summary>
        /// Scroll area type, kept in 1..5; types 2 to 5 make initStageStart write chip code 0 along
        /// a fixed line of the map.
        /// </summary>
        public int config_scroll_area = 1;
        /// <summary>
        /// Last stage number, kept in 1..4; clearing a stage beyond it goes to the ending.
        /// </summary>
        public int config_stage_max = 1;
        /// <summary>
        /// Replaced for each stage by initStageStart from the backcolor keys of that stage, then
        /// used as the play screen background.
        /// </summary>
        public Color config_backcolor = Color.Cyan;
        public Color config_scorecolor = Color.White;

        // キャラクター
        public int enemy_count = 300;
        /// <summary>
        /// Player object; mainLoop treats con &gt;= 200 as a miss and con &gt;= 200 with c1 &gt;=
        /// 100 as a finished miss animation, and makeGameScreen draws chip_code below 1000 as one
        /// chip and 1000 or 1100 as special composites.
        /// </summary>
        public CharacterObject co_my = new CharacterObject();
        /// <summary>
        /// Boss object; while the screen lock is set (slock_con &gt;= 110) and con is nonzero,
        /// mainLoop plays BGM 4, and chip_code chooses which two-by-two chip shape or shadow is
        /// drawn.
        /// </summary>
        public CharacterObject co_boss = new CharacterObject();
        /// <summary>
        /// Enemy pool sized from enemy_count in the constructor; only indices 0..enemy_id_max are
        /// drawn.
        /// </summary>
        public CharacterObject[] co_enemy;
        /// <summary>
        /// Pool of 80 explosion and effect objects; makeGameScreen scans it only while em_total is
        /// above 0.
        /// </summary>
        public CharacterObject[] co_em = new CharacterObject[80];
        /// <summary>
        /// Pool of 9 player missiles, scanned for drawing only while mym_total is above 0.
        /// </summary>
        public CharacterObject[] co_mym = new CharacterObject[9];
        /// <summary>
        /// Pool of 300 floor objects, drawn for indices 0..yuka_id_max; co_yuka[dokan_cid] is also
        /// read while the player enters a pipe.
        /// </summary>
        public CharacterObject[] co_yuka = new CharacterObject[300];
        public CharacterObject[] co_multi = new CharacterObject[2];
        /// <summary>
        /// Highest enemy index in use; -1 means none, so the draw loop runs zero times.
        /// </summary>
        public int enemy_id_max = -1;
        public int em_total = 0;
        public int mym_total = 0;
        public int yuka_id_max = -1;
        public int yuka_ride_id = -1;
        /// <summary>
        /// Index into co_yuka of the pipe being entered; makeGameScreen indexes co_yuka with it
        /// whenever co_my.chip_code is 1100, so it must be a valid index at that time.
        /// initStageStart sets it to -1.
        /// </summary>
        public int dokan_cid = -1;

        // 主人公の状態
        public bool my_ground_f, my_run_left_f, my_run_right_f;
        public bool my_fire_f, my_helm_f, my_drill_f, my_tail_f, my_tail_yf;
        public int my_tail_c, my_tail_direction;
        public int my_jump_type;
        public int shitakara_cy, hashigo_cx, mizukaki_c, mizukaki_ac, awa_c;
        public bool hashigo_f, water_f;
        public bool lr_f, lr_kkyf, no_run_f, my_djump_kf;

        // 特技
        public bool tokugi_ochiru_osoi_f, tokugi_hip_press_f, tokugi_taiatari_f, tokugi_kasoku_f;
        public bool tokugi_kabe_kick_f, tokugi_fire_h_f, tokugi_djump_f, tokugi_no_sjump_f, tokugi_sjump_high_f;
        /// <summary>
        /// Firing pattern: 2 for ability 14, 3 for ability 15, otherwise 1.
        /// </summary>
        public int tokugi_way = 1;

        // バリア、ジェット
        public int varrier_con, varrier_time, varrier_r, varrier_kakudo;
        /// <summary>
        /// jet_fuel is shown in the HUD while positive; jet_con 100 with jet_fc above 0 draws the
        /// jet flame under the player.
        /// </summary>
        public int jet_con, jet_fc, jet_fuel;

        // ザンゾウ
        public bool zan_f;
        /// <summary>
        /// zan_p and zan_nagasa index a 16-slot ring; makeGameScreen draws the zan_nagasa slots
        /// just before zan_p, wrapping past slot 15 back to 0.
        /// </summary>
        public int zan_nagasa, zan_p, zan_kc;
        /// <summary>
        /// Ring buffers of 16 entries, so zan_nagasa must stay within 0..16 for the draw loop to
        /// read each slot at most once.
        /// </summary>
        public int[] zan_x = new int[16];
        public int[] zan_y = new int[16];
        public int[] zan_chip_code = new int[16];
        public int[] zan_chip_code_r = new int[16];

        // 穴
        public int ana_total = 0;
        /// <summary>
        /// A hole is drawn only while its ana_con entry is 100; initStageStart clears these entries
        /// and ana_total.
        /// </summary>
        public int[] ana_con = new int[20];
        public int[] ana_x = new int[20];
        public int[] ana_y = new int[20];
        /// <summary>
        /// Chip code for each hole; makeGameScreen draws 1..31 directly and maps 351..381 onto
        /// 31..1.
        /// </summary>
        public int[] ana_c1 = new int[20];
        public bool[] ana_a_cf = new bool[20];

        // ハテナブロック
        public int[] hatena_con = new int[50];
        public int[] hatena_x = new int[50];
        public int[] hatena_y = new int[50];

        // ひとことクリボー訓練所
        public int hitokoto_c, hitokoto_id, hitokoto_y;

        // ロックマンのオブジェクト
        public int slock_con, slock_x, slock_y;

        /// <summary>
        /// Keeps the passed objects and creates every pool entry, so later code can read pool
        /// fields without null checks; co_my and co_boss are already created by their field
        /// initializers.
        /// </summary>
        public MainProgram(GameKey gk, SpriteBufferXNA sb, FixedMapXNA fmap, TagDataBase tdb, GameSoundXNA gs)
        {
            int i;

            this.gk = gk;
            this.sb = sb;
            this.fmap = fmap;
            this.tdb = tdb;
            this.gs = gs;

            // The enemy pool takes its size from enemy_count, while the other loops use literal
            // bounds equal to the sizes of their arrays.
            co_enemy = new CharacterObject[enemy_count];
            for (i = 0; i < enemy_count; i++) co_enemy[i] = new CharacterObject();
            for (i = 0; i < 80; i++) co_em[i] = new CharacterObject();
            for (i = 0; i < 9; i++) co_mym[i] = new CharacterObject();
            for (i = 0; i < 300; i++) co_yuka[i] = new CharacterObject();
            for (i = 0; i < 2; i++) co_multi[i] = new CharacterObject();
        }

        // 0からn-1までの乱数を返す
        int ranInt(int n)
        {
            // Random.Next(n) returns 0..n-1 and returns 0 when n is 0; a negative n throws.
            return random.Next(n);
        }

        // HTMLの文書からパラメータを取得して、マップデータを作る
        public void setHTMLText(string html_text)
        {
            int s, b, r, i, c;
            string st, row;
            // Key suffixes for the four stages in map and layer keys: index 0 is stage 1 with no
            // suffix, then "-s", "-t" and "-f"; initStageStart uses underscore forms such as "_s"
            // for the color keys.
            string[] st_stage = { "", "-s", "-t", "-f" };

            // 規定のステージの上に、文書のパラメータを重ねる
            tdb.setValueStage1();
            tdb.setValueFromHTMLText(html_text);
            // Prepares mb_map_data only after all values are loaded and before the loops write
            // into it, so rows missing from the text keep whatever initMBMapData put there.
            tdb.initMBMapData();
            // s is the stage (0..3), b a block of 60 columns (0..2) and r a row (0..29), giving
            // 180 columns by 30 rows for each stage.
            for (s = 0; s <= 3; s++)
            {
                st = st_stage[s];
                for (b = 0; b <= 2; b++)
                {
                    for (r = 0; r <= 29; r++)
                    {
                        // map{b}-{r} は60文字、1文字が1ブロック
                        row = tdb.getValue("map" + b + "-" + r + st);
                        // Stops at the shorter of the row length and 60; a null row writes
                        // nothing. For example, a row "ab" fills only columns b*60 and b*60+1.
                        for (i = 0; row != null && i < row.Length && i < 60; i++)
                        {
                            // The position of the character in map_chip_moji becomes the chip
                            // code, and characters not found there become 0.
                            c = tdb.map_chip_moji.IndexOf(row[i]);
                            if (c < 0) c = 0;
                            // The array index order is column, row, layer (0 for map, 1 for
                            // layer), stage.
                            tdb.mb_map_data[b * 60 + i, r, 0, s] = c;
                        }
                        // layer{b}-{r} は120文字、16進数2文字が1ブロック
                        row = tdb.getValue("layer" + b + "-" + r + st);
                        // Steps two characters at a time; i + 1 < Length ensures a full pair, so
                        // an odd trailing character is ignored, and i < 120 caps a row at 60
                        // blocks. For example, "0a1F" gives 10 at column b*60 and 31 at column
                        // b*60+1.
                        for (i = 0; row != null && i + 1 < row.Length && i < 120; i += 2)
                        {
                            // Pairs that are not valid hex, such as "zz", store 0 instead of
                            // failing.
                            if (!int.TryParse(row.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out c)) c = 0;
                            tdb.mb_map_data[b * 60 + i / 2, r, 1, s] = c;
                        }
                    }
                }
            }
            // 背景レイヤーは layer_mode が2の時だけ表示する
            fmap.setLayerVisible(tdb.getValueInt("layer_mode") == 2, 1);
        }

        // メインループ　1フレームに1回呼ばれる
        public void mainLoop()
        {
            int moji_size;
            string st;

            // キーを押し続けているフレーム数　1なら押した直後
            gk.tr1_c = gk.tr1_f ? gk.tr1_c + 1 : 0;
            gk.tr2_c = gk.tr2_f ? gk.tr2_c + 1 : 0;
            gk.space_c = gk.space_f ? gk.space_c + 1 : 0;
            gk.left_c = gk.left_f ? gk.left_c + 1 : 0;
            gk.right_c = gk.right_f ? gk.right_c + 1 : 0;
            gk.down_c = gk.down_f ? gk.down_c + 1 : 0;

            // Counted before the branches, so the first frame after a reset to 0 sees 1.
            ml_mode_c++;
            // Play has three exclusive cases checked in order: waiting after a stage clear, a
            // finished miss, and a normal update.
            if (ml_mode == 100)
            {
                // ゲーム中
                if (stage_cc > 0)
                {
                    // ステージクリア　少し待って次のステージへ
                    stage_cc++;
                    // The next stage starts only after the counter passes 90, so the clear screen
                    // stays frozen until then.
                    if (stage_cc > 90)
                    {
                        stage++;
                        // Passing config_stage_max starts the ending with BGM 6; otherwise
                        // initStageStart rebuilds the next stage and sets stage_cc back to 0,
                        // which ends the wait.
                        if (stage > config_stage_max)
                        {
                            ml_mode = 300;
                            ml_mode_c = 0;
                            gs.playBGM(6);
                        }
                        else
                        {
                            initStageStart();
                        }
                    }
                }
                else if (co_my.con >= 200 && co_my.c1 >= 100)
                {
                    // ミスの演出が終わったら、残りがあればステージをやり直す
                    if (my_left > 0)
                    {
                        // my_left counts spare lives: it is decremented before the retry, and a
                        // miss at 0 leads to game over, where the BGM stops and playR(1) runs.
                        my_left--;
                        initStageStart();
                    }
                    else
                    {
                        ml_mode = 200;
                        ml_mode_c = 0;
                        gs.stopBGM();
                        gs.playR(1);
                    }
                }
                else
                {
                    // Counters advance first so fmap receives this frame's gc_4; then the player,
                    // floors, enemies, boss, missiles, holes, afterimage and player extras are
                    // moved in that order.
                    moveGameCounter();
                    fmap.setGameCounter(gc_4);
                    moveMy();
                    moveYuka();
                    moveEnemy();
                    moveBoss();
                    moveMyMissile();
                    moveEnemyMissile();
                    moveAna();
                    moveZan();
                    moveMySub();
                    // ボスの画面ロック　一度ロックしたら（110）画面は動かない
                    if (slock_con >= 110 || (slock_con >= 100 && fmap.view_x >= slock_x))
                    {
                        fmap.view_x = slock_x;
                        fmap.view_y = slock_y;
                        if (slock_con == 100) slock_con = 110;
                    }
                    // 残り時間
                    if (my_time > 0 && co_my.con < 200)
                    {
                        my_time--;
                        if (my_time == 0) setMyMiss(1);
                    }
                    // The message box is drawn while this counter is above 0, so it disappears on
                    // its own.
                    if (hitokoto_c > 0) hitokoto_c--;
                    // コインを全部取ると脱出口が出る
                    if (config_clear_type == 2 && !dassyutu_visible && getCoinTotal() == 0) showDassyutu();
                }
                // Checked again because the branches above can switch to game over or ending in
                // this frame, and then no play screen or HUD is drawn.
                if (ml_mode == 100)
                {
                    // BGM index is 4 during a locked boss fight with the boss still active,
                    // otherwise stage - 1, giving 0..3 for stages 1..4.
                    gs.playBGM(slock_con >= 110 && co_boss.con != 0 ? 4 : stage - 1);
                    // This flag is true only in play and set false for the title, game over and
                    // ending screens.
                    fmap_draw_f = true;
                    // The scene is built first, so the HUD strings are queued after all game
                    // objects.
                    makeGameScreen();
                    // スコア等の表示
                    moji_size = tdb.getValueInt("moji_size");
                    st = tdb.getValue("moji_score") + " " + score + "  " + tdb.getValue("moji_highscore") + " " + highscore;
                    // The time part appears only when a limit exists; 18059 frames shows as 300.
                    if (my_time >= 0) st += "  " + tdb.getValue("moji_time") + " " + my_time / 60;
                    sb.drawString(st + "  " + tdb.getValue("moji_left") + " " + my_left, 40, 16, moji_size, config_scorecolor);
                    st = "";
                    // The second HUD line at y 40 is drawn only when jet fuel or grenades are
                    // present, since an empty string is skipped.
                    if (jet_fuel > 0) st += tdb.getValue("moji_jet") + " " + jet_fuel + "  ";
                    if (my_grenade_count > 0) st += tdb.getValue("moji_grenade") + " " + my_grenade_count;
                    if (st != "") sb.drawString(st, 40, 40, moji_size, config_scorecolor);
                }
            }
            else if (ml_mode == 0 && (gk.tr1_c == 1 || gk.s_f))
            {
                // タイトルからゲーム開始
                initGameStart();
                initStageStart();
                gs.playR(0);
                ml_mode = 100;
            }
            else if ((ml_mode == 200 || ml_mode == 300) && (gk.tr1_c == 1 || ml_mode_c > 600))
            {
                // ゲームオーバー、エンディングからタイトルへ
                ml_mode = 0;
            }
            // Runs after the mode branches, so a mode change in this frame draws the new screen at
            // once.
            if (ml_mode != 100)
            {
                // タイトル 0、エンディング 1、ゲームオーバー 2 の画面
                fmap_draw_f = false;
                sb.resetPointer();
                sb.backcolor = new Color(tdb.getValueInt("kaishi_red"), tdb.getValueInt("kaishi_green"), tdb.getValueInt("kaishi_blue"));
                sb.drawListImage(ml_mode == 0 ? 0 : ml_mode == 300 ? 1 : 2, 0, 0);
                if (ml_mode == 0) gs.playBGM(5);
            }
            // Sound is advanced every frame in every mode.
            gs.moveR();
            gs.Update();
        }

        // ゲーム画面を作る
        private void makeGameScreen()
        {
            int x1, x2, x3, x4, x5, x6, y6;
            int dx_code, dy_code, dx, dy, dx2, dy2;
            string hitokoto_text;
            string[] hitokoto_text_array = new string[3];
            int i, j;
            Color cr;

            // view_x, view_y
            dx_code = fmap.view_x;
            dy_code = fmap.view_y;

            // 表示バッファポインタをリセットする
            sb.resetPointer();

            // system_windowsで背景色は変更している
            sb.backcolor = config_backcolor;

            // 背景画像（表示フラグがONの場合）
            if (tdb.getValueInt("mcs_haikei_visible") == 1)
            {
                // Background images are selected by 3 + stage, so stages 1..4 use list images
                // 4..7, after the three images used by the title, ending and game over screens.
                sb.drawListImageBack(3 + stage, 0, 0);
            }

            // 穴
            if (ana_total > 0)
            {
                // Holes are placed in 32-pixel tiles; ana_x 10 with view_x 100 draws at screen x
                // 220.
                for (i = 0; i <= 19; i++)
                {
                    if (ana_con[i] == 100)
                    {
                        // 床チップを表示する
                        if (ana_c1[i] >= 1 && ana_c1[i] <= 31 && !ana_a_cf[i])
                        {
                            sb.drawCutChipImage(ana_x[i] * 32 - dx_code, ana_y[i] * 32 - dy_code,
                                ana_c1[i]);
                        }
                        else if (ana_c1[i] >= 351 && ana_c1[i] <= 381)
                        {
                            x1 = 32 - (ana_c1[i] - 350);
                            sb.drawCutChipImage(ana_x[i] * 32 - dx_code, ana_y[i] * 32 - dy_code,
                                x1);
                        }
                    }
                }
            }

            // 床
            for (i = 0; i <= yuka_id_max; i++)
            {
                CharacterObject co;
                co = co_yuka[i];
                if (co.con >= 500)
                {
                    // Floors use a 256-pixel margin on both sides, wider than for enemies, so
                    // multi-chip floor shapes that are partly off screen are still drawn.
                    if (co.x - dx_code > -256 && co.x - dx_code < system_screen_width + 256)
                    {
                        // Codes below 1000 draw one chip with chip_code_r as the flip value;
                        // higher codes draw fixed composites laid out on a 32-pixel grid from
                        // co.x, co.y.
                        if (co.chip_code < 1000)
                        {
                            sb.drawChipImage(co.chip_code, co.x - dx_code, co.y - dy_code, co.chip_code_r);
                        }
                        else if (co.chip_code == 1000)
                        {
                            // [ノコノコ]
                            // 176.png チップを表示する
                            sb.drawChipImage(183, co.x - dx_code, co.y - dy_code, 0);
                            // Three chips across and two rows down make a 96 by 64 shape.
                            sb.drawChipImage(184, co.x - dx_code + 32, co.y - dy_code, 0);
                            sb.drawChipImage(185, co.x - dx_code + 64, co.y - dy_code, 0);
                            sb.drawChipImage(193, co.x - dx_code, co.y - dy_code + 32, 0);
                            sb.drawChipImage(194, co.x - dx_code + 32, co.y - dy_code + 32, 0);
                            sb.drawChipImage(195, co.x - dx_code + 64, co.y - dy_code + 32, 0);
                        }
                        else if (co.chip_code == 1100)
                        {
                            // [クリボー]
                            // 176.png チップを表示する
                            sb.drawChipImage(190, co.x - dx_code, co.y - dy_code, 0);
                            sb.drawChipImage(191, co.x - dx_code + 32, co.y - dy_code, 0);
                            sb.drawChipImage(192, co.x - dx_code + 64, co.y - dy_code, 0);
                        }
                        else if (co.chip_code == 1300)
                        {
                            // [パタパタ（横）]
                            sb.drawChipImage(180, co.x - dx_code, co.y - dy_code, 0);
                            sb.drawChipImage(181, co.x - dx_code + 32, co.y - dy_code, 0);
                            sb.drawChipImage(182, co.x - dx_code + 64, co.y - dy_code, 0);
                        }
                        else if (co.chip_code == 1500)
                        {
                            // [火の玉]
                            // 176.png チップを表示する
                            if (co.chip_code_r == 0)
                            {
                                // Drawn 16 pixels above co.y; the flipped form swaps the left and
                                // right chips and passes 1, so the whole 64 by 64 shape is
                                // mirrored.
                                sb.drawChipImage(188, co.x - dx_code, co.y - 16 - dy_code, 0);
                                sb.drawChipImage(189, co.x - dx_code + 32, co.y - 16 - dy_code, 0);
                                sb.drawChipImage(198, co.x - dx_code, co.y - 16 - dy_code + 32, 0);
                                sb.drawChipImage(199, co.x - dx_code + 32, co.y - 16 - dy_code + 32, 0);
                            }
                            else
                            {
                                sb.drawChipImage(189, co.x - dx_code, co.y - 16 - dy_code, 1);
                                sb.drawChipImage(188, co.x - dx_code + 32, co.y - 16 - dy_code, 1);
                                sb.drawChipImage(199, co.x - dx_code, co.y - 16 - dy_code + 32, 1);
                                sb.drawChipImage(198, co.x - dx_code + 32, co.y - 16 - dy_code + 32, 1);
                            }
                        }
                        else if (co.chip_code == 2000)
                        {
                            // [たま]
                            sb.drawChipImage(76, co.x - dx_code, co.y - dy_code, 0);
                            sb.drawChipImage(77, co.x - dx_code + 32, co.y - dy_code, 0);
                            sb.drawChipImage(86, co.x - dx_code, co.y - dy_code + 32, 0);
                            sb.drawChipImage(87, co.x - dx_code + 32, co.y - dy_code + 32, 0);
                        }
                        else if (co.chip_code == 2001)
                        {
                            // [たま（長い）]
                            sb.drawChipImage(78, co.x - dx_code, co.y - dy_code, 0);
                            sb.drawChipImage(79, co.x - dx_code + 32, co.y - dy_code, 0);
                            sb.drawChipImage(88, co.x - dx_code, co.y - dy_code + 32, 0);
                            sb.drawChipImage(89, co.x - dx_code + 32, co.y - dy_code + 32, 0);
                        }
                        else if (co.chip_code == 2200)
                        {
                            // [ファイヤーバー]
                            // 円を描画する
                            dx = co.x + 15 - dx_code;
                            dy = co.y + 15 - dy_code;
                            // Center is co.x + 15, co.y + 15, the middle of a 32-pixel cell, with
                            // co.c3 passed as the last argument.
                            sb.drawShapeFirebar(Color.White, dx, dy, co.c3);
                        }
                    }
                }
            }

            // 自分のミサイル
            if (mym_total > 0)
            {
                // Missiles with con from 500 to below 2000 draw one chip; at 2000 or more with
                // chip_code 2000 they draw a tinted circle.
                for (i = 0; i < 9; i++)
                {
                    CharacterObject myco;
                    myco = co_mym[i];
                    if (myco.con >= 500)
                    {
                        if (myco.con < 2000)
                        {
                            if (myco.x - dx_code > -64 && myco.x - dx_code < system_screen_width + 32)
                            {
                                sb.drawChipImage(myco.chip_code,
                                    myco.x - dx_code, myco.y - dy_code, myco.chip_code_r);
                            }
                        }
                        else if (myco.chip_code == 2000)
                        {
                            // 円を描画する
                            dx = myco.x - dx_code + 15;
                            dy = myco.y - dy_code + 15;
                            x1 = myco.c3;
                            x2 = tdb.getValueInt("grenade_red2");
                            x3 = tdb.getValueInt("grenade_green2");
                            x4 = tdb.getValueInt("grenade_blue2");
                            // Each channel is clamped to 0..255 before the byte cast, because a
                            // cast such as (byte)300 would wrap to 44; alpha comes from c3 and c4
                            // is passed as the circle's last argument.
                            if (x2 < 0) { x2 = 0; }
                            if (x2 > 255) { x2 = 255; }
                            if (x3 < 0) { x3 = 0; }
                            if (x3 > 255) { x3 = 255; }
                            if (x4 < 0) { x4 = 0; }
                            if (x4 > 255) { x4 = 255; }
                            cr = new Color((byte)x2, (byte)x3, (byte)x4, (byte)x1);
                            sb.drawShapeCircle(cr, dx, dy, myco.c4);
                        }
                    }
                }
            }

            // 敵の爆発
            if (em_total > 0)
            {
                for (i = 0; i < 80; i++)
                {
                    CharacterObject emco;
                    if (co_em[i].con >= 500)
                    {
                        emco = co_em[i];
                        if (emco.chip_code < 1000)
                        {
                            if (emco.x - dx_code > -64 && emco.x - dx_code < system_screen_width + 32)
                            {
                                sb.drawChipImage(emco.chip_code,
                                    emco.x - dx_code, emco.y - dy_code, emco.chip_code_r);
                            }
                        }
                        else if (emco.chip_code < 2000)
                        {
                            // Codes 1000..1999 draw chip code - 1000 at ky and chip 41 at ky
                            // rounded up to a multiple of 32; ky 70 puts chip 41 at 96.
                            sb.drawChipImage(emco.chip_code - 1000,
                                    emco.x - dx_code, emco.ky - dy_code, emco.chip_code_r);
                            sb.drawChipImage(41,
                                    emco.x - dx_code, ((emco.ky + 31) / 32 * 32) - dy_code, 0);
                        }
                        else if (emco.chip_code == 3000)
                        {
                            // 円を描画する（水の波動）
                            dx = emco.x - dx_code + 15;
                            dy = emco.y - dy_code + 15;
                            // Same clamping as the grenade circle, but alpha is fixed at 160.
                            x2 = tdb.getValueInt("mizunohadou_red");
                            x3 = tdb.getValueInt("mizunohadou_green");
                            x4 = tdb.getValueInt("mizunohadou_blue");
                            if (x2 < 0) { x2 = 0; }
                            if (x2 > 255) { x2 = 255; }
                            if (x3 < 0) { x3 = 0; }
                            if (x3 > 255) { x3 = 255; }
                            if (x4 < 0) { x4 = 0; }
                            if (x4 > 255) { x4 = 255; }
                            cr = new Color((byte)x2, (byte)x3, (byte)x4, (byte)160);
                            sb.drawShapeCircle(cr, dx, dy, emco.c4);
                        }
                        else if (emco.chip_code == 3100)
                        {
                            // 円を描画する（マスオの爆発）
                            dx = emco.x - dx_code + 15;
                            dy = emco.y - dy_code + 15;
                            // Uses the same colors as the player's grenade circle, with alpha
                            // taken from emco.c3.
                            x1 = emco.c3;
                            x2 = tdb.getValueInt("grenade_red2");
                            x3 = tdb.getValueInt("grenade_green2");
                            x4 = tdb.getValueInt("grenade_blue2");
                            if (x2 < 0) { x2 = 0; }
                            if (x2 > 255) { x2 = 255; }
                            if (x3 < 0) { x3 = 0; }
                            if (x3 > 255) { x3 = 255; }
                            if (x4 < 0) { x4 = 0; }
                            if (x4 > 255) { x4 = 255; }
                            cr = new Color((byte)x2, (byte)x3, (byte)x4, (byte)x1);
                            sb.drawShapeCircle(cr, dx, dy, emco.c4);
                        }
                    }
                }
            }

            // ボス
            if (co_boss.con >= 500
                && co_boss.x - dx_code < system_screen_width + 32 && co_boss.x - dx_code > -96)
            {
                // Each boss form is two by two chips; chip_code_r not 0 swaps the columns and
                // passes 1 to mirror it.
                if (co_boss.chip_code == 2000)
                {
                    // [ロックマン]
                    // 176.png チップを表示する
                    if (co_boss.chip_code_r == 0)
                    {
                        sb.drawChipImage(186, co_boss.x - dx_code, co_boss.y - dy_code, 0);
                        sb.drawChipImage(187, co_boss.x - dx_code + 32, co_boss.y - dy_code, 0);
                        sb.drawChipImage(196, co_boss.x - dx_code, co_boss.y - dy_code + 32, 0);
                        sb.drawChipImage(197, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 0);
                    }
                    else
                    {
                        sb.drawChipImage(187, co_boss.x - dx_code, co_boss.y - dy_code, 1);
                        sb.drawChipImage(186, co_boss.x - dx_code + 32, co_boss.y - dy_code, 1);
                        sb.drawChipImage(197, co_boss.x - dx_code, co_boss.y - dy_code + 32, 1);
                        sb.drawChipImage(196, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 1);
                    }
                }
                else if (co_boss.chip_code == 2100)
                {
                    // [ロックマンの影]
                    if (co_boss.chip_code_r == 0)
                    {
                        // Shadow forms draw only the lower row, 32 pixels below co_boss.y.
                        sb.drawChipImage(176, co_boss.x - dx_code, co_boss.y - dy_code + 32, 0);
                        sb.drawChipImage(177, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 0);
                    }
                    else
                    {
                        sb.drawChipImage(177, co_boss.x - dx_code, co_boss.y - dy_code + 32, 1);
                        sb.drawChipImage(176, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 1);
                    }
                }
                else if (co_boss.chip_code == 3000)
                {
                    // [アイドルメガマン]
                    // 176.png チップを表示する
                    if (co_boss.chip_code_r == 0)
                    {
                        sb.drawChipImage(188, co_boss.x - dx_code, co_boss.y - dy_code, 0);
                        sb.drawChipImage(189, co_boss.x - dx_code + 32, co_boss.y - dy_code, 0);
                        sb.drawChipImage(198, co_boss.x - dx_code, co_boss.y - dy_code + 32, 0);
                        sb.drawChipImage(199, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 0);
                    }
                    else
                    {
                        sb.drawChipImage(189, co_boss.x - dx_code, co_boss.y - dy_code, 1);
                        sb.drawChipImage(188, co_boss.x - dx_code + 32, co_boss.y - dy_code, 1);
                        sb.drawChipImage(199, co_boss.x - dx_code, co_boss.y - dy_code + 32, 1);
                        sb.drawChipImage(198, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 1);
                    }
                }
                else if (co_boss.chip_code == 3100)
                {
                    // [アイドルメガマンの影]
                    if (co_boss.chip_code_r == 0)
                    {
                        sb.drawChipImage(178, co_boss.x - dx_code, co_boss.y - dy_code + 32, 0);
                        sb.drawChipImage(179, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 0);
                    }
                    else
                    {
                        sb.drawChipImage(179, co_boss.x - dx_code, co_boss.y - dy_code + 32, 1);
                        sb.drawChipImage(178, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 1);
                    }
                }
                else if (co_boss.chip_code == 4000)
                {
                    // [古きメガマン]
                    // 176.png チップを表示する
                    if (co_boss.chip_code_r == 0)
                    {
                        // This form may add a barrier drawn around the center of its 64 by 64
                        // shape.
                        sb.drawChipImage(238, co_boss.x - dx_code, co_boss.y - dy_code, 0);
                        sb.drawChipImage(239, co_boss.x - dx_code + 32, co_boss.y - dy_code, 0);
                        sb.drawChipImage(248, co_boss.x - dx_code, co_boss.y - dy_code + 32, 0);
                        sb.drawChipImage(249, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 0);
                    }
                    else
                    {
                        sb.drawChipImage(239, co_boss.x - dx_code, co_boss.y - dy_code, 1);
                        sb.drawChipImage(238, co_boss.x - dx_code + 32, co_boss.y - dy_code, 1);
                        sb.drawChipImage(249, co_boss.x - dx_code, co_boss.y - dy_code + 32, 1);
                        sb.drawChipImage(248, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 1);
                    }
                    // バリアーの描画
                    if (co_boss.c4 >= 50)
                    {
                        dx = co_boss.x - dx_code + 32;
                        dy = co_boss.y - dy_code + 32;
                        x1 = 90;
                        if (varrier_r > 60)
                        {
                            x1 = 100 - (varrier_r - 60) * 2 / 3;
                        }
                        x1 = 90;
                        // The barrier colors come from the grenade_*1 keys, clamped like the other
                        // colors.
                        x2 = tdb.getValueInt("grenade_red1");
                        x3 = tdb.getValueInt("grenade_green1");
                        x4 = tdb.getValueInt("grenade_blue1");
                        if (x2 < 0) { x2 = 0; }
                        if (x2 > 255) { x2 = 255; }
                        if (x3 < 0) { x3 = 0; }
                        if (x3 > 255) { x3 = 255; }
                        if (x4 < 0) { x4 = 0; }
                        if (x4 > 255) { x4 = 255; }
                        cr = new Color((byte)x2, (byte)x3, (byte)x4, (byte)x1);
                        for (i = 0; i <= 2; i++)
                        {
                            // 3.14f / 180 turns degrees into radians, and the cast to int
                            // truncates: c5 30 and c4 50 give about 0.8662 * 50 = 43.3, so dx +
                            // 43, and 0.4998 * 50 = 24.99, so dy + 24.
                            dx2 = (int)(Math.Cos((co_boss.c5 + i * 120) * 3.14f / 180f)
                                * co_boss.c4) + dx;
                            dy2 = (int)(Math.Sin((co_boss.c5 + i * 120) * 3.14f / 180f)
                                 * co_boss.c4) + dy;
                            sb.drawShapeBarrier(cr, dx2, dy2, co_boss.c5 + i * 120);
                        }
                        // The second set of three uses 360 - c5, so it turns the opposite way; c5
                        // 30 gives 330, 90 and 210.
                        x5 = 360 - co_boss.c5;
                        for (i = 0; i <= 2; i++)
                        {
                            dx2 = (int)(Math.Cos((x5 + i * 120) * 3.14f / 180f) * co_boss.c4) + dx;
                            dy2 = (int)(Math.Sin((x5 + i * 120) * 3.14f / 180f) * co_boss.c4) + dy;
                            sb.drawShapeBarrier(cr, dx2, dy2, x5 + i * 120);
                        }
                    }
                }
                else if (co_boss.chip_code == 4100)
                {
                    // [古きメガマンの影]
                    if (co_boss.chip_code_r == 0)
                    {
                        sb.drawChipImage(228, co_boss.x - dx_code, co_boss.y - dy_code + 32, 0);
                        sb.drawChipImage(229, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 0);
                    }
                    else
                    {
                        sb.drawChipImage(229, co_boss.x - dx_code, co_boss.y - dy_code + 32, 1);
                        sb.drawChipImage(228, co_boss.x - dx_code + 32, co_boss.y - dy_code + 32, 1);
                    }
                }
            }

            // 敵
            for (i = 0; i <= enemy_id_max; i++)
            {
                CharacterObject co;
                co = co_enemy[i];
                if (co.con >= 500 && co.x - dx_code > -64
                    && co.x - dx_code < system_screen_width + 32)
                {
                    // Enemies are drawn after floors, effects and the boss, and before the
                    // afterimage and the player.
                    sb.drawChipImage(co.chip_code,
                        co.x - dx_code, co.y - dy_code, co.chip_code_r);
                }
            }

            // ザンゾウ
            if (zan_f)
            {
                // Starts zan_nagasa slots before zan_p and wraps: zan_p 3 with zan_nagasa 5 gives
                // -2, which becomes 14, so slots 14, 15, 0, 1 and 2 are drawn in that order.
                x2 = zan_p - zan_nagasa;
                if (x2 < 0)
                    x2 += 16;
                for (i = 0; i < zan_nagasa; i++)
                {
                    sb.drawChipImage(zan_chip_code[x2],
                        zan_x[x2] - dx_code, zan_y[x2] - dy_code, zan_chip_code_r[x2]);
                    x2++;
                    if (x2 > 15)
                        x2 = 0;
                }
            }

            // わたし
            if (co_my.chip_code < 1000)
            {
                // The player is queued after enemies and the afterimage.
                sb.drawChipImage(co_my.chip_code,
                    co_my.x - dx_code, co_my.y - dy_code, co_my.chip_code_r);
            }
            else if (co_my.chip_code == 1000)
            {
                // [スターマン]
                if (co_my.chip_code_r == 0)
                {
                    // Composite 1000 adds a second chip: facing 0 puts chip 117 to the left at x -
                    // 32, and the flipped form puts it to the right at x + 32.
                    sb.drawChipImage(117, co_my.x - dx_code - 32, co_my.y - dy_code, 0);
                    sb.drawChipImage(118, co_my.x - dx_code, co_my.y - dy_code, 0);
                }
                else
                {
                    sb.drawChipImage(118, co_my.x - dx_code, co_my.y - dy_code, 1);
                    sb.drawChipImage(117, co_my.x - dx_code + 32, co_my.y - dy_code, 1);
                }
            }
            else if (co_my.chip_code == 1100)
            {
                // [土管]上から土管に入っている途中
                sb.drawChipImage(100,
                    co_my.x - dx_code, co_my.y - dy_code + co_my.c2, co_my.chip_code_r);
                // The player chip is shifted down by c2, then the two top chips of the pipe at
                // co_yuka[dokan_cid] are drawn after it, picked as 60 + c3 * 2 and 61 + c3 * 2.
                sb.drawChipImage(60 + co_yuka[dokan_cid].c3 * 2,
                    co_yuka[dokan_cid].x - dx_code, co_yuka[dokan_cid].y - dy_code, 0);
                sb.drawChipImage(61 + co_yuka[dokan_cid].c3 * 2,
                    co_yuka[dokan_cid].x - dx_code + 32, co_yuka[dokan_cid].y - dy_code, 0);
            }
            // [09:ジェット噴射]
            if (jet_con == 100 && jet_fc > 0)
            {
                // The flame chip is 134 + gc_2, drawn one cell below the player and flipped with
                // the player.
                sb.drawChipImage(134 + gc_2,
                    co_my.x - dx_code, co_my.y - dy_code + 32, co_my.chip_code_r);
            }

            // バリア
            if (varrier_con == 100)
            {
                // Drawn every frame while varrier_time is 96 or more; below that it shows only
                // when varrier_time % 16 < 8, so 50 (remainder 2) shows and 60 (remainder 12) does
                // not.
                if (varrier_time >= 96 || (varrier_time % 16) < 8)
                {
                    dx = co_my.x - dx_code + 15;
                    dy = co_my.y - dy_code + 15;
                    // Alpha is 90 up to radius 60 and 100 - (r - 60) * 2 / 3 above it, with
                    // integer division: radius 100 gives 100 - 26 = 74, and radius 90 gives 80.
                    x1 = 90;
                    if (varrier_r > 60)
                    {
                        x1 = 100 - (varrier_r - 60) * 2 / 3;
                    }
                    x2 = tdb.getValueInt("grenade_red1");
                    x3 = tdb.getValueInt("grenade_green1");
                    x4 = tdb.getValueInt("grenade_blue1");
                    if (x2 < 0) { x2 = 0; }
                    if (x2 > 255) { x2 = 255; }
                    if (x3 < 0) { x3 = 0; }
                    if (x3 > 255) { x3 = 255; }
                    if (x4 < 0) { x4 = 0; }
                    if (x4 > 255) { x4 = 255; }
                    cr = new Color((byte)x2, (byte)x3, (byte)x4, (byte)x1);
                    for (i = 0; i <= 2; i++)
                    {
                        dx2 = (int)(Math.Cos((varrier_kakudo + i * 120) * 3.14f / 180f)
                            * varrier_r) + dx;
                        dy2 = (int)(Math.Sin((varrier_kakudo + i * 120) * 3.14f / 180f)
                            * varrier_r) + dy;
                        sb.drawShapeBarrier(cr, dx2, dy2, varrier_kakudo + i * 120);
                    }
                    // Mirror angle for the counter-rotating set, as with the boss barrier.
                    x5 = 360 - varrier_kakudo;
                    for (i = 0; i <= 2; i++)
                    {
                        dx2 = (int)(Math.Cos((x5 + i * 120) * 3.14f / 180f) * varrier_r) + dx;
                        dy2 = (int)(Math.Sin((x5 + i * 120) * 3.14f / 180f) * varrier_r) + dy;
                        sb.drawShapeBarrier(cr, dx2, dy2, x5 + i * 120);
                    }
                }
            }

            // ひとことクリボー訓練所
            if (hitokoto_c > 0)
            {
                // 表示位置
                if (system_screen_size == 1)
                {
                    dx2 = 312;
                    dy2 = 104;
                }
                else
                {
                    dx2 = 208;
                    dy2 = 40;
                }
                // 表示サイズ
                x6 = 288;
                y6 = 38;
                j = 0;
                // Reads hitokoto{id+1}-1 to -3, so id 0 reads hitokoto1-1..hitokoto1-3; null, "0"
                // and empty lines are skipped and the rest are packed into the array, with j
                // counting them.
                for (i = 0; i <= 2; i++)
                {
                    // 描画する文字列を取り出す
                    x1 = hitokoto_id + 1;
                    hitokoto_text = "hitokoto" + x1.ToString() + "-";
                    x1 = i + 1;
                    hitokoto_text += x1.ToString();
                    hitokoto_text = tdb.getValue(hitokoto_text);
                    // もし、nullか"0"か""なら、無視する
                    if (hitokoto_text != null && hitokoto_text != "0" && hitokoto_text != "")
                    {
                        hitokoto_text_array[j] = hitokoto_text;
                        j++;
                    }
                }
                // サイズ
                y6 = 38 + j * 24;
                // 座標
                if (system_screen_size == 1)
                {
                    // With screen size 1, hitokoto_y 1 moves the box to the bottom, at 480 - 40 -
                    // 86 = 354 for two lines; otherwise it moves to the bottom when the player's
                    // screen y is under 152.
                    if (hitokoto_y == 1)
                    {
                        dy2 = system_screen_height - 40 - y6;
                    }
                }
                else
                {
                    if (co_my.y - dy_code < 152)
                    {
                        dy2 = system_screen_height - 40 - y6;
                    }
                }
                // 長方形背景表示
                sb.drawShapeRect(new Color((byte)0, (byte)0, (byte)0, (byte)128),
                    dx2, dy2, x6, y6);
                // 枠を描画する
                sb.drawShapeRect(Color.White,
                    dx2, dy2, x6, 2);
                sb.drawShapeRect(Color.White,
                    dx2, dy2 + y6 - 2, x6, 2);
                sb.drawShapeRect(Color.White,
                    dx2, dy2, 2, y6);
                sb.drawShapeRect(Color.White,
                    dx2 + x6 - 2, dy2, 2, y6);

                // 表題を表示
                x1 = hitokoto_id + 1;
                // Title key is hitokoto{id+1}_name, drawn in cyan 8 pixels inside the box; the
                // lines start 34 pixels down, 24 apart.
                hitokoto_text = "hitokoto" + x1.ToString() + "_name";
                hitokoto_text = tdb.getValue(hitokoto_text);
                sb.drawStringMessage(hitokoto_text,
                    dx2 + 2 + 6, dy2 + 2 + 6, system_font_size_message, Color.Cyan);
                // 文字列を表示
                if (j > 0)
                {
                    for (i = 0; i < j; i++)
                    {
                        sb.drawStringMessage(hitokoto_text_array[i],
                            dx2 + 2 + 6, dy2 + 2 + 6 + 20 + 4 + i * 24,
                            system_font_size_message, Color.White);
                    }
                }
            }
        }

        // ゲーム開始処理
        private void initGameStart()
        {
            // スコアを設定する
            if (score > highscore)
                highscore = score;
            score = 0;
            // [ステージの情報を取得する]
            // stage
            stage = tdb.getValueInt("stage_kaishi");
            // Values outside 1..4 fall back to 1; the start stage is not checked against
            // stage_max, so starting at 3 with stage_max 2 goes to the ending after stage 3 is
            // cleared.
            if (stage < 1 || stage > 4)
                stage = 1;
            // stage_max
            config_stage_max = tdb.getValueInt("stage_max");
            if (config_stage_max < 1 || config_stage_max > 4)
                config_stage_max = 1;
            // 残り生命個数
            config_left_shoki = tdb.getValueInt("jibun_left_shoki");
            // At least one life; jibun_left_shoki 3 gives my_left 2, so three attempts in all.
            if (config_left_shoki < 1)
            {
                config_left_shoki = 1;
            }
            my_left = config_left_shoki;
            my_left--;
            // ボーナス
            config_score_1up_1 = tdb.getValueInt("score_1up_1");
            config_score_1up_2 = tdb.getValueInt("score_1up_2");
            // A 1-up flag is set only for a positive threshold, so 0 or a negative value disables
            // that bonus.
            if (config_score_1up_1 > 0)
            {
                score_1up_1_f = true;
            }
            else
            {
                score_1up_1_f = false;
            }
            if (config_score_1up_2 > 0)
            {
                score_1up_2_f = true;
            }
            else
            {
                score_1up_2_f = false;
            }
            // 特殊な効果
            kinoko_1up_skf = true;
        }
        // マップ開始処理
        private void initStageStart()
        {
            int i, x, y;
            string st;

            // サウンドのリプレイを有効にする
            gs.resetR();
            // スコア関係
            stage_cc = 0;
            gc_32 = 0;
            gc_4 = 0;
            gc_2 = 0;
            gc_2s = 0;
            // 自分
            co_my.init();
            // The player restarts at (32, 320) with con 100, facing direction 1.
            co_my.con = 100;
            co_my.x = 32;
            co_my.y = 320;
            co_my.direction = 1;
            // フラグ
            my_ground_f = false;
            my_run_left_f = false;
            my_run_right_f = false;
            gk.resetKeyCode();
            // Setting tr1_c to 21 means a button still held from the previous screen keeps
            // counting up from 21, so checks for tr1_c == 1 fire only after it is released and
            // pressed again.
            gk.tr1_c = 21;
            gk.tr2_c = 0;
            gk.space_c = 0;
            gk.left_c = 0;
            gk.right_c = 0;
            gk.left_cdc = 0;
            gk.right_cdc = 0;
            my_jump_type = 3;
            shitakara_cy = -1;
            hashigo_f = false;
            hashigo_cx = -1;
            water_f = false;
            mizukaki_c = 0;
            mizukaki_ac = 0;
            awa_c = 0;
            yuka_ride_id = -1;
            dokan_cid = -1;
            lr_f = false;
            lr_kkyf = false;
            // Cleared here so that only abilities 9 and 13 can set it below.
            no_run_f = false;
            my_djump_kf = true;
            dassyutu_visible = false;
            my_fire_f = false;
            // 残り時間
            my_time = 18059;
            // マスオの残りグレネード個数
            my_grenade_count = 0;
            // 特技の種類
            config_my_tokugi = tdb.getValueInt("j_tokugi");
            // Values outside 1..15 fall back to 1, which sets none of the ability flags below.
            if (config_my_tokugi < 1 || config_my_tokugi > 15)
            {
                config_my_tokugi = 1;
            }
            // Abilities 12 and 13 set lr_f, and 13 also sets no_run_f.
            if (config_my_tokugi == 12 || config_my_tokugi == 13)
            {
                lr_f = true;
                if (config_my_tokugi == 13)
                {
                    no_run_f = true;
                }
            }
            // [降りる時にゆっくりする]
            if (config_my_tokugi == 2)
            {
                // Each ability flag is set again on every stage start, so only the flag matching
                // the current ability stays true.
                tokugi_ochiru_osoi_f = true;
            }
            else
            {
                tokugi_ochiru_osoi_f = false;
            }
            // [ヒッププレスもどき]
            if (config_my_tokugi == 3)
            {
                tokugi_hip_press_f = true;
            }
            else
            {
                tokugi_hip_press_f = false;
            }
            // [体当たり中にジャンプで大ジャンプ]
            if (config_my_tokugi == 4)
            {
                tokugi_taiatari_f = true;
            }
            else
            {
                tokugi_taiatari_f = false;
            }
            // [走る加速度が大きい]
            if (config_my_tokugi == 5)
            {
                tokugi_kasoku_f = true;
            }
            else
            {
                tokugi_kasoku_f = false;
            }
            // [壁キック]
            if (config_my_tokugi == 6)
            {
                tokugi_kabe_kick_f = true;
            }
            else
            {
                tokugi_kabe_kick_f = false;
            }
            // [横の火力が通常の５倍]
            if (config_my_tokugi == 7)
            {
                tokugi_fire_h_f = true;
            }
            else
            {
                tokugi_fire_h_f = false;
            }
            // [連続ジャンプ]
            if (config_my_tokugi == 8)
            {
                tokugi_djump_f = true;
            }
            else
            {
                tokugi_djump_f = false;
            }
            // [無加速]
            if (config_my_tokugi == 9)
            {
                // This has no else branch because no_run_f was already cleared above and may have
                // been set by ability 13.
                no_run_f = true;
            }
            // [ジャンプ低空]
            if (config_my_tokugi == 10)
            {
                tokugi_no_sjump_f = true;
            }
            else
            {
                tokugi_no_sjump_f = false;
            }
            // [ジャンプ高空]
            if (config_my_tokugi == 11)
            {
                tokugi_sjump_high_f = true;
            }
            else
            {
                tokugi_sjump_high_f = false;
            }
            // 撃ち方
            if (config_my_tokugi == 14)
            {
                // Abilities 14 and 15 change only the firing pattern.
                tokugi_way = 2;
            }
            else if (config_my_tokugi == 15)
            {
                tokugi_way = 3;
            }
            else
            {
                tokugi_way = 1;
            }
            // ☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆
            // ☆☆☆☆☆☆☆☆☆☆ Update対象になるオブジェクトの設定 ☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆
            // ☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆
            // 残り時間
            i = tdb.getValueInt("time_max");
            // time_max 0 or less means no limit (-1); otherwise (time_max + 1) * 60 - 1 frames, so
            // 300 gives 18059, which displays 300 at first and reaches 0 after the displayed 0.
            // This replaces the value set above.
            if (i <= 0)
            {
                my_time = -1;
            }
            else
            {
                my_time = (i + 1) * 60 - 1;
            }
            // ザンゾウ
            for (i = 0; i <= 15; i++)
            {
                // The whole afterimage ring is cleared and zan_f turned off, so no old positions
                // are drawn in the new stage.
                zan_x[i] = 0;
                zan_y[i] = 0;
                zan_chip_code[i] = 0;
                zan_chip_code_r[i] = 0;
            }
            zan_f = false;
            // 位置を指定する数値
            zan_p = 0;
            zan_nagasa = 0;
            // カウント
            zan_kc = 0;
            // バリア
            varrier_con = 0;
            varrier_time = 0;
            // The barrier radius starts at 100 with angle 0, while varrier_con 0 keeps it hidden.
            varrier_r = 100;
            varrier_kakudo = 0;
            // ジェット
            jet_con = 0;
            jet_fc = 0;
            jet_fuel = 0;
            // 尻尾
            my_tail_f = false;
            my_tail_yf = false;
            my_tail_c = 0;
            my_tail_direction = 0;
            i = tdb.getValueInt("j_tail_hf");
            // j_tail_hf 2 enables the tail; any other value leaves it off.
            if (i == 2)
            {
                my_tail_f = true;
            }
            // ヘルメット
            my_helm_f = false;
            // ドリル
            my_drill_f = false;
            // 穴
            ana_total = 0;
            for (i = 0; i <= 19; i++)
            {
                // Only ana_con is cleared; the other hole arrays keep their old values, but con 0
                // keeps them from being drawn.
                ana_con[i] = 0;
            }
            // 敵
            enemy_id_max = -1;
            for (i = 0; i < enemy_count; i++)
            {
                // Every pool entry is reset, not only up to the old id_max, and each max or total
                // is set back to empty.
                co_enemy[i].init();
            }
            // 自分のミサイル
            for (i = 0; i < 9; i++)
            {
                co_mym[i].init();
            }
            mym_total = 0;
            // 敵の爆発
            for (i = 0; i < 80; i++)
            {
                co_em[i].init();
            }
            em_total = 0;
            // 床
            for (i = 0; i < 300; i++)
            {
                co_yuka[i].init();
            }
            yuka_id_max = -1;
            // ひとことクリボー訓練所
            hitokoto_c = 0;
            hitokoto_id = 0;
            hitokoto_y = 0;
            // ボス
            co_boss.init();
            // マルチプレイ
            for (i = 0; i < 2; i++)
            {
                co_multi[i].init();
            }
            // ハテナブロック
            for (i = 0; i <= 49; i++)
            {
                hatena_con[i] = 0;
                hatena_x[i] = 0;
                hatena_y[i] = 0;
            }
            // ロックマンのオブジェクト
            slock_con = 0;
            slock_x = 0;
            slock_y = 0;
            // ☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆
            // ☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆ 初期状態をセッティングする ☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆
            // ☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆☆
            // [画面の背景色を取得する]
            if (stage == 2)
            {
                // Stages 2..4 read the color keys with "_s", "_t" or "_f"; any other stage reads
                // the plain keys.
                st = "_s";
            }
            else if (stage == 3)
            {
                st = "_t";
            }
            else if (stage == 4)
            {
                st = "_f";
            }
            else
            {
                st = "";
            }
            x = tdb.getValueInt("backcolor_red" + st);
            y = tdb.getValueInt("backcolor_green" + st);
            i = tdb.getValueInt("backcolor_blue" + st);
            // Each channel is clamped to 0..255, so -5 becomes 0 and 300 becomes 255, and alpha is
            // fixed at 255.
            if (x < 0) { x = 0; }
            if (x > 255) { x = 255; }
            if (y < 0) { y = 0; }
            if (y > 255) { y = 255; }
            if (i < 0) { i = 0; }
            if (i > 255) { i = 255; }
            config_backcolor = new Color((byte)x, (byte)y, (byte)i, (byte)255);
            // [スコアの色を取得する]
            x = tdb.getValueInt("scorecolor_red");
            y = tdb.getValueInt("scorecolor_green");
            i = tdb.getValueInt("scorecolor_blue");
            if (x < 0) { x = 0; }
            if (x > 255) { x = 255; }
            if (y < 0) { y = 0; }
            if (y > 255) { y = 255; }
            if (i < 0) { i = 0; }
            if (i > 255) { i = 255; }
            config_scorecolor = new Color((byte)x, (byte)y, (byte)i, (byte)255);
            // [マップの配列データを作成する]
            makeStage();
            // [クリア条件の種類を取得する]
            config_clear_type = tdb.getValueInt("clear_type");
            // Values outside 1..3 fall back to 1; clear type, exit visibility, stage max and stage
            // are then copied to fmap, with dassyutu_visible already false for the new stage.
            if (config_clear_type < 1 || config_clear_type > 3)
            {
                config_clear_type = 1;
            }
            fmap.config_clear_type = config_clear_type;
            fmap.dassyutu_visible = dassyutu_visible;
            fmap.config_stage_max = config_stage_max;
            fmap.stage = stage;
            // [スクロールエリアを取得する]
            config_scroll_area = tdb.getValueInt("scroll_area");
            // Values outside 1..5 fall back to 1, which writes nothing to the map.
            if (config_scroll_area < 1 || config_scroll_area > 5)
            {
                config_scroll_area = 1;
            }
            // Types 2 and 4 call setChipCode with 21, then 21 or 17 by screen size, for each i
            // from 0 to 49 and code 0; types 3 and 5 use 33 in that second place regardless of
            // screen size.
            if (config_scroll_area == 2 || config_scroll_area == 4)
            {
                // 解像度[1080/800]の値に依存するタイプ
                if (system_screen_size == 1)
                {
                    for (i = 0; i <= 49; i++)
                    {
                        fmap.setChipCode(21, 21, i, 0);
                    }
                }
                else
                {
                    for (i = 0; i <= 49; i++)
                    {
                        fmap.setChipCode(21, 17, i, 0);
                    }
                }
            }
            else if (config_scroll_area == 3 || config_scroll_area == 5)
            {
                // 解像度値に依存しない固定タイプ
                for (i = 0; i <= 49; i++)
                {
                    fmap.setChipCode(21, 33, i, 0);
                }
            }
        }
    }
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using MasaoXNALibrary;

namespace MasaoXNA1
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont sprite_font_score; // スコア表示用のフォント
        SpriteFont sprite_font_message; // メッセージ表示用のフォント
        KeyboardState keybord_state; // キーボードの状態を取得

        // 画像ファイル
        Texture2D pattern_img; // パターン画像
        Texture2D mapchip_img; // マップ画像
        Texture2D title_img;   // タイトル画面
        Texture2D ending_img;  // エンディング（ゲームクリア）
        Texture2D gameover_img;// ゲームオーバー
        Texture2D haikei_img;  // 背景１

        AudioEngine audio_engine;  // オーディオエンジン
        SoundBank sound_bank;      // サウンドバンク
        WaveBank wave_bank;        // ウェーブバンク

        // MasaoXNAクラスのオブジェクトを作成
        MasaoXNA masao; // MasaoXNA型のオブジェクト
        /// <summary>
        /// Shown in the window's title bar and set in the constructor, before the window is first
        /// displayed.
        /// </summary>
        string title_str = "Masao XNA Windows";  // Titleバーに表示する文字

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            Window.Title = title_str; // title

            // ウインドウのサイズを 640 x 480 に
            graphics.PreferredBackBufferWidth = 640;
            // These are only preferences. They take effect when the graphics device is created, so
            // setting them in the constructor sizes the first back buffer at 640 × 480.
            graphics.PreferredBackBufferHeight = 480;

        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // 文字表示用フォント（SpriteFont）
            sprite_font_score = Content.Load<SpriteFont>("sf_score");
            sprite_font_message = Content.Load<SpriteFont>("sf_message");

            // イメージの読み込み
            pattern_img = Content.Load<Texture2D>("pattern"); // パターン
            mapchip_img = Content.Load<Texture2D>("mapchip"); // マップチップ
            title_img = Content.Load<Texture2D>("title");     // タイトル
            ending_img = Content.Load<Texture2D>("ending");   // エンディング（ゲームクリア）
            gameover_img = Content.Load<Texture2D>("gameover");     // ゲームオーバー
            haikei_img = Content.Load<Texture2D>("haikei");         // 背景１

            // XACTの初期化
            audio_engine = new AudioEngine(@"Content\MasaoXACT.xgs");

            // サウンドバンクの初期化
            sound_bank = new SoundBank(audio_engine, @"Content\Sound Bank.xsb");

            // ウェーブバンクの初期化
            wave_bank = new WaveBank(audio_engine, @"Content\Wave Bank.xwb");

            // MasaoXNAクラスのオブジェクトを作成
            masao = new MasaoXNA();

            // 各内部データのセット
            masao.SetGame(this); // Game型のオブジェクトをセット
            masao.SetSpriteBatch(spriteBatch); // SpriteBatch型のオブジェクトをセット
            masao.SetSpriteFont(sprite_font_score, sprite_font_message); // SpriteFontのオブジェクトをセット
            // Texture2D型のイメージをセット
            masao.SetSystemImage(pattern_img, mapchip_img, 
              title_img, ending_img, gameover_img, 
              haikei_img, haikei_img, haikei_img, haikei_img); 
            // AudioEngine, SoundBank, WaveBankのオブジェクトをセット
            masao.SetAudioEngine(audio_engine, sound_bank, wave_bank);
            // Runs only after every SetX call above, so the engine's own setup sees the game,
            // sprite batch, fonts, images and audio objects already in place.
            masao.InitLoad(); // 読み込んだデータの初期化処理

            string html_text; // html_text : 文書ファイルの内容
            // The stage description is loaded through the content pipeline as a plain string, so
            // game1 must be built as a string asset under the Content root.
            html_text = Content.Load<string>("game1"); // 文書ファイルの読み込み
            masao.SetHTMLText(html_text); // HTML文書の内容を設定
            // Mode 2 selects the Windows play mode. SetHTMLText runs first, so the engine already
            // holds the stage text when the mode is chosen.
            masao.SetMyRunType(2); // Windows版プレイのモードに設定


        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            keybord_state = Keyboard.GetState(); // キーボードの状態を取得

            masao.Update(); // Masaoクラスの更新処理
            // Escape is checked after masao.Update, so the engine still runs for that frame. Exit
            // only requests shutdown at the end of the frame.
            if( keybord_state.IsKeyDown(Keys.Escape) ) Exit(); // ESCでゲーム終了

            // オーディオエンジン（XACT）の更新
            audio_engine.Update();

            // XACT needs audio_engine.Update once per frame to advance cues that are playing.
            // Skipping it can stall or cut off sounds.
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The clear colour only shows where masao.Draw leaves pixels unpainted.
            GraphicsDevice.Clear(Color.CornflowerBlue);

            masao.Draw(); // Masaoクラスで描画処理

            base.Draw(gameTime);
        }
    }
}

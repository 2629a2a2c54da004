/*
 * Keeps a game's settings as name/value string pairs in two parallel fixed-size arrays, and holds
 * a zeroed block-map grid for four stages. The constructor fills the table with built-in defaults
 * through setDefaultParam, then allocates the grid with newMBMap. Settings can then come from HTML
 * text: setParamFromHTMLText rebuilds the table from the param tags it finds, while
 * setValueFromHTMLText only overwrites names that are already present, so the defaults must be
 * loaded first. Lookups scan indexes 0 through param_id_max and take the first matching name.
 * loadTextFile and saveTextFile move whole UTF-8 text files to and from strings.
 */
using System;
using System.IO;
using System.Text;

namespace MasaoXNALibrary {
	/// <summary>
	/// タグの文章を解析して、値を返す
	/// </summary>
	class TagDataBase {
		//--------------------------------------------------------
		public int param_count = 2000;		//パラメータの数
		/// <summary>
		/// Parallel to param_value: the name at index i belongs to the value at the same index i.
		/// Slots above param_id_max may still hold old entries, but no lookup reads them.
		/// </summary>
		public string[] param_name;			//パラメータの名前
		/// <summary>
		/// Every value is stored as text, including numbers and colours. getValueInt turns a value
		/// into an int only when it is asked for.
		/// </summary>
		public string[] param_value;		//パラメータの中身
		/// <summary>
		/// Index of the last live slot, so the live count is param_id_max + 1, and -1 means an
		/// empty table. setValue, getValue, getValueInt and getParamDocument all stop their loops
		/// at this index.
		/// </summary>
		public int param_id_max = -1;		//パラメータの最大値
		/// <summary>
		/// Working copy of the HTML being parsed. The parse methods cut it down step by step, so
		/// after a parse it holds only the unparsed tail, not the original input.
		/// </summary>
		public string text_all;				//読み込み文章 ＨＴＭＬ専用

		/// <summary>
		/// Indexed as [x, y, layer, stage]. newMBMap allocates it as 180 × 30 × 2 × 4.
		/// </summary>
		public int[,,,] mb_map_data;		//マップデータ　Ｘ、Ｙ、奥手前、ステージ
		/// <summary>
		/// Per-stage widths. initMBMapData uses them as loop bounds, so no entry may exceed the
		/// first dimension of mb_map_data, or indexing throws.
		/// </summary>
		public int[] mb_map_x_count;		//自分の横ブロック数
		/// <summary>
		/// Per-stage heights, bounded by the second dimension of mb_map_data in the same way as the
		/// widths.
		/// </summary>
		public int[] mb_map_y_count;		//自分の縦ブロック数
		// マップの文字　文字の位置がブロックのコード（'.'と表にない文字は0）
		public string map_chip_moji = ".abcdefghij56123987klmnopqrstuvwxyzBCDEFGHIJKLMNAOPQRSTUVWXYZ!#$4%&'()*+";
		
		//--------------------------------------------------------
		/// <summary>コンストラクタ
		/// </summary>
		public TagDataBase() {
			// Both arrays get exactly param_count slots. setDefaultParam writes from index 0
			// upward, and setParamFromHTMLText stops before it would pass the last slot.
			param_name = new string[param_count];
			param_value = new string[param_count];
			// Every slot starts as null before any defaults are written. Entries past the defaults
			// therefore compare unequal to any real name, although lookups never reach them
			// anyway.
			for (int waku = 0; waku < param_count; waku++) {
				param_name[waku] = null;
				param_value[waku] = null;
			}

			// Marks the table empty until setDefaultParam sets the real bound at its end.
			param_id_max = -1;
			// The order matters: defaults must exist before setValueFromHTMLText or setValueStage1
			// is used, because both overwrite existing entries rather than add new ones.
			setDefaultParam();
			newMBMap();
		}
		//--------------------------------------------------------
		/// <summary>規定値を登録する
		/// </summary>
		public void setDefaultParam() {
			// Restarts the table from slot 0. Whatever a previous parse left in the leading slots
			// is overwritten in place.
			param_id_max = -1;
			int waku;
			string st1name;
			// Built up to 120 dots below, and used as the default value of every layerN-M row.
			string slayer = "";
			int py, sanko, ii;

			for (ii = 1; ii <= 60; ii++) {
				// Each pass adds two dots, so after 60 passes slayer holds 120 dots. That is
				// the default width of every layer row.
				slayer = slayer + "..";
			}

			// waku is the next free slot. Each registration writes param_name[waku], then
			// param_value[waku++], so a name and its value always share an index.
			waku = 0;

			//マップ0−0〜マップ2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				// Three maps times 30 rows gives 90 entries, at indexes 0 to 89 in the order
				// map0-0 … map0-29, map1-0 … map2-29. setValueStage1 writes by these exact
				// positions.
				for (py = 0; py <= 29; py++) {
					// Names are built by concatenation. For example, sanko = 1 and py = 5 give
					// "map1-5", and the later groups append "-s", "-t" or "-f" to the same stem.
					st1name = "map" + sanko + "-" + py;
					param_name[waku] = st1name;
					// A default map row is a single dot, not a full-width row.
					param_value[waku] = ".";
					waku++;
				}
			}

			//マップステータス0−0〜マップステータス2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				for (py = 0; py <= 29; py++) {
					// This group takes indexes 90 to 179. Each of the eight row groups adds 90
					// entries, so the eight groups fill slots 0 to 719.
					st1name = "map" + sanko + "-" + py + "-s";
					param_name[waku] = st1name;
					param_value[waku] = ".";
					waku++;
				}
			}

			//マップ種類0−0〜マップ種類2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				for (py = 0; py <= 29; py++) {
					// Indexes 180 to 269, using the same map-and-row order as the groups before
					// it.
					st1name = "map" + sanko + "-" + py + "-t";
					param_name[waku] = st1name;
					param_value[waku] = ".";
					waku++;
				}
			}

			//マップ前後0−0〜マップ前後2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				for (py = 0; py <= 29; py++) {
					// Indexes 270 to 359, which closes the four map groups.
					st1name = "map" + sanko + "-" + py + "-f";
					param_name[waku] = st1name;
					param_value[waku] = ".";
					waku++;
				}
			}

			//レイヤー0−0〜レイヤー2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				for (py = 0; py <= 29; py++) {
					// The layer groups start at index 360, and this first one runs to 449.
					st1name = "layer" + sanko + "-" + py;
					param_name[waku] = st1name;
					// Every plain layer row gets the 120-dot string, while the -s, -t and -f layer
					// variants below get only two dots.
					param_value[waku] = slayer;
					waku++;
				}
			}

			//レイヤーステータス0−0〜レイヤーステータス2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				for (py = 0; py <= 29; py++) {
					st1name = "layer" + sanko + "-" + py + "-s";
					param_name[waku] = st1name;
					// Indexes 450 to 539.
					param_value[waku] = "..";
					waku++;
				}
			}

			//レイヤー種類0−0〜レイヤー種類2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				for (py = 0; py <= 29; py++) {
					st1name = "layer" + sanko + "-" + py + "-t";
					param_name[waku] = st1name;
					// Indexes 540 to 629.
					param_value[waku] = "..";
					waku++;
				}
			}

			//レイヤー前後0−0〜レイヤー前後2−29
			for (sanko = 0; sanko <= 2; sanko++) {
				for (py = 0; py <= 29; py++) {
					st1name = "layer" + sanko + "-" + py + "-f";
					param_name[waku] = st1name;
					// Indexes 630 to 719, the last of the 720 generated row entries.
					param_value[waku] = "..";
					waku++;
				}
			}

			//地図0〜地図8
			param_name[waku] = "chizu-0";
			// The chizu rows follow at indexes 720 to 728, each 15 characters long. From here on,
			// entries are registered one by one with no loop.
			param_value[waku++] = "...............";
			param_name[waku] = "chizu-1";
			param_value[waku++] = ".b33E33333c..C.";
			param_name[waku] = "chizu-2";
			param_value[waku++] = "....2.....2..2.";
			param_name[waku] = "chizu-3";
			param_value[waku++] = "....2.....2..2.";
			param_name[waku] = "chizu-4";
			param_value[waku++] = "....A33a331331.";
			param_name[waku] = "chizu-5";
			param_value[waku++] = ".i.....2.......";
			param_name[waku] = "chizu-6";
			param_value[waku++] = ".2.....2.......";
			param_name[waku] = "chizu-7";
			param_value[waku++] = ".B33D3313f3d...";
			param_name[waku] = "chizu-8";
			param_value[waku++] = "...............";

			//ステージのメッセージ1の名前
			param_name[waku] = "mes1_name";
			// Message entries come as a name line followed by numbered lines "-1" to "-3".
			param_value[waku++] = "ダケシ";
			//ステージのメッセージ1
			param_name[waku] = "serifu1-1";
			param_value[waku++] = "人の命は、お金では買えないと言われています。";
			param_name[waku] = "serifu1-2";
			param_value[waku++] = "しかし、お店へ行けば、ＳＣＯＲＥで買えます。";
			param_name[waku] = "serifu1-3";
			// Some third lines hold "0" instead of text. serifu1-3, hitokoto2-3 and hitokoto4-3 do
			// so here.
			param_value[waku++] = "0";

			//ステージのメッセージ2
			param_name[waku] = "serifu2-1";
			param_value[waku++] = "時は金なりと、言われています。しかし、";
			param_name[waku] = "serifu2-2";
			param_value[waku++] = "お店なら、時間も買えます。";
			param_name[waku] = "serifu2-3";
			param_value[waku++] = "店員さんて、グレートですね。";

			//ステージのメッセージ3の名前
			param_name[waku] = "mes2_name";
			param_value[waku++] = "エリコ";
			//ステージのメッセージ3
			param_name[waku] = "serifu3-1";
			param_value[waku++] = "おはようございます。星と数字が付いた扉が、";
			param_name[waku] = "serifu3-2";
			param_value[waku++] = "ありますよね。あれは、ですねえ、その数だけ";
			param_name[waku] = "serifu3-3";
			param_value[waku++] = "人面星を取ると、開くので、ございます。";
			//ステージのメッセージ4
			param_name[waku] = "serifu4-1";
			param_value[waku++] = "LAST STAGEというのは、最終面の事ですわ。";
			param_name[waku] = "serifu4-2";
			param_value[waku++] = "これをクリアーすると、エンディングに、";
			param_name[waku] = "serifu4-3";
			param_value[waku++] = "行けますのよ。がんばって下さいね。";

			//お店のメッセージ名前
			param_name[waku] = "shop_name";
			param_value[waku++] = "店員さん";
			//お店のメッセージ1
			param_name[waku] = "serifu5-1";
			param_value[waku++] = "いらっしゃいませ。";
			param_name[waku] = "serifu5-2";
			param_value[waku++] = "当店では、ＳＣＯＲＥと、アイテムを、";
			param_name[waku] = "serifu5-3";
			param_value[waku++] = "交換いたします。";
			//お店のメッセージ8
			param_name[waku] = "serifu8-1";
			param_value[waku++] = "本日の営業は、終了いたしました。";
			param_name[waku] = "serifu8-2";
			param_value[waku++] = "またのご来店を、";
			param_name[waku] = "serifu8-3";
			param_value[waku++] = "こころより、お待ちしております。";
			//お店のメッセージ2
			param_name[waku] = "shop_serifu1";
			// The shop lines are registered out of numeric order: serifu8 follows serifu5, and the
			// shop_serifu keys use their own numbering.
			param_value[waku++] = "どれになさいますか？";
			//お店のメッセージ3
			param_name[waku] = "shop_serifu2";
			param_value[waku++] = "で、よろしいですか？";
			//お店のメッセージ4
			param_name[waku] = "shop_serifu3";
			param_value[waku++] = "はい";
			//お店のメッセージ5
			param_name[waku] = "shop_serifu4";
			param_value[waku++] = "いいえ";
			//お店のメッセージ6
			param_name[waku] = "shop_serifu5";
			param_value[waku++] = "を、装備した。";
			//お店のメッセージ7
			param_name[waku] = "shop_serifu6";
			param_value[waku++] = "ＳＣＯＲＥが、足りません。";

			//お店の品物名１
			param_name[waku] = "shop_item_name1";
			// The shop_item_nameN entries pair by number with the shop_item_teikaN entries below,
			// so nine names line up with nine prices.
			param_value[waku++] = "グレネード３発";
			//お店の品物名２
			param_name[waku] = "shop_item_name2";
			param_value[waku++] = "ジェット";
			//お店の品物名３
			param_name[waku] = "shop_item_name3";
			param_value[waku++] = "ドリル";
			//お店の品物名４
			param_name[waku] = "shop_item_name4";
			param_value[waku++] = "ヘルメット";
			//お店の品物名５
			param_name[waku] = "shop_item_name5";
			param_value[waku++] = "しっぽ";
			//お店の品物名６
			param_name[waku] = "shop_item_name6";
			param_value[waku++] = "バリア";
			//お店の品物名７
			param_name[waku] = "shop_item_name7";
			param_value[waku++] = "ファイヤーボール";
			//お店の品物名８
			param_name[waku] = "shop_item_name8";
			param_value[waku++] = "１ｕｐ";
			//お店の品物名９
			param_name[waku] = "shop_item_name9";
			param_value[waku++] = "制限時間増加";

			//お店の品物品代１
			param_name[waku] = "shop_item_teika1";
			// Prices are decimal strings, so getValueInt returns them as numbers: "200" gives 200.
			param_value[waku++] = "200";
			//お店の品物品代２
			param_name[waku] = "shop_item_teika2";
			param_value[waku++] = "150";
			//お店の品物品代３
			param_name[waku] = "shop_item_teika3";
			param_value[waku++] = "100";
			//お店の品物品代４
			param_name[waku] = "shop_item_teika4";
			param_value[waku++] = "100";
			//お店の品物品代５
			param_name[waku] = "shop_item_teika5";
			param_value[waku++] = "250";
			//お店の品物品代６
			param_name[waku] = "shop_item_teika6";
			param_value[waku++] = "80";
			//お店の品物品代７
			param_name[waku] = "shop_item_teika7";
			param_value[waku++] = "300";
			//お店の品物品代８
			param_name[waku] = "shop_item_teika8";
			param_value[waku++] = "980";
			//お店の品物品代９
			param_name[waku] = "shop_item_teika9";
			param_value[waku++] = "1";


			//説明キャラの名前
			param_name[waku] = "setumei_name";
			param_value[waku++] = "キドはかせ";
			//説明キャラのセリフ1
			param_name[waku] = "serifu9-1";
			param_value[waku++] = "よく来た。わしは、キドはかせ。";
			param_name[waku] = "serifu9-2";
			param_value[waku++] = "アイテムの研究をしており、みんなから、";
			param_name[waku] = "serifu9-3";
			param_value[waku++] = "アイテムはかせと呼ばれて、したわれておるよ。";

			//説明メニュー1
			param_name[waku] = "setumei_menu1";
			param_value[waku++] = "なんでも、質問してくれたまえよ。";
			//説明メニュー2
			param_name[waku] = "setumei_menu2";
			param_value[waku++] = "ファイヤーボール";
			//説明メニュー3
			param_name[waku] = "setumei_menu3";
			param_value[waku++] = "バリア";
			//説明メニュー4
			param_name[waku] = "setumei_menu4";
			param_value[waku++] = "ジェット";

			//説明キャラのセリフ2
			param_name[waku] = "serifu10-1";
			param_value[waku++] = "黄色いチューリップのアイテムと言えば、";
			param_name[waku] = "serifu10-2";
			param_value[waku++] = "そう、ファイヤーボールじゃな。はなれた";
			param_name[waku] = "serifu10-3";
			param_value[waku++] = "敵を攻撃できるという、大変便利なものじゃ。";

			//説明キャラのセリフ3
			param_name[waku] = "serifu11-1";
			param_value[waku++] = "ピンクのキノコのアイテムと言えば、そう、";
			param_name[waku] = "serifu11-2";
			param_value[waku++] = "バリアじゃな。体当たりで敵を倒せるが、うっかり";
			param_name[waku] = "serifu11-3";
			param_value[waku++] = "して、時間切れを忘れぬよう、注意が必要じゃ。";

			//説明キャラのセリフ4
			param_name[waku] = "serifu12-1";
			param_value[waku++] = "ロケットの形のアイテムと言えば、そう、ジェット";
			param_name[waku] = "serifu12-2";
			param_value[waku++] = "じゃな。空中で、スペースキーを押せば、さらに";
			param_name[waku] = "serifu12-3";
			param_value[waku++] = "上昇できる。燃料切れには、気を付けるのじゃぞ。";


			// A numeric setting held as text; getValueInt("door_score") gives 800.
			param_name[waku] = "door_score";
			param_value[waku++] = "800";

			//レイヤーモード
			param_name[waku] = "layer_mode";
			// Most switch-like settings below default to "1" and are read back through
			// getValueInt.
			param_value[waku++] = "1";
			//マップチップファイル名 mapchip.gif
			param_name[waku] = "filename_mapchip";
			param_value[waku++] = "mapchip.gif";
			//背景ファイル名 haikei.gif
			param_name[waku] = "filename_haikei";
			param_value[waku++] = "haikei.gif";
			//背景ファイル名2 haikei.gif
			param_name[waku] = "filename_haikei2";
			param_value[waku++] = "haikei.gif";
			//背景ファイル名3 haikei.gif
			param_name[waku] = "filename_haikei3";
			param_value[waku++] = "haikei.gif";
			//背景ファイル名4 haikei.gif
			param_name[waku] = "filename_haikei4";
			param_value[waku++] = "haikei.gif";

			// Another numeric switch whose meaning is decided by the code that reads it.
			param_name[waku] = "gazou_scroll";
			param_value[waku++] = "2";
			param_name[waku] = "easy_mode";
			param_value[waku++] = "1";

			//ロード中の文章
			param_name[waku] = "now_loading";
			param_value[waku++] = "NOW LOADING";
			//時間制限内
			param_name[waku] = "time_max";
			param_value[waku++] = "300";
			//スクロールモード
			param_name[waku] = "scroll_mode";
			param_value[waku++] = "1";
			param_name[waku] = "scroll_mode_s";
			param_value[waku++] = "1";
			param_name[waku] = "scroll_mode_t";
			param_value[waku++] = "1";
			param_name[waku] = "scroll_mode_f";
			param_value[waku++] = "1";
			param_name[waku] = "score_v";
			param_value[waku++] = "1";
			param_name[waku] = "stage_max";
			param_value[waku++] = "1";
			param_name[waku] = "stage_kaishi";
			param_value[waku++] = "1";
			//自分の残り数 ライフ
			param_name[waku] = "jibun_left_shoki";
			param_value[waku++] = "1";
			//点数 ライフ追加数
			param_name[waku] = "score_1up_1";
			param_value[waku++] = "500";
			//点数 ライフ追加数
			param_name[waku] = "score_1up_2";
			param_value[waku++] = "1000";

			//面選択
			param_name[waku] = "stage_select";
			param_value[waku++] = "0";

			//自分の種類 尻尾ON/OFF
			param_name[waku] = "j_tail_type";
			param_value[waku++] = "1";
			param_name[waku] = "j_tail_hf";
			param_value[waku++] = "1";
			//自分の種類 ファイヤーボール
			param_name[waku] = "j_fire_mkf";
			param_value[waku++] = "1";

			param_name[waku] = "grenade_type";
			param_value[waku++] = "1";
			param_name[waku] = "suberuyuka_hkf";
			param_value[waku++] = "1";
			param_name[waku] = "dengeki_mkf";
			param_value[waku++] = "1";
			param_name[waku] = "yachamo_kf";
			param_value[waku++] = "1";
			param_name[waku] = "airms_kf";
			param_value[waku++] = "1";

			//動くユカ１の種類
			param_name[waku] = "ugokuyuka1_type";
			param_value[waku++] = "1";
			//動くユカ２の種類
			param_name[waku] = "ugokuyuka2_type";
			param_value[waku++] = "1";
			//動くユカ３の種類
			param_name[waku] = "ugokuyuka3_type";
			param_value[waku++] = "1";
			//ボスの種類
			param_name[waku] = "boss_type";
			param_value[waku++] = "1";
			//ボスの種類２
			param_name[waku] = "boss2_type";
			param_value[waku++] = "1";
			//ボスの種類３
			param_name[waku] = "boss3_type";
			param_value[waku++] = "1";


			// url1 to url3 share one default string, and url4 has its own.
			param_name[waku] = "url1";
			//隠しＵＲＬ
			param_value[waku++] = "http://www.yahoo.co.jp/";
			//隠しＵＲＬ２
			param_name[waku] = "url2";
			param_value[waku++] = "http://www.yahoo.co.jp/";
			//隠しＵＲＬ３
			param_name[waku] = "url3";
			param_value[waku++] = "http://www.yahoo.co.jp/";
			//隠しＵＲＬ４
			param_name[waku] = "url4";
			param_value[waku++] = "http://www.homepage.example/~user/index.html";
			//土管
			param_name[waku] = "dokan_mode";
			param_value[waku++] = "1";

			param_name[waku] = "j_tokugi";
			param_value[waku++] = "1";


			//ステージ開始のメッセージ1の名前
			param_name[waku] = "hitokoto1_name";
			param_value[waku++] = "こうじ";
			//ステージ開始のメッセージ1
			param_name[waku] = "hitokoto1-1";
			param_value[waku++] = "Xbox 360 のせかいへ、ようこそ。";
			param_name[waku] = "hitokoto1-2";
			param_value[waku++] = "メッセージでつかえるもじは、";
			param_name[waku] = "hitokoto1-3";
			param_value[waku++] = "ひらがなと、カタカナだけだよ。";

			//ステージ開始のメッセージ2
			param_name[waku] = "hitokoto2_name";
			param_value[waku++] = "おひめさま";
			param_name[waku] = "hitokoto2-1";
			param_value[waku++] = "あとすこしです。ボスをたおせば、";
			param_name[waku] = "hitokoto2-2";
			param_value[waku++] = "ゲームクリアーですよ。";
			param_name[waku] = "hitokoto2-3";
			param_value[waku++] = "0";

			//ステージ開始のメッセージ3
			param_name[waku] = "hitokoto3_name";
			param_value[waku++] = "ザトシ";
			param_name[waku] = "hitokoto3-1";
			param_value[waku++] = "アイテムをつかいこなせば、";
			param_name[waku] = "hitokoto3-2";
			param_value[waku++] = "ふだんはいけないところへ、";
			param_name[waku] = "hitokoto3-3";
			param_value[waku++] = "いけるぜ。";

			//ステージ開始のメッセージ4
			param_name[waku] = "hitokoto4_name";
			param_value[waku++] = "クリス";
			param_name[waku] = "hitokoto4-1";
			param_value[waku++] = "おかねはてんかの、まわりもの。";
			param_name[waku] = "hitokoto4-2";
			param_value[waku++] = "だから、くるくるまわっているの。";
			param_name[waku] = "hitokoto4-3";
			param_value[waku++] = "0";

			//背景色
			param_name[waku] = "backcolor_red";
			// Colours are split into three separate entries per purpose, one for each of red,
			// green and blue, each a decimal string from "0" to "255".
			param_value[waku++] = "0";
			//背景色
			param_name[waku] = "backcolor_green";
			param_value[waku++] = "255";
			//背景色
			param_name[waku] = "backcolor_blue";
			param_value[waku++] = "255";

			//背景色
			param_name[waku] = "backcolor_red_s";
			// The _s, _t and _f suffixes repeat the same red, green and blue triple under separate
			// keys, matching the suffixes used on the map and layer rows.
			param_value[waku++] = "0";
			//背景色
			param_name[waku] = "backcolor_green_s";
			param_value[waku++] = "0";
			//背景色
			param_name[waku] = "backcolor_blue_s";
			param_value[waku++] = "0";


			//背景色
			param_name[waku] = "backcolor_red_t";
			param_value[waku++] = "0";
			//背景色
			param_name[waku] = "backcolor_green_t";
			param_value[waku++] = "255";
			//背景色
			param_name[waku] = "backcolor_blue_t";
			param_value[waku++] = "255";

			//背景色
			param_name[waku] = "backcolor_red_f";
			param_value[waku++] = "192";
			//背景色
			param_name[waku] = "backcolor_green_f";
			param_value[waku++] = "48";
			//背景色
			param_name[waku] = "backcolor_blue_f";
			param_value[waku++] = "48";

			//ゲームスタート背景色
			param_name[waku] = "kaishi_red";
			param_value[waku++] = "0";
			//ゲームスタート背景色
			param_name[waku] = "kaishi_green";
			param_value[waku++] = "0";
			//ゲームスタート背景色
			param_name[waku] = "kaishi_blue";
			param_value[waku++] = "0";


			//スコア文字の色
			param_name[waku] = "scorecolor_red";
			param_value[waku++] = "255";
			//スコア文字の色
			param_name[waku] = "scorecolor_green";
			param_value[waku++] = "255";
			//スコア文字の色
			param_name[waku] = "scorecolor_blue";
			param_value[waku++] = "255";


			//グレネード色1
			param_name[waku] = "grenade_red1";
			param_value[waku++] = "255";
			//グレネード色1
			param_name[waku] = "grenade_green1";
			param_value[waku++] = "255";
			//グレネード色1
			param_name[waku] = "grenade_blue1";
			param_value[waku++] = "255";
			//グレネード色2
			param_name[waku] = "grenade_red2";
			param_value[waku++] = "255";
			//グレネード色2
			param_name[waku] = "grenade_green2";
			param_value[waku++] = "255";
			//グレネード色2
			param_name[waku] = "grenade_blue2";
			param_value[waku++] = "0";


			//水の波動色
			param_name[waku] = "mizunohadou_red";
			param_value[waku++] = "0";
			//水の波動色
			param_name[waku] = "mizunohadou_green";
			param_value[waku++] = "32";
			//水の波動色
			param_name[waku] = "mizunohadou_blue";
			param_value[waku++] = "255";

			//火の玉色1
			param_name[waku] = "firebar_red1";
			param_value[waku++] = "255";
			//火の玉色1
			param_name[waku] = "firebar_green1";
			param_value[waku++] = "0";
			//火の玉色1
			param_name[waku] = "firebar_blue1";
			param_value[waku++] = "0";
			//火の玉色2
			param_name[waku] = "firebar_red2";
			param_value[waku++] = "255";
			//火の玉色2
			param_name[waku] = "firebar_green2";
			param_value[waku++] = "192";
			//火の玉色2
			param_name[waku] = "firebar_blue2";
			param_value[waku++] = "0";

			//スコアの文字
			param_name[waku] = "moji_score";
			param_value[waku++] = "SCORE";
			//スコアの文字
			param_name[waku] = "moji_highscore";
			param_value[waku++] = "HIGHSCORE";
			//スコアの文字
			param_name[waku] = "moji_time";
			param_value[waku++] = "TIME";
			//スコアの文字
			param_name[waku] = "moji_jet";
			param_value[waku++] = "JET";
			//スコアの文字
			param_name[waku] = "moji_grenade";
			param_value[waku++] = "GRENADE";
			//スコアの文字
			param_name[waku] = "moji_left";
			param_value[waku++] = "LEFT";
			//スコアの文字 14
			param_name[waku] = "moji_size";
			// A size given as a decimal string; getValueInt returns 14.
			param_value[waku++] = "14";

			//タイトル画像
			param_name[waku] = "filename_title";
			param_value[waku++] = "title.gif";
			//エンディング画像
			param_name[waku] = "filename_ending";
			param_value[waku++] = "ending.gif";
			//ゲームオーバー画像
			param_name[waku] = "filename_gameover";
			param_value[waku++] = "gameover.gif";

			//マップチップのパターン図
			param_name[waku] = "filename_pattern";
			param_value[waku++] = "pattern.gif";
			//全体の地図
			param_name[waku] = "filename_chizu";
			param_value[waku++] = "chizu.gif";

			//ゲームスピード
			param_name[waku] = "game_speed";
			// Read back as a number; "70" gives 70.
			param_value[waku++] = "70";

			//ＳＥスイッチ
			param_name[waku] = "se_switch";
			// se_switch and se_filename are numeric flags, and the filename_se_* entries after
			// them name the sound files. Several keys share the same file.
			param_value[waku++] = "2";
			//ＳＥファイルの指定
			param_name[waku] = "se_filename";
			param_value[waku++] = "1";
			//ファイル名 スタート
			param_name[waku] = "filename_se_start";
			param_value[waku++] = "item.au";
			//ファイル名 ゲームオーバー
			param_name[waku] = "filename_se_gameover";
			param_value[waku++] = "gameover.au";
			//ファイル名 クリアー
			param_name[waku] = "filename_se_clear";
			param_value[waku++] = "clear.au";
			//ファイル名 コイン
			param_name[waku] = "filename_se_coin";
			param_value[waku++] = "coin.au";
			//ファイル名 ゲット
			param_name[waku] = "filename_se_get";
			param_value[waku++] = "get.au";
			//ファイル名 アイテム
			param_name[waku] = "filename_se_item";
			param_value[waku++] = "item.au";
			//ファイル名 ジャンプ
			param_name[waku] = "filename_se_jump";
			param_value[waku++] = "jump.au";
			//ファイル名 ウルトラジャンプ
			param_name[waku] = "filename_se_sjump";
			param_value[waku++] = "sjump.au";
			param_name[waku] = "filename_se_kiki";
			param_value[waku++] = "kiki.au";
			//ファイル名 ふむ
			param_name[waku] = "filename_se_fumu";
			param_value[waku++] = "fumu.au";
			//ファイル名 とばす
			param_name[waku] = "filename_se_tobasu";
			param_value[waku++] = "tobasu.au";

			//ファイル名 ファイヤーボール
			param_name[waku] = "filename_se_fireball";
			param_value[waku++] = "shot.au";
			//ファイル名 ジェットの音
			param_name[waku] = "filename_se_jet";
			param_value[waku++] = "mgan.au";
			//ファイル名 ミス
			param_name[waku] = "filename_se_miss";
			param_value[waku++] = "dosun.au";

			//ファイル名 ブロック破壊
			param_name[waku] = "filename_se_block";
			param_value[waku++] = "bakuhatu.au";
			//ファイル名 水
			param_name[waku] = "filename_se_mizu";
			param_value[waku++] = "mizu.au";
			//ファイル名 電撃 電気ショック
			param_name[waku] = "filename_se_dengeki";
			param_value[waku++] = "mgan.au";
			//ファイル名 葉っぱ
			param_name[waku] = "filename_se_happa";
			param_value[waku++] = "happa.au";
			//ファイル名 黒ヒノコ
			param_name[waku] = "filename_se_hinoko";
			param_value[waku++] = "mgan.au";
			//ファイル名 水出すやつ
			param_name[waku] = "filename_se_mizudeppo";
			param_value[waku++] = "happa.au";
			//ファイル名 爆弾
			param_name[waku] = "filename_se_bomb";
			param_value[waku++] = "shot.au";
			//ファイル名 どすん
			param_name[waku] = "filename_se_dosun";
			param_value[waku++] = "dosun.au";
			//ファイル名 グラウンダ
			param_name[waku] = "filename_se_grounder";
			param_value[waku++] = "mgan.au";
			//ファイル名 カイオレキラー
			param_name[waku] = "filename_se_kaiole";
			param_value[waku++] = "happa.au";
			//ファイル名 旋空座
			param_name[waku] = "filename_se_senkuuza";
			param_value[waku++] = "shot.au";
			//ファイル名 土管
			param_name[waku] = "filename_se_dokan";
			param_value[waku++] = "get.au";
			//ファイル名 地図画面
			param_name[waku] = "filename_se_chizugamen";
			param_value[waku++] = "get.au";

			//スクロールエリア
			param_name[waku] = "scroll_area";
			param_value[waku++] = "1";

			//クリアーの動き
			param_name[waku] = "clear_type";
			param_value[waku++] = "1";

			//音楽スイッチ
			param_name[waku] = "fx_bgm_switch";
			// Both BGM flags default to "0", unlike most switches here, which default to "1".
			param_value[waku++] = "0";
			param_name[waku] = "fx_bgm_loop";
			param_value[waku++] = "0";

			//ファイル名 stage1 地上
			param_name[waku] = "filename_fx_bgm_stage1";
			param_value[waku++] = "stage1.mid";
			//ファイル名 stage2 暗闇
			param_name[waku] = "filename_fx_bgm_stage2";
			param_value[waku++] = "stage2.mid";
			//ファイル名 stage3 火山
			param_name[waku] = "filename_fx_bgm_stage3";
			param_value[waku++] = "stage3.mid";
			//ファイル名 stage4 海底
			param_name[waku] = "filename_fx_bgm_stage4";
			param_value[waku++] = "stage4.mid";
			//ファイル名 boss 通常ボス
			param_name[waku] = "filename_fx_bgm_boss";
			param_value[waku++] = "boss.mid";
			//ファイル名 title タイトル
			param_name[waku] = "filename_fx_bgm_title";
			param_value[waku++] = "title.mid";
			//ファイル名 ending エンディング
			param_name[waku] = "filename_fx_bgm_ending";
			param_value[waku++] = "ending.mid";
			//ファイル名 chizu 地図画面
			param_name[waku] = "filename_fx_bgm_chizu";
			param_value[waku++] = "chizu.mid";

			//NetGame XML Converter ウィンドウサイズ
			param_name[waku] = "mcs_screen_size";
			// The mcs_ settings are the last defaults registered, so they take the highest live
			// indexes.
			param_value[waku++] = "1";
			//NetGame XML Converter ウィンドウサイズ
			param_name[waku] = "mcs_screen_size_variable";
			param_value[waku++] = "2";

			//NetGame XML Converter 背景画像表示
			param_name[waku] = "mcs_haikei_visible";
			param_value[waku++] = "1";

			//NetGame XML Converter SEファイル名
			param_name[waku] = "mcs_filename_se_xml";
			param_value[waku++] = "mcs_se.xml";

			// waku has already moved one past the last write, so subtracting 1 gives the index of
			// the last live slot. Lookups reach exactly the entries written above.
			param_id_max = waku - 1;
		}
		//--------------------------------------------------------
		/// <summary>デフォルト値に内容を変更する
		/// </summary>
		public void setValueStage1() {
			// Overwrites slots 0 to 89 by position, not by name. It relies on setDefaultParam
			// having put map0-0 … map2-29 at exactly those indexes, and it leaves param_id_max
			// unchanged. If the table was rebuilt from HTML first, these writes replace whatever
			// entries sit in the first 90 slots.
			int waku = 0;
			param_name[waku] = "map0-0";
			// Each stage row here is 60 characters wide, while the default map rows from
			// setDefaultParam are a single dot.
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-1";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-2";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-3";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-4";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-5";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-6";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-7";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-8";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-9";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-10";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-11";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-12";
			param_value[waku++] = ".........................................99.................";
			param_name[waku] = "map0-13";
			param_value[waku++] = ".........................................99.................";
			param_name[waku] = "map0-14";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-15";
			param_value[waku++] = ".........................................aa.................";
			param_name[waku] = "map0-16";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-17";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-18";
			param_value[waku++] = "...............................99...........................";
			param_name[waku] = "map0-19";
			param_value[waku++] = "..................................................H.........";
			param_name[waku] = "map0-20";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-21";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map0-22";
			param_value[waku++] = "...12...............12.....9.9...aaa.....aa.aaaaaaaa...12...";
			param_name[waku] = "map0-23";
			param_value[waku++] = ".............B............aaaaa..............9.aaaaa........";
			param_name[waku] = "map0-24";
			param_value[waku++] = ".........aaaaa..........................B...aaaaaaaa........";
			param_name[waku] = "map0-25";
			param_value[waku++] = "....9.9.............................aaaaa...9.9aa999........";
			param_name[waku] = "map0-26";
			param_value[waku++] = "....aaa...............B.............9.9.9...aaaaaaaa........";
			param_name[waku] = "map0-27";
			param_value[waku++] = "...........aaaaaa..aaaaaa....................9.aaaaa........";
			param_name[waku] = "map0-28";
			param_value[waku++] = ".A........aaaaaaa..aaaaaa............D......aaaaaaaa........";
			param_name[waku] = "map0-29";
			// Last row of map 0, at index 29. The next write lands at index 30, which
			// setDefaultParam also uses for map1-0.
			param_value[waku++] = "bbbbbbbbbbbbbbbbb..bbbbbb.bbbbbbbbbbbbbbbbbbbbbbbbbb5bbbbbb.";
			
			// map1 rows take indexes 30 to 59, in the same row order as the defaults.
			param_name[waku] = "map1-0";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-1";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-2";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-3";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-4";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-5";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-6";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-7";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-8";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-9";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-10";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-11";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-12";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-13";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-14";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-15";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-16";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-17";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-18";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-19";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-20";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-21";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-22";
			param_value[waku++] = "...12....12.....12.....12....12....12.......................";
			param_name[waku] = "map1-23";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-24";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map1-25";
			param_value[waku++] = "...................O........................................";
			param_name[waku] = "map1-26";
			param_value[waku++] = ".................aaaa...................feef................";
			param_name[waku] = "map1-27";
			param_value[waku++] = ".............aaaaaaaaaaa................e..e..............E.";
			param_name[waku] = "map1-28";
			param_value[waku++] = "..........O..aaaaaaaaaaa.O.....O........feefeef..feeeefeeeef";
			param_name[waku] = "map1-29";
			param_value[waku++] = "..bbbbbbbbbbbbbbbbbbbbbbbbbbbbbbb.......e..e..e..e....e....e";
			
			// map2 rows take indexes 60 to 89. After the final write, waku is 90, the first index
			// of the map -s group, which stays untouched.
			param_name[waku] = "map2-0";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-1";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-2";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-3";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-4";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-5";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-6";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-7";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-8";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-9";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-10";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-11";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-12";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-13";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-14";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-15";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-16";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-17";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-18";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-19";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-20";
			param_value[waku++] = "............................................................";
			param_name[waku] = "map2-21";
			param_value[waku++] = "........................................................8...";
			param_name[waku] = "map2-22";
			param_value[waku++] = "..................99........12.....12....12....12.......a...";
			param_name[waku] = "map2-23";
			param_value[waku++] = "..................dd...................................aaa..";
			param_name[waku] = "map2-24";
			param_value[waku++] = "..e.ef...................9.9.9.9......................aaaaa.";
			param_name[waku] = "map2-25";
			param_value[waku++] = "..e..e.............................................F.aaaaaaa";
			param_name[waku] = "map2-26";
			param_value[waku++] = "..e..e.......E..............................aaaaaaaaaaaaaaaa";
			param_name[waku] = "map2-27";
			param_value[waku++] = "..e..e.feeefeeef..99...................F....aaaaaaaaaaaaaaaa";
			param_name[waku] = "map2-28";
			param_value[waku++] = "..feef.e...e...e..dd...aaaaaaaaaaaaaaaaaaa..aaaaaaaaaaaaaaaa";
			param_name[waku] = "map2-29";
			param_value[waku++] = "..e..e.e...e...e.......aaaaaaaaaaaaaaaaaaa..aaaaaaaaaaaaaaaa";
		}
		//--------------------------------------------------------
		// データファイル(UTF8)を読み込んで返す
		//--------------------------------------------------------
		public string loadTextFile(string path) {
			// Returns the whole file as one string, or null when no file exists at path. Callers
			// must check for null before passing the result to setValueFromHTMLText.
			string moji1;
			// Only a missing file gives null. Other failures, such as a locked file, surface as
			// exceptions thrown by StreamReader.
			if ( !File.Exists( path ) ) return ( null );		//指定したパスにファイルが無かったら中止

			//ファイルを開いて読み込む
			StreamReader sr = new StreamReader( path , Encoding.UTF8 );
			// ReadToEnd loads the entire file into memory in one call, decoded as UTF-8.
			moji1 = sr.ReadToEnd();
			sr.Close();

			return ( moji1 );	//返す
		}
		//--------------------------------------------------------
		// データファイル(UTF8)に書き込む
		//--------------------------------------------------------
		public bool saveTextFile(string path, string st1) {
			//ファイルを開いて書く、無かったら新規作成する
			StreamWriter sw = new StreamWriter( path , false , Encoding.UTF8 );	//上書き
			// The false argument to the StreamWriter constructor truncates any existing file, so
			// the file ends up holding only st1. A missing file is created.
			sw.Write( st1 );
			sw.Close();

			// Always returns true. A failure to open or write the file comes back as an exception,
			// not as false.
			return ( true );	//返す
		}
		//--------------------------------------------------------
		/// <summary>文章をセットする
		/// </summary>
		#region public bool setParamFromHTMLText(string text1)
		public bool setParamFromHTMLText(string text1) {
			//--------------------------------------------------------
			//htmlの文章を解析する
			//--------------------------------------------------------
			int inx , inx2 , inx3 , iny;
			// Rebuilds the table from the param tags in text1. It starts at slot 0 and counts up
			// from -1, so the defaults become unreachable even though they stay in the array slots
			// past the new bound. The method returns true even when it stops early.
			string st1;
			int waku = 0;
			param_id_max = -1;

			// text_all is cut down step by step below. After the call it holds only what was left
			// unparsed.
			text_all = text1;

			//HTML型
			//<BODY自分から終わりまでなら、以下を追加要る
			inx = text_all.IndexOf( "<body " );
			// The lowercase tag is searched first, and the uppercase one only when the lowercase
			// is absent. A mixed-case tag such as "<Body " matches neither, and then nothing is
			// cut.
			if ( inx < 0 ) inx = text_all.IndexOf( "<BODY " );
			// Keeps text from the tag onward, so param tags before the body are ignored.
			if ( inx >= 0 ) text_all = text_all.Substring( inx , text_all.Length - inx );

			//<APPLET自分から終わりまでなら、以下を追加要る
			inx = text_all.IndexOf( "<applet " );
			// The same cut again, so parsing starts at the first applet tag when one exists.
			if ( inx < 0 ) inx = text_all.IndexOf( "<APPLET " );
			if ( inx >= 0 ) text_all = text_all.Substring( inx , text_all.Length - inx );

			//</APPLET最後から自分まで
			inx = text_all.LastIndexOf( "</applet>" );
			if ( inx < 0 ) inx = text_all.LastIndexOf( "</APPLET>" );
			// 9 is the length of "</applet>", so the closing tag is kept and everything after the
			// last one is dropped.
			if ( inx >= 0 ) text_all = text_all.Substring( 0 , inx + 9 );

			//<!-- --> コメント部分を削除
			while ( true ) {
				// Each pass removes one comment. Since text_all gets shorter every time, the loop
				// ends when no "<!--" remains.
				inx = text_all.IndexOf( "<!--" );
				if ( inx < 0 ) break;
				st1 = text_all.Substring( inx , text_all.Length - inx );

				inx2 = st1.IndexOf( "-->" );
				// An unterminated "<!--" drops everything from it to the end.
				if ( inx2 < 0 ) {
					text_all = text_all.Substring( 0 ,inx );
					break;
				}
				// Splices out the comment. For example, "a<!--x-->b" gives inx 1, st1 "<!--x-->b"
				// and inx2 5, so the result is "a" + "b" = "ab".
				text_all = text_all.Substring( 0 , inx ) + st1.Substring( inx2 + 3 , st1.Length - inx2 - 3 );
			}

			//------------------
			//parameter部分を検索する
			//------------------
			waku = 0;
			param_id_max = -1;
			do {
				// The lowercase form wins whenever it appears anywhere in the remaining text, even
				// if an uppercase tag comes earlier.
				inx = text_all.IndexOf( "param " );		//大文字でも小文字でも
				if ( inx < 0 ) inx = text_all.IndexOf( "PARAM " );
				if ( inx < 0 ) break;											//何も無かったら終わる
				// Drops everything up to and including "param", keeping the space after it. Each
				// pass removes at least five characters, so later searches start past the tag just
				// found.
				text_all = text_all.Substring( inx + 5 , text_all.Length - inx - 5 );

				//nameを式を検索する
				inx = text_all.IndexOf( "name" );
				// Both words are searched from the start of the remaining text and are
				// case-sensitive. The first "name" and "value" found are used, even if they lie in
				// a later tag. Missing either one ends the whole parse, keeping the entries read
				// so far.
				iny = text_all.IndexOf( "value" );
				if ( inx < 0 || iny < 0 ) break;					//何も無かったら終わる

				// IndexOf returns -1 when there is no '=', and adding 1 makes that 0. That is why
				// the check below rejects any index of 1 or less.
				inx = text_all.IndexOf( "=" , inx ) + 1;
				iny = text_all.IndexOf( "=" , iny ) + 1;
				// Requires at least three characters after each '='. This leaves room for the
				// one-character Substring reads in the space-skipping loops.
				if ( inx <= 1 || iny <= 1 || text_all.Length - inx < 3 || text_all.Length - iny < 3 ) break;	//何も無かったら終わる

				//名前
				for ( int sanko=0 ; sanko <= 2 ; sanko++ ) {	//３回繰り返して
					// Skips at most three spaces, and only the space character. With a fourth
					// space, the unquoted branch below stops at that space and yields an empty
					// name.
					st1 = text_all.Substring( inx , 1 );
					if ( st1 == " " ) inx++;							//空白文字を飛ばす
				}

				//値
				for ( int sanko=0 ; sanko <= 2 ; sanko++ ) {	//３回繰り返して
					// The same limited space-skipping for the value start.
					st1 = text_all.Substring( iny , 1 );
					if ( st1 == " " ) iny++;							//空白文字を飛ばす
				}

				string stname;	//名前
				// A quoted name runs to the next double quote and may contain spaces. An unclosed
				// quote ends the parse.
				if ( text_all.Substring( inx , 1 ) == "\"" ) {
					inx++;
					inx2 = text_all.IndexOf( "\"" , inx );
					if ( inx2 < 0 ) break;													//何も無かったら終わる
					stname = text_all.Substring( inx , inx2 - inx );	//名前
				}
				else {
					// An unquoted name ends at whichever comes first, a space or '>'.
					inx2 = text_all.IndexOf( " " , inx );
					inx3 = text_all.IndexOf( ">" , inx );
					if ( inx2 < 0 && inx3 < 0 ) break;				//何も無かったら終わる
					// Uses '>' when no space follows. When both exist, the nearer one wins, so
					// name=stage_max> gives "stage_max".
					if ( inx2 < 0 ) inx2 = inx3;
					else if ( inx3 >= 0 && inx2 > inx3 ) inx2 = inx3;
					stname = text_all.Substring( inx , inx2 - inx );	//名前
				}

				string stvalue;	//値
				// Worked case: the tag param name="stage_max" value="3"> leaves the name starting
				// at the quoted text, and this branch reads the value up to the next quote, giving
				// "3".
				if ( text_all.Substring( iny , 1 ) == "\"" ) {
					iny++;
					inx2 = text_all.IndexOf( "\"" , iny );
					if ( inx2 < 0 ) break;													//何も無かったら終わる
					stvalue = text_all.Substring( iny , inx2 - iny );	//値
				}
				else {
					// Unquoted values stop at the first space, so value=NOW LOADING stores only
					// "NOW".
					inx2 = text_all.IndexOf( " " , iny );
					inx3 = text_all.IndexOf( ">" , iny );
					if ( inx2 < 0 && inx3 < 0 ) break;				//何も無かったら終わる
					if ( inx2 < 0 ) inx2 = inx3;
					else if ( inx3 >= 0 && inx2 > inx3 ) inx2 = inx3;
					stvalue = text_all.Substring( iny , inx2 - iny );	//値
				}

				// Entries are appended without a duplicate check. With repeated names, every
				// lookup returns the first one.
				param_name[waku] = stname;
				param_value[waku] = stvalue;
				waku++;
				// The loop condition stops once index param_count - 1 has been filled, so at most
				// 2000 tags are stored and any more are ignored.
				param_id_max++;
			} while ( param_id_max < param_count - 1 );		//パラメータの数で制限を設けて、無限ループの予防策

			return ( true );	//返す
		}
		#endregion
		//--------------------------------------------------------
		/// <summary>文章を取り出す
		/// </summary>
		#region public string getParamDocument()
		public string getParamDocument() {
			// Produces one "name,value" line per live entry, then a final line with param_id_max.
			// For a two-entry table the last line reads "param_id_max = 1".
			string st1 = "";

			//------------------
			//参照を確認したい場合
			//------------------
			for ( int waku=0 ; waku <= param_id_max ; waku++ ) {
				// Only slots up to param_id_max are listed, so leftover defaults past a rebuilt
				// table do not appear.
				st1 = st1 + param_name[waku] + "," + param_value[waku] + "\n";
			}
			// This line has no trailing newline, unlike the entry lines above it.
			st1 = st1 + "param_id_max = " + param_id_max;		//param_id_max return

			return ( st1 );
		}
		#endregion
		//--------------------------------------------------------
		/// <summary>文章を設定する
		/// </summary>
		#region public bool setValue(string name , string value)
		public bool setValue(string name , string value) {
			//------------------
			//文章を設定する
			//------------------
			for ( int waku=0 ; waku <= param_id_max ; waku++ ) {
				// Uses string equality, so matching is exact and case-sensitive. Only the first
				// match is changed, and an unknown name is never added, which makes the method
				// return false.
				if ( param_name[waku] == name ) {
					param_value[waku] = value;
					return ( true );
				}
			}
			return ( false );
		}
		#endregion
		//--------------------------------------------------------
		/// <summary>文章を取り出す
		/// </summary>
		#region public string getValue(string name)
		public string getValue(string name) {
			//--------------------------------------------------------
			//文章を取り出す
			//--------------------------------------------------------
			for ( int waku=0 ; waku <= param_id_max ; waku++ ) {
				// Returns the first value whose name matches, or null when no live entry has that
				// name.
				if ( param_name[waku] == name ) {
					return ( param_value[waku] );
				}
			}
			// null here means only that no live entry has the name. A value that was stored as an
			// empty string is returned as "".
			return ( null );
		}
		#endregion
		//--------------------------------------------------------
		/// <summary>整数を取り出す
		/// </summary>
		#region public int getValueInt(string name)
		public int getValueInt(string name) {
			//--------------------------------------------------------
			//文章を取り出す
			//--------------------------------------------------------
			for ( int waku=0 ; waku <= param_id_max ; waku++ ) {
				// Same first-match scan as getValue.
				if ( param_name[waku] == name ) {
					int c1;
					// "300" gives 300, while "abc", "" or a null value gives -9999.
					if ( int.TryParse( param_value[waku] , out c1 ) )
						c1 = int.Parse( param_value[waku] );
					else
						c1 = -9999;

					return ( c1 );
				}
			}

			// A missing name also gives -9999. Callers cannot tell that apart from an unparseable
			// value or from a value that really is "-9999".
			return ( -9999 );
		}
		#endregion
		//--------------------------------------------------------
		/// <summary>文章をセットする
		/// </summary>
		#region public bool setValueFromHTMLText(string text1)
		public bool setValueFromHTMLText(string text1) {
			//--------------------------------------------------------
			//htmlの文章を解析する
			//--------------------------------------------------------
			if ( text1 == null ) return ( false );
			// Null or empty input returns false and leaves both text_all and the table untouched.
			if ( text1 == "" ) return ( false );

			int inx , inx2 , inx3 , iny;
			string st1;
			// Unlike setParamFromHTMLText, this method never resets waku or param_id_max, so the
			// existing table keeps its size and order.
			text_all = text1;

			//HTML型
			//<BODY自分から終わりまでなら、以下を追加要る
			inx = text_all.IndexOf( "<body " );
			// The body, applet and comment trimming below matches setParamFromHTMLText step for
			// step, so edits to one copy need to be mirrored in the other.
			if ( inx < 0 ) inx = text_all.IndexOf( "<BODY " );
			if ( inx >= 0 ) text_all = text_all.Substring( inx , text_all.Length - inx );

			//<APPLET自分から終わりまでなら、以下を追加要る
			inx = text_all.IndexOf( "<applet " );
			if ( inx < 0 ) inx = text_all.IndexOf( "<APPLET " );
			if ( inx >= 0 ) text_all = text_all.Substring( inx , text_all.Length - inx );

			//</APPLET最後から自分まで
			inx = text_all.LastIndexOf( "</applet>" );
			if ( inx < 0 ) inx = text_all.LastIndexOf( "</APPLET>" );
			if ( inx >= 0 ) text_all = text_all.Substring( 0 , inx + 9 );

			//<!-- --> コメント部分を削除
			while ( true ) {
				// Each pass removes one "<!--" comment. An unterminated one drops the rest of the
				// text.
				inx = text_all.IndexOf( "<!--" );
				if ( inx < 0 ) break;
				st1 = text_all.Substring( inx , text_all.Length - inx );

				inx2 = st1.IndexOf( "-->" );
				if ( inx2 < 0 ) {
					text_all = text_all.Substring( 0 ,inx );
					break;
				}
				text_all = text_all.Substring( 0 , inx ) + st1.Substring( inx2 + 3 , st1.Length - inx2 - 3 );
			}

			//------------------
			//parameter部分を検索する
			//------------------
			while ( true ) {
				// Each tag found is passed to setValue. Only names already in the table are
				// updated, and unknown names are dropped silently. There is no count limit, and
				// the loop ends only because every pass shortens text_all by at least five
				// characters.
				inx = text_all.IndexOf( "param " );		//大文字でも小文字でも
				if ( inx < 0 ) inx = text_all.IndexOf( "PARAM " );
				if ( inx < 0 ) break;											//何も無かったら終わる
				// Cuts past "param" so that the next search starts after this tag.
				text_all = text_all.Substring( inx + 5 , text_all.Length - inx - 5 );

				//nameを式を検索する
				inx = text_all.IndexOf( "name" );
				iny = text_all.IndexOf( "value" );
				if ( inx < 0 || iny < 0 ) break;					//何も無かったら終わる

				inx = text_all.IndexOf( "=" , inx ) + 1;
				iny = text_all.IndexOf( "=" , iny ) + 1;
				// Any failure in the checks below ends the loop, but the updates already applied
				// are kept, and the method still returns true.
				if ( inx <= 1 || iny <= 1 || text_all.Length - inx < 3 || text_all.Length - iny < 3 ) break;	//何も無かったら終わる

				//名前
				for ( int sanko=0 ; sanko <= 2 ; sanko++ ) {	//３回繰り返して
					st1 = text_all.Substring( inx , 1 );
					if ( st1 == " " ) inx++;							//空白文字を飛ばす
				}

				//値
				for ( int sanko=0 ; sanko <= 2 ; sanko++ ) {	//３回繰り返して
					st1 = text_all.Substring( iny , 1 );
					if ( st1 == " " ) iny++;							//空白文字を飛ばす
				}

				string stname;	//名前
				// A quoted name may contain spaces, and an unquoted one ends at the nearer of a
				// space or '>', as in setParamFromHTMLText.
				if ( text_all.Substring( inx , 1 ) == "\"" ) {
					inx++;
					inx2 = text_all.IndexOf( "\"" , inx );
					if ( inx2 < 0 ) break;													//何も無かったら終わる
					stname = text_all.Substring( inx , inx2 - inx );	//名前
				}
				else {
					inx2 = text_all.IndexOf( " " , inx );
					inx3 = text_all.IndexOf( ">" , inx );
					if ( inx2 < 0 && inx3 < 0 ) break;				//何も無かったら終わる
					if ( inx2 < 0 ) inx2 = inx3;
					else if ( inx3 >= 0 && inx2 > inx3 ) inx2 = inx3;
					stname = text_all.Substring( inx , inx2 - inx );	//名前
				}

				string stvalue;	//値
				// When a tag repeats a name, each repeat overwrites the same entry, so the last
				// occurrence in the text wins. This is the reverse of setParamFromHTMLText, where
				// the first occurrence wins on lookup.
				if ( text_all.Substring( iny , 1 ) == "\"" ) {
					iny++;
					inx2 = text_all.IndexOf( "\"" , iny );
					if ( inx2 < 0 ) break;													//何も無かったら終わる
					stvalue = text_all.Substring( iny , inx2 - iny );	//値
				}
				else {
					inx2 = text_all.IndexOf( " " , iny );
					inx3 = text_all.IndexOf( ">" , iny );
					if ( inx2 < 0 && inx3 < 0 ) break;				//何も無かったら終わる
					if ( inx2 < 0 ) inx2 = inx3;
					else if ( inx3 >= 0 && inx2 > inx3 ) inx2 = inx3;
					stvalue = text_all.Substring( iny , inx2 - iny );	//値
				}

				//代入
				setValue( stname , stvalue );
			}

			// Returns true whenever the input was non-empty, even if no tag matched an existing
			// name.
			return ( true );	//返す
		}
		#endregion
		//--------------------------------------------------------
		/// <summary>ミニブロックマップを新規作成して初期化する
		/// </summary>
		#region public void newMBMap()
		public void newMBMap() {
			// Replaces any earlier grid and counts outright. References held elsewhere keep
			// pointing at the old arrays.
			mb_map_x_count = new int[4];
			mb_map_y_count = new int[4];
			for ( int st2 = 0 ; st2 <= 3 ; st2++ ) {
				// Each of the four stages gets 180 columns and 30 rows.
				mb_map_x_count[st2] = 180;
				mb_map_y_count[st2] = 30;
			}

			// The x and y sizes come from stage 0 only. A later stage with larger counts would
			// index past these bounds. The third dimension holds 2 layers and the fourth holds 4
			// stages.
			mb_map_data = new int[mb_map_x_count[0] , mb_map_y_count[0] , 2 , 4];
			// A new C# int array is already zero, so this call matters mainly when initMBMapData
			// is reused later to clear an existing grid.
			initMBMapData();
		}
		#endregion
		//--------------------------------------------------------
		/// <summary>ミニブロックマップを初期化する
		/// </summary>
		#region public void initMBMapData()
		public void initMBMapData() {
			// Loops over four stages and two layers, and bounds x and y by each stage's own
			// counts. A stage with smaller counts leaves its cells beyond those counts as they
			// were.
			for ( int st2 = 0 ; st2 <= 3 ; st2++ ) {
				for ( int sz = 0 ; sz <= 1 ; sz++ ) {
					for ( int sy = 0 ; sy < mb_map_y_count[st2] ; sy++ ) {
						for ( int sx = 0 ; sx < mb_map_x_count[st2] ; sx++ ) {
							// Zero is the empty-cell value everywhere in the grid.
							mb_map_data[sx , sy , sz , st2] = 0;
						}
					}
				}
			}
		}
		#endregion
	}
}

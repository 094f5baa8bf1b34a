/*
 * Runs a small DX library shooting game as one static partial class: constants and shared static
 * fields, asset and data loading, then title, key-config, play and ranking screens. Main loads
 * everything once, then cycles through the title menu and dispatches to the screen its returned
 * row picks. Play objects live in fixed pools of bullets, enemies, explosions and pop-ups, each
 * with a live count. The update, hit-test and draw loops all stop once that count of live slots
 * has been seen, so a slot's valid flag and its pool's count must change together. The title,
 * key-config and ranking loops each wait out a 1000/60 ms frame, turn the pad state into an
 * edge-triggered mask, handle input, draw, play queued sounds and count frames for the FPS figure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

using DxLibDLL;

namespace bit_sim
{
    partial class GAME
    {
        #region ゲーム定数宣言
        //ウインドウ設定
        public const int Iウインドウ幅 = 800;	//800
        /// <summary>
        /// Main passes these to SetGraphMode with 16-bit colour, so every screen position below
        /// assumes an 800 by 600 drawing area.
        /// </summary>
        public const int Iウインドウ高 = 600;	//600

        //全体設定
        public const int I枠ベースＸ = 550;	//550
        /// <summary>
        /// The side panel starts at x 550 and y 0; DrawActScreen draws the sub background there
        /// opaque and offsets the high score, score and level figures from this point.
        /// </summary>
        public const int I枠ベースＹ = 0;		//0
        public const int I画面幅 = 500;		//500
        public const int I画面高 = 500;		//500
        /// <summary>
        /// Top-left of the play field: DrawActScreen puts the four corner frame images here and 450
        /// pixels further along each axis, and draws the damage flash image at this same point.
        /// </summary>
        public const int IマップベースＸ = 25;	//25
        public const int IマップベースＹ = 50;	//50

        //窓設定
        public const int I窓ベースＸ = 125;	//125
        public const int I窓ベースＹ = 50;	//50
        private const int Iテキストバッファ幅 = 25;
        /// <summary>
        /// The event text buffer has five rows, drawn 17 pixels apart; Kaigyou scrolls the rows up
        /// once the draw cursor would pass the last one.
        /// </summary>
        private const int Iテキストバッファ高 = 5;
        private const int I文字表示時間 = 3;	//1文字表示時間
        /// <summary>
        /// DrawActScreen flips the ▼ prompt once its counter exceeds this value and then restarts
        /// the counter at 1, so the prompt toggles every 11 frames.
        /// </summary>
        private const int I点滅時間 = 10;		//カーソル点滅時間
        private const int Iフォントサイズ = 16;//16

        //プレイヤー定数
        public const int IＰタイプ最大数 = 3;			//3
        /// <summary>
        /// One score threshold for each player type beyond the first, since IＰタイプ最大数 is 3.
        /// </summary>
        public static readonly int[] IＰタイプ解除スコア = new int[] { 30000, 50000 };
        public const int IＰ武器最大数 = 3;		//3
        public const int IＰ武器最大エネルギー = 1000;
        public const int IＰ弾タイプ最大数 = 8;	//8
        /// <summary>
        /// Size of the player bullet pool; PBulletAdd drops a new bullet when all 100 slots are in
        /// use.
        /// </summary>
        public const int IＰ弾最大数 = 100;		//100

        //敵定数
        public const int IＥタイプ最大数 = 3;		//3
        /// <summary>
        /// Size of the enemy pool; EnemyAdd returns this value (20) instead of a slot index when
        /// every slot is taken.
        /// </summary>
        private const int IＥ最大数 = 20;		//20
        public static int I登場最大カウンタ = 20;	//20

        //爆発定数
        public static int Iフラッシュ最大カウンタ = 15;
        public static int I爆発最大カウンタ = 50;
        private const int I爆発種類 = 3;			//3
        private const int I爆発単位数 = 5;		//5
        public static int IＥＸＨサイズＸ = 4;
        public static int IＥＸＨサイズＹ = 4;
        /// <summary>
        /// Explosion pool size; each ExplosionAdd call takes I爆発単位数 (5) slots, so a full pool holds
        /// 200 complete blasts.
        /// </summary>
        private const int I爆発最大数 = 1000;	//1000

        //ポップ定数
        public static int Iポップ最大カウンタ = 120;//120
        /// <summary>
        /// Pop-up pool size; PopAdd ignores the request when all 50 slots are live.
        /// </summary>
        private const int Iポップ最大数 = 50;	//50

        //ＳＥ定数
        public static int[] IＳＥ＿Ｐ弾 = { 5, 6, 7, 8, 9, 10 };

        //ランキング定数
        private const int Iランキング最大数 = 10;			//10
        /// <summary>
        /// A ranking name is 10 glyph indices; the alphabet sheet is sliced into 30 glyphs, and
        /// index 29 is the value written into fresh or defaulted names.
        /// </summary>
        private const int Iランキング名文字数 = 10;	//10
        private const int Iランキング文字最大数 = 30;	//30

        //ＴＩＴＬＥ定数
        private const int IＴメニュー数 = 5;			//5

        //汎用ＧＨ定数
        public const int IＧＨ汎＿タイトル = 0;		//0				
        public const int IＧＨ汎＿枠左上 = 1;		//1
        public const int IＧＨ汎＿枠右上 = 2;		//2
        public const int IＧＨ汎＿枠左下 = 3;		//3
        public const int IＧＨ汎＿枠右下 = 4;		//4
        public const int IＧＨ汎＿枠中央 = 5;		//5
        public const int IＧＨ汎＿枠中線 = 6;		//6
        public const int IＧＨ汎＿照準 = 7;				//7
        public const int IＧＨ汎＿Ｄフラッシュ = 8;		//8
        public const int IＧＨ汎＿汎用窓 = 9;		//9
        public const int IＧＨ汎＿Ｃランキング = 10;		//10
        public const int IＧＨ汎＿パワーゲージ = 11;	//11	
        public const int IＧＨ汎＿Ｅパワー枠 = 12;
        public const int IＧＨ汎＿Ｅパワーゲージ = 13;
        public const int IＧＨ汎＿Ｃウェポン = 14;

        //背景ＧＨ定数
        public const int IＧＨ背＿ゲームメイン = 0;	//0
        public const int IＧＨ背＿ゲームサブ = 1;	//1
        public const int IＧＨ背＿ランキング = 2;	//2

        //プレイヤー表情ＧＨ定数
        public const int IＧＨ表情＿ガロード = 0;
        public const int IＧＨ表情＿ティファ = 1;
        public const int IＧＨ表情＿ジャミル = 2;
        public const int IＧＨ表情＿ウィッツ = 3;
        public const int IＧＨ表情＿ロアビィ = 4;

        //ポップ定数
        public const int Iポップ＿消去 = 0;	//0
        public const int Iポップ＿連鎖 = 1;	//1

        //イベント定数
        private const int Iイベント＿スタート = 0;		//0
        private const int Iイベント＿ランキング = 11;	//11
        private const int Iイベント＿解除１ = 21;			//21
        private const int Iイベント＿解除２ = 22;			//22
        private const int Iイベント＿ゲームオーバー = 90;		//90

        //キー定数
        public const int Iキー＿決定 = 0;		//0
        public const int Iキー＿キャンセル = 1;//1
        public const int Iキー＿武器１ = 2;		//2
        public const int Iキー＿武器２ = 3;		//3
        public const int Iキー＿武器３ = 4;		//4
        public const int Iキー＿ポーズ = 5;		//5

        //状態定数
        private const int I状態＿イベント = 1;		//1
        private const int I状態＿プレイ = 10;			//10
        private const int I状態＿ポーズ = 70;			//70
        private const int I状態＿ゲームクリア = 80;//80
        public const int I状態＿ゲームオーバー = 90;//90

        //ランキング状態
        public const int Iランキング状態＿表示 = 0;
        public const int Iランキング状態＿入力 = 1;

        //リロード定数
        public const int Iリロード＿随時 = 0;
        public const int Iリロード＿打切 = 1;

        //日付文字列取得しない場合の定数
        public const int I入力時間 = 10;	//10秒

        //フレームタイム
        public const double D１フレーム時間 = (double)1000 / 60;

        //数値画像
        public const int I数値画像幅 = 22;	//22
        public const int I数値画像高 = 30;	//30

        //スコア数値画像
        public const int Iスコア数値画像幅 = 15;	//15
        public const int Iスコア数値画像高 = 22;	//22

        //ランキング文字画像
        public const int Iランキング文字画像幅 = 22;	//22
        public const int Iランキング文字画像高 = 35;	//35

        //BGM定数
        public const int IＢＧＭＳＨ最大数 = 2;	//2
        public const int IＢＧＭ＿ステージ１ = 0;	//0
        public const int IＢＧＭ＿ランキング = 1;	//1

        //SE定数
        public const int IＳＥＳＨ最大数 = 11;			//11
        public const int IＳＥ＿セレクト = 0;	//0
        public const int IＳＥ＿決定 = 1;			//1
        public const int IＳＥ＿Ｐダメージ = 2;	//2
        public const int IＳＥ＿Ｅダメージ = 3;	//3
        public const int IＳＥ＿爆発 = 4;			//4

        //カウンタ定数
        public const int I最大時間カウンタ = 60;
        private const int I最大オーバーカウンタ = 60;
        private const int I最大クリアカウンタ = 60;
        private const int I最大アニメカウンタ = 60;

        //数値桁数定義
        private const int Iスコア桁数 = 8;
        public const int I数量桁数 = 5;
        private const int I分桁数 = 2;
        private const int I秒桁数 = 2;
        private const int I秒以下桁数 = 2;

        //ファイルパス
        public const string S画像フォルダ = "graphic\\";
        public const string S音フォルダ = "sound\\";
        public const string Sデータフォルダ = "data\\";
        public const string Sアザーフォルダ = "other\\";

        //デバッグ状態
        public const bool Bデバッグモード = false;

        #endregion

        #region 構造体宣言
        /// <summary>
        /// 敵タイプの構造体型を宣言する
        /// </summary>
        public struct E_TYPE
        {
            /// <summary>
            /// ReadETypeData fills these from EType.csv columns 1 to 12 in declaration order, one
            /// entry for each enemy type index 0 to 2.
            /// </summary>
            public int iＧＨ番号;
            public int	i移動タイプ;	//どのルートを通って移動するか
            public double d速度;		//動く速さ（全方向）
            public int i移動最大カウンタ;
            public int iＨサイズＸ;
            public int iＨサイズＹ;
            public int	i実半径;		//上記の通り
            public int i攻撃力;
            public int i攻撃最大カウンタ;
            public int iＨＰ;
            public int iスコア;
            public int i爆発タイプ;
        }
        /// <summary>
        /// プレイヤー機体タイプの構造体型を宣言する
        /// </summary>
        public struct P_TYPE
        {
            /// <summary>
            /// PType.csv column 1 gives the name and column 2 the HP; each array below holds one
            /// value per weapon slot and is allocated in ReadPTypeData before any line is parsed.
            /// </summary>
            public string s名称;
            public int iＨＰ;
            public int[] i武器;
            public string[] s武器名称;
            public int[] i必要ＥＮ;
            public int[] i射撃間隔;
            public int[] i回復ＥＮ;
            public int[] iリロードタイミング;
        }
        /// <summary>
        /// プレイヤー弾タイプの構造体型を宣言する
        /// </summary>
        public struct P_BULLET_TYPE
        {
            /// <summary>
            /// ReadPBULLETTypeData fills these from PBulletType.csv columns 1 to 8; Hit_Enemy uses
            /// i実半径 for the circle test and i攻撃力 as the damage dealt.
            /// </summary>
            public int	i到達カウンタ;
            public int iＨサイズＸ;	//実体座標からの片側サイズ
            public int iＨサイズＹ;
            public int	i実半径;		//上記に使用
            public int i攻撃力;
            public int i耐久力;
            public int iＧＨ;
            public int iＳＥ;
        }
        /// <summary>
        /// ランキングの構造体型を宣言する
        /// </summary>
        struct RANKING
        {
            /// <summary>
            /// A ranking row is a score plus glyph indices. ReadSaveData allocates the name array,
            /// and RankingCheck copies names element by element so that each row keeps its own
            /// array.
            /// </summary>
            public int iスコア;
            /// <summary>
            /// Each entry indexes iランキング文字ＧＨ, so valid values are 0 to 29; RankingMain's editing
            /// wraps within that range.
            /// </summary>
            public int[] i名前;
        }
        #endregion

        #region グローバル変数定義
        //入力クラス、サウンドクラス定数
        public static KEYCONFIG kcキーコンフィグ = new KEYCONFIG();
        public static BGM bgmＢＧＭ = new BGM();
        public static SE seＳＥ = new SE();

        //へたくそ可の変数
        public static int[] i汎用ＧＨ = new int[20];
        public static int[] i背景ＧＨ = new int[10];
        public static int[] iＰ弾ＧＨ = new int[10];
        public static int[,] i敵ＧＨ = new int[2, 2];
        public static int[,] i爆発ＧＨ = new int[I爆発最大数, I爆発単位数];
        public static int[] iポップＧＨ = new int[2];

        /// <summary>
        /// Each number strip is loaded whole, then sliced into ten per-digit handles by
        /// DerivationGraph; NumDraw and NumDrawScore index the slices by digit value.
        /// </summary>
        public static int i数字一括ＧＨ = 0;
        public static int[] i数字ＧＨ = new int[10];
        public static int iスコア数字一括ＧＨ = 0;
        public static int[] iスコア数字ＧＨ = new int[10];

        public static int iランキング文字一括ＧＨ = 0;
        public static int[] iランキング文字ＧＨ = new int[Iランキング文字最大数];

        //プレイヤー
        private static int i使用可能Ｐタイプ数 = 0;	//実験では3を上限にする
        private static int i使用Ｐタイプ = 0;
        /// <summary>
        /// ActInit places the player with the type chosen on the title screen; P_Act, P_Damage and
        /// DrawActScreen all act on this single instance.
        /// </summary>
        private static PLAYER plプレイヤー = new PLAYER();
        private static int[] iＰ表情ＧＨ = new int[5];

        //プレイヤー機体タイプ構造体の実体
        public static P_TYPE[] ptＰタイプ = new P_TYPE[IＰタイプ最大数];

        //プレイヤー弾タイプ構造体の実体
        public static P_BULLET_TYPE[] pbtＰ弾タイプ = new P_BULLET_TYPE[IＰ弾タイプ最大数];

        //プレイヤー弾
        private static PBULLET[] pb弾 = new PBULLET[IＰ弾最大数];
        /// <summary>
        /// Number of valid bullet slots. PBulletAdd increments it, and Move or Damage receive it by
        /// ref so they can change it; the early-exit loops go wrong if it drifts from the valid
        /// flags.
        /// </summary>
        private static int iＰ弾使用数 = 0;

        //敵
        public static ENEMY[] en敵 = new ENEMY[IＥ最大数];
        private static int iＥ使用数 = 0;
        /// <summary>
        /// Incremented once per successful EnemyAdd and cleared in ActInit, so every enemy spawned
        /// in one game gets a different ID.
        /// </summary>
        private static int iＥＩＤ = 0;

        //敵タイプ構造体の実体
        public static E_TYPE[] etＥタイプ = new E_TYPE[IＥタイプ最大数];
        /// <summary>
        /// Set by ScoreAdd to score divided by 1000; E_Appearance uses it to pick the spawn
        /// interval and enemy type mix.
        /// </summary>
        private static int iレベル = 0;

        //フラッシュ
        private static bool bフラッシュフラグ = false;
        /// <summary>
        /// DFlash advances this while the flag is set; DrawActScreen reads both to draw the
        /// flickering overlay.
        /// </summary>
        private static int iフラッシュカウンタ = 0;

        //爆発
        private static EXPLOSION[] ex爆発 = new EXPLOSION[I爆発最大数];
        private static int i爆発使用数 = 0;

        //ポップ
        private static POP[] poポップ = new POP[Iポップ最大数];
        private static int iポップ使用数 = 0;

        //ランキング
        private static RANKING[] rkランキング = new RANKING[Iランキング最大数];
        /// <summary>
        /// Either display or input; RankingCheck switches it to input and TitleInit puts it back to
        /// display, so opening the ranking from the title never enters name editing.
        /// </summary>
        private static int iランキング状態 = 0;
        private static int iランキングカーソルＸ = 0;
        private static int iランキングカーソルＹ = 0;

        //イベント
        private static int iイベント番号 = 0;	//0～
        private static bool bイベント終了フラグ = false;
        private static List<string> as文章 = new List<string>();
        private static string[] sテキストバッファ = new string[Iテキストバッファ高];
        private static bool bキャラ表示フラグ = false;
        private static int iイベントＣタイプ = 0;
        private static bool bキーウェイトフラグ = false;
        private static int i文字表示カウンタ = 0;
        private static int i点滅カウンタ = 0;
        private static bool b点滅スイッチ = false;
        private static int i描画カーソルＸ = 0;
        private static int i描画カーソルＹ = 0;
        private static int i参照行位置 = 0;
        private static int i参照文字位置 = 0;

        //計測
        private static int iスコア = 0;
        private static int iハイスコア = 0;
        private static int i時間分 = 0;
        private static int i時間秒 = 0;
        /// <summary>
        /// The frame and second counters drive E_Appearance's spawn timing.
        /// </summary>
        public static int i時間カウンタ = 0;
        public static int i時間スコア = 0;
        public static int iアニメカウンタ = 0;

        //ゲーム状態
        public static int iゲーム状態 = 0;		//0~
        /// <summary>
        /// The previous frame's raw pad state. Each screen ANDs the new state with its complement
        /// to get iエッジ入力, so a held key registers only on the frame it goes down.
        /// </summary>
        private static int i入力 = 0;
        private static int iエッジ入力 = 0;
        private static int iオーバーカウンタ = 0;

        //汎用
        private static int iカーソル位置 = 0;
        /// <summary>
        /// One cursor shared by the title, key-config and pause menus; each screen sets its own
        /// maximum and resets the position before use.
        /// </summary>
        private static int i最大カーソル位置 = 0;
        /// <summary>
        /// iＦＰＳ holds the frames counted in the last full second; iＦＰＳ計測時刻 marks when that second
        /// began.
        /// </summary>
        private static int iＦＰＳ = 0;
        private static int iＦＰＳカウンタ = 0;
        private static int iＦＰＳ計測時刻 = 0;
        private static int i現在時刻 = 0;
        #endregion

        #region データ読込み
        /// <summary>
        /// ゲーム中の読込み処理をここで行うメソッド
        /// </summary>
        /// <returns>
        /// -1：失敗　…　データの読込み失敗
        /// 0  ：成功
        /// </returns>
        static int GAMELoad()
        {
            //ロード画面
            NowLoading();

            //BGMの読み込み
            bgmＢＧＭ.Load(IＢＧＭ＿ステージ１, S音フォルダ + "bit_sim_stage.ogg");
            // Loading runs in a fixed order: sounds and images, the three CSV tables, pool
            // objects, and then the save file. Any table or save failure returns -1 at once, after
            // which Main shuts the library down. The two BGM tracks take slots 0 and 1.
            bgmＢＧＭ.Load(IＢＧＭ＿ランキング, S音フォルダ + "bit_sim_ranking.ogg");

            //SEの読み込み
            seＳＥ.Load(IＳＥ＿セレクト, S音フォルダ + "select.wav");
            seＳＥ.Load(IＳＥ＿決定, S音フォルダ + "decide.wav");
            seＳＥ.Load(IＳＥ＿Ｐダメージ, S音フォルダ + "pdamage.wav");
            seＳＥ.Load(IＳＥ＿Ｅダメージ, S音フォルダ + "edamage.wav");
            seＳＥ.Load(IＳＥ＿爆発, S音フォルダ + "explosion.wav");
            seＳＥ.Load(IＳＥ＿Ｐ弾[0], S音フォルダ + "shot0.wav");
            seＳＥ.Load(IＳＥ＿Ｐ弾[1], S音フォルダ + "shot1.wav");
            seＳＥ.Load(IＳＥ＿Ｐ弾[2], S音フォルダ + "shot2.wav");
            seＳＥ.Load(IＳＥ＿Ｐ弾[3], S音フォルダ + "shot3.wav");
            seＳＥ.Load(IＳＥ＿Ｐ弾[4], S音フォルダ + "shot4.wav");
            seＳＥ.Load(IＳＥ＿Ｐ弾[5], S音フォルダ + "shot5.wav");

            // Only handle 10, the last shot sound, is marked to overlap its own playback.
            seＳＥ.SetOverlapFlag(true, IＳＥ＿Ｐ弾[5]);	//最後の弾のＳＥを重複させる

            //画像読み込み
            //汎用画像
            i汎用ＧＨ[IＧＨ汎＿タイトル] = DX.LoadGraph(S画像フォルダ + "title.png");
            i汎用ＧＨ[IＧＨ汎＿枠左上] = DX.LoadGraph(S画像フォルダ + "frame_lu.png");
            i汎用ＧＨ[IＧＨ汎＿枠右上] = DX.LoadGraph(S画像フォルダ + "frame_ru.png");
            i汎用ＧＨ[IＧＨ汎＿枠左下] = DX.LoadGraph(S画像フォルダ + "frame_ld.png");
            i汎用ＧＨ[IＧＨ汎＿枠右下] = DX.LoadGraph(S画像フォルダ + "frame_rd.png");
            i汎用ＧＨ[IＧＨ汎＿枠中央] = DX.LoadGraph(S画像フォルダ + "frame_cm.png");
            i汎用ＧＨ[IＧＨ汎＿枠中線] = DX.LoadGraph(S画像フォルダ + "frame_cu.png");
            i汎用ＧＨ[IＧＨ汎＿照準] = DX.LoadGraph(S画像フォルダ + "sight.png");	//照準
            i汎用ＧＨ[IＧＨ汎＿Ｄフラッシュ] = DX.LoadGraph(S画像フォルダ + "dflash.png");	//ダメージフラッシュ
            i汎用ＧＨ[IＧＨ汎＿汎用窓] = DX.LoadGraph(S画像フォルダ + "window.png");		//汎用メッセージ窓
            i汎用ＧＨ[IＧＨ汎＿Ｃランキング] = DX.LoadGraph(S画像フォルダ + "cursor_ranking.png");	//ランキングカーソル
            i汎用ＧＨ[IＧＨ汎＿パワーゲージ] = DX.LoadGraph(S画像フォルダ + "pow_gauge.png");	//パワーゲージ
            i汎用ＧＨ[IＧＨ汎＿Ｅパワー枠] = DX.LoadGraph(S画像フォルダ + "epg_frame.png");
            i汎用ＧＨ[IＧＨ汎＿Ｅパワーゲージ] = DX.LoadGraph(S画像フォルダ + "e_pow_gauge.png");
            i汎用ＧＨ[IＧＨ汎＿Ｃウェポン] = DX.LoadGraph(S画像フォルダ + "cursor_weapon.png");

            //背景画像
            i背景ＧＨ[IＧＨ背＿ゲームメイン] = DX.LoadGraph(S画像フォルダ + "bg_game_main.png");
            i背景ＧＨ[IＧＨ背＿ゲームサブ] = DX.LoadGraph(S画像フォルダ + "bg_game_sub.png");
            i背景ＧＨ[IＧＨ背＿ランキング] = DX.LoadGraph(S画像フォルダ + "bg_ranking.png");

            //プレイヤー弾画像
            iＰ弾ＧＨ[0] = DX.LoadGraph(S画像フォルダ + "pbullet1.png");
            iＰ弾ＧＨ[1] = DX.LoadGraph(S画像フォルダ + "pbullet2.png");
            iＰ弾ＧＨ[2] = DX.LoadGraph(S画像フォルダ + "pbullet3.png");
            iＰ弾ＧＨ[3] = DX.LoadGraph(S画像フォルダ + "pbullet4.png");
            iＰ弾ＧＨ[4] = DX.LoadGraph(S画像フォルダ + "pbullet5.png");
            iＰ弾ＧＨ[5] = DX.LoadGraph(S画像フォルダ + "pbullet6.png");

            //敵画像
            i敵ＧＨ[0,0] = DX.LoadGraph(S画像フォルダ + "enemy11.png");
            i敵ＧＨ[0,1] = DX.LoadGraph(S画像フォルダ + "enemy12.png");
            i敵ＧＨ[1,0] = DX.LoadGraph(S画像フォルダ + "enemy21.png");
            i敵ＧＨ[1,1] = DX.LoadGraph(S画像フォルダ + "enemy22.png");

            //爆発画像
            for (int i = 0; i < I爆発種類 ; i++)
            {
                for (int j = 0; j < I爆発単位数; j++)
                {
                    // Names are built from the type number plus one followed by the frame index,
                    // so i 0 and j 4 load EXPLOSION14.png; only the first three rows of the table
                    // are filled.
                    i爆発ＧＨ[i, j] = DX.LoadGraph(S画像フォルダ + "EXPLOSION" + (i + 1).ToString() + j.ToString() + ".png");
                }
            }

            //ポップ画像
            iポップＧＨ[Iポップ＿消去] = DX.LoadGraph(S画像フォルダ + "delete.png");
            iポップＧＨ[Iポップ＿連鎖] = DX.LoadGraph(S画像フォルダ + "chain.png");

            //プレイヤー表情
            iＰ表情ＧＨ[IＧＨ表情＿ガロード] = DX.LoadGraph(S画像フォルダ + "face_garrod.png");
            iＰ表情ＧＨ[IＧＨ表情＿ティファ] = DX.LoadGraph(S画像フォルダ + "face_tiffa.png");
            iＰ表情ＧＨ[IＧＨ表情＿ジャミル] = DX.LoadGraph(S画像フォルダ + "face_jamil.png");
            iＰ表情ＧＨ[IＧＨ表情＿ウィッツ] = DX.LoadGraph(S画像フォルダ + "face_witz.png");
            iＰ表情ＧＨ[IＧＨ表情＿ロアビィ] = DX.LoadGraph(S画像フォルダ + "face_roybea.png");

            //数字画像
            i数字一括ＧＨ = DX.LoadGraph(S画像フォルダ + "number.png");
            for (int i = 0; i < 10; i++)
            {
                // Cuts the strip into 22 by 30 cells left to right, so digit 3 is the cell
                // starting at x 66.
                i数字ＧＨ[i] = DX.DerivationGraph(i * I数値画像幅, 0, I数値画像幅, I数値画像高, i数字一括ＧＨ);
            }
            //スコア数字画像
            iスコア数字一括ＧＨ = DX.LoadGraph(S画像フォルダ + "number_score.png");
            for (int i = 0; i < 10; i++)
            {
                // Same slicing with 15-pixel cells, so digit 3 of the score strip starts at x 45.
                iスコア数字ＧＨ[i] = DX.DerivationGraph(i * Iスコア数値画像幅, 0, Iスコア数値画像幅, Iスコア数値画像高, iスコア数字一括ＧＨ);
            }

            //ランキング文字画像
            iランキング文字一括ＧＨ = DX.LoadGraph(S画像フォルダ + "alphabet.png");
            for (int i = 0; i < Iランキング文字最大数; i++)
            {
                // Thirty glyphs laid out ten per row: glyph 23 is column 3, row 2, starting at x
                // 66 and y 70.
                iランキング文字ＧＨ[i] = DX.DerivationGraph((i % 10) * Iランキング文字画像幅, (i / 10) * Iランキング文字画像高, Iランキング文字画像幅, Iランキング文字画像高, iランキング文字一括ＧＨ);
            }

            //データ読み込み
            //プレイヤータイプデータ
            if (ReadPTypeData() == -1)
            {
                // Each reader has already shown its own message box before returning -1, so
                // loading simply stops here.
                return -1;
            }
            //プレイヤー弾タイプデータ
            if (ReadPBULLETTypeData() == -1)
            {
                return -1;
            }
            //敵タイプデータ
            if (ReadETypeData() == -1)
            {
                return -1;
            }

            //プレイヤー弾
            for (int i = 0; i < IＰ弾最大数; i++)
            {
                // Pool objects are created once here; ActInit only clears their valid flags, so it
                // relies on this allocation having run first.
                pb弾[i] = new PBULLET();
            }
            //敵
            for (int i = 0; i < IＥ最大数; i++)
            {
                en敵[i] = new ENEMY();
            }
            //爆発
            for (int i = 0; i < I爆発最大数; i++)
            {
                ex爆発[i] = new EXPLOSION();
            }
            //ポップ
            for (int i = 0; i < Iポップ最大数; i++)
            {
                poポップ[i] = new POP();
            }
            //ランキング
            for (int i = 0; i < Iランキング最大数; i++)
            {
                // Rows start with null name arrays; ReadSaveData, called next, allocates them
                // before any ranking code touches names.
                rkランキング[i] = new RANKING();
            }

            //セーブデータ
            if (ReadSaveData() == -1)
            {
                // Only a missing save file counts as success; any other read error ends loading.
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 読込みを行っているように見せるメソッド
        /// 「ＮＯＷＬＯＡＤＩＮＧ．．．」と画面に表示する
        /// </summary>
        static void NowLoading()
        {
            // Clears, draws the loading text, shows it and then blocks for 1000 ms, so each call
            // adds a one-second pause; Main calls it before the title and before the ranking and
            // key-config screens.
            DX.ClearDrawScreen();
            DX.DrawString(I枠ベースＸ, 580, "ＮＯＷ　ＬＯＡＤＩＮＧ．．．", DX.GetColor(255, 255, 255));
            DX.ScreenFlip();
            DX.WaitTimer(1000);
        }
        #endregion
        #region タイトル
        /// <summary>
        /// 初期化処理を行うメソッド
        /// ゲームのメインループから外しているメソッド
        /// ヘッダファイルを書き換えるときは、ここを重点的に行うこと
        /// </summary>
        static void TitleInit()
        {
            // Five menu rows give a cursor range of 0 to 4; the ranking state is reset so a later
            // ranking visit from the title only displays.
            i最大カーソル位置 = IＴメニュー数-1;
            iカーソル位置 = 0;
            iランキング状態 = Iランキング状態＿表示;
        }
        /// <summary>
        /// 1フレームごとの処理をする
        /// ヘッダファイルを書き換えるときは、ここを重点的に行うこと
        /// </summary>
        /// <returns></returns>
        static int TitleMain()
        {
            // Returns the row index when the confirm button is pressed on any row except row 1,
            // and -1 when Escape is pressed or the window message loop fails. Rows are start,
            // player type, ranking, key config and end.
            bool bFlag = false;
            int iResult = 0;

            //SystemTimerから現在時刻を取得する
            i現在時刻 = DX.GetNowCount();

            //エスケープキーが押されるか、メッセージループでエラーが起き
            //ない限りこの中の処理を繰り返し実行する
            while (DX.ProcessMessage() == 0 && DX.CheckHitKey(1) == 0)
            {
                //1フレーム時間の時間が経過するまでループする
                while (DX.GetNowCount() - i現在時刻 < D１フレーム時間)
                {
                }
                //現在時刻を再び取得し、次のループに使用する
                i現在時刻 = DX.GetNowCount();
                //1秒ごとににFPS値を測定する
                if (i現在時刻 - iＦＰＳ計測時刻 >= 1000)
                {
                    //FPSを計測する
                    iＦＰＳ = iＦＰＳカウンタ;
                    //FPSカウンタが1フレームごとに１足されるので、ここで0に戻す
                    iＦＰＳカウンタ = 0;
                    //1秒計測用に、現在時刻を取得する
                    iＦＰＳ計測時刻 = i現在時刻;
                }
                //入力を検知する
                int iInput = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
                //キートリガ化
                iエッジ入力 = iInput & ~i入力;
                //入力検知を保存する
                i入力 = iInput;


                //上下カーソル変更
                if ((iエッジ入力 & 0x01) != 0)
                {
                    // iエッジ入力 keeps only bits that are set now but were clear last frame: a
                    // previous 0x01 and a current 0x11 give 0x10. Bit 0x01 moves to the next row,
                    // drawn 30 pixels lower, and wraps from 4 back to 0.
                    iカーソル位置++;
                    if (iカーソル位置 > i最大カーソル位置)
                    {
                        iカーソル位置 = 0;
                    }
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                if ((iエッジ入力 & 0x08) != 0)
                {
                    // Bit 0x08 moves to the previous row and wraps from 0 to the last row.
                    iカーソル位置--;
                    if (iカーソル位置 < 0)
                    {
                        iカーソル位置 = i最大カーソル位置;
                    }
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }

                //「ＭＳ選択」で左右キーにより使用するＭＳを変更
                if ((iエッジ入力 & 0x02) != 0)
                {
                    if (iカーソル位置 == 1)
                    {
                        // Bits 0x02 and 0x04 cycle the player type through Zougen, which also
                        // plays the select sound; with three usable types, type 2 plus one wraps
                        // to 0, and with one usable type it stays at 0.
                        Zougen(ref i使用Ｐタイプ, -1, i使用可能Ｐタイプ数-1);
                    }
                }
                if ((iエッジ入力 & 0x04) != 0)
                {
                    if (iカーソル位置 == 1)
                    {
                        Zougen(ref i使用Ｐタイプ, 1, i使用可能Ｐタイプ数-1);
                    }
                }

                //決定ボタンが押されるか
                if ((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0)
                {
                    //ＭＳ選択の位置では決定しない
                    if (iカーソル位置 != 1)
                    {
                        // Row 1 only changes the player type, so TitleMain never returns 1.
                        seＳＥ.FlagOn(IＳＥ＿決定);
                        iResult = iカーソル位置;
                        bFlag = true;
                    }
                }

                //データ描画を行うメソッド
                DrawTitleScreen();

                //ＳＥを再生する
                seＳＥ.Play();

                // Counted once per frame and cleared when each one-second FPS window closes.
                iＦＰＳカウンタ++;
                if (bFlag)
                {
                    // The confirming frame has already been drawn and its sound started before the
                    // result is returned.
                    return iResult;
                }
            }
            // Main treats any result other than 0, 2 or 3 as a request to exit, so this -1 ends
            // the program.
            return -1;
        }
        /// <summary>
        /// TitleMainと重複するため、下記メソッドを増原変数とする
        /// </summary>
        /// <param name="i値"></param>
        /// <param name="i増減量"></param>
        /// <param name="i最大値"></param>
        static void Zougen(ref int i値, int i増減量,int i最大値)
        {
            // Wraps at the ends: value 0 with step -1 and maximum 29 becomes 29, and 29 with step
            // +1 becomes 0. Only the opposite end is chosen, so steps of one are what wrap as
            // expected. The select sound is raised on every call.
            i値 += i増減量;
            if (i値 < 0)
            {
                i値 = i最大値;
            }
            if (i値 > i最大値)
            {
                i値 = 0;
            }
            seＳＥ.FlagOn(IＳＥ＿セレクト);
        }
        /// <summary>
        /// TitleMainないで画像・文字を描画するメソッド
        /// ヘッダファイルを書き換えるときは、ここを重点的に行うこと
        /// </summary>
        static void DrawTitleScreen()
        {
            // Menu rows sit at y 370 plus 30 per row, and the arrow sits at x 290 on the cursor's
            // row. The player type row shows ptＰタイプ's name, which has to be loaded before the
            // title runs.
            DX.ClearDrawScreen();

            DX.DrawGraph(100, 50, i汎用ＧＨ[IＧＨ汎＿タイトル], 0);

            DX.DrawString(320, 370, "ゲームスタート", DX.GetColor(255, 255, 255));
            DX.DrawString(320, 400, "\u3000ＭＳ選択：" + ptＰタイプ[i使用Ｐタイプ].s名称, DX.GetColor(255, 255, 255));
            DX.DrawString(320, 430, "ランキング", DX.GetColor(255, 255, 255));
            DX.DrawString(320, 460, "キーコンフィグ", DX.GetColor(255, 255, 255));
            DX.DrawString(320, 490, "終了", DX.GetColor(255, 255, 255));
            DX.DrawString(290, 370 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));

            //裏画面を表画面に反映させる
            DX.ScreenFlip();

        }
        #endregion
        #region キーコンフィグ
        /// <summary>
        /// キーコンフィグを初期化するメソッド
        /// </summary>
        /// <returns></returns>
        static int KeyConfigInit()
        {
            // A failure here makes Main end the library and exit before the title appears.
            if (kcキーコンフィグ.init() == -1)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// キーコンフィグを行うメソッド
        /// </summary>
        /// <returns></returns>
        static int KeyConfigMain()
        {
            bool bEndFlag = false;
            int iResult = 0;

            // Rows are the bindable keys, then a reset row, then a back row, so the maximum index
            // is the key count plus one; with six keys, rows 0 to 5 bind, 6 resets and 7 saves and
            // leaves.
            i最大カーソル位置 = kcキーコンフィグ.GetValidKeyNum() + 1;
            iカーソル位置 = 0;


            //SystemTimerから現在時刻を取得する
            i現在時刻 = DX.GetNowCount();

            while (DX.ProcessMessage() == 0 && DX.CheckHitKey(1) == 0)
            {
                //1フレーム時間の時間が経過するまでループする
                while (DX.GetNowCount() - i現在時刻 < D１フレーム時間)
                {
                }
                //現在時刻を再び取得し、次のループに使用する
                i現在時刻 = DX.GetNowCount();
                //1秒ごとににFPS値を測定する
                if (i現在時刻 - iＦＰＳ計測時刻 >= 1000)
                {
                    //FPSを計測する
                    iＦＰＳ = iＦＰＳカウンタ;
                    //FPSカウンタが1フレームごとに１足されるので、ここで0に戻す
                    iＦＰＳカウンタ = 0;
                    //1秒計測用に、現在時刻を取得する
                    iＦＰＳ計測時刻 = i現在時刻;
                }
                //入力を検知する
                int iInput = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
                //キートリガ化
                iエッジ入力 = iInput & ~i入力;
                //入力検知を保存する
                i入力 = iInput;

                //上下カーソル変更
                if ((iエッジ入力 & 0x01) != 0)
                {
                    // Same edge-triggered wrapping cursor as the title: bit 0x01 moves forward,
                    // and bit 0x08 moves back.
                    iカーソル位置++;
                    if (iカーソル位置 > i最大カーソル位置)
                    {
                        iカーソル位置 = 0;
                    }
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                if ((iエッジ入力 & 0x08) != 0)
                {
                    iカーソル位置--;
                    if (iカーソル位置 < 0)
                    {
                        iカーソル位置 = i最大カーソル位置;
                    }
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }

                // On a key row, any newly pressed input is offered as the new binding; Set takes only
                // the buttons (16 to 8192), so an arrow alone moves the cursor and binds nothing.
                if (iカーソル位置 < kcキーコンフィグ.GetValidKeyNum())
                {
                    // Set's result only decides whether the decide sound plays; the cursor stays
                    // on the same row either way.
                    if (iエッジ入力 != 0)
                    {
                        //コンフィグで再度そのキーが他のキーに設定されていた場合は、設定しない
                        if (kcキーコンフィグ.Set(iカーソル位置, iエッジ入力) != -1)
                        {
                            seＳＥ.FlagOn(IＳＥ＿決定);
                        }
                    }
                }
                else
                {
                    //決定ボタンが押されるか
                    if ((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0)
                    {
                        // On the two rows after the key rows, only the configured confirm button
                        // does anything.
                        seＳＥ.FlagOn(IＳＥ＿決定);
                        if (iカーソル位置 == kcキーコンフィグ.GetValidKeyNum())
                        {
                            // Defaults are restored and the screen stays open, so the player can
                            // review them.
                            kcキーコンフィグ.Reset();
                        }
                        else if (iカーソル位置 == kcキーコンフィグ.GetValidKeyNum() + 1)
                        {
                            // The screen closes after this save whether it succeeds or not; a
                            // failed save returns -1, which Main treats as a request to quit.
                            if (kcキーコンフィグ.SaveKeyConfigData() == -1)
                            {
                                iResult = -1;
                            }
                            bEndFlag = true;
                        }
                    }
                }

                //描画
                DrawKeyConfigScreen();

                //ＳＥを再生する
                seＳＥ.Play();

                iＦＰＳカウンタ++;
                if (bEndFlag)
                {
                    return iResult;
                }
            }
            return -1;
        }
        /// <summary>
        /// KeyConfigMain内で描画するメソッド
        /// ヘッダの改変時は、ここを重点的に見る
        /// </summary>
        static void DrawKeyConfigScreen()
        {
            // Each key row shows its name at x 300 and its bound number at x 500, 30 pixels apart
            // from y 170; the reset and back rows follow the last key row.
            DX.ClearDrawScreen();

            DX.DrawString(330, 100, "キーコンフィグ", DX.GetColor(255, 255, 255));
            for (int i = 0; i < kcキーコンフィグ.GetValidKeyNum(); i++)
            {
                DX.DrawString(300, 170 + 30 * i, kcキーコンフィグ.GetButtonName(i), DX.GetColor(255, 255, 255));
                DX.DrawString(500, 170 + 30 * i, kcキーコンフィグ.GetButtonNo(i).ToString(), DX.GetColor(255, 255, 255));
            }
            DX.DrawString(300, 170 + 30 * kcキーコンフィグ.GetValidKeyNum(), "初期状態に戻す", DX.GetColor(255, 255, 255));
            DX.DrawString(300, 170 + 30 * (kcキーコンフィグ.GetValidKeyNum() + 1), "戻る", DX.GetColor(255, 255, 255));
            DX.DrawString(270, 170 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));

            //裏画面を表画面に反映させる
            DX.ScreenFlip();
        }
        #endregion
        #region ゲーム部
        /// <summary>
        /// ゲームの初期化処理を行うメソッド
        /// ヘッダファイルを書き換えるときは、ここを重点的に行うこと
        /// </summary>
        /// <returns></returns>
        static int ActInit()
        {
            //---変数初期化---//
            iオーバーカウンタ = 0;

            //プレイヤー
            plプレイヤー.Init(250, 250, i使用Ｐタイプ);

            //プレイヤー弾
            for (int i = 0; i < IＰ弾最大数 ; i++)
            {
                // Pools are emptied by clearing every slot's valid flag and zeroing the matching
                // count together, because the early-exit loops trust that count. The player has
                // already been placed at (250, 250) with the type chosen on the title.
                pb弾[i].SetValidFlag(0);
            }
            iＰ弾使用数 = 0;

            //敵
            for (int i = 0; i < IＥ最大数; i++)
            {
                en敵[i].SetValidFlag(0);
            }
            iＥ使用数 = 0;
            // Enemy IDs restart at zero for each new game.
            iＥＩＤ = 0;

            //ダメージフラッシュ
            bフラッシュフラグ = false;
            // Clears any flash left over from the previous game so that it does not flicker over
            // the opening event.
            iフラッシュカウンタ = 0;

            //爆発
            for (int i = 0; i < I爆発最大数; i++)
            {
                ex爆発[i].SetValidFlag(0);
            }
            i爆発使用数 = 0;

            //ポップ
            for (int i = 0; i < Iポップ最大数; i++)
            {
                poポップ[i].SetValidFlag(0);
            }
            iポップ使用数 = 0;

            //計測
            iスコア = 0;
            // The score and level restart, but iハイスコア is kept, so the high score shown carries
            // over from earlier games in the same session.
            iレベル = 0;

            //状態
            EventReady(Iイベント＿スタート);
            // Play therefore begins in the event state with the opening script; this method always
            // returns 0.
            return 0;
        }
        /// <summary>
        /// イベントを初期化するメソッド
        /// </summary>
        static void EventInit()
        {
            // Resets the reading position, draw cursor and key-wait flag, then rebuilds as文章 for
            // iイベント番号; event numbers without a branch leave the script empty.
            bイベント終了フラグ = false;
            bキーウェイトフラグ = false;
            i描画カーソルＸ = 0;
            i描画カーソルＹ = 0;
            i参照行位置 = 0;
            i参照文字位置 = 0;
            i文字表示カウンタ = 0;

            as文章.Clear();
            if (iイベント番号 == Iイベント＿スタート)
            {
                // G entries carry a face index as text by appending the face constant's number to
                // the letter G.
                as文章.Add("G" + IＧＨ表情＿ティファ.ToString());
                as文章.Add("ガロード、頑張って……B");
                as文章.Add("G" + IＧＨ表情＿ガロード.ToString());
                // The selected player type's name is baked into this line when the script is
                // built, not when it is shown.
                as文章.Add("Cよぉーっし、"+ptＰタイプ[i使用Ｐタイプ].s名称+"、出るぜ！！BE");
            }
            else if (iイベント番号 == Iイベント＿ゲームオーバー)
            {
                as文章.Add("G" + IＧＨ表情＿ジャミル.ToString());
                as文章.Add("終了だ。撃破された。BE");
            }
            else if (iイベント番号 == Iイベント＿解除１)
            {
                as文章.Add("G" + IＧＨ表情＿ウィッツ.ToString());
                as文章.Add("なかなかやるじゃねぇかB");
                as文章.Add("@俺のエアマスターを貸してやってもいいぜB");
                as文章.Add("G" + IＧＨ表情＿ティファ.ToString());
                as文章.Add("Cエアマスターが使用可能になりましたBE");
            }
            else if (iイベント番号 == Iイベント＿解除２)
            {
                as文章.Add("G" + IＧＨ表情＿ロアビィ.ToString());
                as文章.Add("結構やるじゃないのB");
                as文章.Add("@俺のレオパルド、乗ってみるかい？B");
                as文章.Add("G" + IＧＨ表情＿ティファ.ToString());
                as文章.Add("Cレオパルドが使用可能になりましたBE");
            }
            else if (iイベント番号 == Iイベント＿ランキング)
            {
                as文章.Add("G" + IＧＨ表情＿ガロード.ToString());
                as文章.Add("やったあ、ランキング入りだぁーBE");
            }


            for (int i = 0; i < Iテキストバッファ高 ; i++)
            {
                // Every buffer row starts empty; the face stays hidden and defaults to face
                // constant 0 until the script selects one.
                sテキストバッファ[i] = string.Empty;
            }
            bキャラ表示フラグ = false;
            iイベントＣタイプ = IＧＨ表情＿ガロード;
        }

        /// <summary>
        /// 敵のヒット判定
        /// </summary>
        public static void Hit_Enemy()
        {
            //判定用変数宣言
            int iＰ弾使用数記録 = 0;
            // Only player bullets against enemies are checked. Both loops snapshot their live
            // count and stop once that many valid slots have been seen: with live enemies in slots
            // 0, 7 and 12, the inner loop ends at slot 12 instead of running to 19.
            int iＰ弾使用数カウント = 0;
            int iＥ使用数記録 = 0;
            int iＥ使用数カウント = 0;

            #region プレイヤー弾と敵
            //使用数を数えて、使用数だけで判定処理を終わらせる
            iＰ弾使用数記録 = iＰ弾使用数;
            iＰ弾使用数カウント = 0;
            for (int P = 0; P < IＰ弾最大数; P++)
            {
                if (pb弾[P].GetValidFlag() == 0)
                {
                    continue;
                }
                // Counted before the attack check, so bullets without an attack right still count
                // toward the early exit.
                iＰ弾使用数カウント++;

                //攻撃権がある場合のみ判定を行う
                if (pb弾[P].GetAttackFlag())
                {
                    //使用数を数えて、使用数だけで判定処理を終わらせる
                    iＥ使用数記録 = iＥ使用数;
                    iＥ使用数カウント = 0;
                    for (int E = 0; E < IＥ最大数; E++)
                    {
                        if (en敵[E].GetValidFlag() == 0)
                        {
                            continue;
                        }
                        // Counted before the appearance check, so enemies still appearing count
                        // toward the early exit even though they cannot be hit.
                        iＥ使用数カウント++;
                        //登場が終わった敵のみ判定する（登場中に倒せてしまうため）
                        if (en敵[E].GetAppearanceFlag())
                        {
                            //自弾と敵
                            if (FUNC.HitCheckCC(pb弾[P].GetX(), pb弾[P].GetY(),
                                                pbtＰ弾タイプ[pb弾[P].GetMyType()].i実半径,
                                                en敵[E].GetX(), en敵[E].GetY(),
                                                en敵[E].GetRadius()) == true)
                            {
                                // The enemy takes the bullet type's attack value first, then the
                                // bullet is worn down; both receive their pool count by ref so
                                // they can lower it when they become invalid.
                                en敵[E].Damage(pbtＰ弾タイプ[pb弾[P].GetMyType()].i攻撃力,
                                                ref iＥ使用数);
                                pb弾[P].Damage(ref iＰ弾使用数);

                                //弾の消滅処理
                                if (pb弾[P].GetValidFlag() == 0)
                                {
                                    // A spent bullet skips the remaining enemies; the outer count
                                    // check still runs for it.
                                    break;
                                }
                            }
                        }
                        // The snapshot was taken before this bullet's hits, and a killed enemy was
                        // already counted, so the comparison still matches after kills.
                        if (iＥ使用数記録 == iＥ使用数カウント)
                        {
                            break;
                        }
                    }
                }
                //自弾使用数への攻撃処理ここまで
                if (iＰ弾使用数記録 == iＰ弾使用数カウント)
                {
                    // The snapshot predates any bullets spent in this pass, and each spent one was
                    // counted before it went invalid.
                    break;
                }
            }
            //自弾と敵判定ここまで
            #endregion
        }

        /// <summary>
        /// プレイヤー機体の処理を行うメソッド
        /// </summary>
        public static void P_Act()
        {
            plプレイヤー.Move();
            // The held state (i入力) is tested rather than the edge, so a held weapon button calls
            // WeaponChange every frame; buttons are checked in the order 1, 2, 3.
            if ((i入力 & kcキーコンフィグ.iキー[Iキー＿武器１]) != 0)
            {
                plプレイヤー.WeaponChange(0);
            }
            if ((i入力 & kcキーコンフィグ.iキー[Iキー＿武器２]) != 0)
            {
                plプレイヤー.WeaponChange(1);
            }
            if ((i入力 & kcキーコンフィグ.iキー[Iキー＿武器３]) != 0)
            {
                plプレイヤー.WeaponChange(2);
            }
            // Shot runs after any WeaponChange calls this frame.
            plプレイヤー.Shot();
        }

        /// <summary>
        /// プレイヤー弾の処理を行うメソッド
        /// </summary>
        public static void PBullet_Act()
        {
            // The count is read before any Move, because Move can lower iＰ弾使用数 as bullets expire,
            // while iBulletSearch counts the slots that were live at the start.
            int iBulletUse = iＰ弾使用数;
            int iBulletSearch = 0;

            for (int i = 0; i < IＰ弾最大数; i++)
            {
                //自弾の処理
                pb弾[i].Move(ref iBulletSearch, ref iＰ弾使用数);
                if (iBulletUse == iBulletSearch)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 敵の処理を行うメソッド
        /// </summary>
        public static void E_Act()
        {
            // Same early-exit pattern as PBullet_Act; Shot is called for each slot the loop
            // visits, right after that slot's Move.
            int iＥ使用数記録 = iＥ使用数;
            int iＥ使用数カウント = 0;

            for (int i = 0; i < IＥ最大数; i++)
            {
                en敵[i].Move(ref iＥ使用数カウント, ref iＥ使用数);
                en敵[i].Shot();
                if (iＥ使用数記録 == iＥ使用数カウント)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 敵の出現処理を行うメソッド
        /// </summary>
        public static void E_Appearance()
        {
            double randX = 0.0; double randY = 0.0; double rand2 = 0.0;
            int iランダムタイプ;

            // Level bands set the spawn interval, the entry area and the enemy type mix.
            // GetRand(n) returns 0 to n, so in this band enemies enter between x 150 and 350 and y
            // 200 and 300, always as type 0.
            if (iレベル < 5)		////0～4レベル	2秒ごとの出現
            {
                // True on the frame where the frame counter is 0 in every even second, so one
                // enemy arrives every two seconds.
                if (i時間秒 % 2 == 0 && i時間カウンタ == 0)
                {
                    //ランダムな進入位置を指定するために、乱数を使用する。
                    randX = DX.GetRand(200);
                    randY = DX.GetRand(100);
                    EnemyAdd(150 + randX, 200 + randY, 0);
                }
            }
            else if (iレベル < 10)	//5～9レベル	2秒ごとの出現
            {
                if (i時間秒 % 2 == 0 && i時間カウンタ == 0)
                {
                    //ランダムな進入位置を指定するために、乱数を使用する。
                    randX = DX.GetRand(300);
                    randY = DX.GetRand(200);
                    EnemyAdd(100 + randX, 150 + randY, 0);
                }
            }
            else if (iレベル < 20)	//10～19レベル	2秒ごとの出現
            {
                if (i時間秒 % 2 == 0 && i時間カウンタ == 0)
                {
                    //ランダムな進入位置を指定するために、乱数を使用する。
                    randX = DX.GetRand(300);
                    randY = DX.GetRand(200);
                    rand2 = DX.GetRand(100);
                    // rand2 ranges over 0 to 100, so below 50 covers 50 of the 101 values, giving
                    // type 0 just under half the time.
                    if (rand2 < 50)
                    {
                        iランダムタイプ = 0;
                    }
                    else
                    {
                        iランダムタイプ = 1;
                    }
                    EnemyAdd(100 + randX, 150 + randY, iランダムタイプ);
                }
            }
            else if (iレベル < 30)	//20～29レベル	1.5秒ごとの出現
            {
                // Counts frames since the minute began and spawns every 90 frames, or 1.5 seconds
                // at 60 per second: second 1 with counter 30 gives 90, and second 3 with counter 0
                // gives 180.
                if ((i時間秒 * 60 + i時間カウンタ) % 90 == 0)
                {
                    //ランダムな進入位置を指定するために、乱数を使用する。
                    randX = DX.GetRand(300);
                    randY = DX.GetRand(200);
                    rand2 = DX.GetRand(100);
                    if (rand2 < 30)
                    {
                        iランダムタイプ = 0;
                    }
                    else
                    {
                        iランダムタイプ = 1;
                    }
                    EnemyAdd(100 + randX, 150 + randY, iランダムタイプ);
                }
            }
            else if (iレベル < 50)	//30～49レベル 1.25秒ごとの出現
            {
                // Every 75 frames: second 1 with counter 15 gives 75, and second 2 with counter 30
                // gives 150.
                if ((i時間秒 * 60 + i時間カウンタ) % 75 == 0)
                {
                    //ランダムな進入位置を指定するために、乱数を使用する。
                    randX = DX.GetRand(300);
                    randY = DX.GetRand(200);
                    rand2 = DX.GetRand(100);
                    // The type split is 20, 50 and 31 values out of 101 for types 0, 1 and 2.
                    if (rand2 < 20)
                    {
                        iランダムタイプ = 0;
                    }
                    else if (rand2 < 70)
                    {
                        iランダムタイプ = 1;
                    }
                    else
                    {
                        iランダムタイプ = 2;
                    }
                    EnemyAdd(100 + randX, 150 + randY, iランダムタイプ);
                }
            }
            else					//50レベル～1.25秒ごとの出現
            {
                // From level 50 onward type 0 no longer appears; types 1 and 2 share the draws.
                if ((i時間秒 * 60 + i時間カウンタ) % 75 == 0)
                {
                    //ランダムな進入位置を指定するために、乱数を使用する。
                    randX = DX.GetRand(300);
                    randY = DX.GetRand(200);
                    rand2 = DX.GetRand(100);
                    if (rand2 < 50)
                    {
                        iランダムタイプ = 1;
                    }
                    else
                    {
                        iランダムタイプ = 2;
                    }
                    EnemyAdd(100 + randX, 150 + randY, iランダムタイプ);
                }
            }
        }

        /// <summary>
        /// 爆発処理を行うメソッド
        /// </summary>
        public static void Explode()
        {
            // Same snapshot and early-exit pattern, with explosions able to finish and lower
            // i爆発使用数 during the pass.
            int iExUse = i爆発使用数;
            int iExSearch = 0;

            for (int i = 0; i < I爆発最大数; i++)
            {
                //爆発の処理
                ex爆発[i].Explode(ref iExSearch, ref i爆発使用数);
                if (iExUse == iExSearch)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// ポップアップ処理を行うメソッド
        /// </summary>
        public static void Popup()
        {
            // Same snapshot and early-exit pattern for pop-ups.
            int iPoUse = iポップ使用数;
            int iPoSearch = 0;

            for (int i = 0; i < Iポップ最大数; i++)
            {
                poポップ[i].Move(ref iPoSearch, ref iポップ使用数);
                if (iPoUse == iPoSearch)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// ダメージフラッシュ処理を行うメソッド
        /// </summary>
        public static void DFlash()
        {
            // The counter runs from 1 to 15 before the flag clears; DrawActScreen skips multiples
            // of 5, so the overlay shows on counts 1 to 4, 6 to 9 and 11 to 14.
            if (bフラッシュフラグ == true)
            {
                iフラッシュカウンタ++;
                if (iフラッシュカウンタ >= Iフラッシュ最大カウンタ)
                {
                    bフラッシュフラグ = false;
                    iフラッシュカウンタ = 0;
                }
            }
        }

        /// <summary>
        /// プレイヤーのダメージ処理を行うメソッド
        /// </summary>
        /// <param name="wiダメージ"></param>
        public static void P_Damage(int wiダメージ)
        {
            // The flash restarts from 0 on every hit, even while a previous flash is still
            // running.
            plプレイヤー.Damage(wiダメージ);

            //フラッシュフラグをオンにする
            bフラッシュフラグ = true;
            iフラッシュカウンタ = 0;
        }

        /// <summary>
        /// プレイヤー弾を作成するメソッド
        /// EnemyAddとほぼ同様のため説明は割愛
        /// </summary>
        /// <param name="wdＸ"></param>
        /// <param name="wdＹ"></param>
        /// <param name="wdＥＸ"></param>
        /// <param name="wdＥＹ"></param>
        /// <param name="wiタイプ"></param>
        public static void PBulletAdd(double wdＸ, double wdＹ, double wdＥＸ, double wdＥＹ, int wiタイプ)
        {
            // First-fit search from slot 0; when no slot is free the bullet is dropped and the
            // count is left unchanged.
            int i = 0;

            //使用してないプレイヤー弾を探す
            for (i = 0; i < IＰ弾最大数; i++)
            {
                if (pb弾[i].GetValidFlag() == 0)
                {
                    break;
                }
            }
            if (i < IＰ弾最大数)
            {
                pb弾[i].Init(wdＸ, wdＹ, wdＥＸ, wdＥＹ, wiタイプ);
                iＰ弾使用数++;
            }
        }

        /// <summary>
        /// 敵を出現させるメソッド
        /// </summary>
        /// <param name="wdＸ"></param>
        /// <param name="wdＹ"></param>
        /// <param name="wiタイプ"></param>
        public static int EnemyAdd(double wdＸ, double wdＹ, int wiタイプ)
        {
            // First-fit search; the returned value is the slot used, or IＥ最大数 when every slot was
            // taken and nothing was spawned.
            int i = 0;

            //使用していない敵を探す
            for (i = 0; i < IＥ最大数; i++)
            {
                if (en敵[i].GetValidFlag() == 0)
                {
                    break;
                }
            }
            if (i < IＥ最大数)
            {
                // The enemy is given both its slot index and a game-wide ID; both the ID and the
                // live count advance only on success.
                en敵[i].Init(wdＸ, wdＹ, wiタイプ, i, iＥＩＤ);
                iＥ使用数++;
                iＥＩＤ++;
            }

            return i;
        }

        /// <summary>
        /// 爆発を作成する
        /// </summary>
        /// <param name="wdＸ"></param>
        /// <param name="wdＹ"></param>
        /// <param name="wiタイプ"></param>
        public static void ExplosionAdd(double wdＸ, double wdＹ, int wiタイプ)
        {
            // One call fills I爆発単位数 slots at the same point, restarting the search at slot 0 each
            // time; near a full pool, some pieces of a blast are simply not created.
            int i = 0;

            for (int j = 0; j < I爆発単位数; j++)
            {
                //使用していない爆発を探す
                for (i = 0; i < I爆発最大数; i++)
                {
                    if (ex爆発[i].GetValidFlag() == 0)
                    {
                        break;
                    }
                }
                if (i < I爆発最大数)
                {
                    ex爆発[i].Init(wdＸ, wdＹ, wiタイプ);
                    i爆発使用数++;
                }
            }
        }
        /// <summary>
        /// ポップアップを作成する
        /// </summary>
        /// <param name="wiＸ"></param>
        /// <param name="wiＹ"></param>
        /// <param name="wiタイプ"></param>
        /// <param name="wi数値"></param>
        public static void PopAdd(int wiＸ, int wiＹ, int wiタイプ, int wi数値)
        {
            // First-fit search; the pop-up is dropped when all slots are live.
            int i = 0;

            //使用していないポップを探す
            for (i = 0; i < Iポップ最大数; i++)
            {
                if (poポップ[i].GetValidFlag() == 0)
                {
                    break;
                }
            }
            if (i < Iポップ最大数)
            {
                poポップ[i].Init(wiＸ, wiＹ, wiタイプ, wi数値);
                iポップ使用数++;
            }
        }
        #endregion
        #region ランキング
        /// <summary>
        /// ランキング入りのチェック
        /// </summary>
        /// <returns></returns>
        static bool RankingCheck()
        {
            // Finds the first row whose score is strictly lower, so a tie ranks below the existing
            // entry; rows are assumed sorted from highest to lowest.
            for (int i = 0; i < Iランキング最大数; i++)
            {
                if (iスコア > rkランキング[i].iスコア)
                {
                    //下にひとつづつずらす
                    for (int j = 8; j >= i; j--)
                    {
                        // j starts at 8, the second-to-last row, so row 9 is overwritten and drops
                        // off. For an insert at row 3, rows 8 to 3 move down to 9 to 4.
                        rkランキング[j + 1].iスコア = rkランキング[j].iスコア;
                        for (int k = 0; k < Iランキング名文字数; k++)
                        {
                            // Copying elements instead of the array reference keeps each row's
                            // name array separate from its neighbour's.
                            rkランキング[j + 1].i名前[k] = rkランキング[j].i名前[k];
                        }
                    }

                    //空いている箇所に今回のスコアを入れる
                    rkランキング[i].iスコア = iスコア;

                    //空白を代入
                    for (int k = 0; k < Iランキング名文字数; k++)
                    {
                        // 29 is the last glyph of the alphabet sheet, the same value ReadSaveData
                        // writes into default names.
                        rkランキング[i].i名前[k] = 29;
                    }

                    //カーソル位置
                    iランキングカーソルＸ = 0;
                    iランキングカーソルＹ = i;

                    // Switching to input makes RankingMain start the ranking BGM and allow name
                    // editing from column 0 of the new row.
                    iランキング状態 = Iランキング状態＿入力;

                    return true;
                }
            }

            //ランキング更新ならず
            return false;
        }
        #endregion
        #region ゲーム中にポーズで使用するメソッド

        #region イベント
        /// <summary>
        /// イベント準備を行うメソッド
        /// </summary>
        /// <param name="wiイベント番号"></param>
        public static void EventReady(int wiイベント番号)
        {
            // The number is stored before EventInit runs, because EventInit picks its script from
            // iイベント番号.
            iイベント番号 = wiイベント番号;

            EventInit();

            iゲーム状態 = I状態＿イベント;
        }
        /// <summary>
        /// 文章中で改行を行う場合に使用するメソッド
        /// </summary>
        static void Kaigyou()
        {
            // Starts a new row at column 0. From row 4, the cursor would reach 5, so rows 1 to 4
            // move up to 0 to 3, row 4 is cleared, and the cursor returns to row 4.
            i描画カーソルＹ++;
            i描画カーソルＸ = 0;
            if (i描画カーソルＹ >= Iテキストバッファ高)
            {
                for (int i = 1; i < Iテキストバッファ高; i++)
                {
                    sテキストバッファ[i - 1] = sテキストバッファ[i];
                }
                sテキストバッファ[Iテキストバッファ高 - 1] = string.Empty;
                i描画カーソルＹ--;
            }
        }
        #endregion

        /// <summary>
        /// スコアを加算する
        /// /// </summary>
        public static void ScoreAdd(int i加算スコア)
        {
            // The score is capped at 10 to the power Iスコア桁数, minus one, so with eight digits it
            // stops at 99,999,999; the high score follows the score as soon as it is passed.
            iスコア += i加算スコア;
            if (iスコア >= Math.Pow(10, Iスコア桁数))
            {
                //例：10^Iスコア桁数＝10000の場合は９９９９までとなる
                iスコア = (int)Math.Pow(10, Iスコア桁数) - 1;
            }
            if (iハイスコア < iスコア)
            {
                iハイスコア = iスコア;
            }
            // Level is whole thousands of score: 12,345 gives level 12.
            iレベル = iスコア / 1000;
        }

        /// <summary>
        /// 1フレームごとの処理をする
        /// ヘッダファイルを書き換えるときは、ここを重点的に行うこと
        /// </summary>
        static void DrawActScreen()
        {
            //カウンタ用変数
            int iカウンタ = 0;

            //画面の初期化
            DX.ClearDrawScreen();

            //プレイヤー弾画像描画
            iカウンタ = 0;
            // Drawing goes back to front: bullets, enemies, enemy status, the bullet reload layer,
            // translucent frame pieces and sight, explosions, pop-ups, the flash, the backgrounds
            // and side panel, then any event or pause window on top.
            for (int i = 0; i < IＰ弾最大数; i++)
            {
                pb弾[i].Draw(ref iカウンタ,false);
                if (iＰ弾使用数 == iカウンタ)
                {
                    break;
                }
            }

            //敵画像描画
            iカウンタ = 0;
            for (int i = 0; i < IＥ最大数; i++)
            {
                en敵[i].Draw(ref iカウンタ);
                if (iＥ使用数 == iカウンタ)
                {
                    break;
                }
            }

            //敵ステータス描画
            iカウンタ = 0;
            for (int i = 0; i < IＥ最大数; i++)
            {
                en敵[i].DrawStatus(ref iカウンタ);
                if (iＥ使用数 == iカウンタ)
                {
                    break;
                }
            }
            
            //プレイヤー弾リロード描画
            iカウンタ = 0;
            for (int i = 0; i < IＰ弾最大数; i++)
            {
                // Second bullet pass with the reload flag set, drawn after enemies so it sits
                // above them.
                pb弾[i].Draw(ref iカウンタ,true);
                if (iＰ弾使用数 == iカウンタ)
                {
                    break;
                }
            }

            #region ゲーム画面準備
            //ゲーム画面準備
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
            //枠画像
            DX.DrawGraph(IマップベースＸ, IマップベースＹ, i汎用ＧＨ[IＧＨ汎＿枠左上], DX.TRUE);			//枠左上
            // The four corner pieces sit at the field origin and 450 pixels along each axis from
            // it.
            DX.DrawGraph(IマップベースＸ + 450, IマップベースＹ, i汎用ＧＨ[IＧＨ汎＿枠右上], DX.TRUE);		//枠右上
            DX.DrawGraph(IマップベースＸ, IマップベースＹ + 450, i汎用ＧＨ[IＧＨ汎＿枠左下], DX.TRUE);			//枠左下
            DX.DrawGraph(IマップベースＸ + 450, IマップベースＹ + 450, i汎用ＧＨ[IＧＨ汎＿枠右下], DX.TRUE);		//枠右下
            // The centre piece is drawn 225 pixels below the window base, and the mid-line piece
            // is drawn at y 100 and y 400.
            DX.DrawGraph(I窓ベースＸ, I窓ベースＹ + 225, i汎用ＧＨ[IＧＨ汎＿枠中央], DX.TRUE);			//枠窓
            DX.DrawGraph(270, 100, i汎用ＧＨ[IＧＨ汎＿枠中線], DX.TRUE);		//枠中線上
            DX.DrawGraph(270, 400, i汎用ＧＨ[IＧＨ汎＿枠中線], DX.TRUE);		//枠中線下

            //プレイヤー照準描画
            plプレイヤー.DrawSight();

            // Returns to opaque drawing; without this reset, every later image would also be drawn
            // at half opacity.
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
            #endregion

            //爆発描画
            iカウンタ = 0;
            for (int i = 0; i < I爆発最大数; i++)
            {
                ex爆発[i].Draw(ref iカウンタ);
                if (i爆発使用数 == iカウンタ)
                {
                    break;
                }
            }

            //ポップ描画
            iカウンタ = 0;
            for (int i = 0; i < Iポップ最大数; i++)
            {
                poポップ[i].Draw(ref iカウンタ);
                if (iポップ使用数 == iカウンタ)
                {
                    break;
                }
            }

            //ダメージフラッシュ
            if (bフラッシュフラグ && iフラッシュカウンタ % 5 != 0)
            {
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
                // Drawn at alpha 128 and reset straight after, so the flash tints the field
                // without affecting the backgrounds drawn next.
                DX.DrawGraph(IマップベースＸ, IマップベースＹ, i汎用ＧＨ[IＧＨ汎＿Ｄフラッシュ], DX.TRUE);
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
            }

            //背景用画像の描画
            DX.DrawGraph(0, 0, i背景ＧＨ[IＧＨ背＿ゲームメイン], DX.TRUE);

            // The main background is drawn after the play objects with transparency on, so it
            // covers everything outside its transparent areas; the side panel is then drawn fully
            // opaque at x 550.
            DX.DrawGraph(I枠ベースＸ, I枠ベースＹ, i背景ＧＨ[IＧＨ背＿ゲームサブ], DX.FALSE);
            plプレイヤー.DrawStatus();

            //各種数値図形描画
            NumDrawScore(iハイスコア, I枠ベースＸ + 95, I枠ベースＹ + 45, Iスコア桁数, true);
            // High score and score use the small score digits, zero-padded to eight places; the
            // level uses the large digits, five places wide, without padding.
            NumDrawScore(iスコア, I枠ベースＸ + 95, I枠ベースＹ + 100, Iスコア桁数, true);
            NumDraw(iレベル, I枠ベースＸ + 100, I枠ベースＹ + 165, I数量桁数, false);

            //ゲーム状態に応じて行う処理
            if (iゲーム状態 == I状態＿イベント)
            {
                //イベント状態時の処理
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 196);
                // The message window is drawn at alpha 196 and the mode reset straight after, so
                // the face and text on top of it draw opaque.
                DX.DrawGraph(I窓ベースＸ, I窓ベースＹ, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE);
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);

                if (bキャラ表示フラグ == true)
                {
                    // The face image is scaled into a 64 by 64 box inside the window's left edge.
                    DX.DrawExtendGraph(I窓ベースＸ + 5, I窓ベースＹ + 20, I窓ベースＸ + 69, I窓ベースＹ + 84, iＰ表情ＧＨ[iイベントＣタイプ], DX.TRUE);
                }

                for (int i = 0; i < Iテキストバッファ高; i++)
                {
                    // Each of the five buffer rows is drawn 17 pixels below the one before it, to
                    // the right of the face box.
                    DX.DrawString(I窓ベースＸ + 75, I窓ベースＹ + 10 + i * 17, sテキストバッファ[i], DX.GetColor(255, 255, 255));
                }

                if (bキーウェイトフラグ == true)
                {
                    // The blink only advances while the event waits for a key, and it keeps its
                    // phase between waits.
                    if (i点滅カウンタ > I点滅時間)
                    {
                        i点滅カウンタ = 0;
                        b点滅スイッチ = !b点滅スイッチ;
                    }
                    i点滅カウンタ++;
                    if (b点滅スイッチ)
                    {
                        // ▼ is placed at the draw cursor, using 17 pixels per character and per
                        // row, so it follows the last character written.
                        DX.DrawString(I窓ベースＸ + 75 + i描画カーソルＸ * 17, I窓ベースＹ + 10 + i描画カーソルＹ * 17, "▼", DX.GetColor(255, 255, 255));
                    }
                }
            }
            else if (iゲーム状態 == I状態＿ポーズ)
            {
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 196);
                // A 200 by 100 window at (175, 250); cursor 0 points at the resume row at y 290,
                // and cursor 1 points at the title row at y 320.
                DX.DrawExtendGraph(175, 250, 375, 350, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE);
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);

                DX.DrawString(225, 260, "ＰＡＵＳＥ", DX.GetColor(255, 255, 0));
                DX.DrawString(225, 290, "ゲームに戻る", DX.GetColor(255, 255, 255));
                DX.DrawString(225, 320, "タイトルに戻る", DX.GetColor(255, 255, 255));
                DX.DrawString(195, 290 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
            }

            //描画処理終了
            //裏画面を表画面に反映させる
            DX.ScreenFlip();
        }

        /// <summary>
        /// 割と柔软に使用できる
        /// </summary>
        /// <param name="i数値"></param>
        /// <param name="iＸ"></param>
        /// <param name="iＹ"></param>
        /// <param name="i最大桁数"></param>
        /// <param name="b前０埋フラグ"></param>
        public static void NumDraw(int i数値, int iＸ, int iＹ, int i最大桁数, bool b前０埋フラグ)
        {
            // Counts the digits above the first, then draws from the rightmost digit leftward. For
            // 305 that count is 2; with five places and padding off, it draws 5, 0 and 3 in the
            // last three cells and returns, leaving 305 right-aligned. With padding on, it shows
            // 00305. A value of 0 still draws one 0.
            int iカウント = 0;
            int iカウント桁 = 0;

            for (int i = 10; i <= i数値; i *= 10)
            {
                iカウント桁++;
            }

            for (int i = 0; i < i最大桁数; i++)
            {
                if (i > iカウント桁)
                {
                    iカウント = 0;
                    if (b前０埋フラグ == false)
                    {
                        //前０埋を行わない場合は終了する
                        return;
                    }
                }
                else
                {
                    iカウント = i数値 % 10;			//力技で１０の位を切り落とす
                }
                // Cell i counts from the right, so the ones digit lands in the last cell, i最大桁数 -
                // 1 widths from iＸ.
                DX.DrawGraph(iＸ + (i最大桁数 - 1 - i) * I数値画像幅, iＹ, i数字ＧＨ[iカウント], DX.TRUE);
                i数値 = i数値 / 10;
            }
        }
        /// <summary>
        /// スコア用数字描画
        /// </summary>
        /// <param name="i数値"></param>
        /// <param name="iＸ"></param>
        /// <param name="iＹ"></param>
        /// <param name="i最大桁数"></param>
        /// <param name="b前０埋フラグ"></param>
        public static void NumDrawScore(int i数値, int iＸ, int iＹ, int i最大桁数, bool b前０埋フラグ)
        {
            // Same digit logic as NumDraw, using the 15-pixel score digit strip instead of the
            // 22-pixel large digits.
            int iカウント = 0;
            int iカウント桁 = 0;

            for (int i = 10; i <= i数値; i *= 10)
            {
                iカウント桁++;
            }

            for (int i = 0; i < i最大桁数; i++)
            {
                if (i > iカウント桁)
                {
                    iカウント = 0;
                    if (b前０埋フラグ == false)
                    {
                        return;
                    }
                }
                else
                {
                    iカウント = i数値 % 10;			//力技で１０の位を切り落とす
                }
                DX.DrawGraph(iＸ + (i最大桁数 - 1 - i) * Iスコア数値画像幅, iＹ, iスコア数字ＧＨ[iカウント], DX.TRUE);
                i数値 = i数値 / 10;
            }
        }
        #endregion

        #region ランキング
        /// <summary>
        /// 初期化を行うメソッド
        /// </summary>
        static void RankingInit()
        {
        }
        /// <summary>
        /// 1フレームごとの処理をする
        /// ヘッダファイルを書き換えるときは、ここを重点的に行うこと
        /// </summary>
        /// <returns></returns>
        static int RankingMain()
        {
            // BGM starts only when the screen is entered in the input state set by RankingCheck; a
            // visit from the title stays silent and display-only.
            bool bFlag = false;
            int iResult = 0;
            //入力状態の場合は、非入力状態からは入らない
            if (iランキング状態 == Iランキング状態＿入力)
            {
                //ＢＧＭ開始
                bgmＢＧＭ.Play(IＢＧＭ＿ランキング);
            }

            //SystemTimerから現在時刻を取得する
            i現在時刻 = DX.GetNowCount();

            //エスケープキーが押されるか、メッセージループでエラーが起き
            //ない限りこの中の処理を繰り返し実行する
            while (DX.ProcessMessage() == 0 && DX.CheckHitKey(1) == 0)
            {
                //1フレーム時間の時間が経過するまでループする
                while (DX.GetNowCount() - i現在時刻 < D１フレーム時間)
                {
                }
                //現在時刻を再び取得し、次のループに使用する
                i現在時刻 = DX.GetNowCount();
                //1秒ごとににFPS値を測定する
                if (i現在時刻 - iＦＰＳ計測時刻 >= 1000)
                {
                    //FPSを計測する
                    iＦＰＳ = iＦＰＳカウンタ;
                    //FPSカウンタが1フレームごとに１足されるので、ここで0に戻す
                    iＦＰＳカウンタ = 0;
                    //1秒計測用に、現在時刻を取得する
                    iＦＰＳ計測時刻 = i現在時刻;
                }
                //入力を検知する
                int iInput = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
                //キートリガ化
                iエッジ入力 = iInput & ~i入力;
                //入力検知を保存する
                i入力 = iInput;

                //入力状態
                if (iランキング状態 == Iランキング状態＿入力)
                {
                    //下キー名前変更
                    if ((iエッジ入力 & 0x08) != 0)
                    {
                        // Bit 0x08 steps the glyph at the cursor down by one and bit 0x01 steps it
                        // up, wrapping within 0 to 29, so 0 minus one becomes 29.
                        Zougen(ref rkランキング[iランキングカーソルＹ].i名前[iランキングカーソルＸ], -1, 29);
                        seＳＥ.FlagOn(IＳＥ＿セレクト);
                    }

                    //上キー名前変更
                    if ((iエッジ入力 & 0x01) != 0)
                    {
                        Zougen(ref rkランキング[iランキングカーソルＹ].i名前[iランキングカーソルＸ], 1, 29);
                        seＳＥ.FlagOn(IＳＥ＿セレクト);
                    }

                    //左キー位置変更
                    if ((iエッジ入力 & 0x02) != 0)
                    {
                        // Columns wrap within 0 to 9, so moving left from the first column jumps
                        // to the tenth.
                        Zougen(ref iランキングカーソルＸ, -1, Iランキング名文字数 - 1);
                        seＳＥ.FlagOn(IＳＥ＿セレクト);
                    }

                    //右キー位置変更
                    if ((iエッジ入力 & 0x04) != 0)
                    {
                        Zougen(ref iランキングカーソルＸ, 1, Iランキング名文字数 - 1);
                        seＳＥ.FlagOn(IＳＥ＿セレクト);
                    }
                }

                //キャンセルボタンが押されるか
                if ((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿キャンセル]) != 0)
                {
                    // The cancel button ends the screen. In input state it first writes the whole
                    // save file, the usable type count and all ten rows, then stops the BGM.
                    if (iランキング状態 == Iランキング状態＿入力)
                    {
                        WriteSaveData();
                        //ＢＧＭ終了
                        bgmＢＧＭ.Stop();
                    }
                    seＳＥ.FlagOn(IＳＥ＿決定);
                    bFlag = true;
                }

                //データ描画を行うメソッド
                DrawRankingScreen();

                //ＳＥを再生する
                seＳＥ.Play();

                // Cycles from 0 to 59, one step per frame, to drive the cursor blink.
                iアニメカウンタ++;
                if (iアニメカウンタ >= I最大アニメカウンタ)
                {
                    iアニメカウンタ = 0;
                }

                iＦＰＳカウンタ++;
                if (bFlag)
                {
                    // Returns 0 after a cancel; -1 from Escape or a window message failure makes
                    // Main quit.
                    return iResult;
                }
            }
            return -1;
        }

        /// <summary>
        /// RankingMain内で描画するメソッド
        /// ヘッダの改変時は、ここを重点的に見る
        /// </summary>
        static void DrawRankingScreen()
        {
            // Rows are 40 pixels apart from y 127. Scores use the large digits zero-padded to
            // eight places at x 210, and names are drawn glyph by glyph from x 440.
            DX.ClearDrawScreen();
            DX.DrawGraph(0, 0, i背景ＧＨ[IＧＨ背＿ランキング], DX.FALSE);

            for (int i = 0; i < Iランキング最大数; i++)
            {
                NumDraw(rkランキング[i].iスコア, 210, 127 + i * 40, Iスコア桁数, true);
                for (int j = 0; j < Iランキング名文字数; j++)
                {
                    DX.DrawGraph(440 + j * Iランキング文字画像幅, 127 + i * 40, iランキング文字ＧＨ[rkランキング[i].i名前[j]], DX.TRUE);
                }
            }
            if (iランキング状態 == Iランキング状態＿入力)
            {
                // The cursor shows for the first 30 of every 60 frames, about half a second on and
                // half a second off.
                if (iアニメカウンタ < 30)
                {
                    // The column step is Iランキング文字画像幅 and the 40-pixel step matches the row
                    // spacing.
                    DX.DrawGraph(440 + iランキングカーソルＸ * Iランキング文字画像幅, 127 + iランキングカーソルＹ * 40, i汎用ＧＨ[IＧＨ汎＿Ｃランキング], DX.TRUE);
                }
                // The control hint appears only while a name is being entered.
                DX.DrawString(130, I枠ベースＹ + 560, "←→：カーソル移動、↑↓：文字変更、キャンセルボタン：終了", DX.GetColor(255, 255, 255));
            }

            //裏画面を表画面に反映させる
            DX.ScreenFlip();
        }
        #endregion
        #region テキストファイル読み込み・保存

        #region 機体ステータスを記述したファイルからプレイヤー機体タイプ構造体に書込む
        /// <summary>
        /// ゲーム途中でプレイヤータイプのデータをロードする
        /// </summary>
        /// <returns></returns>
        static int ReadPTypeData()
        {
            //まずはテキストファイルを開く
            //テキストを開いたら、カンマだけで区切る
            //構造体にテスト的に書き込んでみる

            int i開く = 0;
            // Fills the player type table from PType.csv. Lines whose first field, with quotes
            // removed, starts with # are skipped, and the first three other lines fill types 0 to
            // 2. Any exception, such as a parse failure, too few fields or an empty first field
            // reaching Substring, shows a message box and returns -1.
            int i容量 = 0;

            int i行位置 = 0;

            System.Text.StringBuilder str行分 = new System.Text.StringBuilder();

            string[] str解析準備;

            //初期化
            for (int i = 0; i < IＰタイプ最大数; i++)
            {
                // Every field is reset and every weapon array allocated first, so types with no
                // matching line are left with zeros and empty names.
                ptＰタイプ[i].s名称 = string.Empty;
                ptＰタイプ[i].iＨＰ = 0;
                ptＰタイプ[i].i武器 = new int[IＰ武器最大数];
                ptＰタイプ[i].s武器名称 = new string[IＰ武器最大数];
                ptＰタイプ[i].i必要ＥＮ = new int[IＰ武器最大数];
                ptＰタイプ[i].i射撃間隔 = new int[IＰ武器最大数];
                ptＰタイプ[i].i回復ＥＮ = new int[IＰ武器最大数];
                ptＰタイプ[i].iリロードタイミング = new int[IＰ武器最大数];

                for (int j = 0; j < IＰ武器最大数; j++)
                {
                    ptＰタイプ[i].i武器[j] = 0;
                    ptＰタイプ[i].s武器名称[j] = string.Empty;
                    ptＰタイプ[i].i必要ＥＮ[j] = 0;
                    ptＰタイプ[i].i射撃間隔[j] = 0;
                    ptＰタイプ[i].i回復ＥＮ[j] = 0;
                    ptＰタイプ[i].iリロードタイミング[j] = 0;
                }
            }

            try
            {
                //ファイルの容量取得
                i容量 = DX.FileRead_size(Sデータフォルダ + "PType.csv");
                // The buffer capacity is the whole file size, so any single line fits in one
                // FileRead_gets call.
                str行分.Capacity = i容量;

                //ファイルを開く
                i開く = DX.FileRead_open(Sデータフォルダ + "PType.csv");

                while (true)
                {
                    //開いたファイルから、１行分読み出しを行う
                    DX.FileRead_gets(str行分, i容量, i開く);
                    //#DX && \"DX （ダブルクォーテーション）を除去する(\"はエスケープシーケンスというらしい)
                    str解析準備 = (str行分.ToString()).Split(',');
                    if (((str解析準備[0]).Replace("\"", string.Empty)).Substring(0, 1) != "#")
                    {
                        ptＰタイプ[i行位置].s名称 = str解析準備[1];
                        ptＰタイプ[i行位置].iＨＰ = int.Parse(str解析準備[2]);

                        // Weapon slot i reads six fields starting at column 3 + 6i, so slot 2 uses
                        // columns 15 to 20; a data line therefore needs at least 21 fields.
                        int wiCount解析準備 = 3;
                        for (int i = 0; i < IＰ武器最大数; i++)
                        {
                            ptＰタイプ[i行位置].i武器[i] = int.Parse(str解析準備[wiCount解析準備]);
                            ptＰタイプ[i行位置].s武器名称[i] = str解析準備[wiCount解析準備 + 1];
                            ptＰタイプ[i行位置].i必要ＥＮ[i] = int.Parse(str解析準備[wiCount解析準備 + 2]);
                            ptＰタイプ[i行位置].i射撃間隔[i] = int.Parse(str解析準備[wiCount解析準備 + 3]);
                            ptＰタイプ[i行位置].i回復ＥＮ[i] = int.Parse(str解析準備[wiCount解析準備 + 4]);
                            ptＰタイプ[i行位置].iリロードタイミング[i] = int.Parse(str解析準備[wiCount解析準備 + 5]);
                            wiCount解析準備 += 6;
                        }

                        i行位置++;
                        // Reading stops as soon as the third data line has been stored.
                        if (i行位置 > IＰタイプ最大数 - 1)
                        {
                            break;
                        }
                    }
                }
                //ファイルを閉じる
                DX.FileRead_close(i開く);

            }
            catch (Exception e)
            {
                // The exception text is shown to the user; the -1 makes GAMELoad and then Main
                // stop.
                System.Windows.Forms.MessageBox.Show("プレイヤータイプデータ読み込み失敗" + "\n" + e.ToString(), "エラー");
                return -1;
            }
            return 0;
        }
        #endregion

        #region 弾ステータスを記述したファイルからプレイヤー弾タイプ構造体に書込む
        /// <summary>
        /// ゲーム途中でプレイヤー弾タイプのデータをロードする
        /// </summary>
        /// <returns></returns>
        static int ReadPBULLETTypeData()
        {
            //まずはテキストファイルを開く
            //テキストを開いたら、カンマだけで区切る
            //構造体にテスト的に書き込んでみる

            //書込み準備、読込み準備
            int i開く = 0;
            // Same reading scheme as ReadPTypeData, filling up to eight bullet types from
            // PBulletType.csv; column 0 is only used for the # test.
            int i容量 = 0;

            int i行位置 = 0;

            System.Text.StringBuilder str行分 = new System.Text.StringBuilder();

            string[] str解析準備;

            //初期化
            for (int i = 0; i < IＰ弾タイプ最大数; i++)
            {
                pbtＰ弾タイプ[i].i到達カウンタ = 0;
                pbtＰ弾タイプ[i].iＨサイズＸ = 0;
                pbtＰ弾タイプ[i].iＨサイズＹ = 0;
                pbtＰ弾タイプ[i].i実半径 = 0;
                pbtＰ弾タイプ[i].i攻撃力 = 0;
                pbtＰ弾タイプ[i].i耐久力 = 0;
                pbtＰ弾タイプ[i].iＧＨ = 0;
                pbtＰ弾タイプ[i].iＳＥ = 0;
            }

            try
            {
                //ファイルの容量取得
                i容量 = DX.FileRead_size(Sデータフォルダ + "PBulletType.csv");
                str行分.Capacity = i容量;

                //ファイルを開く
                i開く = DX.FileRead_open(Sデータフォルダ + "PBulletType.csv");

                while (true)
                {
                    //開いたファイルから、１行分読み出しを行う
                    DX.FileRead_gets(str行分, i容量, i開く);
                    //#DX && \"DX （ダブルクォーテーション）を除去する(\"はエスケープシーケンスというらしい)
                    str解析準備 = (str行分.ToString()).Split(',');
                    if (((str解析準備[0]).Replace("\"", string.Empty)).Substring(0, 1) != "#")
                    {
                        // Columns 1 to 8 map to the struct fields in declaration order, as in the
                        // format example below.
                        pbtＰ弾タイプ[i行位置].i到達カウンタ = int.Parse(str解析準備[1]);
                        pbtＰ弾タイプ[i行位置].iＨサイズＸ = int.Parse(str解析準備[2]);
                        pbtＰ弾タイプ[i行位置].iＨサイズＹ = int.Parse(str解析準備[3]);
                        pbtＰ弾タイプ[i行位置].i実半径 = int.Parse(str解析準備[4]);
                        pbtＰ弾タイプ[i行位置].i攻撃力 = int.Parse(str解析準備[5]);
                        pbtＰ弾タイプ[i行位置].i耐久力 = int.Parse(str解析準備[6]);
                        pbtＰ弾タイプ[i行位置].iＧＨ = int.Parse(str解析準備[7]);
                        pbtＰ弾タイプ[i行位置].iＳＥ = int.Parse(str解析準備[8]);

                        i行位置++;
                        // Stops after the eighth data line.
                        if (i行位置 > IＰ弾タイプ最大数 - 1)
                        {
                            break;
                        }
                    }
                }
                //ファイルを閉じる
                DX.FileRead_close(i開く);

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("プレイヤー弾タイプデータ読み込み失敗" + "\n" + e.ToString(), "エラー");
                return -1;
            }
            #region 書式例
            /*
                （
                到達カウンタ,
                ヒット判定サイズＸ,
                ヒット判定サイズＹ,
                実半径,
                攻撃力,
                耐久力,
                 画像の種類,
                ＳＥの種類）

                10,	   //到達カウンタ
                5,		//ヒット判定サイズＸ
                5,		//ヒット判定サイズＹ
                5,		//実半径
                10,	   //攻撃力
                1,		//耐久力
                0,		//画像の種類
                0		//ＳＥの種類
                */
            #endregion
            return 0;
        }
        #endregion

        #region 敵ステータスを記述したファイルから敵タイプ構造体に書込む
        /// <summary>
        /// ゲーム途中で敵タイプのデータをロードする
        /// </summary>
        /// <returns></returns>
        static int ReadETypeData()
        {
            //まずはテキストファイルを開く
            //テキストを開いたら、カンマだけで区切る
            //構造体にテスト的に書き込んでみる

            //書込み準備、読込み準備
            int i開く = 0;
            // Same reading scheme again, filling up to three enemy types from EType.csv columns 1
            // to 12.
            int i容量 = 0;

            int i行位置 = 0;

            System.Text.StringBuilder str行分 = new System.Text.StringBuilder();

            string[] str解析準備;

            //初期化
            for (int i = 0; i < IＥタイプ最大数; i++)
            {
                etＥタイプ[i].iＧＨ番号 = 0;
                etＥタイプ[i].i移動タイプ = 0;
                etＥタイプ[i].d速度 = 0.0;
                etＥタイプ[i].i移動最大カウンタ = 0;
                etＥタイプ[i].iＨサイズＸ = 0;
                etＥタイプ[i].iＨサイズＹ = 0;
                etＥタイプ[i].i実半径 = 0;
                etＥタイプ[i].i攻撃力 = 0;
                etＥタイプ[i].i攻撃最大カウンタ = 0;
                etＥタイプ[i].iＨＰ = 0;
                etＥタイプ[i].iスコア = 0;
                etＥタイプ[i].i爆発タイプ = 0;
            }

            try
            {
                //ファイルの容量取得
                i容量 = DX.FileRead_size(Sデータフォルダ + "EType.csv");
                str行分.Capacity = i容量;

                //ファイルを開く
                i開く = DX.FileRead_open(Sデータフォルダ + "EType.csv");

                while (true)
                {
                    //開いたファイルから、１行分読み出しを行う
                    DX.FileRead_gets(str行分, i容量, i開く);
                    //#DX && \"DX （ダブルクォーテーション）を除去する(\"はエスケープシーケンスというらしい)
                    str解析準備 = (str行分.ToString()).Split(',');
                    if (((str解析準備[0]).Replace("\"", string.Empty)).Substring(0, 1) != "#")
                    {
                        etＥタイプ[i行位置].iＧＨ番号 = int.Parse(str解析準備[1]);
                        etＥタイプ[i行位置].i移動タイプ = int.Parse(str解析準備[2]);
                        // Speed is the only column parsed as a double; every other column must be
                        // a whole number or the load fails.
                        etＥタイプ[i行位置].d速度 = double.Parse(str解析準備[3]);
                        etＥタイプ[i行位置].i移動最大カウンタ = int.Parse(str解析準備[4]);
                        etＥタイプ[i行位置].iＨサイズＸ = int.Parse(str解析準備[5]);
                        etＥタイプ[i行位置].iＨサイズＹ = int.Parse(str解析準備[6]);
                        etＥタイプ[i行位置].i実半径 = int.Parse(str解析準備[7]);
                        etＥタイプ[i行位置].i攻撃力 = int.Parse(str解析準備[8]);
                        etＥタイプ[i行位置].i攻撃最大カウンタ = int.Parse(str解析準備[9]);
                        etＥタイプ[i行位置].iＨＰ = int.Parse(str解析準備[10]);
                        etＥタイプ[i行位置].iスコア = int.Parse(str解析準備[11]);
                        etＥタイプ[i行位置].i爆発タイプ = int.Parse(str解析準備[12]);


                        i行位置++;
                        // Stops after the third data line.
                        if (i行位置 > IＥタイプ最大数-1)
                        {
                            break;
                        }
                    }
                }
                //ファイルを閉じる
                DX.FileRead_close(i開く);

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("敵タイプデータ読み込み失敗" + "\n" + e.ToString(), "エラー");
                return -1;
            }
            #region 書式例
            /*
             （
                #なんとか情報 行数:敵数
                iＧＨ番号 ,
                i移動タイプ ,
                d速度 ,
                i移動最大カウンタ , 
                iＨサイズＸ ,
                iＨサイズＹ ,
                i実半径 ,
                i攻撃力 ,
                i攻撃最大カウンタ ,
                iＨＰ , 
                iスコア ,
                i爆発タイプ）

                1, //'iＧＨ番号
                0, //'i移動タイプ
                2, //'d速度
                120, //'i移動最大カウンタ
                20, //'iＨサイズＸ
                20, //'iＨサイズＹ
                8, //'i実半径
                10, //'i攻撃力
                120, //'i攻撃最大カウンタ
                100, //'iＨＰ
                5000, //'iスコア
                0 //'i爆発タイプ
                */
            #endregion
            return 0;
        }
        #endregion

        #region セーブ及びゲームの進行、ランキングを記述したファイルから変数に書込む
        /// <summary>
        /// ゲーム途中でセーブデータのデータをロードをする
        /// </summary>
        /// <returns></returns>
        public static int ReadSaveData()
        {
            #region セーブ及びゲームクリアフラグを記述したファイルから変数に書込む
            // Save.dat holds 32-bit integers: the usable type count, then for each of 10 rows a
            // score and 10 glyph indices, giving 111 integers or 444 bytes.
            System.IO.FileStream fs;
            System.IO.BinaryReader br;

            //データが不正だったときのために、あらかじめ初期値を与えておく
            for (int i = 0; i < Iランキング最大数; i++)
            {
                // Name arrays are allocated here, and this is the only place they are created, so
                // this method must run before any ranking code uses names.
                rkランキング[i].iスコア = 0;
                rkランキング[i].i名前 = new int[Iランキング名文字数];
            }
            //読み込み
            try
            {
                using (fs = new System.IO.FileStream(Sアザーフォルダ + "Save.dat", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (br = new System.IO.BinaryReader(fs))
                {
                    // Values are read back in the same order WriteSaveData writes them; row 0's
                    // score also becomes the starting high score.
                    i使用可能Ｐタイプ数 = br.ReadInt32();
                    for (int i = 0; i < Iランキング最大数; i++)
                    {
                        rkランキング[i].iスコア = br.ReadInt32();
                        for (int j = 0; j < Iランキング名文字数; j++)
                        {
                            rkランキング[i].i名前[j] = br.ReadInt32();
                        }
                        //一位の場合、ハイスコアにスコアを移す
                        if (i == 0)
                        {
                            // Row 0 is the top entry, so its score seeds iハイスコア for this session.
                            iハイスコア = rkランキング[i].iスコア;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing file is not an error: one player type is usable, the high score is 0,
                // and every row gets score 0 and a blank name of glyph 29.
                i使用可能Ｐタイプ数 = 1;
                iハイスコア = 0;

                //ランキングのファイルが存在しない場合は、デフォルトを与える
                //このメソッド内で初期化を行う
                for (int i = 0; i < Iランキング最大数; i++)
                {
                    rkランキング[i].iスコア = 0;
                    for (int j = 0; j < Iランキング名文字数; j++)
                    {
                        rkランキング[i].i名前[j] = 29;
                    }
                }

                return 0;
            }
            catch (System.Exception e)
            {
                // Any other exception, such as a file too short for 111 integers, shows a message
                // box and fails the load.
                System.Windows.Forms.MessageBox.Show("セーブデータ読み込み失敗" + "\n" + e.ToString(), "エラー");
                return -1;
            }
            br.Close();
            fs.Close();
            #endregion


            return 0;
        }
        /// <summary>
        /// セーブデータを書き込む
        /// </summary>
        /// <returns></returns>
        public static int WriteSaveData()
        {
            // Writes the same 111-integer layout that ReadSaveData reads, after the usable type
            // count.
            System.IO.FileStream fs;
            System.IO.BinaryWriter bw;

            try
            {
                // FileMode.Create replaces any existing Save.dat completely on each write.
                using (fs = new System.IO.FileStream(Sアザーフォルダ + "Save.dat", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                using (bw = new System.IO.BinaryWriter(fs))
                {
                    bw.Write(i使用可能Ｐタイプ数);
                    for (int i = 0; i < Iランキング最大数; i++)
                    {
                        bw.Write(rkランキング[i].iスコア);
                        for (int j = 0; j < Iランキング名文字数; j++)
                        {
                            bw.Write(rkランキング[i].i名前[j]);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("セーブデータ書き込み失敗" + "\n" + e.ToString(), "エラー");
                return -1;
            }
            //書込みを行った場合は、終了する
            bw.Close();
            fs.Close();


            return 0;
        }
        #endregion

        #endregion

        #region メイン関数
        // プログラムはここから始まります
        static void Main(string[] args)
        {
            //ゲームループ終了フラグ
            bool quit_flag = false;

            //各ＩＦによって遷移する画面を決めるための変数
            int iResult = 0;

            //ランキングの変数
            int iResultRKING = 0;

            //KeyConfigの変数
            int iResultKeyConfig = 0;

            //ウインドウタイトルの設定
            DX.SetMainWindowText("ビット攻撃シミュレータ");

            //ウィンドウの表示（この時点では非ルスクリーンモード）
            DX.ChangeWindowMode(Bデバッグモード ? DX.FALSE : DX.TRUE);
            //ウィンドウのサイズの設定
            DX.SetGraphMode(Iウインドウ幅, Iウインドウ高, 16);//仮想解像度の変更など

            //初期化処理
            if (DX.DxLib_Init() == -1)
            {
                // If the library fails to start, Main returns at once without loading anything.
                return;
            }

            //裏画面にデータを書き込む
            DX.SetDrawScreen(DX.DX_SCREEN_BACK);
            //垂直同期をとらない
            DX.SetWaitVSyncFlag(DX.FALSE);
            //分かりやすくするために、フォントを指定しておく
            DX.ChangeFont("ＭＳ ゴシック");
            //フォントサイズを指定する
            DX.SetFontSize(Iフォントサイズ);

            //ＤＸファイルを読む
            DX.SetUseDXArchiveFlag(DX.TRUE);
            // Lets the DX library look for loaded files inside archives with the dat extension.
            DX.SetDXArchiveExtension("dat");

            //マウスを表示する
            DX.SetMouseDispFlag(DX.TRUE);

            //ゲームの読み込み
            if (GAMELoad() == -1)
            {
                // Load and key-config failures both shut the library down before returning, after
                // any error message has already been shown.
                DX.DxLib_End();
                return;
            }
            //キーコンフィグの初期化
            if (KeyConfigInit() == -1)
            {
                DX.DxLib_End();
                return;
            }
            //ゲームループ
            while (true)
            {
                //ロード画面
                NowLoading();

                //初期化処理
                TitleInit();

                //タイトル画面
                iResult = TitleMain();

                // Result 0 starts play; 2 and 3 open the ranking and key-config screens; anything
                // else, including -1, leaves the outer loop.
                if (iResult == 0)//ゲームスタート
                {
                    // Each pass of this loop runs a fresh ActInit, so an ActMain result of 0
                    // starts a new game. A result of 1 returns to the title, 2 goes to the ranking
                    // screen, and -1 quits.
                    while (true)
                    {
                        //初期化処理
                        if (ActInit() == -1)
                        {
                            quit_flag = true;
                            break;
                        }

                        //ゲームのメイン部分
                        iResult = ActMain();
                        if (iResult == -1)
                        {
                            quit_flag = true;
                            break;
                        }
                        if (iResult == 0)//正常
                        {
                        }
                        else if (iResult == 1)	//ゲームオーバー
                        {
                            break;
                        }
                        else if (iResult == 2)	//ランキングへ
                        {
                            RankingInit();

                            //値の初期化処理
                            iResultRKING = RankingMain();
                            if (iResultRKING == -1)
                            {
                                quit_flag = true;
                                break;
                            }
                            // After the ranking screen, control always goes back to the title, and
                            // only a -1 from RankingMain sets the quit flag.
                            break;
                        }
                    }
                }
                else if (iResult == 2)	//ランキング
                {
                    //ロード画面
                    NowLoading();

                    RankingInit();

                    // Reached from the title, the ranking state was reset by TitleInit, so this
                    // visit only displays scores.
                    iResultRKING = RankingMain();
                    if (iResultRKING == -1)
                    {
                        quit_flag = true;
                        break;
                    }
                }
                else if (iResult == 3)	//キーコンフィグ
                {
                    //ロード画面
                    NowLoading();

                    // A failed save or an Escape press inside KeyConfigMain returns -1 and ends
                    // the program here.
                    iResultKeyConfig = KeyConfigMain();
                    if (iResultKeyConfig == -1)
                    {
                        quit_flag = true;
                        break;
                    }
                }
                else//上記以外=ゲーム終了
                {
                    // The end row (4) and the -1 returned on Escape both reach here and stop the
                    // game.
                    break;
                }
                //ゲームループ終了を検知したら、ループから抜け出す
                if (quit_flag)
                {
                    break;
                }
            }

            //ＤＸライブラリ使用の終了処理
            DX.DxLib_End();
        }
        #endregion
    }
}

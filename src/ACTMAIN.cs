/*
 * Drives the in-game frame loop. ActMain paces frames by busy-waiting on DX.GetNowCount, turns the
 * pad state into newly pressed bits, and passes each frame to the handler for the current iゲーム状態
 * before drawing and playing queued sound effects. EventMain types the script in as文章 one step at
 * a time and decides where a finished event leads. PlayMain advances the clock and every actor and
 * watches for craft unlocks and pausing, and PauseMain runs the two-entry pause menu. The handlers
 * report back through shared static fields (state, input, cursors) and through a nonzero return
 * value, which ends the loop.
 */
using DxLibDLL;

namespace bit_sim
{
    partial class GAME
    {
        #region ゲーム部
        /// <summary>
        /// 1フレームごとの処理をする
        /// ヘッダファイルを書き換えるときは、ここを重点的に行うこと
        /// </summary>
        /// <returns>
        /// -1：終了
        /// 1  ：タイトルへ
        /// 2  ：ランキングへ
        /// </returns>
        static int ActMain()
        {
            // Each frame first busy-waits until D１フレーム時間 ms have passed since the previous frame,
            // and updates iＦＰＳ once at least 1000 ms have gone by. It then sets iエッジ入力 to the bits
            // that are down now but were up last frame: a previous 0x10 and a current 0x11 give
            // 0x01, so a held key counts only once. iResult is written only by EventMain or
            // PauseMain, and the first nonzero value ends the loop.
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

                //ゲーム状態に応じて行う処理
                if (iゲーム状態 == I状態＿イベント)
                {
                    iResult = EventMain();
                }
                else if (iゲーム状態 == I状態＿プレイ)
                {
                    PlayMain();
                }
                else if (iゲーム状態 == I状態＿ポーズ)
                {
                    iResult = PauseMain();
                }
                else if (iゲーム状態 == I状態＿ゲームオーバー)
                {
                    //爆発は続けたまま、一定時間後にゲームオーバーのイベントへ
                    Explode();
                    // While the game-over state lasts, only explosions, popups and DFlash keep
                    // updating; PlayMain is not called, so the player and the enemies stop moving.
                    Popup();
                    DFlash();
                    iオーバーカウンタ++;
                    // If iオーバーカウンタ was 0 when this state began, the game-over event starts
                    // I最大オーバーカウンタ frames later.
                    if (iオーバーカウンタ >= I最大オーバーカウンタ)
                    {
                        EventReady(Iイベント＿ゲームオーバー);
                    }
                }

                //データ描画を行うメソッド
                DrawActScreen();

                //ＳＥを再生する
                seＳＥ.Play();

                // Drawing and sound-effect playback run before the break, so the frame that
                // returns a code is still shown.
                iＦＰＳカウンタ++;
                if (iResult != 0)
                {
                    break;
                }
            }
            //ＢＧＭ終了
            bgmＢＧＭ.Stop(IＢＧＭ＿ステージ１);
            // -1 means the loop ended without a code: Escape was held, or ProcessMessage reported
            // that the window closed or a message error occurred. The stage 1 BGM is stopped on
            // every exit.
            return iResult != 0 ? iResult : -1;
        }

        /// <summary>
        /// イベント中の処理を行うメソッド
        /// 文章を１文字ずつ表示し、文章中の記号を命令として扱う
        /// G番号の行：表情表示　C：窓消去　@：改行　B：キー待ち　E：イベント終了
        /// </summary>
        /// <returns>
        /// 0：継続　1：タイトルへ　2：ランキングへ
        /// </returns>
        static int EventMain()
        {
            string s行;
            char c文字;

            //キー待ち
            if (bキーウェイトフラグ == true)
            {
                // Only a new press of the configured decide key ends the wait. No text advances
                // while the wait lasts.
                if ((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0)
                {
                    bキーウェイトフラグ = false;
                    seＳＥ.FlagOn(IＳＥ＿決定);
                }
                return 0;
            }

            //イベント終了時の遷移
            if (bイベント終了フラグ == true)
            {
                // After the script reaches 'E', every frame lands here until the state changes.
                // The start event and both unlock events return to play, but only the start event
                // starts the stage BGM.
                if (iイベント番号 == Iイベント＿スタート)
                {
                    iゲーム状態 = I状態＿プレイ;
                    bgmＢＧＭ.Play(IＢＧＭ＿ステージ１);
                }
                else if (iイベント番号 == Iイベント＿解除１ || iイベント番号 == Iイベント＿解除２)
                {
                    iゲーム状態 = I状態＿プレイ;
                }
                else if (iイベント番号 == Iイベント＿ゲームオーバー)
                {
                    // After a game over, a score that misses the ranking returns 1 (title). A
                    // score that qualifies starts the ranking event, and the end of that event
                    // returns 2.
                    if (RankingCheck() == false)
                    {
                        return 1;
                    }
                    EventReady(Iイベント＿ランキング);
                }
                else if (iイベント番号 == Iイベント＿ランキング)
                {
                    return 2;
                }
                return 0;
            }

            //1文字表示時間ごとに1文字進める
            i文字表示カウンタ++;
            // The script advances one step every I文字表示時間 frames: with a value of 3, steps fall on
            // the 3rd, 6th and 9th frames.
            if (i文字表示カウンタ < I文字表示時間)
            {
                return 0;
            }
            i文字表示カウンタ = 0;

            // Script lines must not be empty, because Substring(0, 1) and the indexing below both
            // need a first character.
            s行 = as文章[i参照行位置];
            //表情の行
            if (i参照文字位置 == 0 && s行.Substring(0, 1) == "G")
            {
                // A G line is recognised only at its start. The rest of the line is parsed as the
                // face number ("G3" gives 3), and the whole line is used up in one step that shows
                // no character. int.Parse throws if the rest is not a number.
                iイベントＣタイプ = int.Parse(s行.Substring(1));
                bキャラ表示フラグ = true;
                i参照行位置++;
                return 0;
            }

            c文字 = s行[i参照文字位置];
            i参照文字位置++;
            // Reaching the end of a script line only moves the read position. The text box starts
            // a new row only on '@' or on overflow, so one row can continue across script lines.
            if (i参照文字位置 >= s行.Length)
            {
                i参照行位置++;
                i参照文字位置 = 0;
            }

            switch (c文字)
            {
                case 'C':	//窓消去
                    // Empties all Iテキストバッファ高 rows and returns the cursor to the top left.
                    for (int i = 0; i < Iテキストバッファ高; i++)
                    {
                        sテキストバッファ[i] = string.Empty;
                    }
                    i描画カーソルＸ = 0;
                    i描画カーソルＹ = 0;
                    break;
                case '@':	//改行
                    Kaigyou();
                    break;
                case 'B':	//キー待ち
                    bキーウェイトフラグ = true;
                    break;
                case 'E':	//イベント終了
                    bイベント終了フラグ = true;
                    break;
                default:
                    //１行の文字数を超えたら改行
                    if (i描画カーソルＸ >= Iテキストバッファ幅)
                    {
                        Kaigyou();
                    }
                    sテキストバッファ[i描画カーソルＹ] += c文字;
                    i描画カーソルＸ++;
                    break;
            }
            return 0;
        }

        /// <summary>
        /// プレイ中の処理を行うメソッド
        /// </summary>
        static void PlayMain()
        {
            //時間計測
            i時間カウンタ++;
            // i時間カウンタ counts frames. Every I最大時間カウンタ frames add one second, and 60 seconds roll
            // over into a minute.
            if (i時間カウンタ >= I最大時間カウンタ)
            {
                i時間カウンタ = 0;
                i時間秒++;
                if (i時間秒 >= 60)
                {
                    i時間秒 = 0;
                    i時間分++;
                }
            }

            // The player and player bullets move first, then enemies appear and move. Hit_Enemy
            // then checks hits against this frame's positions, before explosions, popups and
            // flashes update.
            P_Act();
            PBullet_Act();
            E_Appearance();
            E_Act();
            Hit_Enemy();
            Explode();
            Popup();
            DFlash();

            //撃破された時はゲームオーバーの処理に任せる
            if (iゲーム状態 != I状態＿プレイ)
            {
                return;
            }

            //スコアが解除スコアに届いたら、次の機体を使用可能にしてセーブする
            if (i使用可能Ｐタイプ数 < IＰタイプ最大数 && iスコア >= IＰタイプ解除スコア[i使用可能Ｐタイプ数 - 1])
            {
                // The next craft's threshold is IＰタイプ解除スコア[i使用可能Ｐタイプ数 - 1]. With 1 craft usable,
                // reaching entry 0 makes 2 usable, saves, and starts 解除１; the next threshold gives
                // 3 crafts and 解除２. At most one unlock happens per frame, and pausing is not
                // checked in that frame.
                i使用可能Ｐタイプ数++;
                WriteSaveData();
                EventReady(i使用可能Ｐタイプ数 == 2 ? Iイベント＿解除１ : Iイベント＿解除２);
            }
            //ポーズ
            else if ((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿ポーズ]) != 0)
            {
                iゲーム状態 = I状態＿ポーズ;
                // The menu has position 0 (back to play) and position 1 (title).
                iカーソル位置 = 0;
                i最大カーソル位置 = 1;
            }
        }

        /// <summary>
        /// ポーズ中の処理を行うメソッド
        /// </summary>
        /// <returns>
        /// 0：継続　1：タイトルへ
        /// </returns>
        static int PauseMain()
        {
            //上下カーソル変更
            if ((iエッジ入力 & 0x01) != 0)
            {
                // Uses DxLib's direction bits directly rather than the key config: down (0x01)
                // passes +1 and up (0x08) passes -1 to Zougen, with i最大カーソル位置 as the limit.
                Zougen(ref iカーソル位置, 1, i最大カーソル位置);
            }
            if ((iエッジ入力 & 0x08) != 0)
            {
                Zougen(ref iカーソル位置, -1, i最大カーソル位置);
            }

            //決定ボタンが押されるか
            if ((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0)
            {
                // PlayMain is not called while paused, so the play clock and every actor stay
                // frozen; only this menu reads input.
                seＳＥ.FlagOn(IＳＥ＿決定);
                //ゲームに戻る
                if (iカーソル位置 == 0)
                {
                    iゲーム状態 = I状態＿プレイ;
                }
                //タイトルに戻る
                else
                {
                    // Returning 1 ends ActMain, which stops the stage BGM.
                    return 1;
                }
            }
            return 0;
        }
        #endregion
    }
}

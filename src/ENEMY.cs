/*
 * Holds one slot of an enemy table, filled by Init from its GAME type-table entry and then driven
 * each frame by Move, Shot, Draw and DrawStatus. Each of those does nothing while the in-use flag
 * is 0. Move advances the movement and appearance counters and frees the slot when the enemy
 * leaves the field, and Damage frees it when HP reaches 0. Freeing lowers the live count the
 * caller passes by reference, and Move, Draw and DrawStatus add one to the processed count for
 * each active enemy.
 */
using System;
using DxLibDLL;

namespace bit_sim
{
	/// <summary>
	/// 敵の動きを司る
	/// </summary>
	class ENEMY
	{
		/*** フィールド ***/
		public int i使用中フラグ = 0;	//0:未使用 1:使用中
		private double dＸ = 0;			//X座標
		private double dＹ = 0;			//Y座標
		private double d速度 = 0;		//敵の移動速度
		private double d速度Ｘ = 0;		//敵の移動速度
		private double d速度Ｙ = 0;		//敵の移動速度
		private int iタイプ = 0;		//敵の種類
		private int iＨＰ = 0;			//HP
		private int i番号 = 0;			//敵管理テーブルの配列番号
		private int iＩＤ = 0;			//インスタンス生成順に与えられる固有値
		private int iＧＨ番号 = 0;		//画像データ
		private int i移動タイプ = 0;	//0:ランダム移動1:画面の端から端を移動
		private int i移動カウンタ = 0;	//移動用のカウンタ
		private int i攻撃カウンタ = 0;	//攻撃用のカウンタ
		private int i登場カウンタ = 0;	//登場演出用　０～

		/***************************
		 * パブリックメソッド 
		 ***************************/
		//敵の使用中フラグ取得
		public int GetValidFlag()
		{
			return i使用中フラグ;
		}

		//敵のX座標取得
		public double GetX()
		{
			return dＸ;
		}

		//敵のY座標取得
		public double GetY()
		{
			return dＹ;
		}

		//敵の種類取得
		public int GetMyType()
		{
			return iタイプ;
		}

		//敵のHP取得
		public int GetHP()
		{
			return iＨＰ;
		}

		//敵の半径取得
		public int GetRadius()
		{
			// The collision radius comes from the type table's own field, separate from the
			// half-sizes used to place the sprite.
			return GAME.etＥタイプ[iタイプ].i実半径;
		}

		//敵のID取得
		public int GetID()
		{
			return iＩＤ;
		}

		//敵の出現演出が終了しているかを取得
		public bool GetAppearanceFlag()
		{
			// Becomes true once the appearance counter reaches GAME.I登場最大カウンタ; Move clamps the
			// counter there, so it stays true until Init resets it.
			if(i登場カウンタ >= GAME.I登場最大カウンタ){return true;}
			else{return false;}
		}

		//敵の使用中フラグ設定
		public void SetValidFlag(int wi使用中フラグ)
		{
			i使用中フラグ = wi使用中フラグ;
		}

		//敵の初期化
		public void Init(double wdＸ,double wdＹ,int wiタイプ, int wi番号,int wiＩＤ)
		{
			this.iタイプ = wiタイプ;
			i使用中フラグ = 1;
			dＸ = wdＸ;
			dＹ = wdＹ;
			iＨＰ = GAME.etＥタイプ[iタイプ].iＨＰ;
			iＧＨ番号 = GAME.etＥタイプ[iタイプ].iＧＨ番号;
			i移動タイプ = GAME.etＥタイプ[iタイプ].i移動タイプ;
			i番号 = wi番号;
			iＩＤ = wiＩＤ;
			i移動カウンタ = 0;
			i攻撃カウンタ = 0;
			i登場カウンタ = 0;
			d速度 = GAME.etＥタイプ[iタイプ].d速度;
			// Called with true so a direction exists before the first Move; because the movement
			// counter is still 0 then, that first Move rolls a direction again before any motion.
			this.MovePattern(true);
		}

		//敵ごとの移動パターン
		private void MovePattern(bool 初期化フラグ)
		{
			switch(i移動タイプ)
			{
				case 0:	//ランダム移動タイプ
					MoveType0(初期化フラグ);
				break;

				case 1:	//画面の端から端を移動タイプ
					MoveType1(初期化フラグ);
				break;
			}
		}

		//敵の移動
		//引数　：　処理数　：敵の生存数
		public void Move(ref int i処理数, ref int i使用数)
		{
			if(i使用中フラグ==1)
			{
				this.MovePattern(false);

				//移動用のカウンタを加算、リミットを超えたら0に戻る
				i移動カウンタ++;
				// The counter cycles from 0 to max−1, and wrapping back to 0 is what makes the
				// move patterns pick a new direction.
				if(i移動カウンタ >= GAME.etＥタイプ[iタイプ].i移動最大カウンタ){i移動カウンタ=0;}
				
				//登場演出用のカウンタを加算、リミットを超えたらリミットで固定
				i登場カウンタ++;
				if(i登場カウンタ > GAME.I登場最大カウンタ){i登場カウンタ=GAME.I登場最大カウンタ;}

				//座標が画面を超えたら使用中フラグをたたむ
				//画面サイズ500*500だから
				if(dＸ < 0 || dＸ > GAME.I画面幅 || dＹ < 0 || dＹ > GAME.I画面高)
				{
					i使用中フラグ = 0;
					i使用数 -= 1;
				}
				i処理数 += 1;
			}
		}

		//ランダムな方向に移動
		private void MoveType0(bool b初期化フラグ)
		{
			if(b初期化フラグ || i移動カウンタ==0)
			{
				//乱数で移動方向を決定
				d速度Ｘ = Math.Pow(-1,DX.GetRand(1)) * (d速度 + (DX.GetRand((int)d速度))); 
				d速度Ｙ = Math.Pow(-1,DX.GetRand(1)) * (d速度 + (DX.GetRand((int)d速度))); 
			}else{
				//移動カウンタが半分未満のときだけ移動
				if(i移動カウンタ < GAME.etＥタイプ[iタイプ].i移動最大カウンタ/2)
				{
					dＸ += d速度Ｘ;
					dＹ += d速度Ｙ;
				}
			}
		}

		//画面の端から端まで真っ直ぐ移動
		private void MoveType1(bool b初期化フラグ)
		{
			if(b初期化フラグ || i移動カウンタ==0)
			{
				//乱数で移動方向を決定
				d速度Ｘ = Math.Pow(-1,DX.GetRand(1)) * (d速度 + (DX.GetRand((int)d速度))); 
				d速度Ｙ = Math.Pow(-1,DX.GetRand(1)) * (d速度 + (DX.GetRand((int)d速度))); 
			}else{
				// Unlike type 0 there is no pause, but the direction is still re-rolled each time
				// the counter wraps.
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
			}
		}

		//敵の攻撃
		public void Shot()
		{
			if(i使用中フラグ==1 && GetAppearanceFlag())
			{
				i攻撃カウンタ++;
				// After the appearance has finished, damage is applied to the player directly
				// every i攻撃最大カウンタ frames.
				if(i攻撃カウンタ >= GAME.etＥタイプ[iタイプ].i攻撃最大カウンタ)
				{
					GAME.P_Damage(GAME.etＥタイプ[iタイプ].i攻撃力);
					i攻撃カウンタ = 0;	//最大時に攻撃してカウンタを戻す
				}
			}
		}

		//敵にダメージ与える
		public void Damage(int iダメージ, ref int i使用数)
		{
			if(i使用中フラグ == 1)
			{
					iＨＰ -= iダメージ;
					if(iＨＰ <= 0)
					{
						iＨＰ = 0;	//iＨＰ は負の数を超えて減少しないようにするため
						GAME.ScoreAdd(GAME.etＥタイプ[iタイプ].iスコア);
						GAME.ExplosionAdd(dＸ,dＹ,GAME.etＥタイプ[iタイプ].i爆発タイプ);
						this.i使用中フラグ = 0;
						i使用数 -= 1;
					}
					// The hit sound is flagged on every hit, whether or not it is lethal.
					GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｅダメージ);
			}
		}

		//敵の描画
		public void Draw(ref int i処理数)
		{
			if(i使用中フラグ==1)
			{
				double dbl比 = 0;
				double dbl比Ｘ = 0;
				double dbl比Ｙ = 0;
				int i画像番号 = 0;	//0:通常 1:攻撃直前
				if(this.GetAppearanceFlag())
				{
					// The second image is shown during the last 10 frames before an attack.
					if(i攻撃カウンタ < GAME.etＥタイプ[iタイプ].i攻撃最大カウンタ - 10){i画像番号 = 0;}
					else{i画像番号 = 1;}
					// The map base offsets place field coordinates on screen; the same offsets
					// are used in every draw here.
					DX.DrawGraph(GAME.IマップベースＸ+(int)(dＸ-GAME.etＥタイプ[iタイプ].iＨサイズＸ),GAME.IマップベースＹ+(int)(dＹ-GAME.etＥタイプ[iタイプ].iＨサイズＹ),GAME.i敵ＧＨ[iＧＨ番号,i画像番号],1);
				}else{
					// The sprite grows around its centre; for example, counter 15 of 30 gives
					// ratio 0.5, so it is drawn at half its half-sizes.
					dbl比 = (double)i登場カウンタ/GAME.I登場最大カウンタ;
					dbl比Ｘ = GAME.etＥタイプ[iタイプ].iＨサイズＸ*dbl比;
					dbl比Ｙ = GAME.etＥタイプ[iタイプ].iＨサイズＹ*dbl比;
					DX.DrawExtendGraph(GAME.IマップベースＸ+(int)(dＸ-dbl比Ｘ),GAME.IマップベースＹ+(int)(dＹ-dbl比Ｙ),GAME.IマップベースＸ+(int)(dＸ+dbl比Ｘ),GAME.IマップベースＹ+(int)(dＹ+dbl比Ｙ),GAME.i敵ＧＨ[iＧＨ番号,i画像番号],1);
				}
				i処理数 += 1;
			}
		}

		//敵のステータスの描画
		public void DrawStatus(ref int i処理数)
		{
			if(i使用中フラグ==1)
			{
				DX.DrawGraph(GAME.IマップベースＸ+(int)(dＸ-26),GAME.IマップベースＹ+(int)(dＹ-GAME.etＥタイプ[iタイプ].iＨサイズＹ-22),GAME.i汎用ＧＨ[GAME.IＧＨ汎＿Ｅパワー枠],0);
				// The gauge width is 50*HP/maxHP pixels with integer division; for example, 30 of
				// 40 HP gives 37.
				DX.DrawRectGraph(GAME.IマップベースＸ+(int)(dＸ-25),GAME.IマップベースＹ+(int)(dＹ-GAME.etＥタイプ[iタイプ].iＨサイズＹ-20),0,0,50*iＨＰ/GAME.etＥタイプ[iタイプ].iＨＰ,10,GAME.i汎用ＧＨ[GAME.IＧＨ汎＿Ｅパワーゲージ],0,0);
				i処理数 += 1;
			}
		}

	}
}

/*
 * Moves one pooled player bullet in a straight line from its launch point to its target over the
 * type's i到達カウンタ ticks. It then carries on at the same speed for as many ticks again before it is
 * retired. GetAttackFlag marks the one tick on which it arrives, and Damage wears down its
 * durability. Draw shrinks the bullet as it travels and splits the drawing into a before-target
 * pass and an after-target pass.
 */
using DxLibDLL;

namespace bit_sim
{
    class PBULLET
    {
        private int iタイプ = 0;

        public int i使用中フラグ = DX.FALSE;
        private double dＸ = 0;
        private double dＹ = 0;
        private double dＥＸ = 0;
        private double dＥＹ = 0;
        private double d速度Ｘ = 0;
        private double d速度Ｙ = 0;
        private int iカウンタ = 0;

        private int i耐久力 = 0;

        public int GetValidFlag()
        {
            return i使用中フラグ;
        }
        public double GetX()
        {
            return dＸ;
        }
        public double GetY()
        {
            return dＹ;
        }
        public int GetMyType()
        {
            return iタイプ;
        }

        public bool GetAttackFlag()
        {
            // This is true only on the exact arrival tick, so any check keyed on it fires on that
            // single tick.
            if (iカウンタ == GAME.pbtＰ弾タイプ[iタイプ].i到達カウンタ)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public void SetValidFlag(int wi使用中フラグ)
        {
            i使用中フラグ = wi使用中フラグ;
        }


        public void Init(double wdＸ, double wdＹ, double wdＥＸ, double wdＥＹ, int wiタイプ)
        {
            iタイプ = wiタイプ;

            i使用中フラグ = DX.TRUE;
            dＸ = wdＸ;
            dＹ = wdＹ;
            dＥＸ = wdＥＸ;
            dＥＹ = wdＥＹ;


            // The per-tick speed covers the launch-to-target distance in i到達カウンタ ticks; for
            // example, 300 px over 30 ticks is 10 px per tick.
            d速度Ｘ = (wdＥＸ - wdＸ) / GAME.pbtＰ弾タイプ[iタイプ].i到達カウンタ;
            d速度Ｙ = (wdＥＹ - wdＹ) / GAME.pbtＰ弾タイプ[iタイプ].i到達カウンタ;


            iカウンタ = 0;

            i耐久力 = GAME.pbtＰ弾タイプ[iタイプ].i耐久力;

            GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｐ弾[GAME.pbtＰ弾タイプ[iタイプ].iＳＥ]);

        }

        public void Move(ref int wi処理数, ref int wi使用数)
        {
            if (i使用中フラグ == DX.TRUE)
            {

                dＸ = dＸ + d速度Ｘ;
                dＹ = dＹ + d速度Ｙ;

                iカウンタ++;

                // With an arrival count of 30, the bullet stays active through counter 60 and
                // retires on its 61st move.
                if (iカウンタ > GAME.pbtＰ弾タイプ[iタイプ].i到達カウンタ * 2)
                {
                    i使用中フラグ = DX.FALSE;
                    wi使用数 = wi使用数 - 1;
                }

                wi処理数 = wi処理数 + 1;


            }
        }


        public void Damage(ref int i使用数)
        {

            if (i使用中フラグ == DX.TRUE)
            {

                // Each hit removes one point of durability, and the slot is released once it
                // reaches 0.
                i耐久力--;

                if (i耐久力 <= 0)
                {
                    i使用中フラグ = DX.FALSE;
                    i使用数 = i使用数 - 1;



                }
            }
        }




        public void Draw(ref int i処理数, bool b手前フラグ)
        {
            double dＤｘ = 0;
            double dＤｙ = 0;
            double d倍率 = 0;

            if (i使用中フラグ == DX.TRUE)
            {
                // The front pass draws bullets still on their way to the target, and the back pass
                // draws those already past it, so the caller can layer other sprites between the
                // two.
                if ((b手前フラグ == true && iカウンタ <= GAME.pbtＰ弾タイプ[iタイプ].i到達カウンタ) ||
                    (b手前フラグ == false && iカウンタ > GAME.pbtＰ弾タイプ[iタイプ].i到達カウンタ))
                {
                    // The scale is 2 at launch, 1 on arrival, and keeps shrinking toward 0 after
                    // that; at counter 15 of 30 it is 1.5.
                    d倍率 = 2 - (double)iカウンタ / GAME.pbtＰ弾タイプ[iタイプ].i到達カウンタ;


                    dＤｘ = GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ * d倍率;
                    dＤｙ = GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ * d倍率;

                    // The map base offsets map field coordinates to the screen's play area.
                    DX.DrawExtendGraph(GAME.IマップベースＸ + (int)(dＸ - dＤｘ), GAME.IマップベースＹ + (int)(dＹ - dＤｙ), GAME.IマップベースＸ + (int)(dＸ + dＤｘ), GAME.IマップベースＹ + (int)(dＹ + dＤｙ), GAME.iＰ弾ＧＨ[GAME.pbtＰ弾タイプ[iタイプ].iＧＨ], DX.TRUE);
                }


                // Every active bullet is counted, even when this pass does not draw it.
                i処理数 = i処理数 + 1;
            }


        }

    }
}

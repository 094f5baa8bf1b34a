/*
 * Runs one pooled explosion sprite. Init claims the slot at a position with a random launch
 * velocity and flags the explosion sound. Explode then moves it each tick under a downward pull
 * until its counter expires, and Draw renders a fading animation frame. Callers pass their
 * processed and in-use counters by reference, so one pass over the pool keeps both tallies.
 */
using DxLibDLL;

namespace bit_sim
{
    class EXPLOSION
    {

        public int i使用中フラグ = DX.FALSE;
        private double dＸ = 0;
        private double dＹ = 0;
        private double d速度Ｘ = 0;
        private double d速度Ｙ = 0;
        private double d加速度 = 0;
        private int iタイプ = 0;


        private int iカウンタ = 0;


        public int GetValidFlag()
        {
            return i使用中フラグ;
        }
        public int GetMyType()
        {
            return iタイプ;
        }
        public void SetValidFlag(int wi使用中フラグ)
        {
            i使用中フラグ = wi使用中フラグ;
        }


        public void Init(double wdＸ, double wdＹ, int wiタイプ)
        {
            iタイプ = wiタイプ;

            i使用中フラグ = DX.TRUE;
            dＸ = wdＸ;
            dＹ = wdＹ;


            d速度Ｘ = (DX.GetRand(400) - 200) / 100;
            d速度Ｙ = -DX.GetRand(300) / 100;
            // GetRand(10) gives 0 to 10, so the acceleration is 0.00 to 0.10 per tick; it is added
            // to the y speed each tick, so the piece arcs back down.
            d加速度 = DX.GetRand(10) / 100.0;

            iカウンタ = 0;

            GAME.seＳＥ.FlagOn(GAME.IＳＥ＿爆発);
        }

        public void Explode(ref int i処理数, ref int i使用数)
        {
            if (i使用中フラグ == DX.TRUE)
            {

                dＸ = dＸ + d速度Ｘ;
                dＹ = dＹ + d速度Ｙ;
                d速度Ｙ = d速度Ｙ + d加速度;

                iカウンタ++;
                if (iカウンタ >= GAME.I爆発最大カウンタ)
                {
                    i使用中フラグ = DX.FALSE;
                    i使用数 = i使用数 - 1;
                }

                // The processed count still rises on the tick the explosion expires.
                i処理数 = i処理数 + 1;


            }
        }

        public void Draw(ref int i処理数)
        {
            int i;

            if (i使用中フラグ == DX.TRUE)
            {
                // Opacity falls from 255 at counter 0 toward 128 at the last tick; if the maximum
                // were 60, counter 30 would give 128 + 127 * 30 / 60 = 191.
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128 + 127 * (GAME.I爆発最大カウンタ - iカウンタ) / GAME.I爆発最大カウンタ);
                // Each animation frame is shown for 10 ticks.
                i = iカウンタ / 10;

                DX.DrawGraph(GAME.IマップベースＸ + (int)(dＸ - GAME.IＥＸＨサイズＸ), GAME.IマップベースＹ + (int)(dＹ - GAME.IＥＸＨサイズＹ), GAME.i爆発ＧＨ[iタイプ, i], DX.TRUE);
                // Blending is reset so later draws are not translucent.
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);

                i処理数 = i処理数 + 1;


            }
        }


    }
}

/*
 * Shows a rising number with an icon beside it, from a pooled slot, for a fixed number of ticks.
 * Init places it, and Move lifts it one pixel per tick and frees the slot once the counter reaches
 * Iポップ最大カウンタ. Draw renders the digits and puts the icon 110 px to their right.
 */
using DxLibDLL;

namespace bit_sim
{
    class POP
    {

        public int i使用中フラグ = DX.FALSE;
        private int iＸ = 0;
        private int iＹ = 0;
        private int iタイプ = 0;

        private int i数値 = 0;

        private int iカウンタ = 0;

        public int GetValidFlag()
        {
            return i使用中フラグ;
        }

        public void SetValidFlag(int wi使用中フラグ)
        {
            i使用中フラグ = wi使用中フラグ;
        }


        public void Init(int wiＸ, int wiＹ, int wiタイプ, int wi数値)
        {

            i使用中フラグ = DX.TRUE;
            iＸ = wiＸ;
            iＹ = wiＹ;
            iタイプ = wiタイプ;
            i数値 = wi数値;

            iカウンタ = 0;
        }


        public void Move(ref int i処理数, ref int i使用数)
        {

            if (i使用中フラグ == DX.TRUE)
            {
                iＹ--;

                iカウンタ++;
                if (iカウンタ >= GAME.Iポップ最大カウンタ)
                {
                    i使用中フラグ = DX.FALSE;
                    i使用数 = i使用数 - 1;
                }

                i処理数 = i処理数 + 1;

            }
        }

        public void Draw(ref int i処理数)
        {
            if (i使用中フラグ == DX.TRUE)
            {
                NumDraw(i数値, GAME.IマップベースＸ + iＸ, GAME.IマップベースＹ + iＹ, 5);
                DX.DrawGraph(GAME.IマップベースＸ + iＸ + 110, GAME.IマップベースＹ + iＹ, GAME.iポップＧＨ[iタイプ], DX.TRUE);
                i処理数 = i処理数 + 1;
            }
        }


        private static void NumDraw(int i数値, int iＸ, int iＹ, int i最大桁数)
        {
            int iカウント = 0;
            int i一時 = 0;

            // iカウント is the digit count minus one: 305 gives 2, while 0 gives 0, so zero still
            // draws one digit.
            for (int i = 10; i <= i数値; i *= 10) { iカウント++; }
            for (int i = 0; i < i最大桁数; i++)
            {
                // Digits are drawn right-aligned starting from the lowest, and drawing stops after
                // the number's own digits; for example, 305 in 5 places fills slots 2 to 4 with 3,
                // 0 and 5. A value with more digits than i最大桁数 loses its upper digits.
                if (i > iカウント) { return; }
                i一時 = i数値 % 10;
                DX.DrawGraph(iＸ + (i最大桁数 - 1 - i) * GAME.I数値画像幅, iＹ, GAME.i数字ＧＨ[i一時], DX.TRUE);
                i数値 /= 10;
            }
        }        
    }
}

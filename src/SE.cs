using DxLibDLL;

namespace bit_sim
{
	/// <summary>
	/// SEに関するクラス / Class for SE
	/// </summary>
    class SE
    {
        /// <summary>
        /// SE用ハンドル / SE Handle
        /// </summary>
        private int[] iＳＥＳＨ = new int[GAME.IＳＥＳＨ最大数];
        /// <summary>
        /// Sounds requested during a frame are flagged and played together in Play(), so repeated
        /// requests in one frame play only once.
        /// </summary>
        private bool[] bＳＥフラグ = new bool[GAME.IＳＥＳＨ最大数];
        /// <summary>
        /// Without the overlap flag, replaying a sound that is already playing restarts it instead
        /// of layering another copy.
        /// </summary>
        private bool[] b発音重複フラグ = new bool[GAME.IＳＥＳＨ最大数];

        public SE()
        {
            for (int i = 0; i < GAME.IＳＥＳＨ最大数; i++)
            {
                bＳＥフラグ[i] = false;
                b発音重複フラグ[i] = false;
            }

        }

        /// <summary>
        /// 読み込み用メソッド / method for loading
        /// </summary>
        /// <param name="iＩＤＸ">SE番号 / SE Number</param>
        /// <param name="sパス">パス / PATH</param>
        public void Load(int iＩＤＸ, string sパス)
        {
            iＳＥＳＨ[iＩＤＸ] = DX.LoadSoundMem(sパス);
        }

        /// <summary>
        /// フラグオンメソッド / method for set flag
        /// </summary>
        /// <param name="iＳＥ番号">SE番号 / SE Number</param>
        public void FlagOn(int iＳＥ番号)
        {
            // Only sets the flag; the sound plays when Play() is next called.
            bＳＥフラグ[iＳＥ番号] = true;
        }

        /// <summary>
        /// 効果音発音用メソッド / method for play SE
        /// </summary>
        public void Play()
        {
            for (int i = 0; i < GAME.IＳＥＳＨ最大数; i++)
            {
                if (bＳＥフラグ[i] == true)
                {
                    if (DX.CheckSoundMem(iＳＥＳＨ[i]) == 1)
                    {
                        if (b発音重複フラグ[i] == false)
                        {
                            DX.StopSoundMem(iＳＥＳＨ[i]);
                        }
                    }
                    DX.PlaySoundMem(iＳＥＳＨ[i], DX.DX_PLAYTYPE_BACK);
                    bＳＥフラグ[i] = false;
                }
            }
        }

        /// <summary>
        /// 効果音指定発音メソッド / method for play specify SE
        /// </summary>
        /// <param name="iＳＥ番号">効果音番号 / SE number</param>
        public void Play(int iＳＥ番号)
        {
            if (DX.CheckSoundMem(iＳＥＳＨ[iＳＥ番号]) == 1)
            {
                if (b発音重複フラグ[iＳＥ番号] == false)
                {
                    DX.StopSoundMem(iＳＥＳＨ[iＳＥ番号]);
                }
            }
            DX.PlaySoundMem(iＳＥＳＨ[iＳＥ番号], DX.DX_PLAYTYPE_BACK);
        }

        /// <summary>
        /// 効果音発音停止メソッド / method for stop SE
        /// </summary>
        public void Stop()
        {
            for (int i = 0; i < GAME.IＳＥＳＨ最大数; i++)
            {
                if (DX.CheckSoundMem(iＳＥＳＨ[i]) == 1)
                {
                    DX.StopSoundMem(iＳＥＳＨ[i]);
                }
            }
        }

        /// <summary>
        /// 効果音指定発音停止メソッド / method for stop specify SE
        /// </summary>
        /// <param name="iＳＥ番号">効果音番号 / SE number</param>
        public void Stop(int iＳＥ番号)
        {
            DX.StopSoundMem(iＳＥＳＨ[iＳＥ番号]);
        }

        public void SetOverlapFlag(bool wb発音重複フラグ, int wiＩＤＸ)
        {
            b発音重複フラグ[wiＩＤＸ] = wb発音重複フラグ;
        }
    }
}

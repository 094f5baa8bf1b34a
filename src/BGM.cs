using DxLibDLL;

namespace bit_sim
{
	/// <summary>
	/// BGMに関するクラス / Class for BGM
	/// </summary>
    class BGM
    {
        /// <summary>
        /// BGM用ハンドル / BGM Handle
        /// </summary>
        private int[] iＢＧＭＳＨ = new int[GAME.IＢＧＭＳＨ最大数];

        /// <summary>
        /// 読み込み用メソッド / method for loading
        /// </summary>
        /// <param name="iＩＤＸ">BGM番号 / BGM Number</param>
        /// <param name="sパス">パス / PATH</param>
        public void Load(int iＩＤＸ, string sパス)
        {
            iＢＧＭＳＨ[iＩＤＸ] = DX.LoadSoundMem(sパス);
        }

        /// <summary>
        /// 演奏メソッド / method for play
        /// </summary>
        /// <param name="iＢＧＭ番号">曲番号 / BGM Number</param>
        public void Play(int iＢＧＭ番号)
        {

            // Stopping every track first keeps only one BGM looping at a time; without it,
            // switching tracks would layer both.
            Stop();
            DX.PlaySoundMem(iＢＧＭＳＨ[iＢＧＭ番号], DX.DX_PLAYTYPE_LOOP);

        }

        /// <summary>
        /// 指定位置再生メソッド / method for Play(BGM Handle, PlayPosition)
        /// </summary>
        public void Play(int iＢＧＭ番号, int i再生位置)
        {

            Stop();

            // The position must be set before playing, and PlaySoundMem gets TopPositionFlag 0 so
            // it resumes from that point instead of rewinding to the start.
            DX.SetCurrentPositionSoundMem(i再生位置, iＢＧＭＳＨ[iＢＧＭ番号]);
            DX.PlaySoundMem(iＢＧＭＳＨ[iＢＧＭ番号], DX.DX_PLAYTYPE_LOOP,0);
   
        }
        
        /// <summary>
        /// 全曲停止メソッド / Method for Stooping all BGM
        /// </summary>
        public void Stop()
        {
            // The bound is the handle array's size; only indices 0 and 1 are valid for
            // Load, Play and Stop.
            for (int i = 0; i < GAME.IＢＧＭＳＨ最大数; i++)
            {
                if (DX.CheckSoundMem(iＢＧＭＳＨ[i]) == 1)
                {
                    DX.StopSoundMem(iＢＧＭＳＨ[i]);
                }
            }
        }

        /// <summary>
        /// 指定曲停止メソッド / Method for Stooping specify BGM 
        /// </summary>
        public void Stop(int iＢＧＭ番号)
        {
            DX.StopSoundMem(iＢＧＭＳＨ[iＢＧＭ番号]);
        }

        /// <summary>
        /// ループ位置設定メソッド / method for setting loop position
        /// </summary>
        /// <param name="iＢＧＭ番号">曲番号 / BGM Number</param>
        /// <param name="iループ位置">ループ開始位置 / Loop start position</param>
        public void SetLoopPosition(int iＢＧＭ番号, int iループ位置)
        {
            // Loop position is in samples, not milliseconds, and applies to the handle loaded at
            // that index, so Load must run first.
            DX.SetLoopSamplePosSoundMem(iループ位置, iＢＧＭＳＨ[iＢＧＭ番号]);

        }

    }
}

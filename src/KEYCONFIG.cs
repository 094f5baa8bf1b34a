/*
 * Keeps the button assigned to each action as a single-bit input value from 16 to 8192, loaded by
 * init from a Shift_JIS CSV file and written back by SaveKeyConfigData. A backup copy is taken
 * after loading and after each successful save, so Reset can discard changes made through Set.
 * GetButtonNo turns a stored bit value back into a button number.
 */
using System;
using System.IO;
using System.Text;

namespace bit_sim
{
	/// <summary>
	/// キーコンフィグを司る
	/// </summary>
	class KEYCONFIG
	{
		//定数
		private const int Iキー数 = 10;				//定義されているキーの数
		/// <summary>
		/// Only the first six actions have names, but all ten slots are still read, saved and
		/// backed up.
		/// </summary>
		private const int I有効キー数 = 6;			//有効なキーの数
		//フィールド
		public int[] iキー = new int[Iキー数];		//ゲーム中で使用するキー番号
		public int[] i保存キー = new int[Iキー数];	//変更前のキー番号
		//テーブル
		private string[] Sボタン名 = {"決定","キャンセル", "武器１","武器２","武器３","ポーズ","","","","",""};		//ボタン名

		/*** パブリックメソッド ***/

		//実際に使用するボタンの数を取得
		public int GetValidKeyNum()
		{
			return I有効キー数;
		}

		//処理対象のボタンに対応するボタン名を取得
		public string GetButtonName(int i番号)
		{
			return Sボタン名[i番号];
		}

		//コンフィグ初期化
		public int init()
		{
			// On a read failure the backup is skipped and -1 is returned.
			if(ReadKeyConfigData() == -1){return -1;}	//キーコンフィグ記録読み込み
			Backup();									//変更前情報のバックアップ
			return 0;
		}

		//現在のキーのバックアップ
		private void Backup()
		{
			for(int i=0;i<Iキー数;i++){i保存キー[i] = iキー[i];}
		}

		//キーコンフィグ変更
		//引数 : int i番号    変更対象のキー番号 
		//引数 : int i入力    ボタンの押下状況を参照するための値(ビットフラグ)
		public int Set(int i番号, int i入力)
		{
			// Bits are tested from 16 upward, so if several buttons are held the lowest wins;
			// input with none of these bits returns -1 and leaves the slot unchanged.
			if((i入力 & 16) != 0){iキー[i番号] = 16;}
			else if((i入力 & 32) != 0){iキー[i番号] = 32;}
			else if((i入力 & 64) != 0){iキー[i番号] = 64;}
			else if((i入力 & 128) != 0){iキー[i番号] = 128;}
			else if((i入力 & 256) != 0){iキー[i番号] = 256;}
			else if((i入力 & 512) != 0){iキー[i番号] = 512;}
			else if((i入力 & 1024) != 0){iキー[i番号] = 1024;}
			else if((i入力 & 2048) != 0){iキー[i番号] = 2048;}
			else if((i入力 & 4096) != 0){iキー[i番号] = 4096;}
			else if((i入力 & 8192) != 0){iキー[i番号] = 8192;}
			else{return -1;}	//該当無し
			return 0;
		}

		//変更内容を元に戻す
		public void Reset()
		{
			for(int i=0;i<Iキー数;i++){iキー[i] = i保存キー[i];}
		}

		//ボタンがキーの順番に並んでない為、
		//機能中のボタン番号と、キー番号の桁ズレが発生してる
		//対応策として、キー番号からボタン番号を割り出すために、メソッドを作成
		public int GetButtonNo(int i番号)
		{
				     // This is the inverse of the values Set stores: 16 gives 1, 32 gives 2, up to
				     // 8192 giving 10, which is the bit position minus 3; 0 or any other value
				     // gives -1.
				     if(iキー[i番号] == 16){return 1;}
			else if(iキー[i番号] == 32){return 2;}
			else if(iキー[i番号] == 64){return 3;}
			else if(iキー[i番号] == 128){return 4;}
			else if(iキー[i番号] == 256){return 5;}
			else if(iキー[i番号] == 512){return 6;}
			else if(iキー[i番号] == 1024){return 7;}
			else if(iキー[i番号] == 2048){return 8;}
			else if(iキー[i番号] == 4096){return 9;}
			else if(iキー[i番号] == 8192){return 10;}
			else {return -1;}
		}


		/*** プライベートメソッド ***/

		//キーコンフィグデータ読み込み
		private int ReadKeyConfigData()
		{
			FileStream fs = null;
			StreamReader sr = null;
			string[] cstrInput;
			int i=0;

			//初期化
			for(i=0;i<Iキー数;i++)
			{
				// Slots are zeroed first so that any slot missing from the file stays 0.
				iキー[i] = 0; 	
			}

			//読み込むための準備
			try
			{
				using(fs = new FileStream("other\\KeyConfig.csv",FileMode.Open,FileAccess.Read))
				using(sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					//読み込み
					i=0;
					while(sr.Peek() > -1)
					{
						cstrInput = sr.ReadLine().Split(',');
						// An empty first field ends reading, so rows after a blank line are
						// ignored.
						if(cstrInput[0].Replace("\"",string.Empty) == string.Empty ){break;}	//空の行で読み込み終了
						// Rows starting with # are skipped, such as the header SaveKeyConfigData
						// writes; every other row fills the next slot in order, and its index
						// column is ignored.
						if(cstrInput[0].Replace("\"",string.Empty).Substring(0,1)  != "#")	//先頭が#の行は処理しない
						{
							// A non-numeric value or more than ten data rows throws, and the
							// general handler then reports the error and returns -1.
							iキー[i] = int.Parse(cstrInput[1]);
							i++;
						}
					}
				}
			}
			catch(FileNotFoundException){	//無い時は、初期値を与える
				// These defaults are used when the file is absent, and this still counts as a
				// successful load.
				iキー[0] = 16;
				iキー[1] = 32;
				iキー[2] = 16;
				iキー[3] = 32;
				iキー[4] = 64;
				iキー[5] = 1024;
				iキー[6] = 512;
				iキー[7] = 1024;
				iキー[8] = 2048;
				iキー[9] = 4096;

				return 0;
			}
			catch(Exception ex)
			{
				//エラーメッセージ表示
				System.Windows.Forms.MessageBox.Show("キーコンフィグデータ読み込み失敗\n" +ex.ToString(),"エラー");
				return -1;
			}
			sr.Close();
			fs.Close();
			return 0;
		}

		//キーコンフィグ記録
		//成功の時：０を返す、失敗の時：-1を返す
		public int SaveKeyConfigData()
		{
			FileStream fs = null;
			StreamWriter sw = null;
			try
			{
				using(fs = new FileStream("other\\KeyConfig.csv",FileMode.Create,FileAccess.Write))
				using(sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					//データ記録
					sw.WriteLine("#番号,値,備考");
					for(int i=0;i<Iキー数;i++)
					{
						sw.WriteLine(i.ToString() + "," + iキー[i].ToString() + "," + Sボタン名[i]);
					}
				}
			}
			catch(Exception ex)
			{
				//エラーメッセージ表示
				System.Windows.Forms.MessageBox.Show("キーコンフィグデータ書き込み失敗\n" +ex.ToString(),"エラー");
				return -1;
			}
			sw.Close();
			fs.Close();

			// The saved values become what Reset restores.
			Backup();	//データ記録し終えたら、今設定されてる情報をバックアップ
			return 0;
		}

	}
}

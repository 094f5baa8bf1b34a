/*
 * Checks the start-up path end to end: data loading, the save file, the ranking table, the title
 * menu, the ranking view and the key config screen. Each test calls Start for a first-run state,
 * then either calls a GAME method directly or scripts pad input with Keys and runs a screen's main
 * loop, whose return value names the choice that ended it. Watch callbacks sample state partway
 * through, since a loop returns only at its end. The tests share GAME's static fields and the
 * files under other, so they depend on parallel runs being off.
 */
using System.IO;
using System.Linq;
using DxLibDLL;
using Xunit;
using static bit_sim.Tests.Game;

namespace bit_sim.Tests
{
    public class StartTests
    {
        [Fact]
        public void Main_LoadsTheDataShowsTheTitleAndEndsOn終了()
        {
            Start();
            // Up from ゲームスタート wraps to 終了, which the decide key picks.
            Keys(null, 0, UP, 0, Z);
            Call("Main", new object[] { new string[0] });

            // Escape is held only once the scripted frames run out, so false here shows the loop
            // ended through the 終了 choice.
            Assert.False(DX.EscapeKey);
            Assert.Equal(4, Get<int>("iカーソル位置"));
            Assert.Equal(new[] { "エアマスター", "レオパルド" }, GAME.ptＰタイプ.Skip(1).Select(p => p.s名称));
            Assert.All(GAME.pbtＰ弾タイプ, p => Assert.True(p.i到達カウンタ > 0));
            Assert.All(GAME.etＥタイプ, e => Assert.True(e.iＨＰ > 0 && e.iスコア > 0));
            Assert.Equal(1, Get<int>("i使用可能Ｐタイプ数"));
        }

        [Fact]
        public void SaveFile_MissingMeansAFirstRun_AWrittenOneReadsBack()
        {
            Start();
            Assert.False(File.Exists(SaveFile));
            Assert.Equal(1, Get<int>("i使用可能Ｐタイプ数"));
            Assert.Equal(0, RankScore(0));
            // 29 is what a first run fills every name slot with; row 9 is the last of the ten
            // rows.
            Assert.All(RankName(9), c => Assert.Equal(29, c));

            Set("iスコア", 4200);
            Assert.True((bool)Call("RankingCheck"));
            // RankName hands back the row's own array, so this write changes the table that
            // WriteSaveData then stores.
            RankName(0)[0] = 7;
            Set("i使用可能Ｐタイプ数", 3);
            Assert.Equal(0, Call("WriteSaveData"));

            Set("i使用可能Ｐタイプ数", 1);
            Set("iハイスコア", 0);
            Assert.Equal(0, Call("ReadSaveData"));
            Assert.Equal(3, Get<int>("i使用可能Ｐタイプ数"));
            Assert.Equal(4200, RankScore(0));
            // ハイスコア was zeroed before the read, so 4200 shows ReadSaveData sets it from the top
            // saved row.
            Assert.Equal(4200, Get<int>("iハイスコア"));
            Assert.Equal(new[] { 7, 29, 29, 29, 29, 29, 29, 29, 29, 29 }, RankName(0));
            Assert.Equal(0, RankScore(1));
        }

        [Fact]
        public void RankingCheck_InsertsInOrderShiftsLowerRowsDownAndDropsTheLast()
        {
            Start();
            for (int i = 1; i <= 10; i++)
            {
                Set("iスコア", i * 1000);
                Assert.True((bool)Call("RankingCheck"));
                // The cursor row is where the new score went; marking it with i lets later asserts
                // trace each row after shifts.
                RankName(Get<int>("iランキングカーソルＹ"))[0] = i;
            }
            Set("iスコア", 8500);
            Assert.True((bool)Call("RankingCheck"));

            // 8500 falls between 9000 and 8000, so it takes row 2; 8000, marked 8, moves to row 3,
            // and 1000 drops off the end.
            Assert.Equal(2, Get<int>("iランキングカーソルＹ"));
            Assert.Equal(new[] { 10000, 9000, 8500, 8000, 7000, 6000, 5000, 4000, 3000, 2000 }, Enumerable.Range(0, 10).Select(RankScore));
            Assert.Equal(29, RankName(2)[0]);
            Assert.Equal(8, RankName(3)[0]);
            Assert.Equal(2, RankName(9)[0]);

            Set("iスコア", 2000);
            // A score equal to the lowest row, 2000, does not enter.
            Assert.False((bool)Call("RankingCheck"));
        }

        [Fact]
        public void TitleMenu_CursorWrapsAndTheCraftChoiceStaysWithinTheUnlockedOnes()
        {
            Start();
            Set("i使用可能Ｐタイプ数", 2);
            Call("TitleInit");
            int[] seen = new int[2];
            // Up wraps to 終了, down back to the top and on to ＭＳ選択; right twice wraps over the two
            // unlocked craft, left goes back; the decide key does nothing there, and picks ランキング.
            Keys(frame =>
            {
                // The watch runs before a frame's pad bits are set, so frame 2 sees frames 0 and 1
                // (UP, then 0), and frame 9 sees both RIGHT presses.
                if (frame == 2) { seen[0] = Get<int>("iカーソル位置"); }
                if (frame == 9) { seen[1] = Get<int>("i使用Ｐタイプ"); }
            }, UP, 0, DOWN, 0, DOWN, 0, RIGHT, 0, RIGHT, 0, LEFT, 0, Z, 0, DOWN, 0, Z);

            // 2 is the value TitleMain returns for ランキング.
            Assert.Equal(2, Call("TitleMain"));
            Assert.Equal(new[] { 4, 0 }, seen);
            Assert.Equal(1, Get<int>("i使用Ｐタイプ"));
        }

        [Fact]
        public void Ranking_ViewShowsTheSavedRowsAndTheCancelKeyReturnsWithoutWriting()
        {
            Start();
            Set("iスコア", 3000);
            Call("RankingCheck");
            Call("WriteSaveData");
            // An old write time makes any later write of the save file show up.
            File.SetLastWriteTimeUtc(SaveFile, new System.DateTime(2020, 1, 1));
            Call("TitleInit");
            Assert.Equal(0, Call("ReadSaveData"));

            Keys(null, 0, DOWN, 0, RIGHT, 0, X);
            Assert.Equal(0, Call("RankingMain"));

            Assert.False(DX.EscapeKey);
            Assert.Equal(new System.DateTime(2020, 1, 1), File.GetLastWriteTimeUtc(SaveFile));
            Assert.Equal(3000, RankScore(0));
            Assert.Equal(29, RankName(0)[0]);
        }

        [Fact]
        public void KeyConfig_RebindsResetsAndSavesAKeyThatTheNextStartReads()
        {
            Start();
            Assert.Equal(new[] { 16, 32, 16, 32, 64, 1024 }, GAME.kcキーコンフィグ.iキー.Take(6));
            // Row 0 (決定) takes X; arrows pass rows 1-5 unchanged; at 初期状態に戻す the decide key, now
            // X, brings Z back; row 0 then takes C, and 戻る (up from the top), with C as decide, saves.
            int[] afterReset = null;
            Keys(frame =>
            {
                // Frame 16 comes right after the second X, which pressed 初期状態に戻す.
                if (frame == 16) { afterReset = (int[])GAME.kcキーコンフィグ.iキー.Clone(); }
            }, X, 0, DOWN, 0, DOWN, 0, DOWN, 0, DOWN, 0, DOWN, 0, DOWN, 0, X, 0,
               UP, 0, UP, 0, UP, 0, UP, 0, UP, 0, UP, 0, C, 0, UP, 0, C);

            Assert.Equal(0, Call("KeyConfigMain"));

            Assert.Equal(16, afterReset[0]);
            // 64 is the C bit; the file is read as Shift_JIS for its Japanese labels.
            Assert.Contains("0,64,決定", File.ReadAllLines(KeyConfigFile, System.Text.Encoding.GetEncoding("Shift_JIS")));
            // Clearing row 0 in memory shows that KeyConfigInit takes the 64 back from the file.
            GAME.kcキーコンフィグ.iキー[0] = 0;
            Assert.Equal(0, Call("KeyConfigInit"));
            Assert.Equal(new[] { 64, 32, 16, 32, 64, 1024 }, GAME.kcキーコンフィグ.iキー.Take(6));
        }
    }
}

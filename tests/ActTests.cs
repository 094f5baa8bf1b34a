/*
 * Exercises GAME's action loop with xUnit through helpers from bit_sim.Tests.Game. Each frame, the
 * tests feed keys and mouse input through the DX stub's public input fields and read GAME's fields
 * by name. Every test starts fresh with Start and ActInit; the first five drive Act with a
 * per-frame callback, and the last two call single steps such as P_Act, PBullet_Act, E_Act and
 * Hit_Enemy directly. The cases cover story text commands, shooting and scoring, the pause menu,
 * game over leading into the ranking, craft unlocks kept in the save file, weapon switching and
 * reload, and when a shot counts as a hit.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DxLibDLL;
using Xunit;
using static bit_sim.Tests.Game;

namespace bit_sim.Tests
{
    public class ActTests
    {
        private const int PLAY = 10, PAUSE = 70, OVER = 90;

        [Fact]
        public void Play_AShotAtAnEnemyThatHasAppearedDamagesIt_AtHp0ItScoresAndExplodes()
        {
            Start();
            Call("ActInit");
            ENEMY target = null;
            bool damaged = false;
            int explosions = 0;

            int result = Act(frame =>
            {
                if (Story(frame)) { return true; }
                // Stops at the first frame with any score, so the asserted score is exactly one
                // kill of the targeted type; explosions is sampled in that same frame.
                if (Get<int>("iスコア") > 0)
                {
                    explosions = Get<int>("i爆発使用数");
                    return false;
                }
                // Aims at the first valid enemy that has finished appearing, and picks again once
                // the current target's valid flag drops to 0.
                if (target == null || target.GetValidFlag() == 0)
                {
                    target = GAME.en敵.FirstOrDefault(e => e.GetValidFlag() == 1 && e.GetAppearanceFlag());
                }
                damaged |= target != null && target.GetHP() < GAME.etＥタイプ[target.GetMyType()].iＨＰ;
                if (target != null)
                {
                    // Enemy coordinates are relative to the map, so adding the map base gives the
                    // screen point the mouse must point at.
                    DX.MouseX = GAME.IマップベースＸ + (int)target.GetX();
                    DX.MouseY = GAME.IマップベースＹ + (int)target.GetY();
                }
                DX.MouseInput = target != null ? DX.MOUSE_INPUT_LEFT : 0;
                return frame < 2000;
            });

            // -1 is what ActMain returns when its loop ends without a code from any state.
            Assert.Equal(-1, result);
            Assert.True(damaged);
            Assert.Equal(GAME.etＥタイプ[target.GetMyType()].iスコア, Get<int>("iスコア"));
            Assert.True(explosions > 0);
        }

        [Fact]
        public void StoryText_TypesCharacterByCharacter_G_B_C_And_E_AreCommands()
        {
            Start();
            Call("ActInit");
            var lines = new List<string>();
            var faces = new List<int>();
            int waits = 0, waitStart = -1, firstWait = -1;
            string waitLine = null;
            bool held = true, bgm = false;

            int result = Act(frame =>
            {
                if (State == PLAY)
                {
                    bgm = StageBgm;
                    return false;
                }
                // Row 0 of the text box is logged whenever it changes, so a line being typed shows
                // up as a growing prefix.
                string line = Get<string[]>("sテキストバッファ")[0];
                if (lines.Count == 0 || lines.Last() != line) { lines.Add(line); }
                int face = Get<int>("iイベントＣタイプ");
                if (Get<bool>("bキャラ表示フラグ") && (faces.Count == 0 || faces.Last() != face)) { faces.Add(face); }
                DX.PadInput = 0;
                if (!Get<bool>("bキーウェイトフラグ"))
                {
                    waitStart = -1;
                    return frame < 1000;
                }
                // Each wait holds for 30 frames before the decide key goes down.
                if (waitStart < 0)
                {
                    waitStart = frame;
                    waitLine = line;
                    waits++;
                    if (firstWait < 0) { firstWait = frame; }
                }
                // held stays true only if row 0 never changed during a key wait, which shows the
                // text stops while waiting.
                held &= line == waitLine;
                // The pad is cleared every frame above, so the first frame with Z is one new press
                // for ActMain's edge check.
                if (frame - waitStart >= 30) { DX.PadInput = Z; }
                return frame < 1000;
            });

            Assert.Equal(-1, result);
            Assert.True(bgm);
            Assert.Equal(2, waits);
            Assert.True(held);
            Assert.Equal(new[] { GAME.IＧＨ表情＿ティファ, GAME.IＧＨ表情＿ガロード }, faces);
            string first = "ガロード、頑張って……";
            // The first line builds up one character per step, from the empty string to the full
            // text.
            Assert.Equal(Enumerable.Range(0, first.Length + 1).Select(n => first.Substring(0, n)), lines.Take(first.Length + 1));
            // The test counts first.Length + 1 steps before the first wait and requires at least 3
            // frames for each.
            Assert.True(firstWait >= 3 * (first.Length + 1));
            // The entry after the full line is empty because a C command cleared the box.
            Assert.Equal("", lines[first.Length + 1]);
            Assert.Equal("よぉーっし、" + GAME.ptＰタイプ[0].s名称 + "、出るぜ！！", lines.Last());
        }

        [Fact]
        public void Pause_MenuResumesPlayOrReturnsToTheTitle()
        {
            Start();
            Call("ActInit");
            // Every press is followed by 0, so each key is a fresh edge; a key held over two
            // frames would register once.
            var pads = new Queue<int>(new[] { Q, 0, DOWN, 0, UP, 0, Z, 0, Q, 0, DOWN, 0, Z });
            var states = new List<int>();
            var cursors = new List<int>();
            int clock = -1;
            bool clockHeld = true;
            bool bgm = false;

            int result = Act(frame =>
            {
                if (Story(frame)) { return true; }
                bgm |= StageBgm;
                // The callback runs before that frame's input is read, so each entry is the state
                // the frame begins in.
                states.Add(State);
                cursors.Add(Get<int>("iカーソル位置"));
                // While paused, i時間カウンタ must not change from one frame to the next.
                clockHeld &= State != PAUSE || clock == -1 || clock == Get<int>("i時間カウンタ");
                clock = State == PAUSE ? Get<int>("i時間カウンタ") : -1;
                if (pads.Count == 0) { return false; }
                DX.PadInput = pads.Dequeue();
                return true;
            });

            // 1 is the pause menu's title choice, and ActMain stops the stage BGM when it leaves.
            Assert.Equal(1, result);
            Assert.True(bgm);
            Assert.False(StageBgm);
            Assert.True(clockHeld);
            // The state each frame starts in: Q pauses, down and up move the cursor, the decide key
            // resumes; Q pauses again, down, and the decide key leaves.
            Assert.Equal(new[] { PLAY, PAUSE, PAUSE, PAUSE, PAUSE, PAUSE, PAUSE, PLAY, PLAY, PAUSE, PAUSE, PAUSE, PAUSE }, states);
            // DOWN makes the cursor 1, it stays 1 through the following 0, and UP brings it back
            // to 0.
            Assert.Equal(new[] { 1, 1, 0 }, new[] { cursors[3], cursors[4], cursors[5] });
        }

        [Fact]
        public void GameOver_ARankingScoreGoesToNameEntrySavedByTheCancelKey_OtherwiseToTheTitle()
        {
            Start();
            Call("ActInit");
            int death = -1, overText = -1;

            int result = Act(frame =>
            {
                if (State == PLAY)
                {
                    // In the single PLAY frame, the score reaches 5000 and damage equal to the
                    // craft's full HP ends the play.
                    GAME.ScoreAdd(5000);
                    GAME.P_Damage(GAME.ptＰタイプ[0].iＨＰ);
                    death = frame;
                }
                if (State == OVER) { return true; }
                if (death >= 0 && overText < 0) { overText = frame; }
                Story(frame);
                return frame < 2000;
            });

            Assert.Equal(2, result);
            // The test expects the game-over event to begin 60 frames after the fatal frame.
            Assert.Equal(60, overText - death);
            Assert.Equal(GAME.Iランキング状態＿入力, Get<int>("iランキング状態"));
            Assert.Equal(5000, RankScore(0));

            // Name entry as Main runs it: one letter up, the next one down, then the cancel key.
            Keys(null, 0, DOWN, 0, RIGHT, 0, UP, 0, X);
            // RankingMain consumes the queued keys. Reading the save file back must keep the 5000
            // score and the entered name.
            Assert.Equal(0, Call("RankingMain"));
            Assert.Equal(0, Call("ReadSaveData"));
            Assert.Equal(5000, RankScore(0));
            Assert.Equal(new[] { 0, 28, 29 }, RankName(0).Take(3));

            Call("ActInit");
            result = Act(frame =>
            {
                if (State == PLAY) { GAME.P_Damage(GAME.ptＰタイプ[0].iＨＰ); }
                Story(frame);
                return frame < 2000;
            });
            // Without a score, the run misses the ranking and returns 1, and the earlier entry
            // stays untouched.
            Assert.Equal(1, result);
            Assert.Equal(5000, RankScore(0));
            Assert.Equal(0, RankScore(1));
        }

        [Fact]
        public void Unlock_TheScoresOpenTheNextCraftsWithTheirEvents_KeptInSaveDat()
        {
            Start();
            Call("ActInit");
            var events = new List<int>();
            string said = null;

            int result = Act(frame =>
            {
                int number = Get<int>("iイベント番号");
                if (Story(frame))
                {
                    if (events.Count == 0 || events.Last() != number) { events.Add(number); }
                    string second = Get<string[]>("sテキストバッファ")[1];
                    // Row 1 of the text box during event 21 is kept to check what the first unlock
                    // event says.
                    if (number == 21 && second != "") { said = second; }
                    return true;
                }
                // Three events in all (the start event and two unlocks) end the run.
                if (events.Count == 3) { return false; }
                // Adding 30000 each play frame passes each threshold in turn; PlayMain allows one
                // unlock per frame, each with its own event.
                GAME.ScoreAdd(30000);
                return frame < 2000;
            });

            Assert.Equal(-1, result);
            Assert.Equal(new[] { 0, 21, 22 }, events);
            Assert.Equal(3, Get<int>("i使用可能Ｐタイプ数"));
            Assert.StartsWith("俺のエアマスター", said);
            using (var reader = new BinaryReader(File.OpenRead(SaveFile)))
            {
                // The save file begins with the usable craft count as an Int32.
                Assert.Equal(3, reader.ReadInt32());
            }
        }

        [Fact]
        public void Weapons_AnEmptySlotIsNotTaken_AReloadWeaponRefillsBeforeItFiresAgain()
        {
            Start();
            Call("ActInit");
            object player = Get<object>("plプレイヤー");
            GAME.P_TYPE craft = GAME.ptＰタイプ[0];
            Assert.Equal(-1, craft.i武器[2]);
            // C asks for the empty slot 2, so weapon 0 stays in use; X then selects slot 1.
            Set("i入力", C);
            GAME.P_Act();
            Assert.Equal(0, Member<int>(player, "i使用中武器"));
            Set("i入力", X);
            GAME.P_Act();
            Assert.Equal(1, Member<int>(player, "i使用中武器"));

            DX.MouseInput = DX.MOUSE_INPUT_LEFT;
            var shots = new List<int>();
            for (int frame = 0; shots.Count < 6 && frame < 1000; frame++)
            {
                int before = Get<int>("iＰ弾使用数");
                GAME.P_Act();
                // A shot is counted when the player bullet count rises during a P_Act call.
                if (Get<int>("iＰ弾使用数") > before) { shots.Add(frame); }
            }

            int full = GAME.IＰ武器最大エネルギー / craft.i必要ＥＮ[1];
            int refill = GAME.IＰ武器最大エネルギー / craft.i回復ＥＮ[1];
            // Expected gaps are the fire interval full - 1 times, then a refill wait. For example,
            // with maximum energy 100, cost 25 and recovery 10, four shots come one interval apart
            // and the fifth follows 10 frames after the fourth.
            Assert.Equal(Enumerable.Repeat(craft.i射撃間隔[1], full - 1).Concat(new[] { refill }), shots.Skip(1).Select((f, i) => f - shots[i]));
        }

        [Fact]
        public void Hits_OnlyEnemiesThatHaveAppeared_AndOnlyOnTheShotsArrivalFrame()
        {
            Start();
            Call("ActInit");
            ENEMY enemy = GAME.en敵[GAME.EnemyAdd(250, 250, 0)];
            int hp = enemy.GetHP();
            int flight = 2 * GAME.pbtＰ弾タイプ[0].i到達カウンタ + 1;

            GAME.PBulletAdd(250, 500, 250, 250, 0);
            for (int i = 0; i < flight; i++) { GAME.PBullet_Act(); GAME.Hit_Enemy(); }
            // A shot that lands on the enemy before its appearance has finished does no damage.
            Assert.Equal(hp, enemy.GetHP());

            // I登場最大カウンタ calls to E_Act complete the appearance.
            for (int i = 0; i < GAME.I登場最大カウンタ; i++) { GAME.E_Act(); }
            Assert.True(enemy.GetAppearanceFlag());
            double x = enemy.GetX(), y = enemy.GetY();
            // Through the enemy to a point past it, then onto it.
            GAME.PBulletAdd(x, y + 100, x, y - 100, 0);
            for (int i = 0; i < flight; i++) { GAME.PBullet_Act(); GAME.Hit_Enemy(); }
            // A shot aimed at a point past the enemy crosses it without doing damage.
            Assert.Equal(hp, enemy.GetHP());
            GAME.PBulletAdd(x, y + 100, x, y, 0);
            for (int i = 0; i < flight; i++) { GAME.PBullet_Act(); GAME.Hit_Enemy(); }
            // A shot aimed at the enemy deals the bullet type's attack power once.
            Assert.Equal(hp - GAME.pbtＰ弾タイプ[0].i攻撃力, enemy.GetHP());
        }
    }
}

using System;
using System.IO;
using System.Reflection;
using DxLibDLL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace bit_sim.Tests
{
    /// <summary>
    /// Drives GAME the way Main joins it: calls its steps and reads its state by name, and scripts the
    /// stand-in's input one frame at a time.
    /// </summary>
    static class Game
    {
        public const int DOWN = 0x1, LEFT = 0x2, RIGHT = 0x4, UP = 0x8, Z = 0x10, X = 0x20, C = 0x40, Q = 0x400;
        public static readonly string SaveFile = Path.Combine("other", "Save.dat");
        public static readonly string KeyConfigFile = Path.Combine("other", "KeyConfig.csv");
        private static bool loaded;

        /// <summary>A first run: no save or key config file, data loaded, no input.</summary>
        public static void Start()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("other");
            File.Delete(SaveFile);
            File.Delete(KeyConfigFile);
            DX.Frame = null;
            DX.EscapeKey = false;
            DX.PadInput = 0;
            DX.MouseInput = 0;
            Set("i入力", 0);
            Set("i使用Ｐタイプ", 0);
            if (!loaded)
            {
                DX.SetGraphMode(GAME.Iウインドウ幅, GAME.Iウインドウ高, 16);
                Assert.Equal(0, Call("GAMELoad"));
                loaded = true;
            }
            Assert.Equal(0, Call("ReadSaveData"));
            Assert.Equal(0, Call("KeyConfigInit"));
            GAME.bgmＢＧＭ.Stop();
        }

        public static object Call(string name, params object[] args)
        {
            return typeof(GAME).GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        public static T Get<T>(string name)
        {
            return (T)typeof(GAME).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        public static void Set(string name, object value)
        {
            typeof(GAME).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        public static T Member<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static int RankScore(int row)
        {
            return Member<int>(Get<Array>("rkランキング").GetValue(row), "iスコア");
        }

        public static int[] RankName(int row)
        {
            return Member<int[]>(Get<Array>("rkランキング").GetValue(row), "i名前");
        }

        public static int State
        {
            get { return Get<int>("iゲーム状態"); }
        }

        /// <summary>Whether the stage BGM is playing, as the stand-in keeps it.</summary>
        public static bool StageBgm
        {
            get { return DX.CheckSoundMem(Member<int[]>(GAME.bgmＢＧＭ, "iＢＧＭＳＨ")[GAME.IＢＧＭ＿ステージ１]) == 1; }
        }

        /// <summary>
        /// Calls step before each frame with the frame's number; once step answers false, Escape is held
        /// so that the running loop ends.
        /// </summary>
        public static void Each(Func<int, bool> step)
        {
            int frame = 0;
            DX.EscapeKey = false;
            DX.Frame = () =>
            {
                if (!DX.EscapeKey && !step(frame++)) { DX.EscapeKey = true; }
            };
        }

        /// <summary>The pad bits of each frame in turn, then Escape; watch, if given, sees each frame first.</summary>
        public static void Keys(Action<int> watch, params int[] pads)
        {
            Each(frame =>
            {
                if (watch != null) { watch(frame); }
                if (frame >= pads.Length) { return false; }
                DX.PadInput = pads[frame];
                return true;
            });
        }

        /// <summary>
        /// While story text runs, taps the decide key whenever it waits; answers whether it ran.
        /// </summary>
        public static bool Story(int frame)
        {
            if (State != 1) { return false; }
            DX.PadInput = Get<bool>("bキーウェイトフラグ") && frame % 2 == 0 ? Z : 0;
            return true;
        }

        /// <summary>Runs ActMain as Main does after ActInit, with step scripting each frame.</summary>
        public static int Act(Func<int, bool> step)
        {
            Each(step);
            return (int)Call("ActMain");
        }
    }
}

// Stand-in for DxLib's C# wrapper (namespace DxLibDLL, class DX), which no package registry serves.
// DxLib is a Windows game library: a renderer, input devices and sound. This stand-in is not DxLib;
// it holds only the members and constants that src/ calls, in the forms src/ calls them, and does
// their work through Windows Forms and System.Drawing: a window, a back buffer that ScreenFlip shows,
// PNG images, text, keyboard and mouse input, and loose text files. Sound handles keep their state,
// but no audio is played.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DxLibDLL
{
    public static class DX
    {
        public const int TRUE = 1;
        public const int FALSE = 0;
        public const int DX_SCREEN_BACK = -2;
        public const int DX_BLENDMODE_NOBLEND = 0;
        public const int DX_BLENDMODE_ALPHA = 1;
        public const int DX_PLAYTYPE_BACK = 1;
        public const int DX_PLAYTYPE_LOOP = 3;
        public const int DX_INPUT_KEY_PAD1 = 0x1001;
        public const int MOUSE_INPUT_LEFT = 1;
        private const int KEY_INPUT_ESCAPE = 1;

        // Input state: the window's key and mouse events set it, and a test may set it too.
        public static int PadInput;
        public static bool EscapeKey;
        public static int MouseX;
        public static int MouseY;
        public static int MouseInput;
        // Called at the start of each ProcessMessage, that is once a frame: lets a test script input.
        public static Action Frame;

        // Settings that are only recorded.
        private static int windowMode = TRUE;
        private static int drawScreen;
        private static int waitVSync = TRUE;
        private static int useDXArchive;
        private static string dxArchiveExtension = "dxa";
        private static int mouseDisp = TRUE;

        private static string windowText = "DxLib";
        private static Bitmap back = new Bitmap(640, 480);
        private static Bitmap front = new Bitmap(640, 480);
        private static Window window;
        private static bool closed;
        private static string fontName = "IPAGothic";
        private static int fontSize = 16;
        private static Font font;
        private static float blend = 1f;
        private static readonly Random random = new Random();
        private static readonly List<Bitmap> graphs = new List<Bitmap>();
        private static readonly List<Sound> sounds = new List<Sound>();
        private static readonly Dictionary<int, StreamReader> files = new Dictionary<int, StreamReader>();
        private static int nextFile = 1;

        private class Sound
        {
            public int Length;
            public bool Playing;
            public bool Loop;
            public int EndTime;
            public int Position;
            public int LoopPosition;
        }

        private class Window : Form
        {
            private static readonly Dictionary<Keys, int> padBits = new Dictionary<Keys, int>
            {
                { Keys.Down, 0x1 }, { Keys.Left, 0x2 }, { Keys.Right, 0x4 }, { Keys.Up, 0x8 },
                { Keys.Z, 0x10 }, { Keys.X, 0x20 }, { Keys.C, 0x40 }, { Keys.A, 0x80 },
                { Keys.S, 0x100 }, { Keys.D, 0x200 }, { Keys.Q, 0x400 }, { Keys.W, 0x800 },
                { Keys.Escape, 0x1000 }, { Keys.Space, 0x2000 },
            };

            public Window()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
                FormBorderStyle = FormBorderStyle.FixedSingle;
                MaximizeBox = false;
                ClientSize = back.Size;
                Text = windowText;
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.DrawImageUnscaled(front, 0, 0);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                Key(e.KeyCode, true);
            }

            protected override void OnKeyUp(KeyEventArgs e)
            {
                Key(e.KeyCode, false);
            }

            private static void Key(Keys key, bool down)
            {
                int bit;
                if (key == Keys.Escape) { EscapeKey = down; }
                if (padBits.TryGetValue(key, out bit)) { PadInput = down ? PadInput | bit : PadInput & ~bit; }
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                MouseX = e.X;
                MouseY = e.Y;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left) { MouseInput |= MOUSE_INPUT_LEFT; }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left) { MouseInput &= ~MOUSE_INPUT_LEFT; }
            }

            protected override void OnFormClosed(FormClosedEventArgs e)
            {
                closed = true;
            }
        }

        // ---- window and frame ----

        public static int SetMainWindowText(string windowText)
        {
            DX.windowText = windowText;
            if (window != null) { window.Text = windowText; }
            return 0;
        }

        public static int ChangeWindowMode(int flag)
        {
            // The stub always opens an ordinary window; in DxLib, FALSE switches to full screen.
            windowMode = flag;
            return 0;
        }

        public static int SetGraphMode(int width, int height, int colorBitDepth)
        {
            back = new Bitmap(width, height);
            front = new Bitmap(width, height);
            return 0;
        }

        public static int DxLib_Init()
        {
            try
            {
                closed = false;
                window = new Window();
                window.Show();
                Application.DoEvents();
                return 0;
            }
            catch (Exception)
            {
                window = null;
                return -1;
            }
        }

        public static int DxLib_End()
        {
            if (window != null)
            {
                window.Close();
                window.Dispose();
                Application.DoEvents();
                window = null;
            }
            foreach (StreamReader reader in files.Values) { reader.Dispose(); }
            files.Clear();
            return 0;
        }

        // 0 while the window is open (or none was opened), -1 once it has been closed.
        public static int ProcessMessage()
        {
            if (Frame != null) { Frame(); }
            if (window == null) { return 0; }
            if (!closed) { Application.DoEvents(); }
            return closed ? -1 : 0;
        }

        public static int WaitTimer(int waitTime)
        {
            int end = GetNowCount() + waitTime;
            while (GetNowCount() < end)
            {
                if (window != null && !closed) { Application.DoEvents(); }
                System.Threading.Thread.Sleep(1);
            }
            return 0;
        }

        public static int GetNowCount()
        {
            return Environment.TickCount & int.MaxValue;
        }

        public static int SetDrawScreen(int drawScreen)
        {
            // Drawing always goes to the back buffer whatever screen is set here, unlike DxLib,
            // which draws to the chosen screen.
            DX.drawScreen = drawScreen;
            return 0;
        }

        public static int SetWaitVSyncFlag(int flag)
        {
            // ScreenFlip never waits for vertical sync in this stub, unlike DxLib when the flag is
            // TRUE, so frame pacing rests only on the caller's own timing.
            waitVSync = flag;
            return 0;
        }

        public static int SetMouseDispFlag(int dispFlag)
        {
            mouseDisp = dispFlag;
            return 0;
        }

        public static int SetUseDXArchiveFlag(int flag)
        {
            // Files are always read loose from disk here; DxLib reads them from archives when this
            // flag is set.
            useDXArchive = flag;
            return 0;
        }

        public static int SetDXArchiveExtension(string extension)
        {
            dxArchiveExtension = extension;
            return 0;
        }

        // ---- drawing ----

        public static int ClearDrawScreen()
        {
            using (Graphics g = Graphics.FromImage(back)) { g.Clear(Color.Black); }
            return 0;
        }

        public static int ScreenFlip()
        {
            using (Graphics g = Graphics.FromImage(front))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.DrawImageUnscaled(back, 0, 0);
            }
            if (window != null && !closed)
            {
                window.Invalidate();
                window.Update();
            }
            return 0;
        }

        public static int SetDrawBlendMode(int blendMode, int blendParam)
        {
            blend = blendMode == DX_BLENDMODE_ALPHA ? Math.Max(0, Math.Min(255, blendParam)) / 255f : 1f;
            return 0;
        }

        public static int LoadGraph(string fileName)
        {
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                using (Image image = Image.FromStream(stream))
                {
                    graphs.Add(new Bitmap(image));
                }
                return graphs.Count - 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int DerivationGraph(int srcX, int srcY, int width, int height, int srcGraphHandle)
        {
            Bitmap source = Graph(srcGraphHandle);
            if (source == null) { return -1; }
            Rectangle area = Rectangle.Intersect(new Rectangle(srcX, srcY, width, height), new Rectangle(Point.Empty, source.Size));
            if (area.Width <= 0 || area.Height <= 0) { return -1; }
            graphs.Add(source.Clone(area, PixelFormat.Format32bppArgb));
            return graphs.Count - 1;
        }

        public static int DrawGraph(int x, int y, int grHandle, int transFlag)
        {
            Bitmap graph = Graph(grHandle);
            if (graph == null) { return -1; }
            Draw(graph, new Rectangle(x, y, graph.Width, graph.Height), new Rectangle(Point.Empty, graph.Size), transFlag);
            return 0;
        }

        public static int DrawExtendGraph(int x1, int y1, int x2, int y2, int grHandle, int transFlag)
        {
            Bitmap graph = Graph(grHandle);
            if (graph == null) { return -1; }
            Draw(graph, Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2)), new Rectangle(Point.Empty, graph.Size), transFlag);
            return 0;
        }

        public static int DrawRectGraph(int destX, int destY, int srcX, int srcY, int width, int height, int graphHandle, int transFlag, int turnFlag)
        {
            Bitmap graph = Graph(graphHandle);
            if (graph == null || width <= 0 || height <= 0) { return -1; }
            Rectangle dest = new Rectangle(destX, destY, width, height);
            if (turnFlag != FALSE) { dest = new Rectangle(destX + width, destY, -width, height); }
            Draw(graph, dest, new Rectangle(srcX, srcY, width, height), transFlag);
            return 0;
        }

        public static uint GetColor(int red, int green, int blue)
        {
            return (uint)(((red & 0xff) << 16) | ((green & 0xff) << 8) | (blue & 0xff));
        }

        public static int ChangeFont(string fontName)
        {
            DX.fontName = fontName;
            font = null;
            return 0;
        }

        public static int SetFontSize(int fontSize)
        {
            DX.fontSize = fontSize;
            font = null;
            return 0;
        }

        public static int DrawString(int x, int y, string str, uint color)
        {
            if (font == null) { font = new Font(fontName, fontSize, GraphicsUnit.Pixel); }
            Color textColor = Color.FromArgb((int)(blend * 255), (int)((color >> 16) & 0xff), (int)((color >> 8) & 0xff), (int)(color & 0xff));
            using (Graphics g = Graphics.FromImage(back))
            using (SolidBrush brush = new SolidBrush(textColor))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                g.DrawString(str, font, brush, x, y, StringFormat.GenericTypographic);
            }
            return 0;
        }

        private static Bitmap Graph(int handle)
        {
            return handle >= 0 && handle < graphs.Count ? graphs[handle] : null;
        }

        // With transFlag the image's alpha is kept; without it the image is drawn opaque. Either way
        // the alpha blend set by SetDrawBlendMode applies.
        private static void Draw(Bitmap graph, Rectangle dest, Rectangle src, int transFlag)
        {
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = transFlag != FALSE ? blend : 0f;
            matrix.Matrix43 = transFlag != FALSE ? 0f : blend;
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(back))
            {
                attributes.SetColorMatrix(matrix);
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.DrawImage(graph, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        // ---- input ----

        public static int GetJoypadInputState(int inputType)
        {
            return inputType == DX_INPUT_KEY_PAD1 ? PadInput : 0;
        }

        public static int CheckHitKey(int keyCode)
        {
            // Only Escape is recognised in this stub, and every other key code gives 0; DxLib
            // reports any key.
            return keyCode == KEY_INPUT_ESCAPE && EscapeKey ? 1 : 0;
        }

        public static int GetMousePoint(out int xBuf, out int yBuf)
        {
            xBuf = MouseX;
            yBuf = MouseY;
            return 0;
        }

        public static int GetMouseInput()
        {
            return MouseInput;
        }

        public static int GetRand(int randMax)
        {
            return random.Next(randMax + 1);
        }

        // ---- sound: each handle keeps its state; nothing is heard ----

        public static int LoadSoundMem(string fileName)
        {
            try
            {
                // Only a RIFF WAVE file gets a length. Any other file gets 0, so a one-shot play
                // already counts as finished when CheckSoundMem is next called.
                sounds.Add(new Sound { Length = WaveLength(fileName) });
                return sounds.Count - 1;
            }
            catch (IOException)
            {
                return -1;
            }
        }

        public static int PlaySoundMem(int soundHandle, int playType, int topPositionFlag = TRUE)
        {
            Sound sound = SoundOf(soundHandle);
            if (sound == null) { return -1; }
            if (topPositionFlag != FALSE) { sound.Position = 0; }
            sound.Playing = true;
            sound.Loop = playType == DX_PLAYTYPE_LOOP;
            sound.EndTime = GetNowCount() + sound.Length;
            return 0;
        }

        public static int StopSoundMem(int soundHandle)
        {
            Sound sound = SoundOf(soundHandle);
            if (sound == null) { return -1; }
            sound.Playing = false;
            return 0;
        }

        public static int CheckSoundMem(int soundHandle)
        {
            Sound sound = SoundOf(soundHandle);
            if (sound == null) { return -1; }
            if (sound.Playing && !sound.Loop && GetNowCount() >= sound.EndTime) { sound.Playing = false; }
            return sound.Playing ? 1 : 0;
        }

        public static int SetCurrentPositionSoundMem(int samplePosition, int soundHandle)
        {
            Sound sound = SoundOf(soundHandle);
            if (sound == null) { return -1; }
            sound.Position = samplePosition;
            return 0;
        }

        public static int SetLoopSamplePosSoundMem(int loopSamplePosition, int soundHandle)
        {
            Sound sound = SoundOf(soundHandle);
            if (sound == null) { return -1; }
            sound.LoopPosition = loopSamplePosition;
            return 0;
        }

        private static Sound SoundOf(int handle)
        {
            return handle >= 0 && handle < sounds.Count ? sounds[handle] : null;
        }

        // Length in milliseconds of a RIFF WAVE file (its data over its byte rate); 0 for other files.
        private static int WaveLength(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length < 44 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF") { return 0; }
            int byteRate = BitConverter.ToInt32(data, 28);
            return byteRate > 0 ? (int)((data.Length - 44) * 1000L / byteRate) : 0;
        }

        // ---- files: loose files, text read as Shift_JIS ----

        public static int FileRead_size(string filePath)
        {
            try
            {
                using (FileStream stream = File.OpenRead(filePath)) { return (int)stream.Length; }
            }
            catch (IOException)
            {
                return -1;
            }
        }

        public static int FileRead_open(string filePath)
        {
            try
            {
                files.Add(nextFile, new StreamReader(filePath, Encoding.GetEncoding("Shift_JIS")));
                return nextFile++;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        // Reads one line without its line break; -1 with an empty buffer past the last line.
        public static int FileRead_gets(StringBuilder buffer, int bufferSize, int fileHandle)
        {
            StreamReader reader;
            buffer.Length = 0;
            if (!files.TryGetValue(fileHandle, out reader)) { return -1; }
            string line = reader.ReadLine();
            if (line == null) { return -1; }
            buffer.Append(line);
            return buffer.Length;
        }

        public static int FileRead_close(int fileHandle)
        {
            StreamReader reader;
            if (!files.TryGetValue(fileHandle, out reader)) { return -1; }
            reader.Dispose();
            files.Remove(fileHandle);
            return 0;
        }
    }
}

/*
 * Draws an abacus into an offscreen bitmap and runs four kinds of calculation on it: addition and
 * subtraction, multiplication, division, and square roots. Operands come from typing into the
 * status bar message, pasting, reading a file line by line, or, in addition mode, clicking beads.
 * Each operand goes to the calculator object for the current mode. All calculators share one
 * AnimationRecord, whose frames are drawn one rod at a time through DrawCounter on each timer tick
 * and copied to screen by the Paint handler. calculationMode and inputStatus decide how each key
 * or paste is read, and Initialize resets both after every mode change.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Soroban
{
    /// <summary>
    /// Main window. It holds the bitmap, the calculator objects and the per-rod check marks, and it
    /// routes mouse, keyboard, clipboard and menu events to whichever calculator the current mode
    /// selects.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Chosen by the four mode menu items and compared in every input handler. The first value
        /// is pinned to 0, so a zeroed field means addition and subtraction.
        /// </summary>
        public enum CalculationMode
        {
            AdditationAndSubtraction = 0,
            Multiplication,
            Division,
            SquareRoots
        }

        /// <summary>
        /// Takes the culture's decimal separator from the second character of 0.1 formatted as
        /// text, so the pattern follows the current number format. It accepts an optional leading
        /// minus, digits, at most one separator, then digits. Every part is optional, so a lone
        /// digit, a lone separator or a lone minus also matches, which the single-key checks rely
        /// on.
        /// </summary>
        private string numericalRegex = @"^-?[0-9]*\" + 0.1.ToString().Substring(1, 1) + @"?[0-9]*$";

        /// <summary>
        /// The same pattern without the minus, for multiplication, division and square roots,
        /// whose operands cannot be negative.
        /// </summary>
        private string unsignedNumericalRegex = @"^[0-9]*\" + 0.1.ToString().Substring(1, 1) + @"?[0-9]*$";

        /// <summary>
        /// サイドフレーム画像のマージンピクセル数
        /// </summary>
        private const int MARGIN = 20;
        
        /// <summary>
        /// 画像を描画するビットマップオブジェクト
        /// </summary>
        private Bitmap bmp = new Bitmap(1, 1);

        /// <summary>
        /// そろばんオブジェクト
        /// </summary>
        private Soroban soroban;
        /// <summary>
        /// These three calculators and the soroban are built together from the same rod count, unit
        /// point base and AnimationRecord, both at load and after the options dialog is confirmed.
        /// </summary>
        private Multiplication multiplication;
        private Division division;
        /// <summary>
        /// Typed as an interface because Settings.Instance.SquareRootMethodIndex picks one of two
        /// implementations. An index other than 0 or 1 leaves the field as it was.
        /// </summary>
        private ISquareRoot squareRoot;

        /// <summary>
        /// アニメーションオブジェクト
        /// </summary>
        private AnimationRecord animationRecord;

        /// <summary>
        /// 計算条件
        /// </summary>
        private CalculationMode calculationMode;

        /// <summary>
        /// 計算用の数値を入力するときの状態
        /// </summary>
        private int inputStatus;

        /// <summary>
        /// ユーザのチェック状態を保持
        /// </summary>
        private bool[] checks;


        /// <summary>
        /// Main クラスのインスタンスを初期化する
        /// </summary>
        public Main()
        {
            // Builds the designer controls and wires their events. Calculator objects and the
            // bitmap size are set up later in Main_Load, once Settings.Instance is read.
            InitializeComponent();
        }

        /// <summary>
        /// 画面のロード時に実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void Main_Load(object sender, EventArgs e)
        {
            // 各種オブジェクトの作成
            this.animationRecord = new AnimationRecord();
            // All calculators receive the same AnimationRecord, so whichever mode is active,
            // timer1_Tick and the answer and replay menus read frames from this one record.
            this.soroban = new Soroban(Settings.Instance.NumRod,
                Settings.Instance.UnitPointBase, this.animationRecord);
            this.multiplication = new Multiplication(Settings.Instance.NumRod,
                Settings.Instance.UnitPointBase, this.animationRecord);
            this.division = new Division(Settings.Instance.NumRod,
                Settings.Instance.UnitPointBase, this.animationRecord);
            // Case 0 and case 1 choose between the two square root implementations. Any other
            // index leaves squareRoot unset.
            switch (Settings.Instance.SquareRootMethodIndex)
            {
                case 0:
                    this.squareRoot = new SquareRootByDoubleRootMethod(
                        Settings.Instance.NumRod, Settings.Instance.UnitPointBase,
                        this.animationRecord);
                    break;
                case 1:
                    this.squareRoot = new SquareRootByHalfSquareMethod(
                        Settings.Instance.NumRod, Settings.Instance.UnitPointBase,
                        this.animationRecord);
                    break;
            }
            // One flag per rod, indexed the same way as the rod positions in DrawCounter, toggled
            // by clicks in the top margin.
            this.checks = new bool[Settings.Instance.NumRod];

            // オプション設定の反映
            this.TopMost = Settings.Instance.TopMost;
            // The tick interval sets how long each animation frame stays on screen. The bitmap is
            // sized next, before the first mode click draws into it.
            this.timer1.Interval = Settings.Instance.AnimationInterval;

            // グラフィックスの初期化
            InitializeGraphics();

            // 画面の中央へ移動
            this.Location = new Point(
                (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            // 初期画面を足し算・引き算モードに
            this.additationAndSubstractionToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// メインフォームが閉じられたときに呼び出される
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists the settings, including options and the chosen language, when the window
            // closes.
            Settings.Save();
        }

        /// <summary>
        /// グラフィックスを初期化する
        /// </summary>
        private void InitializeGraphics()
        {
            // The bitmap holds two side frames, one body frame per rod, and a margin on each side.
            // The top margin receives check points and the bottom margin receives the unit point
            // dot.
            int bitmapWidth = ImageProperties.SIDE_FRAME_WIDTH * 2 +
                ImageProperties.BODY_FRAME_WIDTH * Settings.Instance.NumRod + 2 * Main.MARGIN;
            int bitmapHeight = ImageProperties.FRAME_HEIGHT + 2 * Main.MARGIN;
            // The form grows or shrinks by exactly how much the bitmap differs from the picture
            // box. For example, a bitmap 40 pixels wider than the current picture box widens the
            // form by 40.
            this.Width += bitmapWidth - this.pictureBoxMain.Width;
            this.Height += bitmapHeight - this.pictureBoxMain.Height;

            // ビットマップの作成
            this.bmp.Dispose();
            // The old bitmap is disposed just above before it is replaced. The new one starts
            // blank until DrawInitialGraphics paints it.
            this.bmp = new Bitmap(bitmapWidth, bitmapHeight);
        }

        /// <summary>
        /// 計算の初期画面状態を描く
        /// </summary>
        private void DrawInitialGraphics()
        {
            // Whitening the whole bitmap wipes beads, unit points and check points in one step, so
            // every element must be drawn again below.
            Graphics g = Graphics.FromImage(this.bmp);
            g.Clear(Color.White);

            // サイドフレーム
            DrawImage(g, Images.SideFrameKokutan, Main.MARGIN, Main.MARGIN);

            // 珠と珠挿し
            for (int i = 0; i < Settings.Instance.NumRod; i++)
            {
                // Each rod is drawn at zero, with the five bead up and all four one beads at the
                // bottom.
                DrawCounter(0, i);
            }

            // サイドフレーム
            DrawImage(g, Images.SideFrameKokutan,
                Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * Settings.Instance.NumRod,
                Main.MARGIN);

            // 単位点
            if (Settings.Instance.UnitPointAlwaysVisible)
            {
                // The setting stores a 1-based rod number, while drawing positions are 0-based,
                // hence the minus one.
                DrawUnitPoint(Settings.Instance.UnitPointBase - 1);
            }
            // DrawCounter and DrawUnitPoint open their own Graphics on the same bitmap, so only
            // this local one is released here.
            g.Dispose();
        }

        /// <summary>
        /// 画面に珠を描く
        /// </summary>
        /// <param name="counter">表示する数値</param>
        /// <param name="index">表示する箇所</param>
        private void DrawCounter(int counter, int index)
        {
            // Redraws one rod in full on top of whatever was there. The rod's frame image is drawn
            // first and the bead images are drawn over it.
            Graphics g = Graphics.FromImage(this.bmp);

            // x方向の位置が決まる
            int x = Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * index;

            // 表示したい数を5で除算した余りを求める
            int mod = counter % 5;

            // 表示位置の区切り枠を表示する
            if (((index + 1) - Settings.Instance.UnitPointBase) % 3 == 0)
            {
                // Every third rod, counted from the unit point base, gets the frame image with a
                // separator mark. With a base of 4, index 3 gives 0 and index 6 gives 3. Index 0
                // gives -3, and C# remainder of -3 by 3 is 0, so rods 0, 3, 6 and so on are
                // marked.
                DrawImage(g, Images.BodyFrameWithUnitPointKokutan, x, Main.MARGIN);
            }
            else
            {
                DrawImage(g, Images.BodyFrameKokutan, x, Main.MARGIN);
            }
            
            // 5の位を表示
            if (counter >= 5)
            {
                // A value of 5 or more puts the five bead in its lower position next to the bar.
                // Below 5 it stays in its upper resting place.
                DrawImage(g, ImageProperties.CounterImage(Settings.Instance.CounterImageIndex),
                    x, Main.MARGIN + ImageProperties.FIVE_UNIT_COUNTER_LOWER_BASE);
            }
            else
            {
                DrawImage(g, ImageProperties.CounterImage(Settings.Instance.CounterImageIndex),
                    x, Main.MARGIN + ImageProperties.FIVE_UNIT_COUNTER_UPPER_BASE);
            }

            // 1の位の珠の上側を表示
            for (int i = 0; i < mod; i++)
            {
                // The value modulo 5 gives how many one beads are pushed up, drawn in slots 0 to
                // mod-1 from the upper base.
                DrawImage(g, ImageProperties.CounterImage(Settings.Instance.CounterImageIndex),
                    x, Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_UPPER_BASE + ImageProperties.COUNTER_HEIGHT * i);
            }
            
            // 1の位の珠の下側を表示
            for (int i = mod; i < 4; i++)
            {
                // The remaining beads keep their own slot numbers from mod to 3, measured from the
                // lower base, so the gap between the two groups sits where the raised beads left.
                // For counter 7, mod is 2: slots 0 and 1 are drawn up and slots 2 and 3 are drawn
                // down.
                DrawImage(g, ImageProperties.CounterImage(Settings.Instance.CounterImageIndex),
                    x, Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_LOWER_BASE + ImageProperties.COUNTER_HEIGHT * i);
            }
            g.Dispose();
        }

        /// <summary>
        /// 単位点を描く
        /// </summary>
        /// <param name="index">単位点を表示する桁の番号</param>
        private void DrawUnitPoint(int index)
        {
            Graphics g = Graphics.FromImage(this.bmp);

            // x方向の位置が決まる
            int x = Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * index;
            // The dot is drawn in the bottom margin, directly under the frame of the given rod.
            int y = Main.MARGIN + ImageProperties.FRAME_HEIGHT;

            // 単位点を表示
            DrawImage(g, Images.UnitPoint, x, y);
            g.Dispose();
        }

        /// <summary>
        /// チェック用の点を描く
        /// </summary>
        /// <param name="index">チェック用の点を表示する桁の番号</param>
        private void DrawCheckPoint(int index)
        {
            Graphics g = Graphics.FromImage(this.bmp);

            // x方向の位置が決まる
            int x = Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * index;
            // Check points sit at the very top of the bitmap, inside the top margin above the
            // frames.
            int y = 0;

            // チェック用の点を表示
            DrawImage(g, Images.CheckPoint, x, y);
            g.Dispose();
        }

        /// <summary>
        /// 画像を配置する
        /// </summary>
        /// <param name="g">Graphics オブジェクト</param>
        /// <param name="image">描きたい画像が含まれてる Bitmap オブジェクト</param>
        /// <param name="x">x 座標</param>
        /// <param name="y">y 座標</param>
        private void DrawImage(Graphics g, Bitmap image, int x, int y)
        {
            // Draws the image at its own pixel size rather than letting DrawImage scale it by
            // resolution.
            g.DrawImage(image, x, y, image.Width, image.Height);
        }

        /// <summary>
        /// 単位点を消す
        /// </summary>
        /// <param name="index">消したい単位点がある桁の番号</param>
        private void ClearUnitPoint(int index)
        {
            Graphics g = Graphics.FromImage(this.bmp);

            // x方向の位置が決まる
            int x = Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * index;
            // Erases exactly the bottom-margin cell that DrawUnitPoint uses for this rod, one body
            // width wide and one margin high.
            int y = Main.MARGIN + ImageProperties.FRAME_HEIGHT;

            // 単位点を消す
            g.FillRectangle(Brushes.White, x, y, ImageProperties.BODY_FRAME_WIDTH, Main.MARGIN);
            g.Dispose();
        }

        /// <summary>
        /// チェック用の点を消す
        /// </summary>
        /// <param name="index">消したいチェック用の点がある桁の番号</param>
        private void ClearCheckPoint(int index)
        {
            Graphics g = Graphics.FromImage(this.bmp);

            // x方向の位置が決まる
            int x = Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * index;
            // Erases the top-margin cell that DrawCheckPoint uses, with the same width and height
            // as the unit point cell.
            int y = 0;

            // チェック用の点を消す
            g.FillRectangle(Brushes.White, x, y, ImageProperties.BODY_FRAME_WIDTH, Main.MARGIN);
            g.Dispose();
        }

        /// <summary>
        /// [足し算・引き算] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void additationAndSubstractionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selecting a mode sets the field first, because Initialize reads it to pick which
            // calculator and prompt to reset.
            this.calculationMode = CalculationMode.AdditationAndSubtraction;

            // The four mode items are kept mutually exclusive by setting all four checks in every
            // mode handler.
            this.additationAndSubstractionToolStripMenuItem.Checked = true;
            this.multiplicationToolStripMenuItem.Checked = false;
            this.divisionToolStripMenuItem.Checked = false;
            this.squareRootsToolStripMenuItem.Checked = false;
            this.toolStripStatusLabelMode.Text = Messages.AdditionAndSubtraction;
            // The hand cursor is shown only here, because pictureBoxMain_MouseClick reacts only in
            // this mode.
            this.pictureBoxMain.Cursor = Cursors.Hand;
            // Resets the calculator, input status, bitmap and animation for the newly chosen mode.
            Initialize();
        }

        /// <summary>
        /// [掛け算] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void multiplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Multiplication takes two operands in sequence, tracked through inputStatus values 0
            // to 3 in Main_KeyPress and the paste handler.
            this.calculationMode = CalculationMode.Multiplication;

            this.additationAndSubstractionToolStripMenuItem.Checked = false;
            this.multiplicationToolStripMenuItem.Checked = true;
            this.divisionToolStripMenuItem.Checked = false;
            this.squareRootsToolStripMenuItem.Checked = false;
            this.toolStripStatusLabelMode.Text = Messages.Multiplication;
            this.pictureBoxMain.Cursor = Cursors.Arrow;
            Initialize();
        }

        /// <summary>
        /// [割り算] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void divisionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Division uses the same four-step input sequence as multiplication, with the dividend
            // first and the divisor second.
            this.calculationMode = CalculationMode.Division;

            this.additationAndSubstractionToolStripMenuItem.Checked = false;
            this.multiplicationToolStripMenuItem.Checked = false;
            this.divisionToolStripMenuItem.Checked = true;
            this.squareRootsToolStripMenuItem.Checked = false;
            this.toolStripStatusLabelMode.Text = Messages.Division;
            this.pictureBoxMain.Cursor = Cursors.Arrow;
            Initialize();
        }

        /// <summary>
        /// [開平] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void squareRootsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The square root mode reads a single operand, so its inputStatus only moves between 0
            // and 1.
            this.calculationMode = CalculationMode.SquareRoots;

            this.additationAndSubstractionToolStripMenuItem.Checked = false;
            this.multiplicationToolStripMenuItem.Checked = false;
            this.divisionToolStripMenuItem.Checked = false;
            this.squareRootsToolStripMenuItem.Checked = true;
            this.toolStripStatusLabelMode.Text = Messages.SquareRoot;
            this.pictureBoxMain.Cursor = Cursors.Arrow;
            Initialize();
        }

        /// <summary>
        /// 描画イベント発生時に実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void pictureBoxMain_Paint(object sender, PaintEventArgs e)
        {
            // Everything visible is composed in the bitmap beforehand, so painting is a single
            // copy to the picture box origin.
            e.Graphics.DrawImage(this.bmp, 0, 0);
        }

        /// <summary>
        /// 画像をマウスでクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void pictureBoxMain_MouseClick(object sender, MouseEventArgs e)
        {
            // 多少煩雑になりそうだが割り切ってハードコーディングさせる

            // [足し算・引き算] 選択中
            if (this.calculationMode == CalculationMode.AdditationAndSubtraction)
            {
                // アニメーションを表示中なら true 、違うなら false
                bool remained = this.animationRecord.Remained;

                // 桁の算定
                int index = ((e.X) - (Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH)) /
                    ImageProperties.BODY_FRAME_WIDTH;

                // 珠挿し部分をクリックされた場合のみ実行する
                if (e.X > Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH &&
                    e.X < Main.MARGIN + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * Settings.Instance.NumRod)
                {
                    // The rod index comes from the click's distance from the left frame divided by
                    // the body frame width. A click one and a half rod widths right of the frame
                    // gives index 1. The current value of that rod is read before any change.
                    int num = this.soroban.GetCounter(index);

                    // 5の位の珠がクリックされたとき
                    if ((e.Y > Main.MARGIN) &&
                        (e.Y < Main.MARGIN + ImageProperties.FIVE_UNIT_COUNTER_LOWER_BASE + ImageProperties.COUNTER_HEIGHT))
                    {
                        // In the five-bead band, only the bead that is resting responds. Below 5,
                        // a click on the upper position adds 5. From 5 up, a click on the lower
                        // position removes 5.
                        if (num < 5)
                        {
                            // 上の珠がクリックされた場合は5加算
                            if (e.Y < Main.MARGIN + ImageProperties.FIVE_UNIT_COUNTER_UPPER_BASE + ImageProperties.COUNTER_HEIGHT)
                            {
                                // The timer is switched on so that the frames queued in the shared
                                // record by this change get played.
                                this.soroban.SetCounter(num + 5, index);
                                this.timer1.Enabled = true;
                            }
                        }
                        else
                        {
                            // 下の珠がクリックされた場合は5減算
                            if (e.Y > Main.MARGIN + ImageProperties.FIVE_UNIT_COUNTER_LOWER_BASE)
                            {
                                this.soroban.SetCounter(num - 5, index);
                                this.timer1.Enabled = true;
                            }
                        }
                    }

                    // 1の位の珠がクリックされたとき（どの珠が押されたかで動作が変わる）
                    else if ((e.Y > Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_UPPER_BASE) &&
                        (e.Y < Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_LOWER_BASE + ImageProperties.COUNTER_HEIGHT * 4))
                    {
                        // 上に動かした1の位の珠の数
                        int num1 = num % 5;

                        // A click inside the raised group removes the clicked bead and every
                        // raised bead below it. The clicked slot is the distance from the upper
                        // base divided by bead height. For value 8 (three raised) and slot 1, the
                        // new value is 8 minus (3 minus 1), which is 6.
                        if (e.Y < Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_UPPER_BASE + ImageProperties.COUNTER_HEIGHT * num1)
                        {
                            // 上にある珠がクリックされた場合はクリックされた所から下へ動かす
                            this.soroban.SetCounter(num - (num1 - (e.Y - (Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_UPPER_BASE)) / ImageProperties.COUNTER_HEIGHT), index);
                            this.timer1.Enabled = true;
                        }
                        else if (e.Y > Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_LOWER_BASE + ImageProperties.COUNTER_HEIGHT * num1)
                        {
                            // 下にある珠がクリックされた場合で右クリックの場合
                            if (e.Button == MouseButtons.Right)
                            {
                                // A right click on a lower bead raises it and every bead above it
                                // and also brings the five bead down. The formula reduces to 6
                                // plus the clicked slot, so slot 3 gives 9 whatever the old value
                                // was.
                                this.soroban.SetCounter(5 + num1 + (e.Y - (Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_LOWER_BASE)) / ImageProperties.COUNTER_HEIGHT - num1 + 1, index);
                                this.timer1.Enabled = true;
                            }
                            // 左クリック時はクリックした分だけ上に動かす
                            else
                            {
                                // A left click raises the clicked lower bead and every bead
                                // between it and the raised group. For value 7 (two raised) and
                                // slot 3, the result is 7 plus 3 minus 2 plus 1, which is 9.
                                this.soroban.SetCounter(num + (e.Y - (Main.MARGIN + ImageProperties.ONE_UNIT_COUNTER_LOWER_BASE)) / ImageProperties.COUNTER_HEIGHT - num1 + 1, index);
                                this.timer1.Enabled = true;
                            }
                        }
                    }

                    // 当時アニメーションを表示していない場合はビットマップに変更を反映する
                    if (!remained && this.animationRecord.Remained)
                    {
                        // If frames were already playing, the timer picks up the new ones in turn.
                        // If playback was idle, the first frame is drawn and consumed at once so
                        // the click shows without waiting one interval.
                        DrawCounter(this.animationRecord.Counter, this.animationRecord.CounterIndex);
                        this.animationRecord.NextAnimation();
                        this.pictureBoxMain.Refresh();
                    }

                    // 珠挿しの上側（つまみの所）がクリックされたらクリックしたところのチェックを反転
                    if (e.Y <= Main.MARGIN)
                    {
                        // A click at or above the top margin line flips the rod's check flag and
                        // draws or erases its dot. This only happens for clicks that are
                        // horizontally within the rods.
                        this.checks[index] = !this.checks[index];
                        if (this.checks[index])
                        {
                            DrawCheckPoint(index);
                        }
                        else
                        {
                            ClearCheckPoint(index);
                        }
                        this.pictureBoxMain.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// タイマーオブジェクトがタイマーイベントを発生したときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick consumes one frame. Frames whose AnimationEnabled is false are skipped
            // without drawing but still take a tick. Once the record is empty, the timer turns
            // itself off.
            if (this.animationRecord.Remained)
            {
                if (this.animationRecord.AnimationEnabled)
                {
                    DrawCounter(this.animationRecord.Counter, this.animationRecord.CounterIndex);
                    this.pictureBoxMain.Refresh();
                }
                this.animationRecord.NextAnimation();
            }
            else
            {
                this.timer1.Enabled = false;
            }
        }

        /// <summary>
        /// メッセージの一番右側の１文字を削除
        /// </summary>
        private void DeleteMessage()
        {
            // Does nothing on an empty message, so pressing backspace repeatedly cannot fail. The
            // input status is not changed when the text becomes empty.
            if (this.toolStripStatusLabelMessage.Text.Length > 0)
            {
                this.toolStripStatusLabelMessage.Text =
                    this.toolStripStatusLabelMessage.Text.Substring(
                        0, this.toolStripStatusLabelMessage.Text.Length - 1);
            }
        }

        /// <summary>
        /// キーが押すと呼び出される
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            // 足し算・引き算の場合
            if (this.calculationMode == CalculationMode.AdditationAndSubtraction)
            {
                // Left and right arrows move the unit point only in addition mode. The new dot is
                // drawn after the switch; every other key returns before any redraw.
                switch (e.KeyCode)
                {
                    // 左キーを押された場合
                    case Keys.Left:
                        // UnitPoint is kept between 1 and NumRod. The old dot at UnitPoint minus 1
                        // is erased before the value changes, because afterwards its position
                        // could no longer be found.
                        if (this.soroban.UnitPoint > 1)
                        {
                            ClearUnitPoint(this.soroban.UnitPoint - 1);
                            this.soroban.UnitPoint--;
                        }
                        break;
                    // 右キーを押された場合
                    case Keys.Right:
                        if (this.soroban.UnitPoint < Settings.Instance.NumRod)
                        {
                            ClearUnitPoint(this.soroban.UnitPoint - 1);
                            this.soroban.UnitPoint++;
                        }
                        break;
                    // 上キーを押された場合
                    case Keys.Up:
                        // Up and every unlisted key leave the unit point and the bitmap as they
                        // are.
                        return;
                    // それ以外のキーを押された場合
                    default:
                        return;
                }

                // The dot is drawn at the new position unless that position is the base and the
                // base dot is hidden. With base 4, moving from 4 to 5 draws a dot at index 4.
                // Moving back to 4 with UnitPointAlwaysVisible off leaves no dot.
                if ((this.soroban.UnitPoint != Settings.Instance.UnitPointBase) ||
                    Settings.Instance.UnitPointAlwaysVisible)
                {
                    DrawUnitPoint(this.soroban.UnitPoint - 1);
                }
                this.pictureBoxMain.Refresh();
            }
        }

        /// <summary>
        /// キーが押されたときに呼び出される
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void Main_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Negative numbers are accepted only in addition mode. The other modes use the pattern
            // without a minus.
            Regex regex = new Regex(this.calculationMode == CalculationMode.AdditationAndSubtraction ? numericalRegex : unsignedNumericalRegex);

            switch (this.calculationMode)
            {
                // 足し算・引き算
                case CalculationMode.AdditationAndSubtraction:
                    // Status 0 waits for the first character and status 1 collects the rest in the
                    // status label, which doubles as the input buffer.
                    switch (this.inputStatus)
                    {
                        // 0:入力待機
                        case 0:
                            // The first key replaces the prompt text outright. A key that could
                            // not begin a number leaves the prompt in place.
                            if (regex.IsMatch(e.KeyChar.ToString()) || e.KeyChar.ToString() == "-")
                            {
                                this.toolStripStatusLabelMessage.Text = e.KeyChar.ToString();
                                this.inputStatus = 1;
                                return;
                            }
                            break;
                        // 1 : 数値入力中
                        case 1:
                            // In status 1, backspace trims the buffer, Enter submits it, and any
                            // other key is appended only if the longer text still matches the
                            // pattern. A second separator or a minus after a digit is therefore
                            // refused.
                            switch (e.KeyChar)
                            {
                                // バックスペースが入力された場合、1文字削除
                                case '\b':
                                    DeleteMessage();
                                    return;

                                // Enter が入力された場合
                                case '\r':
                                    try
                                    {
                                        // A leading minus turns the rest of the text into a
                                        // subtraction. Any other text, including one that starts
                                        // with the separator, is added.
                                        if (this.toolStripStatusLabelMessage.Text.StartsWith("-"))
                                            this.soroban.Subtract(this.toolStripStatusLabelMessage.Text.Substring(1,
                                                this.toolStripStatusLabelMessage.Text.Length - 1));
                                        else
                                            this.soroban.Add(this.toolStripStatusLabelMessage.Text);
                                    }
                                    catch (IndexOutOfRangeException exception)
                                    {
                                        // Only IndexOutOfRangeException is caught and shown. The
                                        // prompt and status are reset afterwards in either case.
                                        MessageBox.Show(exception.Message);
                                    }
                                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheNumericalValue;
                                    this.inputStatus = 0;
                                    // Starts playback of whatever frames the add or subtract
                                    // queued.
                                    this.timer1.Enabled = true;
                                    return;

                                // それ以外の文字が入力された場合
                                default:
                                    if (regex.IsMatch(this.toolStripStatusLabelMessage.Text + e.KeyChar.ToString()))
                                    {
                                        this.toolStripStatusLabelMessage.Text += e.KeyChar.ToString();
                                    }
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // 掛け算
                case CalculationMode.Multiplication:
                    switch (this.inputStatus)
                    {
                        // 0 : 被乗数入力待機
                        case 0:
                            // Status 0 begins the multiplicand with one valid character. Unlike
                            // addition mode, this handler does not return early, although no
                            // further code runs after the switch.
                            if (regex.IsMatch(e.KeyChar.ToString()))
                            {
                                this.toolStripStatusLabelMessage.Text = e.KeyChar.ToString();
                                this.inputStatus = 1;
                            }
                            break;
                        // 1 : 被乗数入力中
                        case 1:
                            switch (e.KeyChar)
                            {
                                // バックスペースが入力された場合、1文字削除
                                case '\b':
                                    DeleteMessage();
                                    break;
                                case '\r':
                                    // On Enter the multiplier object, bitmap and animation are all
                                    // reset before the multiplicand is set, so the previous
                                    // product disappears and only the new operand's frames are
                                    // queued.
                                    this.multiplication.Initialize(Settings.Instance.UnitPointBase);
                                    DrawInitialGraphics();
                                    this.animationRecord.Initialize();
                                    try
                                    {
                                        this.multiplication.SetMultiplicand(
                                            this.toolStripStatusLabelMessage.Text);
                                    }
                                    catch (IndexOutOfRangeException exception)
                                    {
                                        MessageBox.Show(exception.Message);
                                    }
                                    // Moves to status 2 whether or not setting the multiplicand
                                    // succeeded.
                                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheMultiplier;
                                    this.inputStatus = 2;
                                    this.timer1.Enabled = true;
                                    break;
                                default:
                                    if (regex.IsMatch(this.toolStripStatusLabelMessage.Text + e.KeyChar.ToString()))
                                    {
                                        this.toolStripStatusLabelMessage.Text += e.KeyChar.ToString();
                                    }
                                    break;
                            }
                            break;
                        // 2 : 乗数入力待機
                        case 2:
                            // Status 2 waits for the first character of the multiplier, the same
                            // way status 0 does for the multiplicand.
                            if (regex.IsMatch(e.KeyChar.ToString()))
                            {
                                this.toolStripStatusLabelMessage.Text = e.KeyChar.ToString();
                                this.inputStatus = 3;
                            }
                            break;
                        case 3:
                            switch (e.KeyChar)
                            {
                                // バックスペースが入力された場合、1文字削除
                                case '\b':
                                    DeleteMessage();
                                    break;
                                case '\r':
                                    try
                                    {
                                        // The multiplier is added to the current state, not reset,
                                        // so the multiplicand set in status 1 stays on the rods
                                        // for Calculate to use.
                                        this.multiplication.SetMultiplier(
                                            this.toolStripStatusLabelMessage.Text);
                                        this.multiplication.Calculate();
                                    }
                                    catch (IndexOutOfRangeException exception)
                                    {
                                        MessageBox.Show(exception.Message);
                                    }
                                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheMultiplicand;
                                    this.inputStatus = 0;
                                    // A dot drawn at the base position by DrawInitialGraphics is
                                    // erased, and a dot is drawn at the unit point the
                                    // multiplication chose for its product, converted from 1-based
                                    // to 0-based.
                                    ClearUnitPoint(Settings.Instance.UnitPointBase - 1);
                                    DrawUnitPoint(this.multiplication.UnitPoint - 1);
                                    this.timer1.Enabled = true;
                                    break;
                                default:
                                    if (regex.IsMatch(this.toolStripStatusLabelMessage.Text + e.KeyChar.ToString()))
                                    {
                                        this.toolStripStatusLabelMessage.Text += e.KeyChar.ToString();
                                    }
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // 割り算
                case CalculationMode.Division:
                    // Division follows the multiplication sequence: 0 and 1 read the dividend, 2
                    // and 3 read the divisor.
                    switch (this.inputStatus)
                    {
                        // 0:被除数入力待機
                        case 0:
                            if (regex.IsMatch(e.KeyChar.ToString()))
                            {
                                this.toolStripStatusLabelMessage.Text = e.KeyChar.ToString();
                                this.inputStatus = 1;
                            }
                            break;
                        // 1:被除数入力中
                        case 1:
                            switch (e.KeyChar)
                            {
                                // バックスペースが入力された場合、1文字削除
                                case '\b':
                                    DeleteMessage();
                                    break;
                                // Enter が入力された場合
                                case '\r':
                                    // Resets the division and the display before the dividend is
                                    // placed, so frames from an earlier division are discarded.
                                    this.division.Initialize(Settings.Instance.UnitPointBase);
                                    DrawInitialGraphics();
                                    this.animationRecord.Initialize();
                                    try
                                    {
                                        this.division.SetDividend(this.toolStripStatusLabelMessage.Text);
                                    }
                                    catch (IndexOutOfRangeException exception)
                                    {
                                        MessageBox.Show(exception.Message);
                                    }
                                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheDivisor;
                                    this.inputStatus = 2;
                                    this.timer1.Enabled = true;
                                    break;
                                default:
                                    if (regex.IsMatch(this.toolStripStatusLabelMessage.Text + e.KeyChar.ToString()))
                                    {
                                        this.toolStripStatusLabelMessage.Text += e.KeyChar.ToString();
                                    }
                                    break;
                            }
                            break;
                        // 2 : 除数入力待機
                        case 2:
                            if (regex.IsMatch(e.KeyChar.ToString()))
                            {
                                this.toolStripStatusLabelMessage.Text = e.KeyChar.ToString();
                                this.inputStatus = 3;
                            }
                            break;
                        // 3 : 除数入力中
                        case 3:
                            switch (e.KeyChar)
                            {
                                // バックスペースが入力された場合、1文字削除
                                case '\b':
                                    DeleteMessage();
                                    break;
                                // Enter が入力された場合
                                case '\r':
                                    {
                                        try
                                        {
                                            // SetDivisor and Calculate share one try, so a failure
                                            // in SetDivisor skips Calculate. The unit point is
                                            // still redrawn below.
                                            this.division.SetDivisor(this.toolStripStatusLabelMessage.Text);
                                            this.division.Calculate();
                                        }
                                        catch (IndexOutOfRangeException exception)
                                        {
                                            MessageBox.Show(exception.Message);
                                        }
                                        this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheDividend;
                                        this.inputStatus = 0;
                                        // The base dot is replaced by the quotient's unit point,
                                        // in the same way as for multiplication.
                                        ClearUnitPoint(Settings.Instance.UnitPointBase - 1);
                                        DrawUnitPoint(this.division.UnitPoint - 1);
                                        this.timer1.Enabled = true;
                                        break;
                                    }
                                default:
                                    if (regex.IsMatch(this.toolStripStatusLabelMessage.Text + e.KeyChar.ToString()))
                                    {
                                        this.toolStripStatusLabelMessage.Text += e.KeyChar.ToString();
                                    }
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // 平方根
                case CalculationMode.SquareRoots:
                    // Square roots need one operand, so the reset happens on the first accepted
                    // key rather than on Enter.
                    switch (this.inputStatus)
                    {
                        // 0 : 対象数入力待機
                        case 0:
                            if (regex.IsMatch(e.KeyChar.ToString()))
                            {
                                this.toolStripStatusLabelMessage.Text = e.KeyChar.ToString();
                                this.inputStatus = 1;
                                // Resetting here clears the previous root from the rods as soon as
                                // a new number starts.
                                this.squareRoot.Initialize(Settings.Instance.UnitPointBase);
                                DrawInitialGraphics();
                                this.animationRecord.Initialize();
                            }
                            break;
                        // 1 : 対象数入力中
                        case 1:
                            switch (e.KeyChar)
                            {
                                // バックスペースが入力された場合、1文字削除
                                case '\b':
                                    DeleteMessage();
                                    break;
                                // Enter が入力された場合
                                case '\r':
                                    {
                                        try
                                        {
                                            // The radicand is set and the root calculated in one
                                            // try. On failure the unit point is still moved to
                                            // whatever the calculator reports.
                                            this.squareRoot.SetExtracted(
                                                this.toolStripStatusLabelMessage.Text);
                                            this.squareRoot.Calculate();
                                        }
                                        catch (IndexOutOfRangeException exception)
                                        {
                                            MessageBox.Show(exception.Message);
                                        }
                                        this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheNumericalValue;
                                        // The base dot is erased and the root's unit point is
                                        // drawn before playback starts.
                                        ClearUnitPoint(Settings.Instance.UnitPointBase - 1);
                                        DrawUnitPoint(this.squareRoot.UnitPoint - 1);
                                        this.inputStatus = 0;
                                        this.timer1.Enabled = true;
                                        break;
                                    }
                                default:
                                    if (regex.IsMatch(this.toolStripStatusLabelMessage.Text + e.KeyChar.ToString()))
                                    {
                                        this.toolStripStatusLabelMessage.Text += e.KeyChar.ToString();
                                    }
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// copyToolStripMenuItem_Click : 計算結果をコピー
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the result for the current mode. Clipboard.SetText throws on an empty
                // string, and that exception, like any other from these calls, is shown in a
                // message box.
                switch (this.calculationMode)
                {
                    case CalculationMode.AdditationAndSubtraction:
                        Clipboard.SetText(this.soroban.ToString());
                        break;
                    case CalculationMode.Multiplication:
                        Clipboard.SetText(this.multiplication.GetProductAsString());
                        break;
                    case CalculationMode.Division:
                        Clipboard.SetText(this.division.GetQuotientAsString());
                        break;
                    case CalculationMode.SquareRoots:
                        Clipboard.SetText(this.squareRoot.GetRootAsString());
                        break;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// pasteToolStripMenuItem_Click : 貼り付け
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The whole clipboard text must match the mode's pattern, so text with spaces or
            // letters is ignored without a message.
            Regex regex = new Regex(this.calculationMode == CalculationMode.AdditationAndSubtraction ? numericalRegex : unsignedNumericalRegex);
            string clip = Clipboard.GetText();
            if (regex.IsMatch(clip))
            {
                switch (this.calculationMode)
                {
                    case CalculationMode.AdditationAndSubtraction:
                        try
                        {
                            if (clip.StartsWith("-"))
                                this.soroban.Subtract(clip.Substring(1, clip.Length - 1));
                            else
                                this.soroban.Add(clip);
                        }
                        catch (IndexOutOfRangeException exception)
                        {
                            MessageBox.Show(exception.Message);
                        }
                        // A paste in addition mode discards any partly typed number and returns to
                        // status 0.
                        this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheNumericalValue;
                        this.inputStatus = 0;
                        this.timer1.Enabled = true;
                        break;
                    case CalculationMode.Multiplication:
                        // Statuses 0 and 1 treat the pasted text as the first operand, and 2 and 3
                        // treat it as the second, mirroring Enter in Main_KeyPress.
                        switch (this.inputStatus)
                        {
                            case 0:
                            case 1:
                                // A fresh multiplication starts with a full reset of the
                                // calculator, the bitmap and the animation, just as pressing Enter
                                // on a typed multiplicand does.
                                this.multiplication.Initialize(Settings.Instance.UnitPointBase);
                                DrawInitialGraphics();
                                this.animationRecord.Initialize();
                                try
                                {
                                    this.multiplication.SetMultiplicand(clip);
                                }
                                catch (IndexOutOfRangeException exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                                this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheMultiplier;
                                this.inputStatus = 2;
                                this.timer1.Enabled = true;
                                break;
                            // The multiplier is applied and the calculation runs, then input
                            // returns to status 0 for the next multiplicand.
                            case 2:
                            case 3:
                                try
                                {
                                    this.multiplication.SetMultiplier(clip);
                                    this.multiplication.Calculate();
                                }
                                catch (IndexOutOfRangeException exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                                this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheMultiplicand;
                                this.inputStatus = 0;
                                ClearUnitPoint(Settings.Instance.UnitPointBase - 1);
                                DrawUnitPoint(this.multiplication.UnitPoint - 1);
                                this.timer1.Enabled = true;
                                break;
                        }
                        break;
                    case CalculationMode.Division:
                        switch (this.inputStatus)
                        {
                            case 0:
                            case 1:
                                // Resets the division, the bitmap and the frames before the pasted
                                // dividend is placed.
                                this.division.Initialize(Settings.Instance.UnitPointBase);
                                DrawInitialGraphics();
                                this.animationRecord.Initialize();
                                try
                                {
                                    this.division.SetDividend(clip);
                                }
                                catch (IndexOutOfRangeException exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                                this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheDivisor;
                                this.inputStatus = 2;
                                this.timer1.Enabled = true;
                                break;
                            case 2:
                            case 3:
                                try
                                {
                                    this.division.SetDivisor(clip);
                                    this.division.Calculate();
                                }
                                catch (IndexOutOfRangeException exception)
                                {
                                    MessageBox.Show(exception.Message);
                                }
                                this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheDividend;
                                this.inputStatus = 0;
                                ClearUnitPoint(Settings.Instance.UnitPointBase - 1);
                                DrawUnitPoint(this.division.UnitPoint - 1);
                                this.timer1.Enabled = true;
                                break;
                        }
                        break;
                    case CalculationMode.SquareRoots:
                        // A pasted radicand always starts a new square root and finishes it at
                        // once, whatever the input status was.
                        this.squareRoot.Initialize(Settings.Instance.UnitPointBase);
                        DrawInitialGraphics();
                        this.animationRecord.Initialize();
                        try
                        {
                            this.squareRoot.SetExtracted(clip);
                            this.squareRoot.Calculate();
                        }
                        catch (IndexOutOfRangeException exception)
                        {
                            MessageBox.Show(exception.Message);
                        }
                        this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheNumericalValue;
                        this.inputStatus = 0;
                        ClearUnitPoint(Settings.Instance.UnitPointBase - 1);
                        DrawUnitPoint(this.squareRoot.UnitPoint - 1);
                        this.timer1.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// メインフォームの初期化
        /// </summary>
        private void Initialize()
        {
            // Only the calculator of the current mode is reset. The others keep their state until
            // their mode is chosen again.
            switch (this.calculationMode)
            {
                case CalculationMode.AdditationAndSubtraction:
                    this.soroban.Initialize(Settings.Instance.UnitPointBase);
                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheNumericalValue;
                    break;
                case CalculationMode.Multiplication:
                    this.multiplication.Initialize(Settings.Instance.UnitPointBase);
                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheMultiplicand;
                    break;
                case CalculationMode.Division:
                    this.division.Initialize(Settings.Instance.UnitPointBase);
                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheDividend;
                    break;
                case CalculationMode.SquareRoots:
                    this.squareRoot.Initialize(Settings.Instance.UnitPointBase);
                    this.toolStripStatusLabelMessage.Text = Messages.PleaseInputTheNumericalValue;
                    break;
            }
            // The bitmap is repainted before the record is cleared, so no stale frame draws over
            // the fresh rods.
            this.inputStatus = 0;
            DrawInitialGraphics();
            // Empties the shared record, so the timer stops on its next tick if it is still
            // running.
            this.animationRecord.Initialize();
            this.pictureBoxMain.Refresh();
        }

        /// <summary>
        /// [初期化] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void initializeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restarts the current mode from scratch without changing which mode is selected.
            Initialize();
        }

        /// <summary>
        /// [確定] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void answerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Drains every remaining frame at once, drawing each enabled one into the bitmap. The
            // screen is refreshed only once at the end, so only the final state is seen.
            while(this.animationRecord.Remained)
            {
                if (this.animationRecord.AnimationEnabled)
                {
                    DrawCounter(this.animationRecord.Counter, this.animationRecord.CounterIndex);
                }
                this.animationRecord.NextAnimation();
            }
            // The timer is stopped because the record is now empty.
            this.pictureBoxMain.Refresh();
            this.timer1.Enabled = false;
        }

        /// <summary>
        /// [途中経過を再生] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void reRunRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 珠を中心ポジションに移動
            for (int i = 0; i < Settings.Instance.NumRod; i++)
            {
                // Only the rods are reset to zero. Side frames, unit point dot and check points
                // stay as drawn.
                DrawCounter(0, i);
            }
            // Rewind lets the record replay its frames from the start. The timer then plays them
            // at the normal interval.
            this.animationRecord.Rewind();
            this.pictureBoxMain.Refresh();
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// [バージョン情報] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var titleattribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            var fileversionattribute = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute));
            var copyrightattribute = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            MessageBox.Show(titleattribute.Title + " " + fileversionattribute.Version + " " + copyrightattribute.Copyright,
                Messages.VersionInformation);
        }

        /// <summary>
        /// [プロパティ] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Builds a multi-line summary: the mode, what input is awaited, and the current
            // result.
            StringBuilder str = new StringBuilder();
            switch (this.calculationMode)
            {
                case CalculationMode.AdditationAndSubtraction:
                    // Addition and square root modes always report that a value is awaited,
                    // whatever inputStatus holds.
                    str.Append(Messages.CalculationMode + " : " +
                        Messages.AdditionAndSubtraction + "\n");
                    str.Append(Messages.InputStatus + " : " +
                        Messages.InputWaitingOfNumericalValue + "\n");
                    str.Append(Messages.PresentValue + " : ");
                    str.Append(this.soroban.ToString());
                    break;
                case CalculationMode.Multiplication:
                    str.Append(Messages.CalculationMode + " : " +
                        Messages.Multiplication + "\n");
                    // Statuses 0 and 1 mean the multiplicand is awaited, and statuses 2 and 3 mean
                    // the multiplier is awaited.
                    switch (this.inputStatus)
                    {
                        case 0:
                        case 1:
                            str.Append(Messages.InputStatus + " : " +
                                Messages.InputWaitingOfMultiplicand + "\n");
                            break;
                        case 2:
                        case 3:
                            str.Append(Messages.InputStatus + " : " +
                                Messages.InputWaitingOfMultiplier + "\n");
                            break;
                    }
                    str.Append(Messages.PresentValue + " : ");
                    str.Append(this.multiplication.GetProductAsString());
                    break;
                case CalculationMode.Division:
                    str.Append(Messages.CalculationMode + " : " +
                        Messages.Division + "\n");
                    switch (this.inputStatus)
                    {
                        case 0:
                        case 1:
                            str.Append(Messages.InputStatus + " : " +
                                Messages.InputWaitingOfDividend + "\n");
                            break;
                        case 2:
                        case 3:
                            str.Append(Messages.InputStatus + " : " +
                                Messages.InputWaitingOfDivisior + "\n");
                            break;
                    }
                    str.Append(Messages.PresentValue + " : ");
                    str.Append(this.division.GetQuotientAsString());
                    break;
                case CalculationMode.SquareRoots:
                    str.Append(Messages.CalculationMode + " : " +
                        Messages.SquareRoot + "\n");
                    str.Append(Messages.InputStatus + " : " +
                        Messages.InputWaitingOfNumericalValue + "\n");
                    str.Append(Messages.PresentValue + " : ");
                    str.Append(this.squareRoot.GetRootAsString());
                    break;
            }
            MessageBox.Show(str.ToString(), Messages.Property);
        }

        /// <summary>
        /// [英語表示] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the setting is stored here. The message tells the user the change applies after
            // a restart, and Settings.Save on close persists it.
            Settings.Instance.Culture = "";
            MessageBox.Show(Messages.RebootingApply);
        }

        /// <summary>
        /// [日本語を表示] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void japaneseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stores the Japanese culture name for the next start, in the same way as the English
            // item.
            Settings.Instance.Culture = "ja-JP";
            MessageBox.Show(Messages.RebootingApply);
        }

        /// <summary>
        /// [終了] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the form raises FormClosed, which saves the settings.
            this.Close();
        }

        /// <summary>
        /// [オプション] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is filled from the current settings. Nothing is written back unless it
            // returns OK.
            OptionForm form = new OptionForm();
            form.NumRod = Settings.Instance.NumRod;
            form.UnitPoint = Settings.Instance.UnitPointBase;
            form.CounterImageIndex = Settings.Instance.CounterImageIndex;
            form.AnimationInterval = Settings.Instance.AnimationInterval;
            form.UnitPointAlwaysVisible = Settings.Instance.UnitPointAlwaysVisible;
            form.TopMost = Settings.Instance.TopMost;
            form.SquareRootMethodIndex = Settings.Instance.SquareRootMethodIndex;
            // On OK, every setting is copied back and the whole working state is rebuilt, because
            // the rod count or unit point base may have changed.
            if (form.ShowDialog() == DialogResult.OK)
            {
                Settings.Instance.NumRod = form.NumRod;
                Settings.Instance.UnitPointBase = form.UnitPoint;
                Settings.Instance.CounterImageIndex = form.CounterImageIndex;
                Settings.Instance.AnimationInterval = form.AnimationInterval;
                Settings.Instance.UnitPointAlwaysVisible = form.UnitPointAlwaysVisible;
                Settings.Instance.TopMost = form.TopMost;
                Settings.Instance.SquareRootMethodIndex = form.SquareRootMethodIndex;

                // A new shared record and new calculators replace the old ones. Any result or
                // pending animation is dropped.
                this.animationRecord = new AnimationRecord();
                this.soroban = new Soroban(Settings.Instance.NumRod,
                    Settings.Instance.UnitPointBase, this.animationRecord);
                this.multiplication = new Multiplication(Settings.Instance.NumRod,
                    Settings.Instance.UnitPointBase, this.animationRecord);
                this.division = new Division(Settings.Instance.NumRod,
                    Settings.Instance.UnitPointBase, this.animationRecord);
                switch (Settings.Instance.SquareRootMethodIndex)
                {
                    case 0:
                        this.squareRoot = new SquareRootByDoubleRootMethod(
                            Settings.Instance.NumRod, Settings.Instance.UnitPointBase,
                            this.animationRecord);
                        break;
                    case 1:
                        this.squareRoot = new SquareRootByHalfSquareMethod(
                            Settings.Instance.NumRod, Settings.Instance.UnitPointBase,
                            this.animationRecord);
                        break;
                }
                // The check array is reallocated to the new rod count so click indices stay in
                // range. Earlier check marks are lost.
                this.checks = new bool[Settings.Instance.NumRod];
                this.timer1.Interval = Settings.Instance.AnimationInterval;
                this.TopMost = Settings.Instance.TopMost;

                // The bitmap and window must be resized before Initialize draws into the bitmap at
                // the new rod count.
                InitializeGraphics();

                this.Location = new Point(
                    (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                    (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
                // Initialize keeps the current calculation mode and resets it on the new objects.
                Initialize();
            }
            // The dialog is disposed whether the user confirmed or cancelled.
            form.Dispose();
        }

        /// <summary>
        /// [ファイルを開く] メニューアイテムがクリックされたときに実行する
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The signed pattern is used because every file line is fed to addition and
            // subtraction.
            Regex regex = new Regex(numericalRegex);
            // Clears the preset name so the dialog's name box starts empty.
            this.openFileDialog1.FileName = "";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Clicking the menu item switches to addition mode and resets everything before
                // the file's numbers are applied.
                this.additationAndSubstractionToolStripMenuItem.PerformClick();
                using (StreamReader reader = new StreamReader(this.openFileDialog1.FileName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Lines that do not match the pattern are skipped silently. Each matching
                        // line is added, or subtracted without its minus, in file order.
                        if (regex.IsMatch(line))
                        {
                            try
                            {
                                if (line.StartsWith("-"))
                                {
                                    this.soroban.Subtract(line.Remove(0, 1));
                                }
                                else
                                {
                                    this.soroban.Add(line);
                                }
                            }
                            catch (IndexOutOfRangeException exception)
                            {
                                MessageBox.Show(exception.Message);
                                // The first IndexOutOfRangeException is shown and stops reading.
                                // Lines already applied stay on the soroban.
                                break;
                            }
                        }
                    }
                }
                // Plays back all frames queued by the file's lines in one run.
                this.timer1.Enabled = true;
            }
        }
        
        
        /// <summary>
        ///  [ヘルプファイルを開く]->[ヘルプ] のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The help file is expected beside the executable under a name taken from the
            // localized messages.
            string helpFileName = Application.StartupPath + "\\" + Messages.HelpFileName;
            if (File.Exists(helpFileName))
            {
                // The path is passed to Process.Start to open the file. A missing file is reported
                // instead.
                System.Diagnostics.Process.Start(helpFileName);
            }
            else
            {
                MessageBox.Show(Messages.HelpFileIsNotFound);
            }
        }


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns timer1, before the base form cleans up
            // its controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, status bar, timer, picture box and file dialog. Text and layout come
        /// from the form's resources, and all event handlers used above are attached here. Layout
        /// is suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.initializeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.answerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.reRunRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculationModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.additationAndSubstractionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.divisionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.squareRootsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxMain = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.actionToolStripMenuItem,
            this.setToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator4,
            this.propertiesToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.initializeToolStripMenuItem,
            this.answerToolStripMenuItem,
            this.toolStripSeparator1,
            this.reRunRToolStripMenuItem});
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            resources.ApplyResources(this.actionToolStripMenuItem, "actionToolStripMenuItem");
            // 
            // initializeToolStripMenuItem
            // 
            this.initializeToolStripMenuItem.Name = "initializeToolStripMenuItem";
            resources.ApplyResources(this.initializeToolStripMenuItem, "initializeToolStripMenuItem");
            this.initializeToolStripMenuItem.Click += new System.EventHandler(this.initializeToolStripMenuItem_Click);
            // 
            // answerToolStripMenuItem
            // 
            this.answerToolStripMenuItem.Name = "answerToolStripMenuItem";
            resources.ApplyResources(this.answerToolStripMenuItem, "answerToolStripMenuItem");
            this.answerToolStripMenuItem.Click += new System.EventHandler(this.answerToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // reRunRToolStripMenuItem
            // 
            this.reRunRToolStripMenuItem.Name = "reRunRToolStripMenuItem";
            resources.ApplyResources(this.reRunRToolStripMenuItem, "reRunRToolStripMenuItem");
            this.reRunRToolStripMenuItem.Click += new System.EventHandler(this.reRunRToolStripMenuItem_Click);
            // 
            // setToolStripMenuItem
            // 
            this.setToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calculationModeToolStripMenuItem,
            this.toolStripSeparator3,
            this.languageToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.setToolStripMenuItem.Name = "setToolStripMenuItem";
            resources.ApplyResources(this.setToolStripMenuItem, "setToolStripMenuItem");
            // 
            // calculationModeToolStripMenuItem
            // 
            this.calculationModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.additationAndSubstractionToolStripMenuItem,
            this.multiplicationToolStripMenuItem,
            this.divisionToolStripMenuItem,
            this.squareRootsToolStripMenuItem});
            this.calculationModeToolStripMenuItem.Name = "calculationModeToolStripMenuItem";
            resources.ApplyResources(this.calculationModeToolStripMenuItem, "calculationModeToolStripMenuItem");
            // 
            // additationAndSubstractionToolStripMenuItem
            // 
            this.additationAndSubstractionToolStripMenuItem.Checked = true;
            this.additationAndSubstractionToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.additationAndSubstractionToolStripMenuItem.Name = "additationAndSubstractionToolStripMenuItem";
            resources.ApplyResources(this.additationAndSubstractionToolStripMenuItem, "additationAndSubstractionToolStripMenuItem");
            this.additationAndSubstractionToolStripMenuItem.Click += new System.EventHandler(this.additationAndSubstractionToolStripMenuItem_Click);
            // 
            // multiplicationToolStripMenuItem
            // 
            this.multiplicationToolStripMenuItem.Name = "multiplicationToolStripMenuItem";
            resources.ApplyResources(this.multiplicationToolStripMenuItem, "multiplicationToolStripMenuItem");
            this.multiplicationToolStripMenuItem.Click += new System.EventHandler(this.multiplicationToolStripMenuItem_Click);
            // 
            // divisionToolStripMenuItem
            // 
            this.divisionToolStripMenuItem.Name = "divisionToolStripMenuItem";
            resources.ApplyResources(this.divisionToolStripMenuItem, "divisionToolStripMenuItem");
            this.divisionToolStripMenuItem.Click += new System.EventHandler(this.divisionToolStripMenuItem_Click);
            // 
            // squareRootsToolStripMenuItem
            // 
            this.squareRootsToolStripMenuItem.Name = "squareRootsToolStripMenuItem";
            resources.ApplyResources(this.squareRootsToolStripMenuItem, "squareRootsToolStripMenuItem");
            this.squareRootsToolStripMenuItem.Click += new System.EventHandler(this.squareRootsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.japaneseToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // japaneseToolStripMenuItem
            // 
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            resources.ApplyResources(this.japaneseToolStripMenuItem, "japaneseToolStripMenuItem");
            this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.japaneseToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            resources.ApplyResources(this.helpToolStripMenuItem1, "helpToolStripMenuItem1");
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMode,
            this.toolStripStatusLabelMessage});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // toolStripStatusLabelMode
            // 
            this.toolStripStatusLabelMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelMode.Name = "toolStripStatusLabelMode";
            resources.ApplyResources(this.toolStripStatusLabelMode, "toolStripStatusLabelMode");
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            resources.ApplyResources(this.toolStripStatusLabelMessage, "toolStripStatusLabelMessage");
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBoxMain
            // 
            this.pictureBoxMain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBoxMain, "pictureBoxMain");
            this.pictureBoxMain.Name = "pictureBoxMain";
            this.pictureBoxMain.TabStop = false;
            this.pictureBoxMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMain_MouseClick);
            this.pictureBoxMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMain_Paint);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // Main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Main_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container that owns timer1, so the timer is disposed along with the form.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Shows the offscreen bitmap through its Paint handler and receives bead clicks.
        /// </summary>
        private PictureBox pictureBoxMain;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem actionToolStripMenuItem;
        private ToolStripMenuItem setToolStripMenuItem;
        private ToolStripMenuItem calculationModeToolStripMenuItem;
        private ToolStripMenuItem additationAndSubstractionToolStripMenuItem;
        private ToolStripMenuItem multiplicationToolStripMenuItem;
        private ToolStripMenuItem divisionToolStripMenuItem;
        private ToolStripMenuItem squareRootsToolStripMenuItem;
        /// <summary>
        /// Enabled whenever frames are queued, and disabled by timer1_Tick once the shared record
        /// runs out.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ToolStripStatusLabel toolStripStatusLabelMode;
        /// <summary>
        /// Holds both prompts and the number being typed. Main_KeyPress reads and edits this text
        /// directly as its input buffer.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabelMessage;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem initializeToolStripMenuItem;
        private ToolStripMenuItem answerToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem reRunRToolStripMenuItem;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem japaneseToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Used by the open menu item to pick a text file of numbers.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator5;
    }
}
